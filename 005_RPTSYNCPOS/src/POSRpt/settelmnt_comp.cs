/*
 * Exposes the settelmnt_comp.rpt layout as a typed ReportClass subclass, separate from settelmnt;
 * it adds no members beyond three constant property overrides.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class settelmnt_comp : ReportClass
    {
        /// <summary>
        /// Typed wrapper over the embedded settelmnt_comp.rpt layout.
        /// </summary>
        public settelmnt_comp() : base()
        {
        }

        public override string ResourceName
        {
            get { return "settelmnt_comp.rpt";}
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            // Names the settelmnt_comp.rpt resource, not settelmnt.rpt; copying code from the
            // sibling class means changing both this value and ResourceName.
            get { return "RPT_SYNC_POS.POSRpt.settelmnt_comp.rpt";}
            set { }
        }
    }
}
