/*
 * Gives typed access to the embedded Room_Stat.rpt Crystal Reports layout. The base ReportClass
 * finds the report through the two resource names returned here. Five section properties then
 * expose the definition's sections 0 through 4 in order. Each getter reads
 * ReportDefinition.Sections on every call, so the .rpt must keep at least five sections in this
 * order.
 */
namespace RPT_SYNC_FOM.FOMRpt {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    

    public class Room_Stat : ReportClass {
        
        public Room_Stat() {
        }
        
        /// <summary>
        /// This is the short file name, and it must match the end of FullResourceName.
        /// </summary>
        public override string ResourceName {
            get {
                return "Room_Stat.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// The value is fixed to true, and any assignment is dropped.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// This is the manifest resource name, the namespace plus ResourceName; both strings must
        /// change together if the .rpt moves.
        /// </summary>
        public override string FullResourceName {
            get {
                return "RPT_SYNC_FOM.FOMRpt.Room_Stat.rpt";
            }
            set {
                // do nothing
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Here the names follow the indexes directly: SectionN maps to index N−1, for
                // example Section5 to index 4.
                return ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                // Index 4 is the last valid index; adding a section to the layout leaves it
                // unexposed unless a getter is added.
                return ReportDefinition.Sections[4];
            }
        }
    }
}
