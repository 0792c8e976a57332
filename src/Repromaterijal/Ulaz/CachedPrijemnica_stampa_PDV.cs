/*
 * Wraps the Prijemnica_stampa_PDV report for Crystal Reports caching as an ICachedReport
 * component. The report source calls CreateReport to get a fresh document, and reads the fixed
 * cache settings from the properties, whose setters discard input.
 */
namespace RMPCSharpMySql.Repromaterijal.Ulaz
{
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedPrijemnica_stampa_PDV : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedPrijemnica_stampa_PDV()
            : base()
        {
        }
        
        /// <summary>
        /// Fixed at true. Assigned values are dropped, and the attributes hide the property from
        /// the designer and from its serialization.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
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
        
        /// <summary>
        /// Always false. Setting it changes nothing.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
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
        
        /// <summary>
        /// Always the library's default timeout. Setting it changes nothing.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // A new report instance is built on every call. No instance is reused here.
            Prijemnica_stampa_PDV rpt = new Prijemnica_stampa_PDV();
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Null is returned for every request, and the argument is not used.
            string key = null;
            return key;
        }
    }
}
