/*
 * Wraps the embedded printbillAK.rpt layout in a ReportClass subclass; its resource name, full
 * resource name and NewGenerator flag are all constants.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class printbillAK : ReportClass
    {
        /// <summary>
        /// Typed wrapper over the embedded printbillAK.rpt layout.
        /// </summary>
        public printbillAK() : base()
        {
        }

        public override string ResourceName
        {
            get { return "printbillAK.rpt";}
            // The empty setter ignores the assigned value, so ResourceName stays "printbillAK.rpt"
            // whatever a caller sets.
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            get { return "RPT_SYNC_POS.POSRpt.printbillAK.rpt";}
            set { }
        }
    }
}
