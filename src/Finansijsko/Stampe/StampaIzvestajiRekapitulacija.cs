/*
 * A typed wrapper for the embedded recapitulation layout StampaIzvestajiRekapitulacija.rpt. It
 * exposes the layout's resource names and its five plain sections by position. Unlike the cash
 * book, it has no group sections and exposes no parameter fields.
 */
namespace RMPCSharpMySql.Finansijsko.Stampe {
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// Recapitulation of a financial report.
    /// </summary>
    public class StampaIzvestajiRekapitulacija : ReportClass {
        
        public StampaIzvestajiRekapitulacija() {
        }
        
        /// <summary>
        /// The setter is empty, so the layout file name can't be changed through this property.
        /// </summary>
        public override string ResourceName {
            get {
                return "StampaIzvestajiRekapitulacija.rpt";
            }
            set {
            }
        }
        
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        
        public override string FullResourceName {
            get {
                // This name must equal the project's namespace plus the folder path and file name
                // of the embedded .rpt, or the resource isn't found.
                return "RMPCSharpMySql.Finansijsko.Stampe.StampaIzvestajiRekapitulacija.rpt";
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
                // Indexes 0 to 4 map the report header through the page footer. The details
                // section is Section3 at index 2.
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
                // Returns the last index, 4. A group added in the designer would insert sections
                // before this one and shift both this and Section4.
                return this.ReportDefinition.Sections[4];
            }
        }
    }
}
