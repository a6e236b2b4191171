/*
 * Gives cached-report access to the cancleitmsA4 report class in this namespace, whose layout
 * comes from the embedded cancleitmsA4.rpt resource. CreateReport creates a fresh instance and
 * passes along this component's site, and the remaining members return fixed caching answers that
 * ignore any assignment.
 */
using System;
using System.ComponentModel;
using System.Drawing;

#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedcancleitmsA4 : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        #region Constructors and Destructors
        public CachedcancleitmsA4()
        {
        }
        #endregion
        #region Properties and Indexers
        /// <summary>
        /// Browsable(false) and hidden serialization keep these properties out of the property grid
        /// and out of designer-generated code.
        /// </summary>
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
            // Reuses the library's DEFAULT_TIMEOUT constant rather than a timeout of its own, and
            // assigning the property has no effect.
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;}
            set { }
        }

        #endregion
        #region Methods
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
             cancleitmsA4 report = new cancleitmsA4();
             // Because of this site hand-off, the report inherits null when this component has no
             // site.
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
