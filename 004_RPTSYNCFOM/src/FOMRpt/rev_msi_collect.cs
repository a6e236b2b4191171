/*
 * Gives typed access to the embedded rev_msi_collect.rpt Crystal Reports layout. The base
 * ReportClass finds the report through the two resource names returned here. Thirteen section
 * properties then expose the definition's sections by position, indexes 0 through 12, including
 * four group header and footer pairs. The getters keep no state and read ReportDefinition.Sections
 * on each call, so they rely on the .rpt keeping this count and order.
 */
namespace RPT_SYNC_FOM.FOMRpt {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// Cachedrev_msi_collect.CreateReport builds instances of this class, and the constructor takes
    /// no arguments.
    /// </summary>
    public class rev_msi_collect : ReportClass {
        
        public rev_msi_collect() {
        }
        
        /// <summary>
        /// This is the short file name, and it must match the end of FullResourceName.
        /// </summary>
        public override string ResourceName {
            get {
                return "rev_msi_collect.rpt";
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
        /// change together if the .rpt is renamed or moved.
        /// </summary>
        public override string FullResourceName {
            get {
                return "RPT_SYNC_FOM.FOMRpt.rev_msi_collect.rpt";
            }
            set {
                // do nothing
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Index 0 is the first section. Every index here is positional, so inserting a
                // section in the layout shifts all later getters.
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
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                // The group headers run 1, 2, 4, 3 across indexes 2 to 5, so group 4 encloses
                // group 3 despite its higher number.
                return ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                return ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4 {
            get {
                return ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3 {
            get {
                return ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                // Index 6 sits between the innermost group header at 5 and the first group footer
                // at 7.
                return ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3 {
            get {
                // The footers run 3, 4, 2, 1 across indexes 7 to 10, exactly the reverse of the
                // header order 1, 2, 4, 3. Each group therefore closes in the opposite order from
                // how it opened.
                return ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4 {
            get {
                return ReportDefinition.Sections[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
            get {
                return ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                // Index 10 closes the outermost group, matching GroupHeaderSection1 at index 2.
                return ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection3 {
            get {
                // ReportFooterSection3 follows all group footers, at index 11.
                return ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                // Index 12 is the last valid index; a layout with fewer than thirteen sections
                // makes this getter fail.
                return ReportDefinition.Sections[12];
            }
        }
    }
}
