/*
 * Exposes RoomBill_N_SL documents to the Crystal Reports cache through ICachedReport. CreateReport
 * returns a new RoomBill_N_SL for each call, sited in the same place as this component. The
 * properties keep caching on with the library's default timeout and keep database logon details
 * unshared. Because the setters are empty, none of these values can be changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace RPT_SYNC_FOM.FOMRpt
{
	/// <summary>
	/// Summary description for CachedRoomBill_N_SL.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedRoomBill_N_SL : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedRoomBill_N_SL()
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
			RoomBill_N_SL rpt = new RoomBill_N_SL();
			// The report receives this component's Site, which is null when the component has no
			// container.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// A null key is returned, so no request-specific key is supplied.
			string key = null;
			return key;
		}
	}
}
