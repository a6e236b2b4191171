/*
 * Typed wrapper for the BalanceSheetnc.rpt layout, built on the Crystal Reports ReportClass base.
 * It gives the base class the name of the embedded report resource and exposes the layout's eleven
 * sections as named properties. Each section property reads ReportDefinition.Sections at a fixed
 * index from 0 to 10, so the names stay correct only while the .rpt keeps this section order. The
 * setters of the overridden properties throw their value away, so the names and the flag cannot be
 * changed by assignment.
 */
using System.ComponentModel;



namespace RPT_SYNC_FOM.FOMRpt 
{
	/// <summary>
	/// Summary description for BalanceSheetnc.
	/// </summary>
	public class BalanceSheetnc : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public BalanceSheetnc()
		{
		}

		/// <summary>
		/// Bare file name of the layout. The setter ignores any value, so the getter keeps
		/// returning this string.
		/// </summary>
		public override string ResourceName 
		{
			get 
			{
				return "BalanceSheetnc.rpt";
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
		/// Joins the RPT_SYNC_FOM.FOMRpt namespace to ResourceName. If the file or the namespace is
		/// renamed, both strings have to change together.
		/// </summary>
		public override string FullResourceName 
		{
			get 
			{
				return "RPT_SYNC_FOM.FOMRpt.BalanceSheetnc.rpt";
			}
			set 
			{
			}
		}
		
		/// <summary>
		/// Browsable(false) keeps the section out of property grids, and Hidden stops the designer
		/// from writing it into serialized code. The getter looks the section up through
		/// ReportDefinition on every access and keeps no copy.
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
		
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section2
		{
			get 
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section	GroupHeaderSection1
		{
			get 
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section3
		{
			get 
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	GroupFooterSection1
		{
			get 
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section4
		{
			get 
			{
				return this.ReportDefinition.Sections[5];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection1
		{
			get 
			{
				return this.ReportDefinition.Sections[6];
			}
		}
		
		/// <summary>
		/// The numbers in the names do not follow position: ReportFooterSection3 reads index 7,
		/// while ReportFooterSection2 reads index 8. Identify a footer by its index, not by its
		/// suffix.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection3
		{
			get 
			{
				return this.ReportDefinition.Sections[7];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection2
		{
			get 
			{
				return this.ReportDefinition.Sections[8];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection4
		{
			get 
			{
				return this.ReportDefinition.Sections[9];
			}
		}
		
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section5
		{
			get 
			{
				return this.ReportDefinition.Sections[10];
			}
		}
	}
}
