/*
 * Runs a WinForms dialog that copies chosen kinds of data from a source MySQL database into the
 * current one. The user picks a server (with a login prompt for any other server), then a
 * database, which loads its warehouses. Checkboxes for the data kinds are kept consistent by their
 * handlers, and the start button is enabled only when some warehouse exists and a valid option is
 * checked. The copy runs on a BackgroundWorker, and the form refuses to close until it ends. The
 * source connection lives in the shared builder mscsbOdakle and in connOdakle, which is rebuilt
 * whenever the server or database changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;



namespace RMPCSharpMySql
{
   public partial class PrenosPodataka : Form
   {
      /// <summary>
      /// The worker argument is an object array whose first element is a string for Prenos; its
      /// return value becomes e.Result, which the completion handler casts to bool.
      /// </summary>
      private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
      {
         e.Result = Prenos((string)((object[])e.Argument)[0]);
      }

      /// <summary>
      /// BackgroundWorker raises this on the UI thread, so controls can be touched here. By now the
      /// worker is no longer busy, so the closing guard lets the final Close through.
      /// </summary>
      private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         buttonNe.Enabled = true;
         groupBox1.Enabled = true;
         groupBox2.Enabled = true;
         progressBar1.Visible = false;
         Text = "Prenos podataka";
         if ((bool)e.Result)
         {
            MessageBox.Show("Podaci su prebačeni!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
         }
         else
         {
            MessageBox.Show("Pokušajte ponovo", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         buttonDa.Enabled = true;
         Close();
      }

      private void PrenosPodataka_FormClosing(object sender, FormClosingEventArgs e)
      {
         // Closing during a transfer is cancelled, so the worker never outlives its form.
         if (backgroundWorker1.IsBusy)
         {
            MessageBox.Show("Sačekajte da se završi prenos podataka!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            e.Cancel = true;
         }
      }

      private void PrenosPodataka_Load(object sender, EventArgs e)
      {
         // The source builder must hold the program's own settings before the server list is
         // filled, because the server selection handler compares against mscsbOdakle.Server.
         PostaviIzvornuKonekcijuInicijalno();
         conn = new MySqlConnection(Program.ConnectionString);
         PuniListuServera();
         Podesi_vidljivost_grupa();
      }

      private void PuniListuBaze()
      {
         TabelaFirmi.Clear();
         // UpitFirmi fills TabelaFirmi, and the combo binds through PovezivanjeTabeleFirmi,
         // showing the name with year and keeping the database name as its value.
         MySqlDataAdapter da = new MySqlDataAdapter(UpitFirmi);
         da.Fill(TabelaFirmi);
         comboBoxIzBaze.DataSource = PovezivanjeTabeleFirmi;
         comboBoxIzBaze.DisplayMember = "NazivFirmeSaGodinom";
         comboBoxIzBaze.ValueMember = "NazivBaze";
         if (comboBoxIzBaze.Items.Count > 0)
         {
            comboBoxIzBaze.SelectedIndex = 0;
            // Warehouses are first loaded with the current connOdakle; the handler call then
            // points the builder at the selected database, rebuilds connOdakle and loads them
            // again.
            UbaciMagacineBaze((string)comboBoxIzBaze.SelectedValue);
            comboBoxIzBaze_SelectedIndexChanged(null, null);
         }
      }

      private void PuniListuServera()
      {
         comboBoxSaServera.Items.Clear();
         // Configured servers are used first; the workgroup scan runs only when none are
         // configured, under a wait cursor because it can be slow.
         comboBoxSaServera.Items.AddRange(new Serveri().ListaServeraNiz);
         if (comboBoxSaServera.Items.Count < 1)
         {
            Cursor = Cursors.WaitCursor;
            Refresh();
            comboBoxSaServera.Items.AddRange(FunkcijeBaze.PostojeciRacunariURadnojGrupi().ToArray());
            Cursor = Cursors.Default;
         }
         try
         {
            // FindString matches by case-insensitive prefix and gives -1 when nothing matches,
            // which clears the selection; if the assignment throws, the first server is chosen
            // instead.
            comboBoxSaServera.SelectedIndex = comboBoxSaServera.FindString(Program.Server);
         }
         catch
         {
            if (comboBoxSaServera.Items.Count > 0)
            {
               comboBoxSaServera.SelectedIndex = 0;
            }
         }
         // The database list is filled here only on first load; later server changes refill it
         // from the selection handler.
         if (comboBoxIzBaze.Items.Count < 1)
         {
            PuniListuBaze();
         }
      }

      private void UbaciMagacineBaze(string baza)
      {

         comboBoxObjekat.Items.Clear();
         comboBoxObjekat.Text = string.Empty;
         // Builds the list for the SQL IN clause: the module's own numeric type, plus 2 for Kasa
         // or 3 for Konobar. For example, if the module value were 5 under Kasa, the clause would
         // be Tip IN (5, 2).
         object tip_query = string.Empty;
         switch (Program.TipMagacina)
         {
            case ModulRMP.Kasa:
               tip_query = string.Format("{0}, 2", (int)(Program.TipMagacina));
               break;
            case ModulRMP.Konobar:
               tip_query = string.Format("{0}, 3", (int)(Program.TipMagacina));
               break;
            default:
               tip_query = string.Format("{0}", (int)(Program.TipMagacina));
               break;
         }
         // Backticks in the database name are doubled so it stays one quoted identifier; a null
         // name becomes empty.
         MySqlCommand cmdp = new MySqlCommand(string.Format("SELECT Naziv,idMagacin FROM `{0}`.magacin WHERE Tip IN ({1});", (baza ?? string.Empty).Replace("`", "``"), tip_query), connOdakle);
         try
         {
            // The connection is opened only when closed, and the finally block closes it again, so
            // no connection stays open between calls.
            if (connOdakle.State == ConnectionState.Closed)
            {
               connOdakle.Open();
            }
            MySqlDataReader r = cmdp.ExecuteReader();
            comboBoxObjekat.Items.Clear();
            while (r.Read())
            {
               // Only the warehouse name goes into the combo; the selected item is later read as
               // plain text.
               comboBoxObjekat.Items.Add(r.GetString(0));
            }
            r.Close();
            r.Dispose();
         }
         catch (Exception ex)
         {
            // On a query error the failure is logged and the combo stays empty, which disables the
            // option groups below.
            ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
         }
         finally
         {
            if (connOdakle.State != ConnectionState.Closed)
            {
               connOdakle.Close();
            }
         }
         if (comboBoxObjekat.Items.Count > 0)
         {
            comboBoxObjekat.SelectedItem = comboBoxObjekat.Items[0];
         }
         // Group enabling depends on whether any warehouse was found, so it must run after the
         // list is rebuilt.
         Podesi_omogucenost_grupa();
      }

      private bool ProveriVerzijuIzabraneBaze()
      {
         bool ok;
         bool starija;

         // The database counts as current only when its Verzija equals TRENUTNA_VERZIJA exactly,
         // compared as decimals.
         ok = Convert.ToDecimal(ProveraStruktureBaze.TRENUTNA_VERZIJA).Equals(Convert.ToDecimal(((DataRowView)comboBoxIzBaze.SelectedItem)["Verzija"]));
         starija = Convert.ToDecimal(ProveraStruktureBaze.TRENUTNA_VERZIJA) > Convert.ToDecimal(((DataRowView)comboBoxIzBaze.SelectedItem)["Verzija"]);
         // A structure check runs only for an older database. With a constant of 3.5 and Verzija
         // 3.2, ok is false and starija true, so the check runs; with Verzija 3.8 both are false
         // and nothing runs. Either way the method returns false unless the versions match.
         if (!ok && starija)
         {
            new ProveraStruktureBaze(mscsbOdakle.ConnectionString).ProveriStrukturu(string.Format("{0} + {1}", "norrevex_schema", ((DataRowView)comboBoxIzBaze.SelectedItem)["NazivBaze"]), this);
         }
         return ok;
      }

      private void comboBoxIzBaze_SelectedIndexChanged(object sender, EventArgs e)
      {
         // While the data source is being bound, SelectedValue can be a DataRowView rather than
         // the string database name, so those events are ignored.
         if (!(comboBoxIzBaze.SelectedValue is string))
            return;

         mscsbOdakle.Database = (string)comboBoxIzBaze.SelectedValue;
         // A new connection is made because the old one keeps the connection string it was built
         // with.
         connOdakle = new MySqlConnection(mscsbOdakle.ConnectionString);
         UbaciMagacineBaze(mscsbOdakle.Database);

      }

      private void comboBoxSaServera_SelectedIndexChanged(object sender, EventArgs e)
      {
         ComboBox cb = (ComboBox)sender;
         string s = cb.Items[cb.SelectedIndex].ToString();
         // Choosing the program's own server resets the source to its stored login; choosing the
         // current source server does nothing here; any other server asks for credentials.
         if (s.ToLower().Equals(Program.Server.ToLower()))
         {
            PostaviIzvornuKonekcijuInicijalno();
         }
         else if (!s.ToLower().Equals(mscsbOdakle.Server.ToLower()))
         {
            Login l = new Login("pristup serveru");
            l.ServerTextBox.Text = s;
            l.KorisnikTextBox.Text = Program.Korisnik;
            l.SifraTextBox.Text = string.Empty;
            l.BazaTextBox.Text = string.Empty;
            l.button3.Enabled = false;
            l.SamoTrebajuPodaci = true;
            l.ServerTextBox.Enabled = false;
            if (l.ShowDialog().Equals(DialogResult.OK))
            {
               // Program settings are copied from mscsb; its Database value holds three
               // ';'-separated parts: database name, business year (parsed as an integer) and
               // company.
               Program.Server = mscsb.Server;
               Program.Baza = mscsb.Database.Split(';')[0];
               Program.GodinaPoslovanja = Convert.ToInt32(mscsb.Database.Split(';')[1]);
               Program.Firma = mscsb.Database.Split(';')[2];
               Program.Korisnik = mscsb.UserID;
               Program.Sifra = mscsb.Password;
               mscsbOdakle.Server = l.ServerTextBox.Text;
               mscsbOdakle.Database = string.Empty;
               mscsbOdakle.UserID = l.KorisnikTextBox.Text;
               mscsbOdakle.Password = l.SifraTextBox.Text;
               mscsbOdakle.UseCompression = true;
               mscsbOdakle.TreatTinyAsBoolean = true;
               mscsbOdakle.Pooling = true;
            }
            else
            {
               // On cancel the selection reverts to the current source server. The re-raised event
               // sees that server again and, when the item text equals it, does not prompt.
               cb.SelectedIndex = cb.FindString(mscsbOdakle.Server);
            }
            l.Dispose();

         }
         connOdakle = new MySqlConnection(mscsbOdakle.ConnectionString);
         // Transfer of turnover is allowed only from the program's own server; otherwise it is
         // unchecked and locked.
         if (!(mscsbOdakle.Server.ToLower().Equals(Program.Server.ToLower())))
         {
            checkBoxPromet.Enabled = checkBoxPromet.Checked = false;
         }
         else
         {
            checkBoxPromet.Enabled = (checkBoxSifrarnikRobe.Enabled && checkBoxSifrarnikRobe.Checked);
         }
         // Every server change reloads the database list for the new source.
         PuniListuBaze();
      }

      private void PostaviIzvornuKonekcijuInicijalno()
      {
         mscsbOdakle.Server = Program.Server;
         mscsbOdakle.Database = Program.Baza;
         mscsbOdakle.UserID = Program.Korisnik;
         mscsbOdakle.Password = Program.Sifra;
         mscsbOdakle.UseCompression = true;
         mscsbOdakle.TreatTinyAsBoolean = true;
         mscsbOdakle.Pooling = true;
      }

      private void checkBoxObracunskeJedinice_CheckedChanged(object sender, EventArgs e)
      {
         obracunske_jedinice_slova_panel.Enabled = ((CheckBox)sender).Checked;
         podesiOmogucenostPokretanja();
      }

      private void checkBoxPoslovniPartneri_CheckedChanged(object sender, EventArgs e)
      {
         poslovni_partneri_slova_panel.Enabled = ((CheckBox)sender).Checked;
         podesiOmogucenostPokretanja();
      }

      private void checkBoxSifrarnikRobe_CheckedChanged(object sender, EventArgs e)
      {
         roba_slova_panel.Enabled = ((CheckBox)sender).Checked;
         if (((CheckBox)sender).Checked)
         {
            // Opening balance and zero-quantity goods options are usable only while turnover is
            // not checked, since turnover forces them.
            cbSaKolicinom0.Enabled =
               checkBoxPocetnoStanjeRobe.Enabled = !checkBoxPromet.Checked;
            // Turnover again depends on the source being the program's own server.
            checkBoxPromet.Enabled = (mscsbOdakle.Server.ToLower().Equals(Program.Server.ToLower()));
         }
         else
         {
            cbSaKolicinom0.Enabled = checkBoxPocetnoStanjeRobe.Enabled = checkBoxPromet.Enabled = false;
         }
         podesiOmogucenostPokretanja();
      }

      private void cbSaKolicinom0_CheckedChanged(object sender, EventArgs e)
      {
         // Both of these options need the goods catalog, so checking either one checks it.
         if (((CheckBox)sender).Checked)
         {
            checkBoxSifrarnikRobe.Checked = true;
         }
      }

      private void checkBoxPocetnoStanjeRobe_CheckedChanged(object sender, EventArgs e)
      {
         if (((CheckBox)sender).Checked)
         {
            checkBoxSifrarnikRobe.Checked = true;
         }
      }

      private void checkBoxKontniPlan_CheckedChanged(object sender, EventArgs e)
      {
         kontni_plan_slova_panel.Enabled = ((CheckBox)sender).Checked;
         // The chart of accounts needs business partners, so checking it forces partners on.
         Omogucenost_PP();
         if (((CheckBox)sender).Checked)
         {
            checkBoxPoslovniPartneri.Checked = true;
         }
         podesiOmogucenostPokretanja();
      }

      private void checkBoxSifrarnikDokumenata_CheckedChanged(object sender, EventArgs e)
      {
         dokumenti_slova_panel.Enabled = ((CheckBox)sender).Checked;
         podesiOmogucenostPokretanja();
      }

      private void checkBoxPocetnoStanjeAnalitike_CheckedChanged(object sender, EventArgs e)
      {
         // The chart of accounts stays locked while either opening balance or the tax-record
         // option is checked, because each of these forces it on.
         checkBoxKontniPlan.Enabled = (!operacije_poreske_evidencije_checkBox.Checked && !((CheckBox)sender).Checked && !checkBoxPocetnoStanjePoslovnihPartnera.Checked);
         if (((CheckBox)sender).Checked)
         {
            checkBoxKontniPlan.Checked = true;
         }
         podesiOmogucenostPokretanja();
      }

      private void checkBoxPocetnoStanjePoslovnihPartnera_CheckedChanged(object sender, EventArgs e)
      {
         checkBoxKontniPlan.Enabled = (!operacije_poreske_evidencije_checkBox.Checked && !((CheckBox)sender).Checked && !checkBoxPocetnoStanjeAnalitike.Checked);
         if (((CheckBox)sender).Checked)
         {
            checkBoxKontniPlan.Checked = true;
         }
         podesiOmogucenostPokretanja();
      }

      private void podesiOmogucenostPokretanja()
      {
         // This also enables groupBox2 as a side effect. Because && binds tighter than ||, the
         // tax-record option counts only with fkpr or fkir also checked; turnover and the opening
         // balances count through the options they force on.
         buttonDa.Enabled = (groupBox2.Enabled = (comboBoxObjekat.Items.Count > 0)) && (checkBoxKontniPlan.Checked || checkBoxSifrarnikDokumenata.Checked || checkBoxSifrarnikRobe.Checked
             || primljeni_avansiCheckBox.Checked || dati_avansiCheckBox.Checked || checkBoxPoslovniPartneri.Checked || checkBoxObracunskeJedinice.Checked || plate_radnici_checkBox.Checked || plate_meseci_checkBox.Checked || operacije_poreske_evidencije_checkBox.Checked && (fkpr_checkBox.Checked || fkir_checkBox.Checked));
      }

      private void checkBoxPromet_CheckedChanged(object sender, EventArgs e)
      {
         if (((CheckBox)sender).Checked)
         {
            // Turnover forces the goods catalog, partners and zero-quantity goods, and rules out
            // the opening balance of goods.
            checkBoxSifrarnikRobe.Checked = true;
            cbSaKolicinom0.Enabled = false;
            cbSaKolicinom0.Checked = true;
            checkBoxPoslovniPartneri.Checked = true;
            checkBoxPocetnoStanjeRobe.Enabled = checkBoxPocetnoStanjeRobe.Checked = false;
         }
         else
         {
            cbSaKolicinom0.Enabled = checkBoxPocetnoStanjeRobe.Enabled = true;
         }
         Omogucenost_PP();
      }

      private void checkBoxPromet_EnabledChanged(object sender, EventArgs e)
      {
         // When turnover becomes usable again while still checked, partners must be forced on
         // again.
         Omogucenost_PP();
         if (((CheckBox)sender).Enabled
             && ((CheckBox)sender).Checked)
         {
            checkBoxPoslovniPartneri.Checked = true;
         }
      }

      private void comboBoxObjekat_SelectedIndexChanged(object sender, EventArgs e)
      {
      }

      private void Podesi_omogucenost_grupa()
      {
         // Payroll mode uses only the payroll group; otherwise the shared group is enabled and the
         // finansijsko flag picks between the goods and the finance group. Any group is enabled
         // only when a warehouse exists.
         if (plate)
         {
            plate_groupBox.Enabled = comboBoxObjekat.Items.Count > 0;
         }
         else
         {
            zajednicko_robno_materijalno_finansijsko_groupBox.Enabled =
               comboBoxObjekat.Items.Count > 0;
            robno_materijalno_groupBox.Enabled =
               !finansijsko &&
               comboBoxObjekat.Items.Count > 0;
            finansijsko_groupBox.Enabled =
               finansijsko &&
               comboBoxObjekat.Items.Count > 0;
         }

         podesiOmogucenostPokretanja();
      }

      private void Podesi_vidljivost_grupa()
      {
         plate_panel.Left = robno_materijalno_panel.Left;
         plate_panel.Enabled = plate_panel.Visible = plate;
         robno_materijalno_panel.Enabled = robno_materijalno_panel.Visible = !plate;

         // The form height is the visible panel plus 241 for the rest of the form; a 300-pixel
         // panel gives 541.
         this.Height = (plate ? plate_panel.Height : robno_materijalno_panel.Height) + 241;

         Podesi_omogucenost_grupa();
      }

      private void plate_radnici_checkBox_CheckedChanged(object sender, EventArgs e)
      {
         plate_radnici_opcije_panel.Enabled = ((CheckBox)sender).Checked;
         podesiOmogucenostPokretanja();
      }

      private void plate_meseci_checkBox_CheckedChanged(object sender, EventArgs e)
      {
         plate_meseci_opcije_panel.Enabled = ((CheckBox)sender).Checked;
         podesiOmogucenostPokretanja();
      }


      private void operacije_poreske_evidencije_checkBox_CheckedChanged(object sender, EventArgs e)
      {
         // The tax-record option forces and locks both the chart of accounts and the document
         // catalog, and unlocks the fkir/fkpr choice.
         checkBoxKontniPlan.Enabled = (!checkBoxPocetnoStanjeAnalitike.Checked && !checkBoxPocetnoStanjePoslovnihPartnera.Checked && !((CheckBox)sender).Checked);
         checkBoxSifrarnikDokumenata.Enabled = (!((CheckBox)sender).Checked);
         fkir_fkpr_panel.Enabled = ((CheckBox)sender).Checked;
         if (((CheckBox)sender).Checked) checkBoxSifrarnikDokumenata.Checked = checkBoxKontniPlan.Checked = true;
         podesiOmogucenostPokretanja();
      }
      private void fkpr_checkBox_CheckedChanged(object sender, EventArgs e)
      {
         podesiOmogucenostPokretanja();
      }

      private void fkir_checkBox_CheckedChanged(object sender, EventArgs e)
      {
         podesiOmogucenostPokretanja();
      }
      private void primljeni_avansiCheckBox_CheckedChanged(object sender, EventArgs e)
      {
         // Advances need business partners, so checking either advance option forces partners on.
         if (((CheckBox)sender).Checked)
         {
            checkBoxPoslovniPartneri.Checked = true;
         }
         Omogucenost_PP();
         podesiOmogucenostPokretanja();

      }

      private void dati_avansiCheckBox_CheckedChanged(object sender, EventArgs e)
      {
         if (((CheckBox)sender).Checked)
         {
            checkBoxPoslovniPartneri.Checked = true;
         }
         Omogucenost_PP();
         podesiOmogucenostPokretanja();
      }

      private void Omogucenost_PP()
      {
         // Partners stay checked and locked while any option that needs them is checked, and are
         // unlocked once none are.
         if (checkBoxPromet.Checked ||
                 checkBoxKontniPlan.Checked ||
                 primljeni_avansiCheckBox.Checked ||
                 dati_avansiCheckBox.Checked
          )
         {
            checkBoxPoslovniPartneri.Enabled = false;
            checkBoxPoslovniPartneri.Checked = true;
         }
         else
         {
            checkBoxPoslovniPartneri.Enabled = true;
         }

      }

      protected override void Dispose(bool disposing)
      {
         // Disposes designer-created components along with the form.
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
   }
}
