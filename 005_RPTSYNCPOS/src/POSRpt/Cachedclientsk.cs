/*
 * Wraps the clientsk report in a Crystal Reports ICachedReport component. CreateReport creates the
 * report and shares this component's site with it, while constant getters report that it is
 * cacheable, does not share database logon info, uses the library's default timeout, and has no
 * custom cache key.
 */
using System;
using System.ComponentModel;
using System.Drawing;

#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cachedclientsk : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        #region Constructors and Destructors
        /// <summary>
        /// Needs no setup, because every answer comes from constant getters and the site inherited
        /// from Component.
        /// </summary>
        public Cachedclientsk()
        {
        }
        #endregion
        #region Properties and Indexers
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true;}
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
             // A new clientsk is built on every call, so two callers never receive the same report
             // instance from this method.
             clientsk report = new clientsk();
             report.Site = this.Site;
             return report;

        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            String key = null;

            return key;
        }
        #endregion
    }

}
