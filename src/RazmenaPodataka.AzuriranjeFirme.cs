/*
 * Loads an exchange file into a scratch MySQL database named bazatemp and copies the sender's firm
 * details into the current firm. NapraviIPopuniPrivremenuBazu reads a DataSet from the unpacked
 * zip and lets Azuriraj_podatke_firme update the firm row. It then drops and recreates bazatemp
 * with a table per DataTable, built by NapraviStringCreateTable, and fills each table through a
 * parameterised INSERT from NapraviInsertKomandu. Finally it hands bazatemp and the file's version
 * to ProveraStruktureBaze.ProveriKolone. Progress and status text are reported through
 * backgroundWorker1. The other members are form handlers that enable panels, store checkbox state
 * and switch between the send and receive layouts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO.Compression;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using DataSetCRStampeTableAdapters = RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql
{
    public partial class RazmenaPodataka : Form
    {
        #region Metode

        /// <summary>
        /// Kreira i popunjava privremenu bazu sadrzajem iz .zipa
        /// </summary>
        /// <param name="Datoteka">Datoteka sa razmenom iz koje se uzimaju podaci</param>
        private void NapraviIPopuniPrivremenuBazu(string Datoteka)
        {
            // ReadSchema takes the column types from the schema written into the XML itself. Those
            // DataType values are the keys later looked up in Tipovi and TipoviPodataka.
            DataSet ds = new DataSet();
            ds.ReadXml(CitanjeIDekompresijaZIPa(Datoteka), XmlReadMode.ReadSchema);

            // The firm row is updated from the file before the scratch database exists, so a later
            // failure while building bazatemp does not undo that update.
            Azuriraj_podatke_firme(ds);

            // Stays "0" unless the file has a VerzijaIvzorneBaze table with at least one row and a
            // Verzija column; only the first row is read.
            String VerzijaRazmene = "0";

            if (ds.Tables.Contains("VerzijaIvzorneBaze") && ds.Tables["VerzijaIvzorneBaze"].Rows.Count > 0 && ds.Tables["VerzijaIvzorneBaze"].Columns.Contains("Verzija"))
            {
                VerzijaRazmene = ds.Tables["VerzijaIvzorneBaze"].Rows[0]["Verzija"].ToString();
            }

            const string Dropidb = "DROP DATABASE IF EXISTS bazatemp;";

            // The CREATE TABLE statements added below use unqualified names, so they rely on the
            // USE bazatemp in this script to land in the scratch database.
            String UpitZaKreiranje = Dropidb + "CREATE DATABASE bazatemp DEFAULT CHARSET=utf8 DEFAULT COLLATE=utf8_unicode_ci;USE bazatemp;" + Environment.NewLine;

            backgroundWorker1.ReportProgress(0, "Kreiranje upita za kreiranje tabele...");
            // tren counts every table, including the skipped ones, so the percentage reaches 100
            // on the last table.
            int tren = 0;
            foreach (DataTable tabela in ds.Tables)
            {
                // VerzijaIvzorneBaze carries only the version and firm details, so it never
                // becomes a table.
                if (!tabela.TableName.Equals("VerzijaIvzorneBaze"))
                {
                    UpitZaKreiranje += NapraviStringCreateTable(tabela) + Environment.NewLine + Environment.NewLine;
                }

                // The percentage is rounded up. For example, with 3 tables it reports 34, 67 and
                // 100.
                backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling((decimal)100 * ++tren / (decimal)(ds.Tables.Count))));
            }

            // The version is bound as a parameter rather than pasted into the text. When
            // norrevex_schema.baze has no row for bazatemp, this UPDATE changes nothing.
            UpitZaKreiranje += "UPDATE norrevex_schema.baze SET Verzija = ?VerzijaRazmene WHERE NazivBaze = 'bazatemp';" + Environment.NewLine;

            var cnn = new MySqlConnection(ConnectionString);
            try
            {
                cnn.Open();

                var komanda = new MySqlCommand(string.Empty, cnn);
                var transakcija = cnn.BeginTransaction();

                // The whole script, including the DROP, CREATE, USE, every CREATE TABLE and the
                // UPDATE, goes to the server as one command text.
                komanda.CommandText = UpitZaKreiranje;
                // This is the only parameter of the script; ?VerzijaRazmene appears once, in the
                // final UPDATE.
                komanda.Parameters.AddWithValue("?VerzijaRazmene", VerzijaRazmene);
                komanda.Transaction = transakcija;
                komanda.ExecuteNonQuery();

                transakcija.Commit();

                backgroundWorker1.ReportProgress(0, "Kreiranje tabele...");
                // The counter is reset for the fill phase, but this loop reports no percentages;
                // only the final ReportProgress(100) moves the bar.
                tren = 0;

                foreach (DataTable tabela in ds.Tables)
                {
                    // The shared schema's tables get no table here (NapraviStringCreateTable).
                    if (!tabela.TableName.Equals("VerzijaIvzorneBaze") && !tabela.TableName.StartsWith("norrevex_schema"))
                    {
                        // A fresh command is built per table. It has no connection until the next
                        // line sets one.
                        komanda = NapraviInsertKomandu(tabela);
                        komanda.Connection = cnn;
                        // Each table gets its own transaction, which is committed after all its
                        // rows, so a failure in one table leaves the earlier tables committed.
                        komanda.Transaction = transakcija = cnn.BeginTransaction();

                        foreach (DataRow Red in tabela.Rows)
                        {
                            // Parameter i matches column i because NapraviInsertKomandu adds its
                            // parameters in Columns order, named by ordinal.
                            for (int i = 0; i < Red.ItemArray.Length; i++)
                            {
                                // Values are passed as they stand, so DBNull in the file becomes
                                // NULL in the table.
                                komanda.Parameters[i].Value = Red[i];
                            }
                            try
                            {
                                komanda.ExecuteNonQuery();
                            }
                            catch
                            {
                                throw;
                            }
                        }

                        try
                        {
                            transakcija.Commit();
                        }
                        catch
                        {
                            throw;
                        }
                    }
                }

                // The checker opens its own access through ConnectionString. It runs only after
                // every table has been filled and committed.
                ProveraStruktureBaze prov = new ProveraStruktureBaze(ConnectionString);
                backgroundWorker1.ReportProgress(0, "Ažuriranje strukture privremene baze...");
                // Brings bazatemp's columns into step from the version the file declared,
                // reporting through the same worker.
                prov.ProveriKolone("bazatemp", VerzijaRazmene, backgroundWorker1);
            }
            catch (Exception exc)
            {
                // Any failure is shown to the user and logged, then rethrown so the caller's
                // worker sees it too.
                MessageBox.Show("Došlo je do greške: " + Environment.NewLine + exc.Message);
                ErrorLogger.WriteToLog(exc, NorrevexUtil.Program.ImeRadnogPrograma);
                throw;
            }
            finally
            {
                // Runs whether the load succeeded or failed, closing the connection opened for
                // this load.
                cnn.Close();
            }


            // Reached only on success, since the catch rethrows.
            backgroundWorker1.ReportProgress(100);
        }

        /// <summary>
        /// Builds the INSERT for one table, for example INSERT INTO `bazatemp`.`t` (`a`,`b`) VALUES
        /// (?p0,?p1);. The command has no connection; the caller attaches the connection and a
        /// transaction.
        /// </summary>
        private MySqlCommand NapraviInsertKomandu(DataTable Tabela)
        {
            MySqlCommand cmd = new MySqlCommand(string.Empty);

            // Backticks inside a name are doubled, which is MySQL's escape within a quoted
            // identifier, so every name stays a single identifier.
            String Komanda = "INSERT INTO `bazatemp`.`" + Tabela.TableName.Replace("`", "``") + "` (";

            String Kolone = string.Empty;
            String Vrednosti = string.Empty;

            foreach (DataColumn kolona in Tabela.Columns)
            {
                Kolone += "`" + kolona.ColumnName.Replace("`", "``") + "`,";
                Vrednosti += "?p" + kolona.Ordinal + ",";
            }

            // The loop leaves a trailing comma after the last column; this removes it. With no
            // columns the list stays empty.
            if (Kolone.EndsWith(","))
            {
                Kolone = Kolone.Remove(Kolone.Length - 1);
            }

            if (Vrednosti.EndsWith(","))
            {
                Vrednosti = Vrednosti.Remove(Vrednosti.Length - 1);
            }

            cmd.CommandText = Komanda + Kolone + ") VALUES (" + Vrednosti + ");";

            foreach (DataColumn kolona in Tabela.Columns)
            {
                // The type and size come from TipoviPodataka, keyed by the column's DataType; the
                // last argument records the source column's name on the parameter.
                cmd.Parameters.Add("?p" + kolona.Ordinal, TipoviPodataka[kolona.DataType].MySqlTip, TipoviPodataka[kolona.DataType].velicina, kolona.ColumnName);
            }

            return cmd;
        }

        /// <summary>
        /// Returns the CREATE TABLE text for one DataTable, or an empty string for a table whose
        /// name starts with norrevex_schema, so those tables are never created in bazatemp.
        /// </summary>
        private String NapraviStringCreateTable(DataTable Tabela)
        {
            String CreateTable = string.Empty;

            if (!Tabela.TableName.StartsWith("norrevex_schema"))
            {
                CreateTable += "CREATE TABLE `" + Tabela.TableName.Replace("`", "``") + "`" + Environment.NewLine + "(";

                foreach (DataColumn kolona in Tabela.Columns)
                {
                    // Tipovi maps the column's DataType to the SQL type text written after the
                    // name.
                    CreateTable += "`" + kolona.ColumnName.Replace("`", "``") + "`  " + Tipovi[kolona.DataType] + "," + Environment.NewLine;
                }

                if (CreateTable.EndsWith(("," + Environment.NewLine)))
                {
                    // Removes the last comma together with the newline after it. With
                    // Environment.NewLine of "\r\n" that is 3 characters; the newline is put back
                    // on the next line before the closing parenthesis.
                    CreateTable = CreateTable.Remove(CreateTable.Length - (1 + Environment.NewLine.Length));
                }

                // Each table gets the same engine, charset and collation as the database created
                // in the script.
                CreateTable += Environment.NewLine + ") ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;";
            }

            return CreateTable;
        }
        #endregion Metode

        #region Event metode

        private void groupBoxPutanje_Enter(object sender, EventArgs e)
        {

        }

        private void azuriraj_firmu_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // The firm-update options can only be changed while the update checkbox is ticked.
            azuriraj_firmu_opcije_panel.Enabled = ((CheckBox)sender).Checked;
        }

        /// <summary>
        /// Switches the form between its receive layout (prijem true) and its send layout.
        /// </summary>
        private void Namesti_vidljivosti(bool prijem)
        {
            // The width always shrinks back to the minimum, but the height does so only for the
            // send layout.
            this.Width = this.MinimumSize.Width;
            if (!prijem)
                this.Height = this.MinimumSize.Height;

            // The receive panel is placed at the send panel's left edge, so both layouts appear in
            // the same spot.
            prijem_panel.Left = slanje_panel.Left;

            prijem_panel.Visible = prijem;
            slanje_panel.Visible = !prijem;
        }

        private void checkBoxSamoKalkulacijeIPocetnoStanje_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking this checkbox disables the whole firm-update panel; unticking enables it
            // again.
            azuriranje_firme_panel.Enabled = !((CheckBox)sender).Checked;
        }

        /// <summary>
        /// Copies the firm details from the file's VerzijaIvzorneBaze row into the first row of the
        /// Firme table for Program.Baza, and saves them.
        /// </summary>
        private static void Azuriraj_podatke_firme(DataSet dsRazmena)
        {
            // The method does its work once per run: _firma_je_azurirana is set only after a
            // successful save, so a failed attempt leaves it false and a later call tries again.
            if (!_firma_je_azurirana && _azuriraj_podatke_firme && dsRazmena.Tables.Contains("VerzijaIvzorneBaze") && dsRazmena.Tables["VerzijaIvzorneBaze"].Rows.Count > 0)
            {
                DataSetCRStampe.FirmeDataTable dtFirmaIzPodatakaFajla = new DataSetCRStampe.FirmeDataTable();
                DataSetCRStampeTableAdapters.FirmeTableAdapter tableadapterFirmaIzPodatakaFajla = new DataSetCRStampeTableAdapters.FirmeTableAdapter();
                BindingSource bsFirmaIzPodatakaFajla = new BindingSource();

                tableadapterFirmaIzPodatakaFajla.ClearBeforeFill = true;
                // ClearBeforeFill empties the table first, so row 0 below is the first firm row
                // returned for Program.Baza. If Fill returns no row, the first indexing of row 0
                // throws before anything is saved.
                tableadapterFirmaIzPodatakaFajla.Fill(dtFirmaIzPodatakaFajla, Program.Baza);

                bsFirmaIzPodatakaFajla.DataSource = dtFirmaIzPodatakaFajla;

                // The name, the business year and the short name are copied only when their own
                // option flags are set. Every other field is copied whenever the file has that
                // column.
                if (_azuriraj_naziv_firme && dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("NazivFirme"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["NazivFirme"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["NazivFirme"];
                    // Program.Firma is updated together with the row, so the rest of the program
                    // shows the new name.
                    Program.Firma = ((DataRowView)bsFirmaIzPodatakaFajla[0])["NazivFirme"].ToString();
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Slika"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Slika"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Slika"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Adresa"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Adresa"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Adresa"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Sediste"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Sediste"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Sediste"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("PIB_JMBG"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["PIB_JMBG"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["PIB_JMBG"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("MaticniBroj"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["MaticniBroj"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["MaticniBroj"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("SifraPoreskogObveznika"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["SifraPoreskogObveznika"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["SifraPoreskogObveznika"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("SifraDelatnosti"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["SifraDelatnosti"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["SifraDelatnosti"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("BrojZiroRacuna"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["BrojZiroRacuna"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["BrojZiroRacuna"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("PDV"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["PDV"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["PDV"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("SifraOpstine"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["SifraOpstine"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["SifraOpstine"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("MesecniPDV"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["MesecniPDV"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["MesecniPDV"];
                }

                if (_azuriraj_godinu_poslovanja_firme && dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("GodinaPoslovanja"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["GodinaPoslovanja"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["GodinaPoslovanja"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("FKPR"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["FKPR"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["FKPR"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("FKIR"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["FKIR"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["FKIR"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Broj dozvole za duvan"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Broj dozvole za duvan"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Broj dozvole za duvan"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Telefon"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Telefon"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Telefon"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Fax"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Fax"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Fax"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Email"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Email"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Email"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("web"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["web"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["web"];
                }

                if (_azuriraj_skraceni_naziv_firme && dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Skraceni naziv"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Skraceni naziv"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Skraceni naziv"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Naziv delatnosti"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Naziv delatnosti"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Naziv delatnosti"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Datum upisa u registar"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Datum upisa u registar"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Datum upisa u registar"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Datum evidentiranja u PDV"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Datum evidentiranja u PDV"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Datum evidentiranja u PDV"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Opstina"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Opstina"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Opstina"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Stan"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Stan"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Stan"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Povrsina"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Povrsina"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Povrsina"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Obveznik - JMBG"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Obveznik - JMBG"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Obveznik - JMBG"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Obveznik - ime ime oca i prezime"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Obveznik - ime ime oca i prezime"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Obveznik - ime ime oca i prezime"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Obveznik - opstina"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Obveznik - opstina"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Obveznik - opstina"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Obveznik - mesto"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Obveznik - mesto"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Obveznik - mesto"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Obveznik - adresa"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Obveznik - adresa"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Obveznik - adresa"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Obveznik - stan"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Obveznik - stan"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Obveznik - stan"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Obveznik - telefon"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Obveznik - telefon"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Obveznik - telefon"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Procenat poreza na oporezivu i kapitalnu dobit"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Procenat poreza na oporezivu i kapitalnu dobit"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Procenat poreza na oporezivu i kapitalnu dobit"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Organizaciona jedinica"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Organizaciona jedinica"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Organizaciona jedinica"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("idOblik_organizovanosti"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["idOblik_organizovanosti"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["idOblik_organizovanosti"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Registarski broj obveznika"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Registarski broj obveznika"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Registarski broj obveznika"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("idIsplatilac"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["idIsplatilac"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["idIsplatilac"];
                }                
                
                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("idOpstine"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["idOpstine"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["idOpstine"];
                }

                if (dsRazmena.Tables["VerzijaIvzorneBaze"].Columns.Contains("Tekuci_racun_za_bolovanje_preko_30_dana"))
                {
                    ((DataRowView)bsFirmaIzPodatakaFajla[0])["Tekuci_racun_za_bolovanje_preko_30_dana"] = dsRazmena.Tables["VerzijaIvzorneBaze"].Rows[0]["Tekuci_racun_za_bolovanje_preko_30_dana"];
                }

                // EndEdit commits the pending edits to the DataRow. Without it, Update could find
                // no changed row to write.
                bsFirmaIzPodatakaFajla.EndEdit();
                tableadapterFirmaIzPodatakaFajla.Update(dtFirmaIzPodatakaFajla);

                bsFirmaIzPodatakaFajla.Dispose();
                tableadapterFirmaIzPodatakaFajla.Dispose();
                dtFirmaIzPodatakaFajla.Dispose();
                _firma_je_azurirana = true;
            }
        }

        private void norrevex_schemaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only stores the checkbox state in _norrevex_schema; nothing else happens here.
            _norrevex_schema = ((CheckBox)sender).Checked;
        }

        #endregion Event metode

        /// <summary>
        /// Clean up all used resources.
        /// </summary>
        /// <param name="disposing">True if managed resources should be deleted.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true; the base Form always gets the
            // call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
