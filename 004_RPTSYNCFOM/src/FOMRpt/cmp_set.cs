/*
 * Typed ReportClass wrapper for the cmp_set.rpt layout, which has two group header sections and
 * two group footer sections. It gives the base class the embedded resource names and exposes nine
 * sections read from ReportDefinition.Sections at indexes 0 to 8. Each getter looks its section up
 * again on every call, so the properties are right only while the .rpt keeps this order. The
 * overridden setters ignore any assignment.
 */
using System.ComponentModel;



namespace RPT_SYNC_FOM.FOMRpt 
{
	/// <summary>
	/// Summary description for cmp_set.
	/// </summary>
	public class cmp_set : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public cmp_set()
		{
		}

		public override string ResourceName 
		{
			get 
			{
				return "cmp_set.rpt";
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
		/// Built from the class's namespace plus ResourceName; update both strings if either one is
		/// renamed.
		/// </summary>
		public override string FullResourceName 
		{
			get 
			{
				return "RPT_SYNC_FOM.FOMRpt.cmp_set.rpt";
			}
			set 
			{
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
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
		
		/// <summary>
		/// The group headers run outer to inner: GroupHeaderSection1 at index 2, then
		/// GroupHeaderSection2 at index 3.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	GroupHeaderSection1
		{
			get 
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section	GroupHeaderSection2
		{
			get 
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section3
		{
			get 
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		/// <summary>
		/// The footers close in reverse order, so GroupFooterSection2 comes first at index 5 and
		/// GroupFooterSection1 at index 6. Moving a group in the layout means renumbering both the
		/// header pair and the footer pair.
		/// </summary>
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section	GroupFooterSection2
		{
			get 
			{
				return this.ReportDefinition.Sections[5];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	GroupFooterSection1
		{
			get 
			{
				return this.ReportDefinition.Sections[6];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section4
		{
			get 
			{
				return this.ReportDefinition.Sections[7];
			}
		}
		
		/// <summary>
		/// Section5 reads the final position, index 8. It stays the last section only if no
		/// sections are added after it in the layout.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section	Section5
		{
			get 
			{
				return this.ReportDefinition.Sections[8];
			}
		}
	}
}
