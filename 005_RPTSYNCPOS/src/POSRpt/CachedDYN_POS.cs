/*
 * Exposes one report through the Crystal Reports ICachedReport interface: CreateReport builds a
 * new DYN_POS report on each call and gives it this component's site. The fixed property values
 * mark the report cacheable, keep database logon info unshared, use the library's default cache
 * timeout and supply no custom cache key.
 */
using System;
using System.ComponentModel;
using System.Drawing;

#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    /// <summary>
    /// The toolbox icon is read from the report.bmp resource in the assembly that defines
    /// ExportOptions.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedDYN_POS : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        #region Constructors and Destructors
        public CachedDYN_POS()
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
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;}
            set { }
        }

        #endregion
        #region Methods
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
             DYN_POS report = new DYN_POS();
             // Copies this component's site, which is null if the component is unsited, so the new
             // report joins the same container as its creator.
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
