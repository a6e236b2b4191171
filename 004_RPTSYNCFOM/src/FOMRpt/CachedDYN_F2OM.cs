/*
 * Implements ICachedReport so the Crystal Reports cache can obtain DYN_F2OM documents.
 * CreateReport makes a new DYN_F2OM for every call and copies this component's Site into it. The
 * property getters fix caching on, use the library's default timeout and turn off shared database
 * logon. Their setters ignore any assignment.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace RPT_SYNC_FOM.FOMRpt
{
	/// <summary>
	/// Summary description for CachedDYN_F2OM.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedDYN_F2OM : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedDYN_F2OM()
		{
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set{}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set{}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set{}
		}

		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			DYN_F2OM rpt = new DYN_F2OM();
			// The report takes over the Site of this component, or null when the component is not
			// sited.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// Returns null, so no request-specific key is supplied.
			string key = null;
			return key;
		}
	}
}
