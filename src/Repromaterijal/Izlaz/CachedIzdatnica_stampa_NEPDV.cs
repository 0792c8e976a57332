using System;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using System.ComponentModel;
using CrystalDecisions.Shared;

namespace RMPCSharpMySql.Repromaterijal.Izlaz
{
    /// <summary>
    /// This is a caching wrapper class for the report document object.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedIzdatnica_stampa_NEPDV : Component, ICachedReport
    {
        public CachedIzdatnica_stampa_NEPDV()
        {
        }

        /// <summary>
        /// Indicates if the report should be cached.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // Assigned values are dropped; the getter always reports true.
            set
            {
                
            }
        }

        /// <summary>
        /// Indicates if the report should be shared across all users.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            // Assigned values are dropped, so database logins are never shared between users.
            set
            {
                
            }
        }

        /// <summary>
        /// The length of time in which the cached report expires.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            // Assigned values are dropped; expiry always follows the library default.
            set
            {
                
            }
        }

        /// <summary>
        /// This method is called by the Cache Manager when the Cache Timeout expires.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            // Each call builds a new report instance, so an expired cached copy is never reused.
            Izdatnica_stampa_NEPDV rpt = new Izdatnica_stampa_NEPDV();
            // The new report takes this component's site, so it reaches the same container
            // services as its wrapper.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// This method returns a customized cache key to store the cached report.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // No custom key is built; every call returns null, so this wrapper supplies no key of
            // its own to the cache.
            String key = null;

            return key;
        }
    }
}
