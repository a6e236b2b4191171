/*
 * Binds the billwise_n Crystal report layout, which is stored as an embedded .rpt resource, to a
 * typed ReportClass. The engine locates the layout through ResourceName and FullResourceName. The
 * Section properties then give positional access to the sections of the loaded ReportDefinition.
 * Every overridden setter ignores its value, so the resource names cannot be reassigned.
 */
using System.ComponentModel;
using System.Resources;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace RPT_SYNC_POS.POSRpt

{
	public class billwise_n : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public billwise_n() : base()
		{
		}
		
		public override string ResourceName
		{
			get { return "billwise_n.rpt"; }
			set { return; }
		}
		
		public override bool NewGenerator
		{
			get { return true; }
			set { return; }
		}
		
		public override string FullResourceName
		{
			// This is the namespace RPT_SYNC_POS.POSRpt joined to ResourceName billwise_n.rpt with
			// a dot. It must equal the manifest name of the embedded layout for the report to
			// load.
			get { return "RPT_SYNC_POS.POSRpt.billwise_n.rpt"; }
			set { return; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get { return this.ReportDefinition.Sections[0]; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
		{
			// Index 1 holds the report header, so from here on each numbered name matches its
			// index: Section2 reads Sections[2] and Section5 reads Sections[5]. In clients, by
			// contrast, Section2 reads Sections[1].
			get { return this.ReportDefinition.Sections[1]; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get { return this.ReportDefinition.Sections[2]; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get { return this.ReportDefinition.Sections[3]; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get { return this.ReportDefinition.Sections[4]; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get { return this.ReportDefinition.Sections[5]; }
		}

	}
}
