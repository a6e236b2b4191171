/*
 * Gives typed access to the embedded RoomBillHeadF.rpt Crystal Reports layout. The base
 * ReportClass finds the report through the two resource names returned here. The fourteen section
 * properties then expose the loaded definition's sections by position, indexes 0 through 13. The
 * section getters keep no state and read ReportDefinition.Sections on every call. They therefore
 * depend on the .rpt keeping the same section count and order.
 */
namespace RPT_SYNC_FOM.FOMRpt {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// CachedRoomBillHeadF.CreateReport builds instances of this class, and the parameterless
    /// constructor also allows direct creation.
    /// </summary>
    public class RoomBillHeadF : ReportClass {
        
        public RoomBillHeadF() {
        }
        
        /// <summary>
        /// This is the short file name of the report, and it must match the last part of
        /// FullResourceName.
        /// </summary>
        public override string ResourceName {
            get {
                return "RoomBillHeadF.rpt";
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
        /// This is the namespace-qualified manifest resource name, made of the namespace plus
        /// ResourceName. If the .rpt is renamed or moved, both strings must change together, or the
        /// base class will look for a resource that does not exist.
        /// </summary>
        public override string FullResourceName {
            get {
                return "RPT_SYNC_FOM.FOMRpt.RoomBillHeadF.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Index 0 is the first section of the definition. Indexes come from the .rpt's layout
        /// order, so adding or removing a section there shifts every index that follows.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2 {
            get {
                return ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Index 1 is a second report header area that directly follows ReportHeaderSection2.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3 {
            get {
                return ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1 {
            get {
                return ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            // The group headers sit at 5 and 6, and their footers sit at 9 and 8, in reverse
            // order. That places GroupHeaderSection2 and GroupFooterSection2 around Section3 at
            // index 7, inside group 1's pair.
            get {
                return ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                return ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
            // Index 8 closes group 2 before GroupFooterSection1 at index 9 closes the outer group,
            // mirroring the header order.
            get {
                return ReportDefinition.Sections[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                return ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            // Indexes 10 through 13 follow the group footers. The last valid index is 13, so with
            // fewer sections in the layout the later getters fail.
            get {
                return ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection2 {
            get {
                return ReportDefinition.Sections[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1 {
            // PageFooterSection1 comes after PageFooterSection2 in the definition even though its
            // number is lower; the getter's index decides which section is returned, not the name.
            get {
                return ReportDefinition.Sections[13];
            }
        }
    }
}
