/*
 * Ties the tabreserv.rpt layout to a ReportClass subclass; the resource name, full resource name
 * and NewGenerator are fixed, and the setters discard their values.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class tabreserv : ReportClass
    {
        /// <summary>
        /// Typed wrapper over the embedded tabreserv.rpt layout.
        /// </summary>
        public tabreserv() : base()
        {
        }

        public override string ResourceName
        {
            get { return "tabreserv.rpt";}
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            // Namespace prefix plus file name, the form .NET uses for an embedded resource's
            // manifest name.
            get { return "RPT_SYNC_POS.POSRpt.tabreserv.rpt";}
            set { }
        }
    }
}
