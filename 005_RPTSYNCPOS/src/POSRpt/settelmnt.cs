/*
 * Wraps the settelmnt.rpt layout as a ReportClass subclass whose three overrides return constants
 * and drop assigned values; all other behaviour is inherited.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class settelmnt : ReportClass
    {
        /// <summary>
        /// Typed wrapper over the embedded settelmnt.rpt layout.
        /// </summary>
        public settelmnt() : base()
        {
        }

        public override string ResourceName
        {
            get { return "settelmnt.rpt";}
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            // NewGenerator reads true no matter what a caller assigns, because the setter is
            // empty.
            set { }
        }

        public override string FullResourceName
        {
            get { return "RPT_SYNC_POS.POSRpt.settelmnt.rpt";}
            set { }
        }
    }
}
