/*
 * Exposes the Barkod_proba report to the Crystal Reports cache. The cache reads the three
 * properties to decide whether and how long to keep a report, calls CreateReport for a new
 * instance, and asks GetCustomizedCacheKey for a per-request key.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil.Stampe
{
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedBarkod_proba : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedBarkod_proba()
        {
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            // The setter discards its value, so caching stays on.
            set { }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Database logon info is never shared, and assignments are ignored.
            get { return false; }
            set { }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            // The timeout is fixed at the library default.
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // The new report gets this component's Site, so it joins the same container.
            return new Barkod_proba() { Site = Site };
        }

        public virtual string GetCustomizedCacheKey(
        CrystalDecisions.Shared.RequestContext request)
        {
            // Returning null leaves key creation to the report cache.
            return (null);
        }

    }
}
