namespace RMPCSharpMySql.Stampe {

    /// <summary>
    /// Bill of materials (sastavnica). Its first subreport carries the second list of goods (the
    /// InternaSastavnica table). Same parameters as the internal delivery note.
    /// </summary>
    public class StampaSastavnice : StampaInternaOtpremnicaNEPDV {

        public StampaSastavnice() {
        }

        public override string ResourceName {
            get {
                return "StampaSastavnice.rpt";
            }
            set {
            }
        }

        public override string FullResourceName {
            get {
                return "RMPCSharpMySql.Stampe.StampaSastavnice.rpt";
            }
            set {
            }
        }
    }
}
