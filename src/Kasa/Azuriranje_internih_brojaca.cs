/*
 * Loads the two counter settings and the stored reset time into the form on Load, and writes only
 * the two counters back when the save button is clicked. The reset time is read-only here and is
 * never saved. The save button's OK result closes the dialog after the click handler runs.
 */
using System;
using System.Windows.Forms;

using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql.Kasa
{
    public partial class Azuriranje_internih_brojaca : Form
    {
        public Azuriranje_internih_brojaca()
        {
            InitializeComponent();
            // Mono's NumericUpDown draws no right-aligned text.
            broj_isecka_numericUpDown.TextAlign = broj_bona_numericUpDown.TextAlign = HorizontalAlignment.Left;
        }

        private void Azuriranje_internih_brojaca_Load(object sender, EventArgs e)
        {
            Ucitaj_podesavanja();
        }

        private void button_DA_Click(object sender, EventArgs e)
        {
            Sacuvaj_podesavanja();
        }

        private void Ucitaj_podesavanja()
        {
            // Setting Value throws if the stored number is below the control's Minimum or above
            // its Maximum, which is 99999 for the voucher counter.
            broj_isecka_numericUpDown.Value = Convert.ToDecimal(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Kasa.Podesavanja_broj_fiskalnog_isecka, "1"));
            broj_bona_numericUpDown.Value = Convert.ToDecimal(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Kasa.Podesavanja_brojac_bona, "1"));

            // With no stored reset time, the current time in the same format is passed as the
            // default, so the box then shows the current time.
            broj_bona_datum_reseta_textBox.Text = Funkcije.Datum_iz_podesavanja(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Kasa.Podesavanja_datum_reseta_brojaca_bona, DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss"))).ToString("dd.MM.yyyy., HH:mm:ss");
        }

        private void Sacuvaj_podesavanja()
        {
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Kasa.Podesavanja_broj_fiskalnog_isecka, broj_isecka_numericUpDown.Value);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Kasa.Podesavanja_brojac_bona, broj_bona_numericUpDown.Value);
        }
    }
}
