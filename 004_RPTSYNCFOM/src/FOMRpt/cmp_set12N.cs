/*
 * Exposes the Crystal Reports layout cmp_set12N.rpt as a typed ReportClass located by fixed
 * resource names. It has no section shortcut, so callers reach sections through
 * ReportDefinition.Sections.
 */
namespace RPT_SYNC_FOM.FOMRpt {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    public class cmp_set12N : ReportClass {
        
        public cmp_set12N() {
        }
        
        /// <summary>
        /// The setter discards any value, so this always reads "cmp_set12N.rpt".
        /// </summary>
        public override string ResourceName {
            get {
                return "cmp_set12N.rpt";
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
                return "RPT_SYNC_FOM.FOMRpt.cmp_set12N.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
