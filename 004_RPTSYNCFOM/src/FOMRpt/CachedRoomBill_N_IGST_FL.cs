/*
 * Wraps the RoomBill_N_IGST_FL report as a cacheable Crystal Reports component. Each CreateReport
 * call builds a fresh report document that shares this component's Site. The fixed properties tell
 * the caching host three things: the report may be cached, database logon info is not shared, and
 * entries expire after the shared default timeout.
 */
namespace RPT_SYNC_FOM.FOMRpt {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedRoomBill_N_IGST_FL : Component, ICachedReport {
        
        public CachedRoomBill_N_IGST_FL() {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            // This setter and the ones below ignore assignment, so the values returned by the
            // getters are fixed.
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                // The timeout comes from CachedReportConstants, shared with the other cached
                // report wrappers.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// A new RoomBill_N_IGST_FL is built on each call, so callers never share an instance;
        /// copying Site places it in the same container as this wrapper.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            RoomBill_N_IGST_FL rptDoc = new RoomBill_N_IGST_FL();
            rptDoc.Site = this.Site;
            return rptDoc;
        }
        
        /// <summary>
        /// Returns null, so no request-specific cache key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
            string key = null;
            return key;
        }
    }
}
