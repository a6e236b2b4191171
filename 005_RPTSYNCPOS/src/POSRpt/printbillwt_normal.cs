/*
 * Binds the embedded printbillwt_normal.rpt layout to a typed Crystal Reports ReportClass and
 * exposes its thirteen sections, at indices 0 to 12, as named properties. The base class loads the
 * layout through the resource-name overrides. Each Section getter indexes
 * ReportDefinition.Sections directly, so the index order must mirror the section order stored in
 * the .rpt file, not the numbers in the property names.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class printbillwt_normal : ReportClass
    {
        public printbillwt_normal() : base()
        {
        }

        public override string ResourceName
        {
            get { return "printbillwt_normal.rpt";}
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            // Must match the manifest name of the embedded report, which is RPT_SYNC_POS.POSRpt
            // followed by the file name; the setter discards assignments.
            get { return "RPT_SYNC_POS.POSRpt.printbillwt_normal.rpt";}
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get { return ReportDefinition.Sections[0]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2
        {
            // ReportHeaderSection2 comes before ReportHeaderSection1, at index 1 against index 2,
            // so the number in a name does not give its position.
            get { return ReportDefinition.Sections[1]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section ReportHeaderSection1
        {
            get { return ReportDefinition.Sections[2]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section ReportHeaderSection3
        {
            get { return ReportDefinition.Sections[3]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            // Section2 is at index 4, after the three extra report header sections, so Section1
            // and Section2 lie four positions apart.
            get { return ReportDefinition.Sections[4]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            // The group header, the details section Section3 and the group footer follow in order
            // at indices 5, 6 and 7.
            get { return ReportDefinition.Sections[5]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section3
        {
            get { return ReportDefinition.Sections[6]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get { return ReportDefinition.Sections[7]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section ReportFooterSection4
        {
            // ReportFooterSection4 at index 8 comes before Section4 at index 9, and then
            // ReportFooterSection1 and ReportFooterSection2 follow at 10 and 11.
            get { return ReportDefinition.Sections[8]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return ReportDefinition.Sections[9]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section ReportFooterSection1
        {
            get { return ReportDefinition.Sections[10]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section ReportFooterSection2
        {
            get { return ReportDefinition.Sections[11]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5
        {
            // Index 12 is the highest read, so all thirteen sections must exist in the layout for
            // this getter to resolve.
            get { return ReportDefinition.Sections[12]; }
        }
    }
}
