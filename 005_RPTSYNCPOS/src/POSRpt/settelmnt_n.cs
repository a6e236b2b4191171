/*
 * Binds the embedded settelmnt_n.rpt layout to a typed Crystal Reports ReportClass and names its
 * seven sections. The overridden resource names tell the base class which embedded report to load,
 * and each Section getter indexes ReportDefinition.Sections at a fixed position from 0 to 6, so
 * the positions must follow the section order inside the .rpt file.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class settelmnt_n : ReportClass
    {
        public settelmnt_n() : base()
        {
        }

        public override string ResourceName
        {
            get { return "settelmnt_n.rpt";}
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            // Must match the embedded resource's manifest name, which is the namespace plus
            // settelmnt_n.rpt, and the setter ignores assignments.
            get { return "RPT_SYNC_POS.POSRpt.settelmnt_n.rpt";}
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section1
        {
            get { return ReportDefinition.Sections[0]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section ReportHeaderSection2
        {
            // ReportHeaderSection2 at index 1 separates Section1 from Section2, so Section2
            // through Section4 fall at indices 2, 3 and 4.
            get { return ReportDefinition.Sections[1]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get { return ReportDefinition.Sections[2]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get { return ReportDefinition.Sections[3]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section4
        {
            get { return ReportDefinition.Sections[4]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section ReportFooterSection1
        {
            // ReportFooterSection1 takes index 5, which pushes Section5 to the last position.
            get { return ReportDefinition.Sections[5]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5
        {
            // Index 6 is the highest read, so the layout must hold at least seven sections.
            get { return ReportDefinition.Sections[6]; }
        }
    }
}
