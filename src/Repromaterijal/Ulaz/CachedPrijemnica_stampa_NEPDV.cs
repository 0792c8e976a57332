/*
 * Wraps the Prijemnica_stampa_NEPDV report as a designer component implementing Crystal Reports'
 * ICachedReport, so the report source gets its report through CreateReport. The properties return
 * fixed values, and their setters ignore what is assigned.
 */
namespace RMPCSharpMySql.Repromaterijal.Ulaz
{
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedPrijemnica_stampa_NEPDV : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedPrijemnica_stampa_NEPDV()
            : base()
        {
        }
        
        /// <summary>
        /// Always reports true. The empty setter drops any assigned value, and the attributes keep
        /// the property out of the property grid and out of designer-generated code.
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
        /// Always false, whatever is assigned, so no database logon information is offered for
        /// sharing.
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
        /// Returns the library's default timeout constant. Assignments have no effect.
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
            Prijemnica_stampa_NEPDV rpt = new Prijemnica_stampa_NEPDV();
            // Passes this component's Site to the new report, so both sit in the same designer
            // container.
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// The request is not read, and every call yields null.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
