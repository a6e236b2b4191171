/*
 * Exposes the Crystal Reports layout ay_adv_sum.rpt as a typed ReportClass. Callers only construct
 * it, and the report itself is located through the fixed resource names below.
 */
namespace RPT_SYNC_FOM.FOMRpt {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    public class ay_adv_sum : ReportClass {
        
        public ay_adv_sum() {
        }
        
        /// <summary>
        /// The setter discards any value, so this always reads "ay_adv_sum.rpt".
        /// </summary>
        public override string ResourceName {
            get {
                return "ay_adv_sum.rpt";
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
                return "RPT_SYNC_FOM.FOMRpt.ay_adv_sum.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Gives the first section of the loaded definition. The attributes hide it from property
        /// grids and from designer serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return ReportDefinition.Sections[0];
            }
        }
    }
}
