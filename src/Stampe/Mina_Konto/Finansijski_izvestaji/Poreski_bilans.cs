/*
 * Wraps the embedded Crystal Reports layout "Poreski bilans.rpt" as a typed report object, plus a
 * component that builds it for the Crystal caching infrastructure. Poreski_bilans names its .rpt
 * resource and exposes nine sections and twelve parameter fields as properties that index the
 * engine's collections by position. CachedPoreski_bilans implements ICachedReport and returns a
 * new Poreski_bilans from each CreateReport call, carrying over its Site. Because every accessor
 * is positional, the indexes are correct only while they follow the order stored in the .rpt file.
 */
namespace RMPCSharpMySql.Stampe.Mina_Konto.Finansijski_izvestaji
{
    /// <summary>
    /// All layout content comes from the embedded resource named by the two resource-name
    /// overrides. The class itself holds no fields.
    /// </summary>
    public class Poreski_bilans : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// The constructor is empty, so parameter values and data sources must be supplied after
        /// construction.
        /// </summary>
        public Poreski_bilans()
        {
        }

        public override string ResourceName
        {
            get
            {
                // The short name keeps the space in "Poreski bilans.rpt" and must match the
                // embedded file exactly. The setter discards assignments.
                return "Poreski bilans.rpt";
            }
            set
            {
            }
        }

        public override bool NewGenerator
        {
            get
            {
                // The getter always returns true, and the empty setter drops any assigned value.
                return true;
            }
            set
            {
            }
        }

        public override string FullResourceName
        {
            get
            {
                // Built from the namespace and folder path plus the file name, joined with dots.
                // Moving or renaming the .rpt file changes the manifest name, so this string must
                // be updated with it.
                return "RMPCSharpMySql.Stampe.Mina_Konto.Finansijski_izvestaji.Poreski bilans.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// These attributes keep the accessor out of the property grid and out of designer-written
        /// code, because its value is read from the loaded layout each time.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section OsnovniPodaci
        {
            get
            {
                // Index 0 is the first section stored in the layout. Reordering sections in the
                // .rpt shifts every accessor from here to index 8.
                return this.ReportDefinition.Sections[0];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section NaslovObrasca
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ZaglavljeKolona
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Detalji_01
        {
            get
            {
                // Detalji_01 to Detalji_03 take indexes 3, 4 and 5 in a row. Adding a fourth
                // detail section between them would renumber every later accessor.
                return this.ReportDefinition.Sections[3];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Detalji_02
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Detalji_03
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PotpisIPecat
        {
            get
            {
                // Index 6 follows the last detail section. Its property name is not checked
                // against the section's name in the layout.
                return this.ReportDefinition.Sections[6];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section NapomenaDole
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section NorrevexCopyrightIVremeStampe
        {
            get
            {
                // Index 8 is the highest section index used, so the layout needs at least nine
                // sections for every section accessor to resolve.
                return this.ReportDefinition.Sections[8];
            }
        }

        /// <summary>
        /// Parameter accessors use the same hidden pattern but index the layout's parameter field
        /// list instead of its sections.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_periodOd
        {
            get
            {
                // Parameters are positional: index 0 is the first parameter defined in the layout.
                // Adding or removing one in the .rpt shifts indexes 0 through 11.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_periodDo
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoIme
        {
            get
            {
                // The levo parameters are not contiguous. levoIme and levoSediste take 2 and 3,
                // dana takes 4, and the remaining levo fields resume at 5.
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoSediste
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_dana
        {
            get
            {
                // dana sits at index 4 here, not at 2 as in the PPDG_1 report. Each report's
                // indexes follow its own layout and cannot be copied between the classes.
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoPIB
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoObveznik
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoAdresa
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoSifraPoreskogObveznika
        {
            get
            {
                // levoSifraPoreskogObveznika and levoSifraDelatnosti take 8 and 9, the last of the
                // levo group.
                return this.DataDefinition.ParameterFields[8];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoSifraDelatnosti
        {
            get
            {
                return this.DataDefinition.ParameterFields[9];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NorrevexCopyrightGodina
        {
            get
            {
                return this.DataDefinition.ParameterFields[10];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ProcenatObracunatogPoreza
        {
            get
            {
                // Index 11 is the highest parameter index used, so the layout needs at least
                // twelve parameter fields for every parameter accessor to resolve. No rate value
                // is set or checked here.
                return this.DataDefinition.ParameterFields[11];
            }
        }
    }

    /// <summary>
    /// The toolbox image is the "report.bmp" resource located next to ExportOptions in the Crystal
    /// shared assembly.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedPoreski_bilans : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        /// <summary>
        /// The constructor is empty, and the component holds no state; every property returns a
        /// fixed value.
        /// </summary>
        public CachedPoreski_bilans()
        {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Always true, reporting that instances from CreateReport may be cached.
                // Assignments are ignored.
                return true;
            }
            set
            {
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Always false, so this component reports that database logon information is not
                // to be shared. The setter ignores changes.
                return false;
            }
            set
            {
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // Returns the library's default timeout constant, and any assigned value is
                // discarded.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Creates a new report object on each call, so no two callers receive the same
            // instance from this method.
            return new global::RMPCSharpMySql.Stampe.Mina_Konto.Finansijski_izvestaji.Poreski_bilans()
            {
                // Passes this component's Site to the new report, which is null when the component
                // is not sited.
                Site = this.Site
            };
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Returns null as the custom key without reading the request.
            return null;
        }
    }
}
