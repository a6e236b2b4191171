/*
 * Exposes the Crystal Reports layout FPOS.rpt as a typed ReportClass. Callers only construct it,
 * and the report itself is located through the fixed resource names below.
 */
namespace RPT_SYNC_FOM.FOMRpt {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    public class FPOS : ReportClass {
        
        public FPOS() {
        }
        
        /// <summary>
        /// The setter discards any value, so this always reads "FPOS.rpt".
        /// </summary>
        public override string ResourceName {
            get {
                return "FPOS.rpt";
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
                return "RPT_SYNC_FOM.FOMRpt.FPOS.rpt";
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
