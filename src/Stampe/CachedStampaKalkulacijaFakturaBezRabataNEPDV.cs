/*
 * Wraps the StampaKalkulacijaFakturaBezRabataNEPDV report as an ICachedReport component so a
 * Crystal Reports cache can create and hold instances of it. Each property returns a fixed value
 * and ignores assignment: caching is on, database logon info is not shared, and the timeout is the
 * library default. CreateReport builds a fresh report on each call and ties it to this component's
 * site.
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
    public class CachedStampaKalkulacijaFakturaBezRabataNEPDV : Component, ICachedReport
    {
        public CachedStampaKalkulacijaFakturaBezRabataNEPDV()
        {
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        public virtual bool IsCacheable
        {
            get
            {
                // This value is hard-coded, and because the setter below is empty, setting
                // IsCacheable to false has no effect.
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
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual ReportDocument CreateReport()
        {
            StampaKalkulacijaFakturaBezRabataNEPDV rpt = new StampaKalkulacijaFakturaBezRabataNEPDV();
            // Copying Site places the new report in the same container as this component; when
            // this component is not sited, null is passed on.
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
