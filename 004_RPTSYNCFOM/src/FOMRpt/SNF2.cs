/*
 * Wraps the embedded SNF2.rpt layout as a typed Crystal Reports class and pairs it with a
 * component that lets the Crystal report cache build it. SNF2 fixes its resource names through
 * getters with empty setters and exposes six sections by position, 0 to 5. CachedSNF2 answers the
 * ICachedReport questions with constants and creates a fresh SNF2 on each CreateReport call, so
 * every cached copy comes from the same embedded layout.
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
	/// Summary description for SNF2.
	/// </summary>
	public class SNF2 : ReportClass
	{
		public SNF2()
		{
		}
		
		public override string ResourceName
		{
			get { return "SNF2.rpt"; }
			set { }
		}
		public override bool NewGenerator
		{
			get { return true;}
			set {}
		}
		public override string FullResourceName
		{
			get {return "RPT_SYNC_FOM.FOMRpt.SNF2.rpt";}
			set {}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				// Indices follow the section order saved in SNF2.rpt; editing the layout's
				// sections changes which section each getter returns.
				return this.ReportDefinition.Sections[0];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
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
		public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}
	}

	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
	public class CachedSNF2 : Component, ICachedReport
	{
				public CachedSNF2()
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
				// Always false, and the empty setter ignores assignments, so this wrapper never
				// asks for logon information to be shared between report instances.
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
			SNF2 rpt = new SNF2();
			// Copies this component's Site onto the new report; Site is null when the component is
			// not sited, and nothing else carries over between calls.
			rpt.Site=this.Site;
			return rpt;
		}
		
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Returns null for every request; nothing from the RequestContext is read to form a
			// key.
			string key=null;
			return(key);
		}
	}
}
