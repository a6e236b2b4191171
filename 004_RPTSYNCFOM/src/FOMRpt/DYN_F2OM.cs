/*
 * Typed wrapper for the DYN_F2OM.rpt layout, found by the base ReportClass through the resource
 * names given here; unlike its neighbours it exposes no Section1 property.
 */
namespace RPT_SYNC_FOM.FOMRpt {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    public class DYN_F2OM : ReportClass {
        
        public DYN_F2OM() {
        }
        
        /// <summary>
        /// Bare layout file name; FullResourceName repeats it after the namespace, so a rename must
        /// change both.
        /// </summary>
        public override string ResourceName {
            get {
                return "DYN_F2OM.rpt";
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
        /// Must equal the embedded resource's full name, namespace included, or the layout cannot
        /// be loaded.
        /// </summary>
        public override string FullResourceName {
            get {
                return "RPT_SYNC_FOM.FOMRpt.DYN_F2OM.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
