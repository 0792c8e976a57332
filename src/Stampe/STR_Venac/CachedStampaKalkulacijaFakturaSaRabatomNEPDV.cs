/*
 * Exposes the Crystal Reports report StampaKalkulacijaFakturaSaRabatomNEPDV as an ICachedReport
 * component that a report host can use to create report instances on demand. Its three properties
 * return fixed values and discard any assignment. CreateReport builds a fresh report each call,
 * and GetCustomizedCacheKey returns no key for any request.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.Shared;
namespace RMPCSharpMySql.Stampe.STR_Venac
{
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    
    public class CachedStampaKalkulacijaFakturaSaRabatomNEPDV : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedStampaKalkulacijaFakturaSaRabatomNEPDV()
        {
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // The setter is empty, so assigning false leaves IsCacheable returning true.
            set
            {
            }
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Each report built here keeps its own database logon information instead of
                // sharing it.
                return false;
            }
            set
            {
            }
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // The timeout comes from the library's CachedReportConstants and cannot be
                // changed, because the setter below discards the value.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        public virtual ReportDocument CreateReport()
        {
            StampaKalkulacijaFakturaSaRabatomNEPDV rpt = new StampaKalkulacijaFakturaSaRabatomNEPDV();
            // Passing the component's Site to the report gives it the same designer or container
            // context as this component.
            rpt.Site = this.Site;
            return rpt;
        }
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The request is not read, so every request gets the same null key.
            string key = null;
            // The key should uniquely identify the report contents
            // Key == null or "" --> report is generated and not cached
            return key;
        }
    }
}
