/*
 * Supplies a cacheable Crystal Reports source. The report engine calls CreateReport to build a
 * StampaKEP document, and it uses the fixed property values and a null cache key to decide how
 * that report is cached and shared.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace RMPCSharpMySql.Stampe
{
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedStampaKEP : Component, ICachedReport
	{
		public CachedStampaKEP()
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
			// Assigned values are discarded, so the getter keeps returning true.
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}

		public virtual ReportDocument CreateReport()
		{
			StampaKEP rpt = new StampaKEP();
			// Gives the new report this component's Site, so both sit in the same container.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			string key = null;
			//
			// A cached copy of the report can be used for all
			// viewers by returning null.
			//
			return key;
		}
	}
}
