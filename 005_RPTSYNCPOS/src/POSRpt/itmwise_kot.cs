/*
 * Ties the embedded itmwise_kot.rpt layout to a typed Crystal Reports ReportClass and gives names
 * to its seven sections. The base class finds the layout through the ResourceName and
 * FullResourceName overrides, and each Section property indexes ReportDefinition.Sections by fixed
 * position, so indices 0 to 6 must match the section order stored in the .rpt.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class itmwise_kot : ReportClass
    {
        public itmwise_kot() : base()
        {
        }

        public override string ResourceName
        {
            get { return "itmwise_kot.rpt";}
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            // Must match the embedded resource's manifest name, which is the namespace followed by
            // itmwise_kot.rpt; any assignment is ignored.
            get { return "RPT_SYNC_POS.POSRpt.itmwise_kot.rpt";}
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
        public Section Section2
        {
            get { return ReportDefinition.Sections[1]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection1
        {
            // With the group header at index 2, Section3 follows it at 3 and the group footer
            // comes after that at 4.
            get { return ReportDefinition.Sections[2]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section3
        {
            get { return ReportDefinition.Sections[3]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupFooterSection1
        {
            get { return ReportDefinition.Sections[4]; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            // Section4 is at index 5 because the group header and footer sit between it and
            // Section2.
            get { return ReportDefinition.Sections[5]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5
        {
            // Index 6 is the highest used, so the layout needs at least seven sections for every
            // getter to resolve.
            get { return ReportDefinition.Sections[6]; }
        }
    }
}
