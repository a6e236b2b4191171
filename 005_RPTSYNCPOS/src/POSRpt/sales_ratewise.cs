/*
 * Binds the embedded sales_ratewise.rpt layout to a ReportClass subclass; the overridden resource
 * properties and the NewGenerator flag are fixed, and nothing else is added.
 */
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


#pragma warning disable 1591

namespace RPT_SYNC_POS.POSRpt
{
    public class sales_ratewise : ReportClass
    {
        /// <summary>
        /// Typed wrapper over the embedded sales_ratewise.rpt layout.
        /// </summary>
        public sales_ratewise() : base()
        {
        }

        public override string ResourceName
        {
            get { return "sales_ratewise.rpt";}
            set { }
        }

        public override bool NewGenerator
        {
            get { return true;}
            set { }
        }

        public override string FullResourceName
        {
            // Namespace plus file name, matching how .NET names an embedded resource; assignments
            // to it are ignored.
            get { return "RPT_SYNC_POS.POSRpt.sales_ratewise.rpt";}
            set { }
        }
    }
}
