/*
 * Typed wrapper for the Cashbookvoucher.rpt layout, derived from the Crystal Reports ReportClass.
 * It names the embedded report resource for the base class and exposes the layout's eight sections
 * as properties. Those properties read ReportDefinition.Sections at indexes 0 to 7. The overridden
 * setters discard what is assigned, and the section properties assume the .rpt keeps this section
 * order.
 */
using System.ComponentModel;



namespace RPT_SYNC_FOM.FOMRpt 
{
	/// <summary>
	/// Summary description for Cashbookvoucher.
	/// </summary>
	public class Cashbookvoucher : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public Cashbookvoucher()
		{
		}

		public override string ResourceName 
		{
			get 
			{
				return "Cashbookvoucher.rpt";
			}
			set 
			{
				// do nothing
			}
		}

		public override bool NewGenerator 
		{
			get 
			{
				return true;
			}
			set 
			{
			}
		}

		/// <summary>
		/// Qualified with the RPT_SYNC_FOM.FOMRpt namespace. Keep it in step with ResourceName and
		/// with the namespace when renaming either one.
		/// </summary>
		public override string FullResourceName 
		{
			get 
			{
				return "RPT_SYNC_FOM.FOMRpt.Cashbookvoucher.rpt";
			}
			set 
			{
			}
		}
		
		/// <summary>
		/// Each section getter resolves through ReportDefinition on every access. If a section is
		/// added to, removed from or moved within the layout, the indexes below shift and these
		/// names point at other sections.
		/// </summary>
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section1
		{
			get 
			{
				return this.ReportDefinition.Sections[0];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	ReportHeaderSection1
		{
			get 
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section2
		{
			get 
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section3
		{
			get 
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section4
		{
			get 
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		/// <summary>
		/// ReportFooterSection2 sits at index 5, ahead of ReportFooterSection1 at index 6, so the
		/// suffix numbers do not give the order.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection2
		{
			get 
			{
				return this.ReportDefinition.Sections[5];
			}
		}
		
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection1
		{
			get 
			{
				return this.ReportDefinition.Sections[6];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section5
		{
			get 
			{
				return this.ReportDefinition.Sections[7];
			}
		}
	}
}
