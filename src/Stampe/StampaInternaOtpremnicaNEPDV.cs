/*
 * Exposes a Crystal Reports layout embedded in the assembly as a typed ReportClass, giving named
 * properties for its eight sections and eleven parameter fields. Every accessor reaches into the
 * loaded report definition by fixed position, so the properties stay correct only while the order
 * of sections and parameters in the .rpt matches the indexes written here. The resource-name
 * properties tell the base class which embedded report to load, and their setters discard
 * assignments, so the names cannot be redirected at run time.
 */
namespace RMPCSharpMySql.Stampe {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// Summary description for StampaInternaOtpremnicaNEPDV.
    /// </summary>
    public class StampaInternaOtpremnicaNEPDV : ReportClass {
        
        /// <summary>
        /// Adds no set-up of its own; loading the layout is left to the ReportClass base, which
        /// works from the resource-name properties below.
        /// </summary>
        public StampaInternaOtpremnicaNEPDV() {
        }
        
        /// <summary>
        /// Short file name of the embedded report; the empty setter drops any assigned value, so
        /// this getter always returns the fixed name.
        /// </summary>
        public override string ResourceName {
            get {
                return "StampaInternaOtpremnicaNEPDV.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Fixed at true, with assignment ignored, so the base class always sees the same value for
        /// this flag.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// Namespace-qualified manifest name, which must equal the name the build gives the
        /// embedded .rpt or the report cannot be found; for example, moving the file out of the
        /// Stampe folder changes the embedded name while this string stays the same.
        /// </summary>
        public override string FullResourceName {
            get {
                return "RMPCSharpMySql.Stampe.StampaInternaOtpremnicaNEPDV.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Section accessors read ReportDefinition.Sections by position, 0 through 7, and the names
        /// are only labels for those positions; a redesigned report whose sections are reordered
        /// returns a different section here, and one with fewer sections makes the higher accessors
        /// throw. The two attributes keep each accessor out of the property grid and out of
        /// designer-generated code.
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
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection2 {
            get {
                // Index 7 is the last section in this report, whereas StampaKEPU has nine, ending
                // at 8.
                return this.ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>
        /// Parameter accessors return the field at a fixed position in
        /// DataDefinition.ParameterFields, 0 through 10, not by parameter name, so a value set
        /// through the wrong accessor fills a different report parameter.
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
        public CrystalDecisions.Shared.IParameterField Parameter_brojDokumenta {
            get {
                // Index 4 holds brojDokumenta here, while in StampaKEPU index 4 is levoPIB; code
                // shared by both reports must go through the named properties rather than raw
                // indexes.
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NaslovStampe2 {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NaslovStampe3 {
            get {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoPIB {
            get {
                // levoPIB sits at 7 and levoAdresa at 8, after the two title parameters at 5 and
                // 6.
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoAdresa {
            get {
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_FormatBrojStrane {
            get {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NorrevexCopyrightGodina {
            get {
                // Index 10 is the highest position used, so every accessor works only if the
                // report defines at least eleven parameter fields.
                return this.DataDefinition.ParameterFields[10];
            }
        }
    }
}
