/*
 * Wraps the embedded Crystal Reports layout "Popis na dan.rpt" as a typed object. Popis_na_dan
 * derives from ReportClass, which loads the layout by the resource names given here. Its other
 * properties read sections and parameter fields out of that loaded layout by fixed position, and
 * they keep no state of their own. CachedPopis_na_dan is the ICachedReport side: a caching host
 * asks it whether to cache and for how long, then calls CreateReport to get a new Popis_na_dan.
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
    /// ToolboxBitmap takes the toolbox icon from a "report.bmp" resource found beside the
    /// ExportOptions type. The class has no fields, and every ICachedReport answer below is a fixed
    /// value.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedPopis_na_dan : Component, ICachedReport
    {
        public CachedPopis_na_dan()
        {
        }

        /// <summary>
        /// Always true, so a caching host may keep and reuse created instances, and the empty
        /// setter drops any assignment. Browsable(false) hides the property from the property grid,
        /// and Hidden stops the designer from writing it into generated initialization code. The
        /// same pair of attributes recurs on the properties below.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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
        /// Fixed at false, so cached instances do not share database logon information; assignments
        /// are dropped.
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
        /// Always the library's DEFAULT_TIMEOUT constant. Because the setter is empty, assigning
        /// another TimeSpan has no effect and the next read still returns the default.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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
        /// Each call builds a new Popis_na_dan, so two calls never return the same object. Copying
        /// base.Site gives the report this component's designer site, and when the component is not
        /// sited that copy is null.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            return new Popis_na_dan { Site = base.Site };
        }

        /// <summary>
        /// Returning null offers no per-request key, so the request plays no part in telling cached
        /// copies apart.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
    /// <summary>
    /// ReportClass does the loading and rendering; this subclass only names the embedded resource
    /// and adds positional shortcuts into the loaded definition.
    /// </summary>
    public class Popis_na_dan : ReportClass
    {
        public Popis_na_dan()
        {
        }

        /// <summary>
        /// Manifest name of the embedded .rpt: the namespace and folder prefix, then the file name
        /// with its spaces kept. It must match the compiled resource name exactly, so renaming or
        /// moving the .rpt means changing this string too. The setter ignores input.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return @"RMPCSharpMySql.Stampe.Popis na dan.rpt";
            }
            set
            {
            }
        }

        public override bool NewGenerator { get { return true; } set { } }
        /// <summary>
        /// Short form of the same resource without the namespace prefix; it must name the same file
        /// as FullResourceName.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return @"Popis na dan.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Section properties return ReportDefinition.Sections at fixed indices 0 through 10. The
        /// numbers in the names do not follow position: PageHeaderSection2 sits at 1, before
        /// PageHeaderSection1 at 2. Adding, removing or reordering sections in the .rpt silently
        /// shifts what each property returns, and no compile error results.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return base.ReportDefinition.Sections[0];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section GroupFooterSection1
        {
            get
            {
                return base.ReportDefinition.Sections[6];
            }
        }

        /// <summary>
        /// Footer names also run against position: ReportFooterSection2 is 7 and
        /// ReportFooterSection1 is 8, and PageFooterSection2 at 9 comes before PageFooterSection1
        /// at 10.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section ReportFooterSection2
        {
            get
            {
                return base.ReportDefinition.Sections[7];
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section PageFooterSection1
        {
            get
            {
                return base.ReportDefinition.Sections[10];
            }
        }

        /// <summary>
        /// Parameter properties read DataDefinition.ParameterFields at fixed positions 0 through 9,
        /// in the order the layout lists its parameters. The property name is only a label. If a
        /// parameter is added, removed or reordered in the .rpt, the same property returns a
        /// different field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_kojeZaglavlje
        {
            get
            {
                return base.DataDefinition.ParameterFields[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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
        /// Slot 8 holds this parameter here, while Popis_na_dan_sa_nabavnom_cenom puts
        /// Parameter_PoslednjaNabavnaCena at the same index.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_korisnickeSifre
        {
            get
            {
                return base.DataDefinition.ParameterFields[8];
            }
        }

        /// <summary>
        /// Index 9 is the last slot read, so every accessor resolves only while the layout has at
        /// least ten parameter fields.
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
