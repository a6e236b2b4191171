/*
 * Presents the printsettl.rpt layout as a typed ReportClass subclass; it overrides only three
 * properties, each returning a constant, and otherwise keeps the base class's behaviour.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class printsettl : ReportClass
    {
        /// <summary>
        /// Typed wrapper over the embedded printsettl.rpt layout.
        /// </summary>
        public printsettl() : base()
        {
        }

        public override string ResourceName
        {
            get { return "printsettl.rpt";}
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            // Has to match the manifest name of the embedded printsettl.rpt, which is the
            // namespace plus the file name.
            get { return "RPT_SYNC_POS.POSRpt.printsettl.rpt";}
            set { }
        }
    }
}
