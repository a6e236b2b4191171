/*
 * Gives typed access to the embedded RoomBill_N_IGST_FL.rpt Crystal Reports layout. The base
 * ReportClass finds the report through the two resource names returned here. The ten section
 * properties then expose the loaded definition's sections by position, indexes 0 through 9, with
 * no group sections. Each getter reads ReportDefinition.Sections afresh, so the .rpt must keep
 * this section count and order.
 */
namespace RPT_SYNC_FOM.FOMRpt {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// CachedRoomBill_N_IGST_FL.CreateReport builds instances of this class, and the constructor
    /// takes no arguments.
    /// </summary>
    public class RoomBill_N_IGST_FL : ReportClass {
        
        public RoomBill_N_IGST_FL() {
        }
        
        /// <summary>
        /// This is the short file name of the report, and it must match the end of
        /// FullResourceName.
        /// </summary>
        public override string ResourceName {
            get {
                return "RoomBill_N_IGST_FL.rpt";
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
        /// This is the manifest resource name, the namespace plus ResourceName. Renaming or moving
        /// the .rpt requires changing both strings together.
        /// </summary>
        public override string FullResourceName {
            get {
                return "RPT_SYNC_FOM.FOMRpt.RoomBill_N_IGST_FL.rpt";
            }
            set {
                // do nothing
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2 {
            get {
                // Index 0 is the first section. Indexes follow the .rpt's layout order, so adding
                // or removing a section there shifts every later getter onto a different section.
                return ReportDefinition.Sections[0];
            }
        }
        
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
                // The page header sits at index 4, after the two report header areas and Section1
                // and Section2.
                return ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                // Indexes 5 through 7 are the numbered sections between the page header and the
                // page footers.
                return ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection2 {
            get {
                // PageFooterSection2 comes before PageFooterSection1; the index, not the number in
                // the name, decides which section is returned.
                return ReportDefinition.Sections[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1 {
            get {
                // Index 9 is the last valid index, so a layout with fewer than ten sections makes
                // this getter fail first.
                return ReportDefinition.Sections[9];
            }
        }
    }
}
