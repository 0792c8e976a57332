/*
 * Wraps the embedded report layout Barkod_proba.rpt in a typed report class that code can create
 * and load by resource name. The resource-name properties return fixed strings and ignore any
 * value assigned to them. The five section properties return the report definition's sections by
 * position.
 */
namespace RMPCSharpMySql.NorrevexUtil.Stampe {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// Barcode test label.
    /// </summary>
    public class Barkod_proba : ReportClass {
        
        public Barkod_proba() {
        }
        
        /// <summary>
        /// Returns the layout's file name. The setter is empty, so an assignment leaves the name
        /// unchanged.
        /// </summary>
        public override string ResourceName {
            get {
                return "Barkod_proba.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// Always returns true. The setter discards its value.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// The namespace-qualified name the layout is embedded under. It has to match the project's
        /// namespace, folder and file name of the .rpt.
        /// </summary>
        public override string FullResourceName {
            get {
                return "RMPCSharpMySql.NorrevexUtil.Stampe.Barkod_proba.rpt";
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
            // Sections are indexed from zero, so Section1 is Sections[0] and Section5 is
            // Sections[4].
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Like every section property, this is hidden from the property grid and left out of
        /// designer-generated code.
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
