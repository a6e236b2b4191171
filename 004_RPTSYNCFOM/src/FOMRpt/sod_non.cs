/*
 * Ties a Crystal Reports ReportClass to the sod_non.rpt layout embedded in the assembly. It
 * exposes fixed resource names and, unlike the other wrappers here, has no typed section accessor.
 */
namespace RPT_SYNC_FOM.FOMRpt {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    public class sod_non : ReportClass {
        
        public sod_non() {
        }
        
        public override string ResourceName {
            get {
                // The setter discards any assignment, so this name stays fixed.
                return "sod_non.rpt";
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
        
        public override string FullResourceName {
            get {
                // This must match the manifest name of the embedded .rpt, and it changes if the
                // file or the namespace moves.
                return "RPT_SYNC_FOM.FOMRpt.sod_non.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
