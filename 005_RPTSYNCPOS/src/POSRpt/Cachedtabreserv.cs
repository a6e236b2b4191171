/*
 * Presents the tabreserv report through the Crystal Reports ICachedReport interface. CreateReport
 * returns a new tabreserv instance bearing this component's site, and the fixed getters mark the
 * report cacheable, keep database logon info unshared, use the library's default timeout and
 * return a null cache key.
 */
using System;
using System.ComponentModel;
using System.Drawing;

#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    /// <summary>
    /// The toolbox bitmap is looked up as report.bmp in the assembly that contains ExportOptions.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cachedtabreserv : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        #region Constructors and Destructors
        public Cachedtabreserv()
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
            get { return false;}
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            // Follows the library's DEFAULT_TIMEOUT constant, and any value set is ignored.
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;}
            set { }
        }

        #endregion
        #region Methods
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
             tabreserv report = new tabreserv();
             // Without this copy the report would not share the component's site, and the copied
             // site is null when the component is unsited.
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
