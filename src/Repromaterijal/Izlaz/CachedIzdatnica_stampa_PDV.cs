using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace RMPCSharpMySql.Repromaterijal.Izlaz
{
    /// <summary>
    /// Component to provide simplified HTTP output caching of reports
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions),"report.bmp")]
    public class CachedIzdatnica_stampa_PDV : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
	public CachedIzdatnica_stampa_PDV()
	{
	}

	/// <summary>
	/// Determines whether to store logon information in the cache
	/// </summary>
	[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public virtual bool IsCacheable
	{
	    get { return true; }
	    // Setters are empty, so assigned values are discarded and the getter always returns the
	    // fixed value.
	    set { }
	}
	
	/// <summary>
	/// Determines whether to share logon information across all users
	/// </summary>
	[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public virtual bool ShareDBLogonInfo
	{
	    // Always false, so each user supplies their own database logon.
	    get { return false; }
	    set { }
	}

	/// <summary>
	/// Timeout, in minutes, until the cache snapshot is automatically refreshed
	/// </summary>
	[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public virtual System.TimeSpan CacheTimeOut
	{
	    // Uses the library's default timeout rather than a per-report value.
	    get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
	    set { }
	}

	/// <summary>
	/// Creates the instance of the report - only called if cache is invalidated.
	/// </summary>
	public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
	{
	    // Site is copied so the report created on a cache miss joins the same designer container
	    // as this component.
	    return new Izdatnica_stampa_PDV() { Site = Site };
	}

	/// <summary>
	/// Get customized cache key for each report, if required
	/// </summary>
	public virtual string GetCustomizedCacheKey(RequestContext request) 
	{
		// Returning null adds no per-request key, so all requests share the default cache entry
		// for this report.
		return null;
	}

    }
}
