/*
 * Picks the non-VAT layout without a discount column by overriding only the two resource names of
 * the non-VAT discount class. The inherited accessors read sections and parameters at that class's
 * positions, which have no VAT fields.
 */
namespace RMPCSharpMySql.Stampe {

    /// <summary>
    /// Retail invoice (pro-forma) without discount, for a non-VAT payer.
    /// </summary>
    public class StampaMaloprodajneFaktureBezRabataNEPDV : StampaMaloprodajneFaktureSaRabatomNEPDV {

        public StampaMaloprodajneFaktureBezRabataNEPDV() {
        }

        public override string ResourceName {
            get {
                return "StampaMaloprodajneFaktureBezRabataNEPDV.rpt";
            }
            set {
            }
        }

        public override string FullResourceName {
            get {
                return "RMPCSharpMySql.Stampe.StampaMaloprodajneFaktureBezRabataNEPDV.rpt";
            }
            set {
            }
        }
    }
}
