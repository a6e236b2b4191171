/*
 * Supplies DYN_F2RAL documents to the Crystal Reports cache via ICachedReport. Every CreateReport
 * call builds a new DYN_F2RAL and hands it this component's Site. The getters mark the report
 * cacheable, keep the library's default timeout and do not share database logon details. The
 * setters are empty, so assignments change nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace RPT_SYNC_FOM.FOMRpt
{
	/// <summary>
	/// Summary description for CachedDYN_F2RAL.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedDYN_F2RAL : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedDYN_F2RAL()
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
			DYN_F2RAL rpt = new DYN_F2RAL();
			// Passing Site on gives the report the services of the same container; Site is null if
			// no container holds this component.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// No custom cache key is built, whatever the request holds.
			string key = null;
			return key;
		}
	}
}
