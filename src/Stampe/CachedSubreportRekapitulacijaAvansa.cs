/*
 * Exposes SubreportRekapitulacijaAvansa through the ICachedReport contract so a Crystal Reports
 * cache can create and hold instances of that report. All three settings are constants: the report
 * is cacheable, database logon is not shared, and the timeout is the CachedReportConstants
 * default. Their setters discard any value. Each CreateReport call returns a new report object
 * that carries this component's Site.
 */
namespace RMPCSharpMySql.Stampe
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;

    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedSubreportRekapitulacijaAvansa : Component, ICachedReport
    {
        public CachedSubreportRekapitulacijaAvansa()
        {
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Returning false stops the cached report from reusing another report's database
                // logon details, and the empty setter keeps it false.
                return false;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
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
            SubreportRekapitulacijaAvansa rpt = new SubreportRekapitulacijaAvansa();
            // Passing on Site lets the report get services from the same container; an unsited
            // component passes null.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default key will be used.
            return null;
        }
    }
}
