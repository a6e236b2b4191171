/*
 * Ties the embedded pricelst.rpt layout to a ReportClass subclass whose overrides return
 * constants; everything else is inherited from ReportClass unchanged.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class pricelst : ReportClass
    {
        /// <summary>
        /// Typed wrapper over the embedded pricelst.rpt layout.
        /// </summary>
        public pricelst() : base()
        {
        }

        public override string ResourceName
        {
            get { return "pricelst.rpt";}
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            // Namespace, folder and file name joined by dots, which is the form .NET gives an
            // embedded file's manifest resource name.
            get { return "RPT_SYNC_POS.POSRpt.pricelst.rpt";}
            set { }
        }
    }
}
