/*
 * Supplies the itmwise_kot report to Crystal Reports caching through ICachedReport. CreateReport
 * constructs the report class defined alongside, whose layout is the embedded itmwise_kot.rpt, and
 * gives it this component's site. The other members hold fixed values: cacheable, no shared logon,
 * the default timeout and a null key.
 */
using System;
using System.ComponentModel;
using System.Drawing;

#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cacheditmwise_kot : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        #region Constructors and Destructors
        public Cacheditmwise_kot()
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

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Returning false means this report's database logon info is not shared.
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
             itmwise_kot report = new itmwise_kot();
             // Passes on this component's site, null when the component is unsited, so the report
             // sits in the same container.
             report.Site = this.Site;
             return report;

        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Every request receives null here, and the request argument is never read.
            String key = null;

            return key;
        }
        #endregion
    }

}
