/*
 * Binds the RoomBill_N_IGST.rpt layout embedded in the assembly to a typed Crystal Reports class,
 * so callers can create it with new instead of loading a file path. The resource properties tell
 * the engine which embedded resource to load. Their setters discard any assignment, so the names
 * stay fixed. Each section property fetches one section of the loaded ReportDefinition by its
 * position, from 0 to 9.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace RPT_SYNC_FOM.FOMRpt
{
	/// <summary>
	/// Summary description for RoomBill_N_IGST.
	/// </summary>
	public class RoomBill_N_IGST : ReportClass
	{
		public RoomBill_N_IGST()
		{
		}
		
		public override string ResourceName
		{
			get { return "RoomBill_N_IGST.rpt"; }
			set { }
		}
		public override bool NewGenerator
		{
			get { return true;}
			set {}
		}
		/// <summary>
		/// Must match the manifest name under which the .rpt is embedded, that is the namespace,
		/// folder and file name; renaming or moving the file without updating this string leaves
		/// the layout unfindable.
		/// </summary>
		public override string FullResourceName
		{
			get {return "RPT_SYNC_FOM.FOMRpt.RoomBill_N_IGST.rpt";}
			set {}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
		{
			get
			{
				// Positions follow the section order stored in the .rpt, so adding or removing a
				// section in the designer shifts every index after it; Section1 is index 2 because
				// the two report header sections come first.
				return this.ReportDefinition.Sections[0];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[7];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection2
		{
			get
			{
				return this.ReportDefinition.Sections[8];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1
		{
			get
			{
				// Highest index used here, 9: the layout needs ten sections for every getter in
				// this class to resolve.
				return this.ReportDefinition.Sections[9];
			}
		}
	}
}
