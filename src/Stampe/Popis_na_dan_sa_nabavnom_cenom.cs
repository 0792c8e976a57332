/*
 * Wraps the embedded layout "Popis na dan sa nabavnom cenom.rpt" for typed use. ReportClass loads
 * the layout from the names returned here, and the subclass maps fixed positions in its section
 * and parameter lists to named properties. Its eleven section indices match the other two report
 * classes in this folder. Parameter slot 8 differs: it holds Parameter_PoslednjaNabavnaCena. The
 * cached component gives a caching host constant answers and builds a new report per CreateReport
 * call.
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
    /// The icon comes from a "report.bmp" resource resolved through ExportOptions. The component
    /// holds no state, and its cache settings are hard-wired constants.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedPopis_na_dan_sa_nabavnom_cenom : Component, ICachedReport
    {
        public CachedPopis_na_dan_sa_nabavnom_cenom()
        {
        }

        /// <summary>
        /// Reports true on every read, so instances may be cached. The empty setter means no caller
        /// can disable this. The Browsable and DesignerSerializationVisibility attributes hide the
        /// property from the grid and from generated designer code.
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
        /// Always false: database logon information is not shared across cached instances, and
        /// writes are ignored.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        /// Always returns the DEFAULT_TIMEOUT constant, whatever was assigned before.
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
        /// Builds a separate Popis_na_dan_sa_nabavnom_cenom on each call and passes along this
        /// component's Site, which is null if the component is unsited.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            return new Popis_na_dan_sa_nabavnom_cenom { Site = base.Site };
        }

        /// <summary>
        /// No per-request cache key is supplied; the request argument is not read.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
    /// <summary>
    /// Layout-specific subclass of ReportClass; it only names the resource and exposes positional
    /// accessors.
    /// </summary>
    public class Popis_na_dan_sa_nabavnom_cenom : ReportClass
    {
        public Popis_na_dan_sa_nabavnom_cenom()
        {
        }

        /// <summary>
        /// Manifest name of the embedded .rpt with spaces kept. It must match the built resource
        /// exactly, so a renamed or moved file needs this literal updated. Setter input is
        /// discarded.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return @"RMPCSharpMySql.Stampe.Popis na dan sa nabavnom cenom.rpt";
            }
            set
            {
            }
        }
        public override bool NewGenerator { get { return true; } set { } }
        /// <summary>
        /// Same file as FullResourceName, given without the namespace prefix.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return @"Popis na dan sa nabavnom cenom.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Sections are read at indices 0 through 10, the same positions as in the other two report
        /// classes. A property returns whatever section sits at its index, so structural edits to
        /// the .rpt redirect these names.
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[5];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section GroupFooterSection1
        {
            get
            {
                return base.ReportDefinition.Sections[6];
            }
        }
        /// <summary>
        /// Numbering runs opposite to position: ReportFooterSection2 is 7 and ReportFooterSection1
        /// is 8, and PageFooterSection2 at 9 precedes PageFooterSection1 at 10.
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

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        /// ParameterFields are read by position 0 through 9. Slots 0 to 7 carry the same names as
        /// in the other two reports, so code written against one class lines up with this one only
        /// for those slots.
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
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_levoObveznik
        {
            get
            {
                return base.DataDefinition.ParameterFields[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_levoSifraDelatnosti
        {
            get
            {
                return base.DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        /// Slot 8 is the one position that differs: here it returns Parameter_PoslednjaNabavnaCena,
        /// while the other two classes expose Parameter_korisnickeSifre at index 8. Code that fills
        /// parameters by index has to know which report class it holds.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PoslednjaNabavnaCena
        {
            get
            {
                return base.DataDefinition.ParameterFields[8];
            }
        }
        /// <summary>
        /// The final slot at index 9 matches the other reports; at least ten parameter fields must
        /// exist for it to resolve.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_NorrevexCopyrightGodina
        {
            get
            {
                return base.DataDefinition.ParameterFields[9];
            }
        }
    }
}
