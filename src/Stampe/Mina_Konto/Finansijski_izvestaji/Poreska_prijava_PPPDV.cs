/*
 * Typed Crystal Reports wrapper for the VAT return layout embedded in the assembly. The base class
 * finds the layout through the two resource names, which are constants whose setters ignore
 * assignments. Sections and parameter fields are reached by position. Each accessor is therefore
 * correct only while the .rpt keeps its current order of sections and parameters.
 */
namespace RMPCSharpMySql.Stampe.Mina_Konto.Finansijski_izvestaji {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// PPPDV: the VAT return, the rows of the form with their supply and VAT amounts (table
    /// PPPDV), printed by Izvestaji.Finansijski_izvestaji.Poreska_prijava.
    /// </summary>
    public class Poreska_prijava_PPPDV : ReportClass {
        
        /// <summary>
        /// Nothing to initialise here; loading is left to ReportClass, which uses the resource
        /// names below.
        /// </summary>
        public Poreska_prijava_PPPDV() {
        }
        
        /// <summary>
        /// Short name of the embedded layout; the space must match the embedded file name exactly.
        /// </summary>
        public override string ResourceName {
            get {
                return "Poreska prijava PPPDV.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Fixed at true; assignments are ignored.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// Default namespace, folder path and file name joined with dots, as the build names
        /// embedded resources. Moving or renaming the .rpt changes that name, and the layout can no
        /// longer be found.
        /// </summary>
        public override string FullResourceName {
            get {
                return "RMPCSharpMySql.Stampe.Mina_Konto.Finansijski_izvestaji.Poreska prijava PPPDV.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Sections by position: report header, page header, details, report footer, page footer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            // Index 0 of ReportDefinition.Sections; the five getters cover indices 0 to 4 in
            // order.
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
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Parameters by position: the tax period and the day of the return, set by the print
        /// code; the firm's header (levo*) and the copyright year, set by crStampa.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_periodOd {
            // Index 0, the start of the tax period; with periodDo at index 1 it bounds the period.
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_periodDo {
            // Index 1, the end of the tax period.
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_dana {
            // Index 2, between the period bounds and the firm header.
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoObveznik {
            // Indices 3 to 6 hold the four firm-header fields. StampaLDPU keeps the same names at
            // 0 to 5, so an index can't be carried from one report class to another.
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoSediste {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoPIB {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoAdresa {
            get {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NorrevexCopyrightGodina {
            get {
                // Last parameter, at index 7. Inserting a parameter earlier in the layout shifts
                // this index and every later one.
                return this.DataDefinition.ParameterFields[7];
            }
        }
    }
}
