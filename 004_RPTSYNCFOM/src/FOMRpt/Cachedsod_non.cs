/*
 * Cache wrapper that lets the Crystal Reports caching service build sod_non reports. It reports
 * itself cacheable with the library's default timeout, does not share database logon details, and
 * ignores every setter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
namespace RPT_SYNC_FOM.FOMRpt {
    /// <summary>
    /// Summary description for Cachedsod_non.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions),"report.bmp")]
    public class Cachedsod_non : Component , ICachedReport {
        public Cachedsod_non () {
                                        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get { return true;}
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get { return false;}
            set {}
        } 

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut {
            get { return CachedReportConstants.DEFAULT_TIMEOUT;}
            set { }
        }

        /// <summary>
        /// Makes a new report per call and gives it this component's Site, so it joins the same
        /// container.
        /// </summary>
        public virtual ReportDocument CreateReport() {
           sod_non rpt = new sod_non ();
           rpt.Site = this.Site;
           return rpt;
        } 

        /// <summary>
        /// Returning null supplies no customized key; the request is not examined.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
           string key = null;
            return key;
        }
    }
}
