/*
 * Lets the Crystal Reports cache obtain cmp_set documents through ICachedReport. CreateReport
 * builds a new cmp_set on every call and gives it this component's Site. The getters turn caching
 * on at the library's default timeout and leave database logon details unshared. Their empty
 * setters keep those values fixed.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace RPT_SYNC_FOM.FOMRpt
{
	/// <summary>
	/// Summary description for Cachedcmp_set.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class Cachedcmp_set : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public Cachedcmp_set()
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

		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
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
			cmp_set rpt = new cmp_set();
			// The new report shares this component's Site, which is null for an unsited component.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// Gives no custom cache key for any request.
			string key = null;
			return key;
		}
	}
}
