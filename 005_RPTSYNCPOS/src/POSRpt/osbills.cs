/*
 * Binds the osbills.rpt layout to a ReportClass subclass; its three overridden properties return
 * fixed values, and the class adds no behaviour of its own.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class osbills : ReportClass
    {
        /// <summary>
        /// Typed wrapper over the embedded osbills.rpt layout.
        /// </summary>
        public osbills() : base()
        {
        }

        public override string ResourceName
        {
            get { return "osbills.rpt";}
            // Assignments are dropped, so the getter always returns the fixed name.
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            get { return "RPT_SYNC_POS.POSRpt.osbills.rpt";}
            set { }
        }
    }
}
