/*
 * Typed Crystal Reports class for the banqdata.rpt layout embedded in the assembly. ReportClass
 * loads that embedded resource through the two name properties, whose setters discard any
 * assignment, so the names stay fixed. Section1 to Section5 expose the definition's sections by
 * position and are hidden from the property grid and from designer serialization.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
namespace RPT_SYNC_FOM.FOMRpt {
    /// <summary>
    /// Summary description for banqdata.
    /// </summary>
    public class banqdata : ReportClass	{
        public banqdata() {
                                    }
        /// <summary>
        /// Short file name; FullResourceName adds the RPT_SYNC_FOM.FOMRpt namespace prefix, which
        /// matches the manifest name of the embedded file.
        /// </summary>
        public override string ResourceName {
            get {
                return "banqdata.rpt";
            }
            set {
                // do nothing
            }
        }

        public override bool NewGenerator {
            // Fixed at true; assigning it has no effect.
            get { return true; }
            set { /* do nothing */ }
        }

        public override string FullResourceName {
            get {
                return "RPT_SYNC_FOM.FOMRpt.banqdata.rpt";
            }
            set {
                // do nothing
            }
        }

        // 'Section1' Section
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            // One-based names map to zero-based indices, so Section1 reads Sections[0] and
            // Section5 reads Sections[4].
            get {
                return ReportDefinition.Sections[0];
            }
        }

        // 'Section2' Section
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return ReportDefinition.Sections[1];
            }
        }

        // 'Section3' Section
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return ReportDefinition.Sections[2];
            }
        }

        // 'Section4' Section
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return ReportDefinition.Sections[3];
            }
        }

        // 'Section5' Section
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return ReportDefinition.Sections[4];
            }
        }
    }
}
