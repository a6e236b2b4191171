/*
 * Exposes the Crystal Reports layout RoomBill_N_SL.rpt as a typed ReportClass located by fixed
 * resource names. It has no section shortcut, so callers reach sections through
 * ReportDefinition.Sections.
 */
namespace RPT_SYNC_FOM.FOMRpt {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    public class RoomBill_N_SL : ReportClass {
        
        public RoomBill_N_SL() {
        }
        
        /// <summary>
        /// The setter discards any value, so this always reads "RoomBill_N_SL.rpt".
        /// </summary>
        public override string ResourceName {
            get {
                return "RoomBill_N_SL.rpt";
            }
            set {
                // do nothing
            }
        }
        
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Must match the namespace-qualified name of the embedded .rpt, or the report can't be
        /// located.
        /// </summary>
        public override string FullResourceName {
            get {
                return "RPT_SYNC_FOM.FOMRpt.RoomBill_N_SL.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
