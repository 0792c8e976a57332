namespace RMPCSharpMySql.Stampe.Fiskalni_racuni {
    using RMPCSharpMySql.Stampe;


    /// <summary>
    /// Cash invoice: the layout retail fiscal receipts print on (Maloprodaja.Fiskalni_racuni). It
    /// takes the parameters of the retail invoice.
    /// </summary>
    public class Gotovinski_racun : StampaMaloprodajneFaktureSaRabatom {

        public Gotovinski_racun() {
        }

        public override string ResourceName {
            get {
                return "Gotovinski_racun.rpt";
            }
            set {
            }
        }

        public override string FullResourceName {
            get {
                return "RMPCSharpMySql.Stampe.Fiskalni_racuni.Gotovinski_racun.rpt";
            }
            set {
            }
        }
    }
}
