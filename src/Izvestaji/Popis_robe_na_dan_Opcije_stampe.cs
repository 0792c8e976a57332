/*
 * Print-options dialog where checking Popis enables the optional columns and ticking Nabavna cena
 * enables the price-type choice; both start disabled.
 */
using System;
using System.Windows.Forms;

namespace RMPCSharpMySql.Izvestaji
{
    public partial class Popis_robe_na_dan_Opcije_stampe : Form
    {
        public Popis_robe_na_dan_Opcije_stampe()
        {
            InitializeComponent();
        }

        private void radioButtonPopis_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on both check and uncheck, so the group tracks Popis exactly.
            this.groupBoxKolone.Enabled = ((RadioButton)sender).Checked;
        }

        private void checkBoxNabavnaCena_CheckedChanged(object sender, EventArgs e)
        {
            this.panelNabavnaCenaTip.Enabled = ((CheckBox)sender).Checked;
        }
    }
}
