/*
 * Binds the DYN_F2RAL.rpt layout to a ReportClass subclass. It returns the layout's resource names
 * to the base class and names its seven sections, which the getters read from
 * ReportDefinition.Sections at indexes 0 to 6. These names hold only while the report file keeps
 * that section order. Every overridden setter drops its value.
 */
using System.ComponentModel;


namespace RPT_SYNC_FOM.FOMRpt 
{
	/// <summary>
	/// Summary description for DYN_F2RAL.
	/// </summary>
	public class DYN_F2RAL : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public DYN_F2RAL()
		{
		}

		public override string ResourceName 
		{
			get 
			{
				return "DYN_F2RAL.rpt";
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
		/// Namespace-qualified counterpart of ResourceName. Both strings have to change together if
		/// the file or the namespace is renamed.
		/// </summary>
		public override string FullResourceName 
		{
			get 
			{
				return "RPT_SYNC_FOM.FOMRpt.DYN_F2RAL.rpt";
			}
			set 
			{
			}
		}
		
		/// <summary>
		/// Browsable(false) and DesignerSerializationVisibility.Hidden keep these looked-up
		/// sections out of property grids and out of designer-written code.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section1
		{
			get 
			{
				return this.ReportDefinition.Sections[0];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section2
		{
			get 
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section3
		{
			get 
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section4
		{
			get 
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		/// <summary>
		/// The two report footers sit at indexes 4 and 5, after Section1 to Section4. Section5
		/// follows last, at index 6.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection1
		{
			get 
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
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
		public CrystalDecisions.CrystalReports.Engine.Section	Section5
		{
			get 
			{
				return this.ReportDefinition.Sections[6];
			}
		}
	}
}
