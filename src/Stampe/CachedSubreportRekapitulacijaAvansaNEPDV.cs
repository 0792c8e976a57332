/*
 * Adapts SubreportRekapitulacijaAvansaNEPDV to ICachedReport so a Crystal Reports cache can build
 * and store that report on request. Its properties never change: IsCacheable is true,
 * ShareDBLogonInfo is false, and CacheTimeOut is the shared default, and every setter does
 * nothing. CreateReport is the only place a report object is made, and it copies this component's
 * Site onto that object.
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
    public class CachedSubreportRekapitulacijaAvansaNEPDV : Component, ICachedReport
    {
        public CachedSubreportRekapitulacijaAvansaNEPDV()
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
                // The timeout comes from CachedReportConstants, so changing that constant changes
                // it for every class here that returns it; assigning CacheTimeOut does nothing.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual ReportDocument CreateReport()
        {
            // Because each call makes a new instance, callers never share one ReportDocument
            // through this method.
            SubreportRekapitulacijaAvansaNEPDV rpt = new SubreportRekapitulacijaAvansaNEPDV();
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
