/*
 * Wraps the issue-note layout for a VAT payer in a Crystal Reports document, in the same shape as
 * the non-VAT one. The report is found through FullResourceName, and the Section properties index
 * straight into its definition. Values assigned to the overridden properties are ignored, so the
 * resource can't be redirected at run time.
 */
namespace RMPCSharpMySql.Repromaterijal.Izlaz {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// Materials issue note, for a VAT payer.
    /// </summary>
    public class Izdatnica_stampa_PDV : ReportClass {
        
        public Izdatnica_stampa_PDV() {
        }
        
        /// <summary>
        /// Same base name as in FullResourceName, with the .rpt extension.
        /// </summary>
        public override string ResourceName {
            get {
                return "Izdatnica_stampa_PDV.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Reported as true whatever is assigned, since the setter below is empty.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// Resource path built from the namespace and file name; it must match the embedded
        /// resource, or the report can't be found.
        /// </summary>
        public override string FullResourceName {
            get {
                return "RMPCSharpMySql.Repromaterijal.Izlaz.Izdatnica_stampa_PDV.rpt";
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
                // Index 0. The Section properties run 0 to 4, so the layout needs at least five
                // sections.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Kept out of the Properties window and not serialized into the designer's code.
        /// </summary>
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
    }
}
