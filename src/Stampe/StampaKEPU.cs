/*
 * Wraps an embedded Crystal Reports layout as a typed ReportClass with named accessors for nine
 * report sections and ten parameter fields. Each accessor reads from the loaded definition by
 * fixed position, so any change in section or parameter order inside the .rpt must be mirrored
 * here or the properties return the wrong object or throw. The first four parameters share
 * positions with StampaInternaOtpremnicaNEPDV, but the later ones are ordered differently, and the
 * sections differ by one extra footer. The resource-name properties ignore assignment, which fixes
 * the embedded report that gets loaded.
 */
namespace RMPCSharpMySql.Stampe {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// Summary description for StampaKEPU.
    /// </summary>
    public class StampaKEPU : ReportClass {
        
        /// <summary>
        /// Adds no set-up of its own; the ReportClass base loads the layout using the resource-name
        /// properties below.
        /// </summary>
        public StampaKEPU() {
        }
        
        public override string ResourceName {
            get {
                // Short file name of the embedded report; the empty setter discards assignments,
                // so this name cannot be changed by callers.
                return "StampaKEPU.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Always true, with the setter ignoring any value, so the base class sees a constant flag.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        
        public override string FullResourceName {
            get {
                // Must match the manifest name the build gives the embedded .rpt, which follows
                // the namespace and folder path; renaming or moving the file without updating this
                // string leaves the report unloadable.
                return "RMPCSharpMySql.Stampe.StampaKEPU.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Section accessors index ReportDefinition.Sections from 0 to 8; the names are positional
        /// labels, and the attributes hide each accessor from the property grid and from designer
        /// serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection3 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        /// PageFooterSection1 at index 6 has no counterpart in StampaInternaOtpremnicaNEPDV, so
        /// Section5 and PageFooterSection2 sit one position later here, at 7 and 8 instead of 6 and
        /// 7.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection2 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// Parameter accessors return DataDefinition.ParameterFields by position, 0 through 9, not
        /// by name, so a reordered report silently maps these properties to different parameters.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoObveznik {
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoSediste {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoSifraPoreskogObveznika {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoSifraDelatnosti {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoPIB {
            get {
                // levoPIB is at 4 here but at 7 in StampaInternaOtpremnicaNEPDV, so an index
                // copied between the two reports targets a different parameter.
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_GodinaKnjizenja {
            get {
                // GodinaKnjizenja exists only in this report and takes index 5, the position used
                // by NaslovStampe2 in the other report.
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoAdresa {
            get {
                // levoAdresa is at 6 here against 8 in StampaInternaOtpremnicaNEPDV.
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Objekat {
            get {
                // Objekat at 7 is another parameter with no match in the other report, which
                // shifts the two trailing parameters below.
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        /// <summary>
        /// FormatBrojStrane and NorrevexCopyrightGodina are 8 and 9 here but 9 and 10 in the
        /// delivery note.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_FormatBrojStrane {
            get {
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NorrevexCopyrightGodina {
            get {
                // Index 9 is the highest position used, so all accessors work only if the report
                // defines at least ten parameter fields.
                return this.DataDefinition.ParameterFields[9];
            }
        }
    }
}
