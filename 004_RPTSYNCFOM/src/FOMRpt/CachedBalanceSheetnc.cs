/*
 * Hands BalanceSheetnc reports to the Crystal Reports caching layer through ICachedReport.
 * CreateReport builds a new BalanceSheetnc on each call and passes it this component's Site. The
 * properties declare the report cacheable, give it the library's default timeout and do not share
 * database logon details. Every setter is empty, so these answers stay fixed.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace RPT_SYNC_FOM.FOMRpt
{
	/// <summary>
	/// Summary description for CachedBalanceSheetnc.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedBalanceSheetnc : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedBalanceSheetnc()
		{
		}
		
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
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
			BalanceSheetnc rpt = new BalanceSheetnc();
			// Copying Site gives the report the same container services as this component. Site is
			// null if the component was never placed in a container.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// The null key means no request-specific cache key is supplied.
			string key = null;
			return key;
		}
	}
}
