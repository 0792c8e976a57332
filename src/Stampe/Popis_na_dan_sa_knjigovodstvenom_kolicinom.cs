/*
 * Wraps the embedded layout "Popis na dan sa knjigovodstvenom kolicinom.rpt" the same way as the
 * Popis_na_dan wrapper. The report class hands its resource names to ReportClass for loading, and
 * it exposes eleven sections and ten parameter fields by position. Its indices and parameter names
 * match Popis_na_dan one for one. The cached component answers a caching host with constant
 * settings, and it builds a fresh report instance from CreateReport.
 */
namespace RMPCSharpMySql.Stampe
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// Component with no fields whose toolbox icon is the "report.bmp" resource located via the
    /// ExportOptions type; its ICachedReport members below return constants.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedPopis_na_dan_sa_knjigovodstvenom_kolicinom : Component, ICachedReport
    {
        public CachedPopis_na_dan_sa_knjigovodstvenom_kolicinom()
        {
        }

        /// <summary>
        /// Always true, so created instances may be cached and reused. The setter body is empty, so
        /// turning caching off by assignment has no effect. Browsable(false) and Hidden keep this
        /// property, and the ones below, out of the property grid and out of designer-generated
        /// code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        /// Always false, so database logon information is not shared between cached instances.
        /// Assigned values are discarded.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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
        /// Returns CachedReportConstants.DEFAULT_TIMEOUT on every read. A TimeSpan written through
        /// the setter is lost.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        /// <summary>
        /// Returns a newly constructed Popis_na_dan_sa_knjigovodstvenom_kolicinom on every call.
        /// Site is copied from this component, and it is null when the component sits on no
        /// designer surface.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            return new Popis_na_dan_sa_knjigovodstvenom_kolicinom { Site = base.Site };
        }

        /// <summary>
        /// Null supplies no custom key, so this component derives nothing from the request for
        /// caching.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
    /// <summary>
    /// Adds no behaviour to ReportClass beyond resource names and index-based shortcuts into
    /// ReportDefinition and DataDefinition.
    /// </summary>
    public class Popis_na_dan_sa_knjigovodstvenom_kolicinom : ReportClass
    {
        public Popis_na_dan_sa_knjigovodstvenom_kolicinom()
        {
        }

        /// <summary>
        /// Must equal the manifest name of the embedded .rpt character for character, spaces
        /// included. Moving or renaming the file without updating this string leaves the report
        /// unable to resolve its layout. Assignments are ignored.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return @"RMPCSharpMySql.Stampe.Popis na dan sa knjigovodstvenom kolicinom.rpt";
            }
            set
            {
            }
        }
        public override bool NewGenerator { get { return true; } set { } }
        /// <summary>
        /// Resource name without the "RMPCSharpMySql.Stampe." prefix; it has to refer to the same
        /// file as FullResourceName.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return @"Popis na dan sa knjigovodstvenom kolicinom.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Sections[0] through Sections[10] are read by fixed index. Each property is tied to a
        /// position and not to a section's identity, so editing section order in the .rpt changes
        /// what these names return without any build error.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section1
        {
            get
            {
                return base.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection1
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section GroupHeaderSection1
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return base.ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// Here too a higher number in the name means a lower index: ReportFooterSection2 at 7
        /// precedes ReportFooterSection1 at 8. PageFooterSection2 at 9 likewise precedes
        /// PageFooterSection1 at 10.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2
        {
            get
            {
                return base.ReportDefinition.Sections[7];
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection1
        {
            get
            {
                return base.ReportDefinition.Sections[8];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section PageFooterSection2
        {
            get
            {
                return base.ReportDefinition.Sections[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageFooterSection1
        {
            get
            {
                return base.ReportDefinition.Sections[10];
            }
        }

        /// <summary>
        /// ParameterFields[0] through [9] are read by position, in the layout's parameter order,
        /// with the same names and slots as in Popis_na_dan. Reordering parameters in the .rpt
        /// makes each property return a different field under the same name.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_kojeZaglavlje
        {
            get
            {
                return base.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_FormatBrojStrane
        {
            get
            {
                return base.DataDefinition.ParameterFields[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_levoObveznik
        {
            get
            {
                return base.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_levoSediste
        {
            get
            {
                return base.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_levoSifraPoreskogObveznika
        {
            get
            {
                return base.DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_levoSifraDelatnosti
        {
            get
            {
                return base.DataDefinition.ParameterFields[5];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_levoPIB
        {
            get
            {
                return base.DataDefinition.ParameterFields[6];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_levoAdresa
        {
            get
            {
                return base.DataDefinition.ParameterFields[7];
            }
        }

        /// <summary>
        /// Slot 8 matches Popis_na_dan; the nabavnom cenom report uses this index for
        /// Parameter_PoslednjaNabavnaCena.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_korisnickeSifre
        {
            get
            {
                return base.DataDefinition.ParameterFields[8];
            }
        }

        /// <summary>
        /// The highest parameter index read; the layout must keep at least ten parameter fields for
        /// all ten accessors to resolve.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_NorrevexCopyrightGodina
        {
            get
            {
                return base.DataDefinition.ParameterFields[9];
            }
        }
    }
}
