/*
 * Defines a typed Crystal Reports class over the embedded USR.rpt layout and a cache-aware
 * component that creates it. The layout has two nested groups: the getters expose the group
 * headers at indices 2 and 3 and their footers at 5 and 6, with Section3 at 4 between them, nine
 * positions in all. CachedUSR returns fixed cache settings and ignores any value assigned to them.
 * It builds a new USR for every CreateReport call with its own Site copied over.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace RPT_SYNC_FOM.FOMRpt
{
	/// <summary>
	/// Summary description for USR.
	/// </summary>
	public class USR : ReportClass
	{
		public USR()
		{
		}
		
		public override string ResourceName
		{
			get { return "USR.rpt"; }
			set { }
		}
		public override bool NewGenerator
		{
			get { return true;}
			set {}
		}
		public override string FullResourceName
		{
			get {return "RPT_SYNC_FOM.FOMRpt.USR.rpt";}
			set {}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
		{
			get
			{
				// Outer group header: headers run outer to inner (1 then 2) and footers inner to
				// outer (2 then 1), so GroupFooterSection1 at index 6 closes the group this header
				// opens.
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
		{
			get
			{
				// GroupFooterSection2 comes before GroupFooterSection1 because the inner group
				// closes first; these indices shift if a group is added to or removed from the
				// layout.
				return this.ReportDefinition.Sections[5];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[7];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[8];
			}
		}
	}

	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
	public class CachedUSR : Component, ICachedReport
	{
				public CachedUSR()
		{
		}

		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{  
				return true;
			}
			set{}
		}

		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{  
				return false;
			}
			set{}
		}

		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{  
			    // Shared default from CachedReportConstants; the setter is empty, so the cache
			    // timeout cannot be changed on this instance.
			    return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set{}
		}

        public virtual ReportDocument CreateReport()
		{
			USR rpt = new USR();
			// Passes this component's Site on to the new report; no other state is shared, so each
			// call yields an independent USR.
			rpt.Site=this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Always null; the request passed in is never read.
			string key=null;
			return(key);
		}
	}
}
