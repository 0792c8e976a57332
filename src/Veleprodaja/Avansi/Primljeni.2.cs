using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql.Veleprodaja.Avansi
{
    public partial class Primljeni : Form
    {
        #region Ostali dogadjaji
        private void Avansi_Load(object sender, EventArgs e)
        {
            pDVTableAdapter.Fill(dataSetCRStampe.PDV);
            // Keeps the designer-set enabled state of the linking menu, so
            // PodesiOmogucenostPovezivanjaSaAvansima can restore it and never enable a menu that
            // was disabled.
            povezivanjeJeDozvoljeno = povezivanjeSaKonacnimRacunomToolStripMenuItem.Enabled;
            if (!DesignMode)
            {

                // The form stays hidden while the tables, bindings and window position are set up,
                // and Show at the end reveals it already filled and sized.
                Hide();
                #region prilagodjavanje zavisno od podesavanja PDV, ukoliko je prijem robe PDV obveznik
                // Without VAT registration the VAT rate, VAT amount and net amount columns and the
                // VAT totals are hidden; the values are still bound and saved.
                if (!Program.PDVObveznik)
                {
                    dataGridView2.Columns["ProcenatPDV"].Visible = false;
                    dataGridView2.Columns["IznosPDV"].Visible = false;
                    dataGridView2.Columns["IznosStavkeBezPDV"].Visible = false;
                    sumaSaPDV.Visible = false;
                    statusBarIznosFakture.Visible = false;
                }
                #endregion
                #region inicijalne postavke veza za form...
                // Set before the bindings are made so the partner position changes that binding
                // causes are not taken as a user change of the advance's partner.
                TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
                toolTip1.SetToolTip(pictureBox1, "Otvara sifrarnik poslovnih partnera");
                // Two connections are used: conn for links, partners and the last number query,
                // con2 for advances and their items.
                conn = new MySqlConnection(Program.ConnectionString);
                con2 = new MySqlConnection(Program.ConnectionString);
                AdapterTabeleVezaAvansa = new MySqlDataAdapter("SELECT * FROM vezaavansa", conn);
                AdapterTabeleVezaAvansa.DeleteCommand = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM vezaavansa WHERE idVezaAvansa = ?idVezaAvansa;", conn);
                // The delete looks up the key by the original row version, so a link row whose id
                // was edited locally still deletes the stored row.
                AdapterTabeleVezaAvansa.DeleteCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?idVezaAvansa", MySql.Data.MySqlClient.MySqlDbType.UInt32, 10, "idVezaAvansa")).SourceVersion = System.Data.DataRowVersion.Original;
                AdapterTabeleVezaAvansa.UpdateCommand = new MySql.Data.MySqlClient.MySqlCommand("UPDATE vezaavansa \r\n    SET\r\n\r\n    idZaglavlje1 = ?idZaglavlje1,\r\n    idZaglavlje2 = ?idZaglavlje2\r\n\r\n    WHERE idVezaAvansa=?idVezaAvansa;\r\n", conn);
                AdapterTabeleVezaAvansa.UpdateCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?idZaglavlje1", MySql.Data.MySqlClient.MySqlDbType.UInt32, 10, "idZaglavlje1"));
                AdapterTabeleVezaAvansa.UpdateCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?idZaglavlje2", MySql.Data.MySqlClient.MySqlDbType.UInt32, 10, "idZaglavlje2"));
                AdapterTabeleVezaAvansa.UpdateCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?idVezaAvansa", MySql.Data.MySqlClient.MySqlDbType.UInt32, 10, "idVezaAvansa"));
                // The trailing SELECT returns the new auto-increment key under the column name
                // idVezaAvansa, so the adapter writes it back into the new row and a later update
                // or delete of that row reaches the stored record.
                AdapterTabeleVezaAvansa.InsertCommand = new MySql.Data.MySqlClient.MySqlCommand("INSERT INTO vezaavansa (idZaglavlje1, idZaglavlje2) \r\n    VALUES (?idZaglavlje1, ?idZaglavlje2); \r\nSELECT LAST_INSERT_ID() AS idVezaAvansa", conn);
                AdapterTabeleVezaAvansa.InsertCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?idZaglavlje1", MySql.Data.MySqlClient.MySqlDbType.UInt32, 10, "idZaglavlje1"));
                AdapterTabeleVezaAvansa.InsertCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?idZaglavlje2", MySql.Data.MySqlClient.MySqlDbType.UInt32, 10, "idZaglavlje2"));
                AdapterTabeleVezaAvansa.Fill(TabelaVezaAvansa);
                string select = @"SELECT z.BrojKalkulacijeFakture,
         z.DatumDokumenta,
         z.idZaglavlje,
         p.idPoslovniPartner,
         p.Kupac,
         z.DatumKnjizenja,
         z.OsnovZaFakturisanje,
         z.Iznos,
         z.NapomenaPDV,
         z.NapomenaGore,
         z.NapomenaDole,
         z.SaRabatom,
         z.DatumPrometaDobara,
         p.Naziv,
         z.Status,
         CONVERT(z.BrojKalkulacijeFakture,signed) AS BrojKalkulacijeFakturePoKojojSortiraGrid,
         z.idMagacin
         
  FROM zaglavlje z
  JOIN poslovnipartner p USING (idPoslovniPartner)
  JOIN magacin m USING(idMagacin)
";
                // Only advances of the current warehouse whose partner is shown (Prikazi=1) are
                // loaded, marked by the OZNAKA_U_ZAGLAVLJU value in Opis; the stored commands
                // below rely on the same marker and warehouse to find a row again.
                AdapterTabeleAvansa = new MySqlDataAdapter(select + "WHERE p.Prikazi=1 AND z.Opis='" + OZNAKA_U_ZAGLAVLJU + "' AND m.idMagacin=" + Program.SifraMagacina, con2);
                AdapterTabelePoslovnihPartnera = new MySqlDataAdapter(@"SELECT * 
                                                                    FROM poslovnipartner p
                                                                    WHERE p.Prikazi=1", conn);

                PoslednjiBrojKalkulacije = new MySqlCommand(cmdPoslednjiBrojKalkulacije, conn);
                TabelaAvansa = new DataTable();
                TabelaPoslovnihPartnera = new DataTable();
                TabelaStavkiAvansa = new DataTable();

                PovezivanjeAvansa = new BindingSource();
                PovezivanjeStavkiAvansa = new BindingSource();
                PovezivanjeTabelePoslovnihPartnera = new BindingSource();
                AdapterTabeleAvansa.Fill(TabelaAvansa);
                PovezivanjeAvansa.DataSource = TabelaAvansa;
                // With no advance loaded the items are fetched for id "0", which gives an empty
                // item table that still carries the right columns for binding.
                string ident = "";
                if (PovezivanjeAvansa.Position != -1)
                {
                    ident = ((DataRowView)PovezivanjeAvansa.Current)["idZaglavlje"].ToString();
                }
                else { ident = "0"; }
                // The items adapter is built for the advance that is current at load time; the
                // query text is the stavkeAdapterCommand prefix followed by the header id.
                AdapterTabeleStavkiAvansa = new MySqlDataAdapter(stavkeAdapterCommand + ident, con2);
                AdapterTabeleStavkiAvansa.Fill(TabelaStavkiAvansa);
                PovezivanjeStavkiAvansa.DataSource = TabelaStavkiAvansa;

                dataGridView2.AutoGenerateColumns = false;
                dataGridView2.DataSource = PovezivanjeStavkiAvansa;
                dataGridView2.Columns["NazivStavkeAvansa"].DataPropertyName = "NazivStavkeAvansa";
                dataGridView2.Columns["IznosStavkeSaPDV"].DataPropertyName = "IznosStavkeSaPDV";
                dataGridView2.Columns["ProcenatPDV"].DataPropertyName = "ProcenatPDV";
                dataGridView2.Columns["IznosPDV"].DataPropertyName = "IznosPDV";
                dataGridView2.Columns["IznosStavkeBezPDV"].DataPropertyName = "IznosStavkeBezPDV";

                bindingNavigator1.BindingSource = PovezivanjeAvansa;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = PovezivanjeAvansa;
                dataGridView1.Columns["BrojKalkulacijeFakture"].DataPropertyName = "BrojKalkulacijeFakture";
                dataGridView1.Columns["DatumDokumenta"].DataPropertyName = "DatumDokumenta";
                dataGridView1.Columns["Status"].DataPropertyName = "Status";
                dataGridView1.Columns["Kupac"].DataPropertyName = "Naziv";

                AdapterTabelePoslovnihPartnera.Fill(TabelaPoslovnihPartnera);
                PovezivanjeTabelePoslovnihPartnera.DataSource = TabelaPoslovnihPartnera;
                KupacComboBox.DataSource = PovezivanjeTabelePoslovnihPartnera;
                KupacComboBox.DisplayMember = "Naziv";
                brojFaktureTextBox.DataBindings.Add(new Binding("Text", PovezivanjeAvansa, "BrojKalkulacijeFakture"));
                NapomenaOPoreskomOslobadjanjuTextBox.DataBindings.Add(new Binding("Text", PovezivanjeAvansa, "NapomenaPDV"));
                NapomenaGoreTextBox.DataBindings.Add(new Binding("Text", PovezivanjeAvansa, "NapomenaGore"));
                NapomenaDoleTextBox.DataBindings.Add(new Binding("Text", PovezivanjeAvansa, "NapomenaDole"));
                OsnovZaFakturisanjeTextBox.DataBindings.Add(new Binding("Text", PovezivanjeAvansa, "OsnovZaFakturisanje"));
                // DateTime.Now is used when the bound DatumDokumenta is DBNull; changes are pushed
                // to the row as soon as the picker value changes.
                dateTimePicker1.DataBindings.Add(new Binding("Value", PovezivanjeAvansa, "DatumDokumenta", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));
                #region Pravljenje komandi
                deleteStavke = new MySqlCommand();
                deleteStavke.CommandText = "DELETE FROM stavkeavansa WHERE idStavkeAvansa=?idStavkeAvansa";
                deleteStavke.Parameters.Add(new MySqlParameter("?idStavkeAvansa", MySqlDbType.UInt32, 4, "idStavkeAvansa"));
                deleteStavke.Connection = con2;
                updateStavke = new MySqlCommand();
                updateStavke.CommandText = @"UPDATE stavkeavansa SET NazivStavkeAvansa=?NazivStavkeAvansa
    , IznosStavkeSaPDV=?IznosStavkeSaPDV
    , ProcenatPDV=?ProcenatPDV
    , IznosPDV=?IznosPDV
    , IznosStavkeBezPDV=?IznosStavkeBezPDV
    , idZaglavlje2=?idZaglavlje2
    , idTipRobe = ?idTipRobe

    WHERE idStavkeAvansa=?idStavkeAvansa";
                updateStavke.Parameters.Add(new MySqlParameter("?NazivStavkeAvansa", MySqlDbType.VarChar, 200, "NazivStavkeAvansa"));
                updateStavke.Parameters.Add(new MySqlParameter("?IznosStavkeSaPDV", MySqlDbType.Decimal, 18, "IznosStavkeSaPDV"));
                updateStavke.Parameters.Add(new MySqlParameter("?ProcenatPDV", MySqlDbType.Int32, 2, "ProcenatPDV"));
                updateStavke.Parameters.Add(new MySqlParameter("?IznosPDV", MySqlDbType.Decimal, 18, "IznosPDV"));
                updateStavke.Parameters.Add(new MySqlParameter("?IznosStavkeBezPDV", MySqlDbType.Decimal, 18, "IznosStavkeBezPDV"));
                updateStavke.Parameters.Add(new MySqlParameter("?idTipRobe", MySqlDbType.UInt32, 10, "idTipRobe"));
                updateStavke.Parameters.Add(new MySqlParameter("?idZaglavlje2", MySqlDbType.UInt32, 10, "idZaglavlje2"));
                // The key is taken from the original row version, so the WHERE clause still
                // matches the stored row if idStavkeAvansa was changed in the table.
                updateStavke.Parameters.Add(new MySqlParameter("?idStavkeAvansa", MySqlDbType.UInt32, 10, "idStavkeAvansa")).SourceVersion = DataRowVersion.Original;
                updateStavke.Connection = con2;
                insertStavke = new MySqlCommand();
                insertStavke.CommandText = @"INSERT INTO stavkeavansa 
    (idStavkeAvansa
    ,idZaglavlje
    ,NazivStavkeAvansa
    ,IznosStavkeSaPDV
    ,ProcenatPDV
    ,IznosPDV
    ,IznosStavkeBezPDV
    ,idZaglavlje2
    ,idTipRobe)

    VALUES
    (null
    ,?idZaglavlje
    ,?NazivStavkeAvansa
    ,?IznosStavkeSaPDV
    ,?ProcenatPDV
    ,?IznosPDV
    ,?IznosStavkeBezPDV
    ,?idZaglavlje2
    ,?idTipRobe)
;" + stavkeAdapterCommand + "?idZaglavlje";
                insertStavke.Parameters.Add(new MySqlParameter("?idZaglavlje", MySqlDbType.UInt32, 10, "idZaglavlje"));
                insertStavke.Parameters.Add(new MySqlParameter("?NazivStavkeAvansa", MySqlDbType.VarChar, 200, "NazivStavkeAvansa"));
                insertStavke.Parameters.Add(new MySqlParameter("?IznosStavkeSaPDV", MySqlDbType.Decimal, 18, "IznosStavkeSaPDV"));
                insertStavke.Parameters.Add(new MySqlParameter("?ProcenatPDV", MySqlDbType.Int32, 2, "ProcenatPDV"));
                insertStavke.Parameters.Add(new MySqlParameter("?IznosPDV", MySqlDbType.Decimal, 18, "IznosPDV"));
                insertStavke.Parameters.Add(new MySqlParameter("?IznosStavkeBezPDV", MySqlDbType.Decimal, 18, "IznosStavkeBezPDV"));
                insertStavke.Parameters.Add(new MySqlParameter("?idTipRobe", MySqlDbType.UInt32, 10, "idTipRobe"));
                insertStavke.Parameters.Add(new MySqlParameter("?idZaglavlje2", MySqlDbType.UInt32, 10, "idZaglavlje2"));
                insertStavke.Connection = con2;
                AdapterTabeleStavkiAvansa.UpdateCommand = updateStavke;
                AdapterTabeleStavkiAvansa.DeleteCommand = deleteStavke;
                AdapterTabeleStavkiAvansa.InsertCommand = insertStavke;
                deleteAvansa = new MySqlCommand();
                deleteAvansa.CommandText = "DELETE FROM zaglavlje WHERE idZaglavlje=?idZaglavlje";
                deleteAvansa.Parameters.Add("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje");
                deleteAvansa.Connection = con2;
                updateAvansa = new MySqlCommand();
                updateAvansa.CommandText = @"UPDATE zaglavlje SET
                                                DatumDokumenta=?MySqlDatumDokumenta,
                                                Status=?Status,
                                                Iznos=?Iznos,
                                                NapomenaGore=?NapomenaGore,
                                                NapomenaDole=?NapomenaDole,
                                                NapomenaPDV=?NapomenaPDV,
                                                DatumPrometaDobara=?MySqlDatumPrometaDobara,
                                                OsnovZaFakturisanje=?OsnovZaFakturisanje,
                                                DatumKnjizenja=?MySqlDatumKnjizenja,
                                                idPoslovniPartner=?idPoslovniPartner,
                                                BrojKalkulacijeFakture=?BrojKalkulacijeFakture
                                         WHERE idZaglavlje=?idZaglavlje;
SELECT idZaglavlje
    FROM zaglavlje z
    WHERE z.opis='" + OZNAKA_U_ZAGLAVLJU + "' AND z.BrojKalkulacijeFakture=?BrojKalkulacijeFakture AND z.idPoslovniPartner=?idPoslovniPartner AND z.idMagacin=" + Program.SifraMagacina;
                updateAvansa.Parameters.Add(new MySqlParameter("?MySqlDatumDokumenta", MySqlDbType.DateTime, 0, "DatumDokumenta"));
                updateAvansa.Parameters.Add(new MySqlParameter("?NapomenaGore", MySqlDbType.String, 120, "NapomenaGore"));
                updateAvansa.Parameters.Add(new MySqlParameter("?NapomenaDole", MySqlDbType.String, 120, "NapomenaDole"));
                updateAvansa.Parameters.Add(new MySqlParameter("?NapomenaPDV", MySqlDbType.String, 120, "NapomenaPDV"));
                updateAvansa.Parameters.Add(new MySqlParameter("?MySqlDatumPrometaDobara", MySqlDbType.DateTime, 0, "DatumPrometaDobara"));
                updateAvansa.Parameters.Add(new MySqlParameter("?MySqlDatumKnjizenja", MySqlDbType.DateTime, 0, "DatumKnjizenja"));
                updateAvansa.Parameters.Add(new MySqlParameter("?OsnovZaFakturisanje", MySqlDbType.String, 120, "OsnovZaFakturisanje"));
                updateAvansa.Parameters.Add(new MySqlParameter("?idPoslovniPartner", MySqlDbType.UInt32, 4, "idPoslovniPartner"));
                updateAvansa.Parameters.Add(new MySqlParameter("?BrojKalkulacijeFakture", MySqlDbType.String, 30, "BrojKalkulacijeFakture"));
                updateAvansa.Parameters.Add(new MySqlParameter("?Status", MySqlDbType.Bit, 1, "Status"));
                updateAvansa.Parameters.Add(new MySqlParameter("?Iznos", MySqlDbType.Decimal, 20, "Iznos"));
                updateAvansa.Parameters.Add(new MySqlParameter("?idZaglavlje", MySqlDbType.UInt32, 4, "idZaglavlje"));
                updateAvansa.Connection = con2;
                insertAvansa = new MySqlCommand();
                insertAvansa.CommandText = @"INSERT INTO zaglavlje (idPoslovniPartner,
                                                                DatumDokumenta,
                                                                DatumKnjizenja,
                                                                DatumPrometaDobara,
                                                                BrojDokumenta,
                                                                BrojKalkulacijeFakture,
                                                                Opis,
                                                                SaRabatom,
                                                                OsnovZaFakturisanje,
                                                                NapomenaDole,
                                                                NapomenaGore,
                                                                NapomenaPDV,
                                                                Status,
                                                                idMagacin,
                                                                DatumValute,
                                                                idMagacin2)
                                        VALUES(
                                        ?idPoslovniPartner,
                                        ?MySqlDatumDokumenta, 
                                        ?MySqlDatumKnjizenja,
                                        ?MySqlDatumPrometaDobara,
                                        '',
                                        ?BrojKalkulacijeFakture,
                                        '" + OZNAKA_U_ZAGLAVLJU + @"',  
                                        0.00,
                                        ?OsnovZaFakturisanje,
                                        ?NapomenaDole,
                                        ?NapomenaGore,
                                        ?NapomenaPDV,
                                        ?Status,
                                        ?idMagacin,
                                        ?MySqlDatumValute,
                                        ?idMagacin);


                                        SELECT z.idZaglavlje
                                        FROM zaglavlje z
                                        WHERE opis='" + OZNAKA_U_ZAGLAVLJU + "' AND BrojKalkulacijeFakture=?BrojKalkulacijeFakture AND z.idPoslovniPartner=?idPoslovniPartner AND idMagacin=" + Program.SifraMagacina;
                insertAvansa.Parameters.Add(new MySqlParameter("?MySqlDatumDokumenta", MySqlDbType.DateTime, 0, "DatumDokumenta"));
                insertAvansa.Parameters.Add(new MySqlParameter("?MySqlDatumPrometaDobara", MySqlDbType.DateTime, 0, "DatumPrometaDobara"));
                insertAvansa.Parameters.Add(new MySqlParameter("?MySqlDatumKnjizenja", MySqlDbType.DateTime, 0, "DatumKnjizenja"));
                // The due date has no source column, so every new advance gets the time at which
                // this command was built at form load, not the time of saving.
                insertAvansa.Parameters.Add(new MySqlParameter("?MySqlDatumValute", DateTime.Now));
                insertAvansa.Parameters.Add(new MySqlParameter("?idPoslovniPartner", MySqlDbType.UInt32, 4, "idPoslovniPartner"));
                insertAvansa.Parameters.Add(new MySqlParameter("?BrojKalkulacijeFakture", MySqlDbType.String, 12, "BrojKalkulacijeFakture"));
                insertAvansa.Parameters.Add(new MySqlParameter("?OsnovZaFakturisanje", MySqlDbType.String, 120, "OsnovZaFakturisanje"));
                insertAvansa.Parameters.Add(new MySqlParameter("?NapomenaDole", MySqlDbType.String, 120, "NapomenaDole"));
                insertAvansa.Parameters.Add(new MySqlParameter("?NapomenaGore", MySqlDbType.String, 120, "NapomenaGore"));
                insertAvansa.Parameters.Add(new MySqlParameter("?NapomenaPDV", MySqlDbType.String, 120, "NapomenaPDV"));
                insertAvansa.Parameters.Add(new MySqlParameter("?idMagacin", MySqlDbType.UInt32, 4, "idMagacin"));
                insertAvansa.Parameters.Add(new MySqlParameter("?Status", MySqlDbType.Bit, 1, "Status"));
                insertAvansa.Connection = con2;
                AdapterTabeleAvansa.UpdateCommand = updateAvansa;
                AdapterTabeleAvansa.DeleteCommand = deleteAvansa;
                AdapterTabeleAvansa.InsertCommand = insertAvansa;
                #endregion
                // Runs the timer handler once at once so its work is done before the first tick.
                timerDatum_Tick(null, null);
                // Handlers are attached only after all tables are filled and bound, so the loading
                // itself raises none of these events.
                PovezivanjeTabelePoslovnihPartnera.PositionChanged += PovezivanjeTabelePoslovnihPartnera_PositionChanged;
                PovezivanjeAvansa.PositionChanged += PovezivanjeAvansa_PositionChanged;
                TabelaAvansa.ColumnChanged += TabelaAvansa_ColumnChanged;
                // Both tables share one ColumnChanged handler, so an edit in an advance or in one
                // of its items is handled the same way.
                TabelaStavkiAvansa.ColumnChanged += TabelaAvansa_ColumnChanged;
                #endregion
                Privilegije pr = new Privilegije(Program.ConnectionString, Program.Korisnik);
                Prava = pr.IscitajPrava();
                // Set again after the setup above, so later binding events in the load still do
                // not count as a partner change.
                TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
                pozicija = new PozicioniranjeProzora(Program.ImeRadnogPrograma, "Avansi");
                // The saved window state and position are applied before the form is shown, and
                // PrethodnoStanje takes the state as read.
                pozicija.ProcitajStanjeProzora(this);
                PrethodnoStanje = this.WindowState;
                dataGridView1.LostFocus += dataGridView1_LostFocus;
                PostaviNatpisProzora();
                PostaviNatpiseUMenijimaINaOstalimMestima();
                // For given advances the item headers speak of payments out ("isplate") instead of
                // payments in ("uplate").
                if (UPitanjuSuDatiAvansi)
                {
                    foreach (DataGridViewColumn col in dataGridView2.Columns)
                    {
                        col.HeaderText = col.HeaderText.Replace("uplate", "isplate");
                    }
                }
                Show();
            }
        }

        protected void PostaviNatpisProzora()
        {
            // In link mode the current title is kept and only the warehouse name is added after
            // it; otherwise the title is rebuilt from PrviDeoNatpisaProzora, so repeated calls do
            // not repeat the first part.
            this.Text = (povezivanjeSaAvansima ? this.Text + "     " : PrviDeoNatpisaProzora + "       ") + Program.ImeMagacina;
        }

        private void PostaviNatpiseUMenijimaINaOstalimMestima()
        {
            // Given advances are linked to costings and their partner is a supplier; received
            // advances are linked to final invoices.
            if (UPitanjuSuDatiAvansi)
            {
                poveziSaAvansom.Text = "Poveži sa kalkulacijom";
                poveziSaAvansom.ToolTipText = "Poveži izabrani avans sa kalkulacijom";
                brisiPovezanostSaAvansom.Text = "Briši povezanost sa kalkulacijom";
                brisiPovezanostSaAvansom.ToolTipText = "Izbriše povezanost izabranih avansa sa trenutno izabranom kalkulacijom";
                povezivanjeSaKonacnimRacunomToolStripMenuItem.Text = "Povezivanje sa kalkulacijom";
                poveziSaKonacnimRacunomToolStripMenuItem.ToolTipText = "Povezuje izabrani avansni račun sa izabranom kalkulacijom";
                brisiPovezanostSaKonacnimRacunomToolStripMenuItem.ToolTipText = "Izbriše povezanost izabranih avansnih računa sa izabranom kalkulacijom";
                label4.Text = "Dobavljač";
            }
            else
            {
                poveziSaAvansom.Text = "Poveži sa konačnim računom";
                poveziSaAvansom.ToolTipText = "Poveži izabrani avans sa konačnim računom";
                brisiPovezanostSaAvansom.Text = "Briši povezanost sa konačnim računom";
                brisiPovezanostSaAvansom.ToolTipText = "Izbriše povezanost izabranih avansa sa trenutno izabranim konačnim računom";
                povezivanjeSaKonacnimRacunomToolStripMenuItem.Text = "Povezivanje sa konačnim računom";
                poveziSaKonacnimRacunomToolStripMenuItem.ToolTipText = "Povezuje izabrani avansni račun sa izabranim konačnim računom";
                brisiPovezanostSaKonacnimRacunomToolStripMenuItem.ToolTipText = "Izbriše povezanost izabranih avansnih računa sa izabranim konačnim računom";
            }

        }
        private void Avansi_SizeChanged(object sender, EventArgs e)
        {
            // The position is read only when the window leaves the maximized state, so restoring
            // it brings back the stored position.
            if (PrethodnoStanje == FormWindowState.Maximized)
            {
                pozicija.ProcitajStanjeProzoraPozicija(this);
            }
            PrethodnoStanje = this.WindowState;
        }
        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {
            Program.PozoviWebStranicu(Pomoc_na_internetu.Draminova_prezentacija);
        }

        private void dataGridView2_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }

        private void PodesiOmogucenostPovezivanjaSaAvansima()
        {
            // Linking from this menu is offered only when the form was not opened from an invoice
            // and the menu was enabled at design time.
            povezivanjeSaKonacnimRacunomToolStripMenuItem.Enabled = !pozvanIzFakture && povezivanjeJeDozvoljeno;
        }

        private void poveziSaKonacnimRacunomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            poveziSaAvansom.PerformClick();
        }

        /// <summary>
        /// Only when opened from an invoice are links created: each chosen advance is paired with
        /// each chosen final document, skipping pairs DaLiSuUParu reports as already linked, and
        /// the links are saved before the invoice.
        /// </summary>
        private void poveziSaAvansom_Click(object sender, EventArgs e)
        {
            if (pozvanIzFakture)
            {
                NapraviStavkeVezanogKonacnogRacuna();
                foreach (object[] idAvansa in izabraniDokumenti)
                {
                    foreach (uint idKonacnogRacuna in IzabraniIDZaglavlje)
                    {
                        if (!DaLiSuUParu((uint)idAvansa[0], idKonacnogRacuna))
                        {
                            // The null id is filled with the key returned by the link insert
                            // command.
                            TabelaVezaAvansa.Rows.Add(new object[] { null, (uint)idAvansa[0], idKonacnogRacuna });
                        }
                    }
                }
                // The links are written before SnimiFakturu runs, so the invoice is saved with its
                // links already stored.
                AdapterTabeleVezaAvansa.Update(TabelaVezaAvansa);
                SnimiFakturu();
            }
            OsvezavanjePrikaza();
            Refresh();
        }

        private void brisiPovezanostSaKonacnimRacunomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            brisiPovezanostSaAvansom.PerformClick();
        }

        /// <summary>
        /// Opened from an invoice, this button only closes the form with OK and leaves the removal
        /// to the caller; otherwise the links of the chosen advances are removed after a
        /// confirmation.
        /// </summary>
        private void brisiPovezanostSaAvansom_Click(object sender, EventArgs e)
        {
            if (pozvanIzFakture)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                if (MessageBox.Show(string.Format("Da li želite izbrisati povezanost izabranih avansa sa {0}?", UPitanjuSuDatiAvansi ? "kalkulacijama" : "konačnim računima"), "Obaveštenje...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    IzbrisiPovezanostIzabranih();
                    OsvezavanjePrikaza();
                    Refresh();
                }
            }
        }

        #endregion

        /// <summary>
        /// Always returns ProcenatUZavisnostiPDVObveznistva; an assigned value is ignored.
        /// </summary>
        protected string deo_za_procenat_PDV
        {
            get
            {
                return ProcenatUZavisnostiPDVObveznistva;
            }
            set
            {
            }
        }
        /// <summary>
        /// This base form adds no price part; an assigned value is ignored and a derived form can
        /// override the getter.
        /// </summary>
        protected virtual string deo_za_cenu
        {
            get
            {
                return string.Empty;
            }
            set { }
        }
    }
}
