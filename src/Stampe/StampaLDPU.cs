namespace RMPCSharpMySql.Stampe {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// LDPU: the caterer's list of daily turnover (list dnevnog prometa ugostitelja).
    /// </summary>
    public class StampaLDPU : ReportClass {
        
        /// <summary>
        /// Empty; ReportClass does the loading using the names below.
        /// </summary>
        public StampaLDPU() {
        }
        
        /// <summary>
        /// Constant; the setter ignores assignments, so the layout can't be swapped through this
        /// property.
        /// </summary>
        public override string ResourceName {
            get {
                return "StampaLDPU.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Always true; assignments are dropped.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// Default namespace plus Stampe folder plus file name; moving the .rpt breaks the lookup.
        /// </summary>
        public override string FullResourceName {
            get {
                return "RMPCSharpMySql.Stampe.StampaLDPU.rpt";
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
            get {
                // Index 0; SectionN reads index N - 1 for all five getters.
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
                // Index 4, the last section exposed.
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Parameters by position. The firm's header (levo*), the page-number format and the
        /// copyright year are set by crStampa; the day and the document number by the print code
        /// (Ugostitelj.LDPU).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoObveznik {
            get {
                // Index 0 here, while the same name is index 3 in the VAT return report, so
                // indices must never be shared between report classes.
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
                // Index 2. This field and the one at index 3 are header fields the VAT return
                // report does not have.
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
                // Index 4, after the two code fields.
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_levoAdresa {
            get {
                // Index 5, the last of the firm-header block.
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_FormatBrojStrane {
            get {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NorrevexCopyrightGodina {
            get {
                // Index 7. Here two more parameters follow it, unlike the VAT return report, where
                // it is last.
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_odDatum {
            get {
                // Index 8, the first of the two values the print code supplies.
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_brojDokumenta {
            get {
                // Index 9, the last field; adding a parameter before it in the layout shifts it.
                return this.DataDefinition.ParameterFields[9];
            }
        }
    }
}
