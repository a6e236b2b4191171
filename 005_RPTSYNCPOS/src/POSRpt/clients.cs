/*
 * Binds the clients Crystal report layout, embedded as the resource
 * RPT_SYNC_POS.POSRpt.clients.rpt, to a typed ReportClass. The engine loads the layout by resource
 * name. Five properties then return the loaded ReportDefinition's sections by position. The
 * resource names and NewGenerator are fixed, because their setters discard any value.
 */
using System.ComponentModel;
using System.Resources;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace RPT_SYNC_POS.POSRpt
{
	public class clients : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public clients() : base()
		{
		}
		
		public override string ResourceName
		{
			get { return "clients.rpt"; }
			set { return; }
		}
		
		public override bool NewGenerator
		{
			get { return true; }
			set { return; }
		}
		
		public override string FullResourceName
		{
			get { return "RPT_SYNC_POS.POSRpt.clients.rpt"; }
			set { return; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			// Each property is tied to a fixed position, from Section1 at index 0 up to Section5
			// at index 4. Reordering the sections inside clients.rpt therefore changes which
			// section each property returns.
			get { return this.ReportDefinition.Sections[0]; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get { return this.ReportDefinition.Sections[1]; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get { return this.ReportDefinition.Sections[2]; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get { return this.ReportDefinition.Sections[3]; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get { return this.ReportDefinition.Sections[4]; }
		}

	}
}
