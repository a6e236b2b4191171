/*
 * Presents the embedded taxrpt.rpt layout as a ReportClass subclass whose only members are
 * constant property overrides.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class taxrpt : ReportClass
    {
        /// <summary>
        /// Typed wrapper over the embedded taxrpt.rpt layout.
        /// </summary>
        public taxrpt() : base()
        {
        }

        public override string ResourceName
        {
            // Returned on every read; the empty setter below ignores assignments, so the layout
            // name cannot be swapped at runtime.
            get { return "taxrpt.rpt";}
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            get { return "RPT_SYNC_POS.POSRpt.taxrpt.rpt";}
            set { }
        }
    }
}
