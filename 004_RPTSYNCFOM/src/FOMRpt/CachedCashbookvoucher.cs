/*
 * Serves Cashbookvoucher reports through the Crystal Reports ICachedReport contract. Each
 * CreateReport call returns a new Cashbookvoucher that shares this component's Site. The
 * properties report the document as cacheable under the library's default timeout, with database
 * logon details kept separate. Empty setters leave those values fixed.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace RPT_SYNC_FOM.FOMRpt
{
	/// <summary>
	/// Summary description for CachedCashbookvoucher.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedCashbookvoucher : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedCashbookvoucher()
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

		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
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
			Cashbookvoucher rpt = new Cashbookvoucher();
			// Giving the new report this component's Site lets it resolve the same container
			// services; Site stays null for an unsited component.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// No custom cache key is produced for any request.
			string key = null;
			return key;
		}
	}
}
