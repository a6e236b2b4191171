/*
 * Typed wrapper for the CPO.rpt layout: the base ReportClass finds the layout through the resource
 * names given here, and Section1 exposes the first section of its definition.
 */
namespace RPT_SYNC_FOM.FOMRpt {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    public class CPO : ReportClass {
        
        public CPO() {
        }
        
        /// <summary>
        /// Bare layout file name; FullResourceName repeats it after the namespace, so a rename must
        /// change both.
        /// </summary>
        public override string ResourceName {
            get {
                return "CPO.rpt";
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
                return "RPT_SYNC_FOM.FOMRpt.CPO.rpt";
            }
            set {
                // do nothing
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return ReportDefinition.Sections[0];
            }
        }
    }
}
