/*
 * Lets Crystal Reports cache StampaIzvestajiRekapitulacija: the cache always treats it as
 * cacheable, with no shared logon info and the default timeout.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace RMPCSharpMySql.Finansijsko.Stampe
{
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedStampaIzvestajiRekapitulacija : Component, ICachedReport
	{
		public		CachedStampaIzvestajiRekapitulacija()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public		virtual bool	IsCacheable
		{
			get { return true; }
			// The setters ignore their values, so these settings cannot be changed at run time.
			set { }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public		virtual bool	ShareDBLogonInfo
		{
			get { return false; }
			set { }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public		virtual TimeSpan CacheTimeOut
		{
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set { }
		}

		public		virtual ReportDocument CreateReport()
		{
		    // Each call builds a new report and passes on this component's Site.
		    return new StampaIzvestajiRekapitulacija { Site = Site };
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Returns null and supplies no custom cache key.
			return null;
		}
	}
}
