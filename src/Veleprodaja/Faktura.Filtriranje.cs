using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Resources;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Faktura : Form
    {
        /// <summary>
        /// Odreduje koja ce kalkulacija biti selektovana prilikom prikazivanja faktura. Podrazumevana vrednost je 0.
        /// </summary>
        public uint PrikaziSamoOdredjenuKalkulaciju
        {
            get
            {
                if (string.IsNullOrEmpty(FILTRIRANJE))
                    return 0;
                // The number is read from after the '=' in the form the setter writes, e.g. "
                // idZaglavlje = 42" gives 42; a filter text without a number after '=' makes
                // Convert throw.
                return Convert.ToUInt32(FILTRIRANJE.Substring(FILTRIRANJE.IndexOf('=') + 1).Trim());
            }
            set
            {
                // Zero means no filter, so the getter also returns 0 when the filter is cleared.
                if (value != 0)
                    FILTRIRANJE = " idZaglavlje = " + value.ToString();
                else
                    FILTRIRANJE = string.Empty;
            }
        }
        
        /// <summary>
        /// Odreduje da ce se izvesti direktna stampa. 
        /// </summary>
        public bool StampajFakturu
        {
            get { return direktnaStampa; }
            set { direktnaStampa = value; }
        }

        /// <summary>
        /// Pronalazi izlaznu fakturu, na nivou zaglavlja i stavki.
        /// </summary>
        /// <param name="IDKalkulacije">ID kalkulacije koja se trai</param>
        /// <param name="IDRobe">ID robe. U zavisnosti od klase koja nasledjuje ovu klasu, ovaj parametar se koristi za pronalazenje stavki. Ukoliko je 0, onda se za stavke trazi najmanji ID.</param>
        public void PronadjiOdredjenuKalkulaciju(uint IDKalkulacije, uint IDRobe)
        {
            // If no header matches, the current position stays as it was and the items of that
            // header are searched.
            for (int i = 0; i < PovezivanjeIzlaznihFaktura.Count; i++)
                if ((uint)((DataRowView)PovezivanjeIzlaznihFaktura[i])["idZaglavlje"] == IDKalkulacije)
                {
                    PovezivanjeIzlaznihFaktura.Position = i;
                    break;
                }
            // The display is refreshed before the item search so that the item list belongs to the
            // header just selected.
            OsvezavanjePrikaza();
            for (int i = 0; i < PovezivanjeStavkiIzlaznihFaktura.Count; i++)
            {
                // Only the first item with this goods ID is selected; with no match the item
                // position is left unchanged.
                if ((uint)((DataRowView)PovezivanjeStavkiIzlaznihFaktura[i])["idRoba"] == IDRobe)
                {
                    PovezivanjeStavkiIzlaznihFaktura.Position = i;
                    break;
                }
            }
        }

        private void KupacComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (PovezivanjeIzlaznihFaktura.Current != null)
            if((PovezivanjeIzlaznihFaktura.Current as DataRowView)["Status"] is bool
                && !(bool)(PovezivanjeIzlaznihFaktura.Current as DataRowView)["Status"]
                //jos dodatna provera da vidimo da li je izabran kupac, i da li je kes kupac
                && KupacComboBox.SelectedItem != null && ((DataRowView)KupacComboBox.SelectedItem)["Naziv"].ToString() == "Kes"
                && TabelaPoslovnihPartnera.Rows.Count > 1)
            {
                PovezivanjeTabelePoslovnihPartnera.MoveLast();
                PovezivanjeTabelePoslovnihPartnera.MoveLast();
            }
        }
    }
}
