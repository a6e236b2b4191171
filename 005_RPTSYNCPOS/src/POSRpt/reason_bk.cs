/*
 * Exposes the reason_bk.rpt layout through a ReportClass subclass with no state of its own; its
 * three overrides return fixed values and ignore assignments.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class reason_bk : ReportClass
    {
        /// <summary>
        /// Typed wrapper over the embedded reason_bk.rpt layout.
        /// </summary>
        public reason_bk() : base()
        {
        }

        public override string ResourceName
        {
            get { return "reason_bk.rpt";}
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            // The dotted prefix is this class's namespace, following the form of a .NET embedded
            // resource's manifest name.
            get { return "RPT_SYNC_POS.POSRpt.reason_bk.rpt";}
            set { }
        }
    }
}
