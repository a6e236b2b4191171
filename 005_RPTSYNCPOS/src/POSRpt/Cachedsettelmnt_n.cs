/*
 * Makes the settelmnt_n report available as a Crystal Reports cached report. Each CreateReport
 * call constructs a new settelmnt_n, whose layout is the embedded settelmnt_n.rpt, and copies this
 * component's site onto it. Constant getters declare it cacheable with unshared logon info and the
 * default timeout, and no custom key is built.
 */
using System;
using System.ComponentModel;
using System.Drawing;

#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cachedsettelmnt_n : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        #region Constructors and Destructors
        public Cachedsettelmnt_n()
        {
        }
        #endregion
        #region Properties and Indexers
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true;}
            // The value assigned is discarded, so IsCacheable reads true for every caller.
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
             settelmnt_n report = new settelmnt_n();
             // Shares this component's site with the report, which receives null if the component
             // has no site.
             report.Site = this.Site;
             return report;

        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // The request argument goes unread, and the key is null for every request.
            String key = null;

            return key;
        }
        #endregion
    }

}
