/*
 * Declares a Crystal Reports ReportClass subclass tied to the embedded CatGrpSale.rpt layout.
 * Warnings for its undocumented public members are suppressed.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class CatGrpSale : ReportClass
    {
        /// <summary>
        /// Typed wrapper over the embedded CatGrpSale.rpt layout.
        /// </summary>
        public CatGrpSale() : base()
        {
        }

        public override string ResourceName
        {
            get { return "CatGrpSale.rpt";}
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
            get { return "RPT_SYNC_POS.POSRpt.CatGrpSale.rpt";}
            set { }
        }
    }
}
