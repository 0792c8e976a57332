/*
 * Wraps the embedded Crystal Reports layout "Poreska prijava PPDG_1.rpt" as a typed report object,
 * together with a component that builds that object for the Crystal caching infrastructure.
 * Poreska_prijava_PPDG_1 names its .rpt resource. It exposes eighteen layout sections and thirteen
 * parameter fields as properties, each of which indexes the engine's collections by position.
 * CachedPoreska_prijava_PPDG_1 implements ICachedReport and returns a new Poreska_prijava_PPDG_1
 * from every CreateReport call, passing on its own Site. No accessor checks names, so every index
 * is correct only while it follows the order stored in the .rpt file.
 */
namespace RMPCSharpMySql.Stampe.Mina_Konto.Finansijski_izvestaji
{
    /// <summary>
    /// The resource-name overrides below tell the engine which embedded layout belongs to this
    /// class. All sections and parameters come from that layout, not from code in this class.
    /// </summary>
    public class Poreska_prijava_PPDG_1 : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// The constructor is empty, so it sets no parameters, data sources or sections. Every
        /// value the report prints must be supplied after construction, through the engine or
        /// through the accessors below.
        /// </summary>
        public Poreska_prijava_PPDG_1()
        {
        }

        /// <summary>
        /// Short file name of the embedded layout, including its spaces, which must match the
        /// resource exactly. The setter is empty, so assigning a different name has no effect.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "Poreska prijava PPDG_1.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// The getter always returns true, and the empty setter drops any value assigned to it.
        /// </summary>
        public override bool NewGenerator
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
        /// Manifest name of the layout: the project's namespace and folder path, a dot, then the
        /// .rpt file name ("RMPCSharpMySql.Stampe.Mina_Konto.Finansijski_izvestaji" + "." +
        /// "Poreska prijava PPDG_1.rpt"). If the .rpt file is renamed or moved to another folder,
        /// this string must be changed to match. Assignments are ignored.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "RMPCSharpMySql.Stampe.Mina_Konto.Finansijski_izvestaji.Poreska prijava PPDG_1.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// These attributes hide the accessor from the designer's property grid and keep the
        /// designer from writing it into code. That is right because the value is read live from
        /// the loaded layout and never stored.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection1
        {
            get
            {
                // Sections are looked up by position, so index 0 is whichever section the layout
                // stores first. Inserting, deleting or reordering sections in the .rpt shifts what
                // every accessor from here to index 17 returns.
                return this.ReportDefinition.Sections[0];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section NaslovObrasca
        {
            get
            {
                // The property name is only a label here. Nothing compares it with the section's
                // name in the layout, so a wrong index returns a different section without any
                // error.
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
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                // Index 3 sits between the column header and the numbered detail sections. A
                // section added before it moves this and all later indexes by one.
                return this.ReportDefinition.Sections[3];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Detalji1Obveznik
        {
            get
            {
                // Indexes 4 through 13 are consecutive detail sections in the order the layout
                // holds them. Adding a detail section in the middle means renumbering every
                // accessor after it.
                return this.ReportDefinition.Sections[4];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Detalji2Radnja
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Detalji3Delatnost
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Detalji4Racuni
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Detalji5Objekti
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Detalji6Porez
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Detalji7PoreskiPodsticaj
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Detalji8aPosebniPodaci
        {
            get
            {
                // The 8a, 8b and 8c sections take indexes 11, 12 and 13 in a row, directly after
                // index 10.
                return this.ReportDefinition.Sections[11];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Detalji8b
        {
            get
            {
                return this.ReportDefinition.Sections[12];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Detalji8c
        {
            get
            {
                return this.ReportDefinition.Sections[13];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Dokazi
        {
            get
            {
                return this.ReportDefinition.Sections[14];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PotpisIDatum
        {
            get
            {
                return this.ReportDefinition.Sections[15];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section NapomenaDole
        {
            get
            {
                return this.ReportDefinition.Sections[16];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section NorrevexCopyrightIVremeStampe
        {
            get
            {
                // Index 17 is the highest section index used, so the layout must hold at least 18
                // sections for every section accessor to resolve.
                return this.ReportDefinition.Sections[17];
            }
        }

        /// <summary>
        /// Parameter accessors follow the same hidden, non-serialized pattern as the section
        /// accessors. They index the layout's parameter field list instead of its sections.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_periodOd
        {
            get
            {
                // Parameter fields are also positional: index 0 is the first parameter defined in
                // the layout. A parameter added to or removed from the .rpt shifts indexes 0
                // through 12.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_periodDo
        {
            get
            {
                // periodOd and periodDo take positions 0 and 1, ahead of dana at 2. Nothing here
                // relates their values or checks their order.
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_dana
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NorrevexCopyrightGodina
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_FirmaNazivUlice
        {
            get
            {
                // The Firma address takes three separate parameters at 4 to 6 (street, house
                // number, flat), and the Obveznik address repeats the same pattern at 7 to 9.
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_FirmaKucniBrojISlovo
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_FirmaStanBrojSlovo
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ObveznikNazivUlice
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ObveznikKucniBrojISlovo
        {
            get
            {
                return this.DataDefinition.ParameterFields[8];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ObveznikStanBrojSlovo
        {
            get
            {
                return this.DataDefinition.ParameterFields[9];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_BrojZaposlenih
        {
            get
            {
                // Indexes 10 and 11 hold BrojZaposlenih and UkupnaVrednostOsnovnihSredstava. They
                // are separate parameter fields, and no value is computed or checked here.
                return this.DataDefinition.ParameterFields[10];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_UkupnaVrednostOsnovnihSredstava
        {
            get
            {
                return this.DataDefinition.ParameterFields[11];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_OrganizacionaJedinica
        {
            get
            {
                // Index 12 is the highest parameter index used, so the layout must define at least
                // 13 parameter fields for every parameter accessor to resolve.
                return this.DataDefinition.ParameterFields[12];
            }
        }
    }

    /// <summary>
    /// The toolbox image comes from a "report.bmp" resource next to ExportOptions in the Crystal
    /// shared assembly, so the component appears in the designer toolbox with that icon.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedPoreska_prijava_PPDG_1 : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        /// <summary>
        /// The constructor is empty. The component keeps no state of its own, and every property
        /// below returns a fixed value.
        /// </summary>
        public CachedPoreska_prijava_PPDG_1()
        {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Always true, which reports to the caching infrastructure that report instances
                // from CreateReport may be cached. The empty setter ignores assignments.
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
                // to be shared. The value cannot be changed, because the setter ignores
                // assignments.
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
                // Uses the library's default timeout constant rather than a value of its own. Any
                // assigned timeout is discarded.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Builds a new report object on every call, so report instances from this method never
            // share parameter values or section settings.
            return new global::RMPCSharpMySql.Stampe.Mina_Konto.Finansijski_izvestaji.Poreska_prijava_PPDG_1()
            {
                // Copies this component's Site so the new report joins the same container. When
                // the component is not sited, this copies null.
                Site = this.Site
            };
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Returns null as the custom key and never reads the request argument, so no key is
            // built from the request here.
            return null;
        }
    }
}
