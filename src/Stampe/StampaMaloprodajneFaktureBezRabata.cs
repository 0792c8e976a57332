/*
 * Picks the VAT-payer layout without a discount column by overriding only the two resource names
 * of the discount class. Every section and parameter accessor is inherited, so each one reads at
 * the parent's positions.
 */
namespace RMPCSharpMySql.Stampe {

    /// <summary>
    /// Retail invoice (pro-forma) without discount, for a VAT payer.
    /// </summary>
    public class StampaMaloprodajneFaktureBezRabata : StampaMaloprodajneFaktureSaRabatom {

        public StampaMaloprodajneFaktureBezRabata() {
        }

        public override string ResourceName {
            get {
                return "StampaMaloprodajneFaktureBezRabata.rpt";
            }
            set {
            }
        }

        public override string FullResourceName {
            get {
                return "RMPCSharpMySql.Stampe.StampaMaloprodajneFaktureBezRabata.rpt";
            }
            set {
            }
        }
    }
}
