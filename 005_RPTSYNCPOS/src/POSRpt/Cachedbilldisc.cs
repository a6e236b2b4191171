/*
 * Serves billdisc reports through the Crystal Reports ICachedReport interface: each CreateReport
 * call returns a new billdisc instance that carries this component's site. The properties give
 * fixed answers: cacheable, database logon info not shared, the library's default timeout, and a
 * null cache key.
 */
using System;
using System.ComponentModel;
using System.Drawing;

#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cachedbilldisc : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        #region Constructors and Destructors
        public Cachedbilldisc()
        {
        }
        #endregion
        #region Properties and Indexers
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true;}
            // The setters here drop the assigned value, so the getter's constant stays in force
            // whatever a designer or caller assigns.
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false;}
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;}
            set { }
        }

        #endregion
        #region Methods
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
             billdisc report = new billdisc();
             report.Site = this.Site;
             return report;

        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // The request argument is not read, and every request gets the same null key, so no
            // per-request cache key is supplied.
            String key = null;

            return key;
        }
        #endregion
    }

}
