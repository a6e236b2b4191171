/*
 * Declares a Crystal Reports ReportClass subclass tied to the embedded itmwise_cons1.rpt layout.
 * Warnings for its undocumented public members are suppressed.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class itmwise_cons1 : ReportClass
    {
        /// <summary>
        /// Typed wrapper over the embedded itmwise_cons1.rpt layout.
        /// </summary>
        public itmwise_cons1() : base()
        {
        }

        public override string ResourceName
        {
            get { return "itmwise_cons1.rpt";}
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            // This must equal the embedded resource's manifest name. The empty setters keep both
            // names fixed against any assignment.
            get { return "RPT_SYNC_POS.POSRpt.itmwise_cons1.rpt";}
            set { }
        }
    }
}
