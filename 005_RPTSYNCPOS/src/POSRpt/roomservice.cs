/*
 * Gives the roomservice.rpt layout a typed ReportClass subclass; its only members are property
 * overrides that return constants, so all other behaviour comes from ReportClass.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class roomservice : ReportClass
    {
        /// <summary>
        /// Typed wrapper over the embedded roomservice.rpt layout.
        /// </summary>
        public roomservice() : base()
        {
        }

        public override string ResourceName
        {
            get { return "roomservice.rpt";}
            // Setting ResourceName has no effect: the value is discarded and the getter keeps
            // returning the constant.
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            get { return "RPT_SYNC_POS.POSRpt.roomservice.rpt";}
            set { }
        }
    }
}
