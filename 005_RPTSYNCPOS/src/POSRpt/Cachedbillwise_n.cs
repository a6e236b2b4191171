/*
 * Exposes the billwise_n report to the Crystal Reports cache via ICachedReport. CreateReport
 * returns a fresh billwise_n instance on each call. The getters report fixed values: cacheable, no
 * shared logon and CachedReportConstants.DEFAULT_TIMEOUT.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Resources;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace RPT_SYNC_POS.POSRpt

{
	[ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
	
	public class Cachedbillwise_n : Component, ICachedReport
	{
		public Cachedbillwise_n() : base()
		{
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			// This setter and the setters below return without storing anything, so assigned
			// values never take effect.
			set { return; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set { return; }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut 
		{
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set { return; }
		}
		
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
		billwise_n rptDoc = new billwise_n();
		// Giving the new report this wrapper's Site places it in the same container, with the same
		// services, as the wrapper.
		rptDoc.Site = this.Site;
		return rptDoc;
		}
		
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
		string key = null;
			
		return key;

		}

	}
}
