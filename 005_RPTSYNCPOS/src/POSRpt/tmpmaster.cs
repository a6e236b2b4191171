/*
 * Binds the tmpmaster.rpt layout to a typed ReportClass subclass; its three overrides return fixed
 * values, and the rest of its behaviour is inherited unchanged.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class tmpmaster : ReportClass
    {
        /// <summary>
        /// Typed wrapper over the embedded tmpmaster.rpt layout.
        /// </summary>
        public tmpmaster() : base()
        {
        }

        public override string ResourceName
        {
            get { return "tmpmaster.rpt";}
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            get { return "RPT_SYNC_POS.POSRpt.tmpmaster.rpt";}
            // Assigning FullResourceName does nothing, because the getter above always returns the
            // constant.
            set { }
        }
    }
}
