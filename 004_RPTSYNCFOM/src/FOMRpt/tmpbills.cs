/*
 * Gives the embedded tmpbills.rpt layout a typed Crystal Reports class and a component through
 * which the Crystal report cache can create it. tmpbills keeps its resource names fixed and
 * exposes five sections by position, 0 to 4, with the page header at index 1. Cachedtmpbills
 * reports itself cacheable, shares no logon data and uses the default timeout. It constructs a new
 * tmpbills on each CreateReport call.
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
	/// Summary description for tmpbills.
	/// </summary>
	public class tmpbills : ReportClass
	{
		public tmpbills()
		{
		}
		
		public override string ResourceName
		{
			get { return "tmpbills.rpt"; }
			set { }
		}
		public override bool NewGenerator
		{
			get { return true;}
			set {}
		}
		public override string FullResourceName
		{
			// Must match the manifest name of the embedded tmpbills.rpt; renaming or moving the
			// file or the namespace without updating this string breaks report loading.
			get {return "RPT_SYNC_FOM.FOMRpt.tmpbills.rpt";}
			set {}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				// Index order is the order of sections in tmpbills.rpt, so these getters must be
				// kept in step with any change to the layout.
				return this.ReportDefinition.Sections[0];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
	}

	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
	public class Cachedtmpbills : Component, ICachedReport
	{
				public Cachedtmpbills()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{  
				// Constant true; the empty setter means assignments cannot switch caching off on
				// this instance.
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
			    return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set{}
		}

		public virtual ReportDocument CreateReport()
		{
			tmpbills rpt = new tmpbills();
			rpt.Site=this.Site;
			return rpt;
		}
		
		/// <summary>
		/// Returns null for any request, so RequestContext never affects the key.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			string key=null;
			return(key);
		}
	}
}
