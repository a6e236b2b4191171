/*
 * Binds the embedded cancleitmsA4.rpt layout to a strongly typed Crystal Reports ReportClass and
 * names its seven sections by position. The resource-name overrides tell the base class which
 * embedded report to load. Each Section getter then indexes ReportDefinition.Sections, so the
 * positions 0 to 6 must follow the order of the sections inside the .rpt file.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class cancleitmsA4 : ReportClass
    {
        public cancleitmsA4() : base()
        {
        }

        public override string ResourceName
        {
            get { return "cancleitmsA4.rpt";}
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            // Must equal the manifest name of the embedded file, which is the namespace
            // RPT_SYNC_POS.POSRpt followed by the file name, and the setter ignores assignments.
            get { return "RPT_SYNC_POS.POSRpt.cancleitmsA4.rpt";}
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section1
        {
            // Each access reads the live report definition rather than a stored reference, and the
            // index must exist in the loaded layout.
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
            // The group header takes index 2, so Section2 and Section3 are not adjacent.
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
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section4
        {
            get { return ReportDefinition.Sections[5]; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5
        {
            // Section5 sits at index 6, the seventh and last section named here; its number is one
            // lower than its position because the group header and footer are interleaved.
            get { return ReportDefinition.Sections[6]; }
        }
    }
}
