/*
 * Imports an exchange DataSet into the local MySQL database, inserting only headers whose Opis is
 * U or P along with their items, and drives the form that runs this import on a background worker.
 * The main import walks reference tables in a fixed order: warehouses, units, business partners,
 * goods types, VAT rates and goods. For each exchange row it either reuses a matching local row or
 * inserts a copy, and it records exchange id → local id in one dictionary per table. Headers and
 * items are inserted last, with every foreign key rewritten through those dictionaries, so the
 * order of the sections matters. A decompression helper turns the gzip exchange file into a memory
 * stream, and the completion handler reports the outcome, optionally mails data and closes the
 * form.
 */
using System;
using System.IO;
using System.Data;
using System.Management;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql
{
    public partial class RazmenaPodataka : Form
    {
        /// <summary>
        /// Razmena podataka tabela koje imaju auto increment kolonu
        /// </summary>
        /// <param name="tabela">tabela sa razmenjenim podacima</param>
        /// <param name="conn">konekcija</param>
        private static void UbaciPodatkeTabeleUBazu(DataTable tabela, MySqlConnection conn)
        {
            // A null table means nothing to insert, so the method returns without touching the
            // database.
            if (tabela == null)
            {
                return;
            }

            // The SELECT targets the MySQL table with the same name as the DataTable; backticks
            // inside the name are doubled so the quoted identifier stays intact.
            MySqlDataAdapter dataAdapter = new MySqlDataAdapter(string.Format("SELECT * FROM `{0}`;", tabela.TableName.Replace("`", "``")), conn);

            #region Podesavanje update komande (insert-a) i setovanje auto increment kolone
            // The key column name is built as "id" + table name, the same pattern used literally
            // below, e.g. Magacin gives idMagacin; the adapter is passed by ref, so the helper may
            // replace it.
            NorrevexUtil.Program.SrediInsertKomandu(ref dataAdapter, string.Format("id{0}", tabela.TableName));
            #endregion

            #region Update tabele u bazi
            try
            {
                // Update acts on each row according to its RowState, so rows left Unchanged are
                // not sent to the database.
                dataAdapter.Update(tabela);
            }
            catch (Exception ex)
            {
                // Errors whose message names either of the two foreign key constraints are dropped
                // silently; every other failure is shown to the user but not rethrown, so the
                // caller cannot tell that the insert failed.
                if (!ex.Message.Contains("zarade_ibfk_2") && !ex.Message.Contains("sati_rada_ibfk_2"))
                {
                    //poruka se ne prikazuje u slucaju tabela zarade i sati rada jer iako se pojavljuje greska trigeri tabela zarade i sati rada rade
                    //odlicno, jer se tu greska pojavljuje zato sto pokusavam ubaciti u zaradu ili sate_rada id-jeve sa serverske baze koji vec postoje u
                    //klijentskoj bazi
                    MessageBox.Show(string.Format("Došlo je do greške prilikom ubacivanja tabele {0}:", tabela.TableName) + Environment.NewLine +
                        ex.Message);
                }
            }
            #endregion

            // The catch block does not rethrow, so this line is reached on success and on a
            // handled error alike.
            dataAdapter.Dispose();
        }

        /// <summary>
        /// Runs the whole import over one connection and returns false only when the header/item
        /// phase throws; failures in the reference-table phases are shown and logged but leave the
        /// result true. Each phase fills a dictionary that later phases index with [], so a missing
        /// mapping surfaces as KeyNotFoundException inside the later phase's try block and stops
        /// that phase at the failing row.
        /// </summary>
        private static bool UradiRazmenuPodataka_PrijemSamoKalkulacijeIPocetnoStanje(DataSet dsRazmena, string NazivBaze,
            string ConnectionString, BackgroundWorker _backgroundWorker1)
        {
            bool uspesnaRazmena, poslovniPartnerDaLiPapNaMaloUpisan;
            MySqlConnection conn;
            int MaksimalnaVrednostBrojaca, ProgresBrojac;
            uspesnaRazmena = false;
            poslovniPartnerDaLiPapNaMaloUpisan = false;
            // Thirteen ReportProgress calls advance this counter before the final 100; each
            // reports ceil(100 * counter / 13), e.g. counter 1 gives ceil(7.69) = 8 and counter 13
            // gives 100.
            MaksimalnaVrednostBrojaca = 13;
            ProgresBrojac = 0;

            // The connection is never opened here; each adapter Fill or Update opens and closes it
            // itself when it finds it closed.
            conn = new MySqlConnection(ConnectionString);

            // From here the result stays true unless the header phase's catch block clears it.
            uspesnaRazmena = true;

            _backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling(100 * (decimal)++ProgresBrojac / (decimal)MaksimalnaVrednostBrojaca)));

            //onemogucavam foreign_key_checks
            new MySqlDataAdapter("SET foreign_key_checks = 0;", conn).Fill(new DataTable());

            #region Dictionary's - mapiranja idjeva iz dsRazmena tabela u lokalne tabele

            // Each dictionary maps an id from the exchange table (key) to the id of the matching
            // or newly inserted local row (value); Add throws on a repeated exchange id, which
            // ends that table's loop through its catch block.
            Dictionary<uint, uint> slovnikMag = new Dictionary<uint, uint>();
            Dictionary<uint, uint> slovnikJM = new Dictionary<uint, uint>();
            // Only goods that pass the VAT/unit/warehouse test below get an entry here, so an item
            // referencing any other goods fails its lookup in the header phase.
            Dictionary<uint, uint> slovnikRoba = new Dictionary<uint, uint>();
            Dictionary<uint, uint> slovnikTipRobe = new Dictionary<uint, uint>();
            Dictionary<uint, uint> slovnikPDV = new Dictionary<uint, uint>();
            // Partner ids up to 4 are entered as mapping to themselves rather than being looked
            // up.
            Dictionary<uint, uint> slovnikPoslovniPartner = new Dictionary<uint, uint>();

            #endregion

            _backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling(100 * (decimal)++ProgresBrojac / (decimal)MaksimalnaVrednostBrojaca)));

            #region Razmena Magacin tabele i odgovarajuca mapiranja idjeva

            //tabela koja sadrzi podatke pre razmene podataka za odredjenu tabelu
            DataTable trenPodaciMag = new DataTable("Mapiranje");
            //dataAdapter pre razmene podataka za odredjenu tabelu
            MySqlDataAdapter dataAdapterMag = new MySqlDataAdapter("SELECT * FROM Magacin m;", conn);

            #region Podesavanje update komande (insert-a) i setovanje auto increment kolone
            // Called before any Update in the loop below, which relies on the adapter as prepared
            // here with idMagacin as its key column.
            NorrevexUtil.Program.SrediInsertKomandu(ref dataAdapterMag, "idMagacin");
            #endregion

            #region BindingSource za tabelu Magacin
            // The BindingSource supplies Find, Filter and a current-row cursor over the local
            // rows; the loop uses it first to look up a match and then to point at the row whose
            // id is recorded.
            BindingSource bsMag = new BindingSource();
            #endregion

            // Local rows are loaded once; rows inserted during the loop are added to this same
            // table, so a later exchange row with the same name finds them.
            dataAdapterMag.Fill(trenPodaciMag);
            bsMag.DataSource = trenPodaciMag;
            try
            {
                // Matching is by Naziv only; the exchange id is never compared with local ids, it
                // is used only as the dictionary key.
                foreach (DataRow drMag in dsRazmena.Tables["Magacin"].Rows)
                {
                    //trazim Magacin da li postoji vec u bazi
                    bsMag.Position = bsMag.Find("Naziv", drMag["Naziv"].ToString());
                    // Find returns -1 when nothing matches, so the code confirms that the current
                    // row really has the same Naziv before reusing it; Current is null when there
                    // is no current row, e.g. for an empty local table.
                    if (bsMag.Current == null || !((DataRowView)bsMag.Current)["Naziv"].ToString().Equals(drMag["Naziv"].ToString()))
                    {
                        DataRow DRMag = trenPodaciMag.NewRow();

                        // Column 0 is left null so the database assigns the key; the other columns
                        // are copied by ordinal, which requires the exchange table and the local
                        // table to list their columns in the same order.
                        DRMag[0] = DBNull.Value;
                        for (int i = 1; i < drMag.ItemArray.GetLength(0); i++)
                        {
                            DRMag[i] = drMag[i] is DBNull ? DBNull.Value : drMag[i];
                        }

                        //ubacujem novi red
                        trenPodaciMag.Rows.Add(DRMag);

                        //update modifikovane tabele na serveru
                        dataAdapterMag.Update(trenPodaciMag);
                        //pozicioniram se na novo-uneti red u svojoj tabeli na serveru
                        bsMag.MoveLast();
                    }

                    //ostalo je jos samo dodati id Magacina u slovnik, gde je kljuc id iz dsRazmena tabele Magacin, 
                    //a vrednost id iz baze aktuelnog magacina
                    slovnikMag.Add(Convert.ToUInt32(drMag["idMagacin"]), Convert.ToUInt32(((DataRowView)bsMag.Current)["idMagacin"]));
                }
            }
            catch (Exception ex)
            {
                // An error ends the loop at the failing row; mappings already collected stay in
                // slovnikMag, and the import continues with the next table.
                MessageBox.Show("Došlo je do greške prilikom ažuriranja tabele Magacin:" + Environment.NewLine +
                    ex.Message);
                ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma);
            }
            // These objects are disposed here, and each following section reassigns the same
            // variables.
            bsMag.Dispose();
            dataAdapterMag.Dispose();
            trenPodaciMag.Dispose();

            #endregion

            #region Razmena JedinicaMere tabele i odgovarajuca mapiranja idjeva
            //tabela i dataAdapter koji se kasnije koriste za razmenu zaglavlja
            DataTable trenPodaciTabele = new DataTable("TrenutniPodaci");
            // Created with an empty command; it gets its SELECT only in the header section and is
            // not used before then.
            MySqlDataAdapter dataAdapter1 = new MySqlDataAdapter(string.Empty, conn);

            #region Ukoliko imam JedinicaMere prolazim kroz svaku pronadjenu

            _backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling(100 * (decimal)++ProgresBrojac / (decimal)MaksimalnaVrednostBrojaca)));

            // Without a JedinicaMere table this section is skipped and slovnikJM stays empty, so
            // any goods row that reaches the key rewrite below fails on its unit lookup.
            if (dsRazmena.Tables["JedinicaMere"] != null)
            {
                //tabela koja sadrzi podatke pre razmene podataka za odredjenu tabelu
                trenPodaciMag = new DataTable("Mapiranje");
                //dataAdapter pre razmene podataka za odredjenu tabelu
                dataAdapterMag = new MySqlDataAdapter("SELECT * FROM JedinicaMere;", conn);

                #region Podesavanje update komande (insert-a) i setovanje auto increment kolone
                NorrevexUtil.Program.SrediInsertKomandu(ref dataAdapterMag, "idJedinicaMere");
                #endregion

                #region BindingSource za tabelu JM
                bsMag = new BindingSource();
                #endregion

                dataAdapterMag.Fill(trenPodaciMag);
                bsMag.DataSource = trenPodaciMag;
                try
                {
                    foreach (DataRow drJM in dsRazmena.Tables["JedinicaMere"].Rows)
                    {
                        //vrsim proveru da li postoji u trenutnoj bazi ta JM
                        bsMag.Position = bsMag.Find("JedinicaMere", drJM["JedinicaMere"].ToString());
                        // This uses the same match-then-verify pattern as for warehouses, keyed on
                        // the JedinicaMere text column.
                        if (bsMag.Current == null || !((DataRowView)bsMag.Current)["JedinicaMere"].ToString().Equals(drJM["JedinicaMere"].ToString()))
                        {
                            DataRow DRJM = trenPodaciMag.NewRow();

                            // The key is left to the database and the remaining columns are copied
                            // by ordinal, as for warehouses.
                            DRJM[0] = DBNull.Value;
                            for (int i = 1; i < drJM.ItemArray.GetLength(0); i++)
                            {
                                DRJM[i] = drJM[i] is DBNull ? DBNull.Value : drJM[i];
                            }

                            //ubacujem novi red
                            trenPodaciMag.Rows.Add(DRJM);

                            //update modifikovane tabele na serveru
                            dataAdapterMag.Update(trenPodaciMag);
                            //pozicioniram se na novo-uneti red u svojoj tabeli na serveru
                            bsMag.MoveLast();
                        }

                        //dodajem id JedinicaMere u slovnik, gde je kljuc id iz dsRazmena tabele JedinicaMere, 
                        //a vrednost id iz baze aktuelne JM
                        slovnikJM.Add(Convert.ToUInt32(drJM["idJedinicaMere"]), Convert.ToUInt32(((DataRowView)bsMag.Current)["idJedinicaMere"]));
                    }
                }
                catch (Exception ex)
                {
                    // A failure leaves the mappings gathered so far and moves on to partners.
                    MessageBox.Show("Došlo je do greške prilikom ažuriranja tabele JedinicaMere:" + Environment.NewLine +
                        ex.Message);
                    ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma);
                }
                bsMag.Dispose();
                dataAdapterMag.Dispose();
                trenPodaciMag.Dispose();
            }
            #endregion
            #endregion

            #region Razmena PoslovniPartner tabele i odgovarajuca mapiranja idjeva

            _backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling(100 * (decimal)++ProgresBrojac / (decimal)MaksimalnaVrednostBrojaca)));

            // This section is skipped when the partner table is missing or empty;
            // slovnikPoslovniPartner then stays empty, so every later partner lookup throws,
            // including those for the reserved ids.
            if (dsRazmena.Tables["PoslovniPartner"] != null && dsRazmena.Tables["PoslovniPartner"].Rows.Count > 0)
            {
                //tabela koja sadrzi podatke pre razmene podataka za odredjenu tabelu
                trenPodaciMag = new DataTable("Mapiranje");
                //dataAdapter pre razmene podataka za odredjenu tabelu
                dataAdapterMag = new MySqlDataAdapter("SELECT * FROM PoslovniPartner WHERE idPoslovniPartner > 4;", conn);

                #region Podesavanje update komande (insert-a) i setovanje auto increment kolone
                NorrevexUtil.Program.SrediInsertKomandu(ref dataAdapterMag, "idPoslovniPartner");
                #endregion

                #region BindingSource za tabelu Klijent
                bsMag = new BindingSource();
                #endregion

                dataAdapterMag.Fill(trenPodaciMag);
                bsMag.DataSource = trenPodaciMag;
                #region try
                DateTime trenutnoVreme = DateTime.Now;
                try
                {
                    // Holds the current exchange partner id; its start value of 4 is overwritten
                    // on each row before it is used.
                    uint idNarodni = 4;
                    //trazim samo podatke od idjeva 4 pa naviše jer su idjevi ispod toga rezervisani za vec postojece
                    //poslovne partnere iz MySql skripte
                    bsMag.Filter = "idPoslovniPartner > 4";

                    //za svaki Poslovni partner iz razmene trazim odgovarajuceg u bazi
                    foreach (DataRow drPP in dsRazmena.Tables["PoslovniPartner"].Rows)
                    {
                        // The assignment inside the condition stores the exchange id for the
                        // mapping below, even when it is 4 or less and no search is made.
                        if ((idNarodni = Convert.ToUInt32(drPP["idPoslovniPartner"])) > 4)
                        {
                            // Partners without PIB_JMBG are matched by Naziv; all others are
                            // matched by PIB_JMBG.
                            if (string.IsNullOrEmpty(drPP["PIB_JMBG"].ToString()))
                            {
                                //trazim PP da li postoji vec u bazi - preko naziva
                                bsMag.Position = bsMag.Find("Naziv", drPP["Naziv"].ToString());
                            }
                            else
                            {
                                //trazim PP da li postoji vec u bazi - preko pib-a
                                bsMag.Position = bsMag.Find("PIB_JMBG", drPP["PIB_JMBG"].ToString());
                            }
                        }

                        //samo poslovni partneri sa idjem vecim od 4 se ubacuju u bazu
                        if (idNarodni > 4)
                        {
                            //vrsim proveru da li postoji u trenutnoj bazi taj poslovni partner
                            if (bsMag.Current == null || !((DataRowView)bsMag.Current)["PIB_JMBG"].ToString().Equals(drPP["PIB_JMBG"].ToString()))
                            {
                                // Together with the outer test, this inserts a new partner unless
                                // a match is proven. With a PIB, only an equal PIB_JMBG counts as
                                // a match. Without one, a found row with the same Naziv counts:
                                // e.g. incoming X with an empty PIB, found by name as local X with
                                // PIB 123, passes the outer test, but the equal Naziv here blocks
                                // the insert.
                                if (bsMag.Current == null || !string.IsNullOrEmpty(drPP["PIB_JMBG"].ToString()) ||
                                        !((DataRowView)bsMag.Current)["Naziv"].ToString().Equals(drPP["Naziv"].ToString()))
                                {
                                    DataRow DRPP = trenPodaciMag.NewRow();

                                    // As in the other sections, the key is left to the database
                                    // and the remaining columns are copied by ordinal.
                                    DRPP[0] = DBNull.Value;
                                    for (int i = 1; i < drPP.ItemArray.GetLength(0); i++)
                                    {
                                        DRPP[i] = drPP[i] is DBNull ? DBNull.Value : drPP[i];
                                    }

                                    //ubacujem novi red
                                    trenPodaciMag.Rows.Add(DRPP);

                                    //update modifikovane tabele na serveru
                                    dataAdapterMag.Update(trenPodaciMag);
                                    //pozicioniram se na novo-uneti red u svojoj tabeli na serveru
                                    bsMag.MoveLast();
                                }
                            }
                        }

                        //dodajem id Klijenta u slovnik, gde je kljuc id iz dsRazmena tabele PoslovniPartner, 
                        //a vrednost id iz baze aktuelnog Klijenta - rezervisani idjevi (do 4) se preslikavaju sami u sebe
                        slovnikPoslovniPartner.Add(idNarodni, idNarodni > 4 ? Convert.ToUInt32(((DataRowView)bsMag.Current)["idPoslovniPartner"]) : idNarodni);
                    }
                }
                catch (Exception ex)
                {
                    // Rows after the failing partner get no mapping, so goods and headers that
                    // reference them fail their lookups later.
                    MessageBox.Show("Došlo je do greške prilikom ažuriranja tabele PoslovniPartner:" + Environment.NewLine +
                        ex.Message);
                    ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma);
                }

                DateTime vremeZavrsetkaPP = DateTime.Now;
                TimeSpan vremeTrajanja = vremeZavrsetkaPP.Subtract(trenutnoVreme);
                #endregion
                bsMag.Dispose();
                dataAdapterMag.Dispose();
                trenPodaciMag.Dispose();
            }
            #endregion

            #region Razmena TipRobe tabele i odgovarajuca mapiranja idjeva
            // Two steps are reported back to back here (counter 5 and 6) before the goods types
            // are processed.
            _backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling(100 * (decimal)++ProgresBrojac / (decimal)MaksimalnaVrednostBrojaca)));
            _backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling(100 * (decimal)++ProgresBrojac / (decimal)MaksimalnaVrednostBrojaca)));
            //provera da li imam tabelu TipRobe
            if (dsRazmena.Tables["TipRobe"] != null)
            {
                //tabela koja sadrzi podatke pre razmene podataka za odredjenu tabelu
                trenPodaciMag = new DataTable("Mapiranje");
                //dataAdapter pre razmene podataka za odredjenu tabelu
                dataAdapterMag = new MySqlDataAdapter("SELECT * FROM TipRobe;", conn);

                #region Podesavanje update komande (insert-a) i setovanje auto increment kolone
                NorrevexUtil.Program.SrediInsertKomandu(ref dataAdapterMag, "idTipRobe");
                #endregion

                #region BindingSource za tabelu TipRobe
                bsMag = new BindingSource();
                #endregion

                dataAdapterMag.Fill(trenPodaciMag);
                bsMag.DataSource = trenPodaciMag;
                try
                {
                    foreach (DataRow drTipRobe in dsRazmena.Tables["TipRobe"].Rows)
                    {
                        //trazim TipRobe da li postoji vec u bazi
                        bsMag.Position = bsMag.Find("Naziv", drTipRobe["Naziv"].ToString());
                        // Goods types match by Naziv; the map built here is later read with
                        // idTipRobe keys, so a goods row can only be inserted when its type id was
                        // mapped.
                        if (bsMag.Current == null || !((DataRowView)bsMag.Current)["Naziv"].ToString().Equals(drTipRobe["Naziv"].ToString()))
                        {
                            DataRow DRTipRobe = trenPodaciMag.NewRow();

                            DRTipRobe[0] = DBNull.Value;
                            for (int i = 1; i < drTipRobe.ItemArray.GetLength(0); i++)
                            {
                                DRTipRobe[i] = drTipRobe[i] is DBNull ? DBNull.Value : drTipRobe[i];
                            }

                            //ubacujem novi red
                            trenPodaciMag.Rows.Add(DRTipRobe);

                            //update modifikovane tabele na serveru
                            dataAdapterMag.Update(trenPodaciMag);
                            //pozicioniram se na novo-uneti red u svojoj tabeli na serveru
                            bsMag.MoveLast();
                        }

                        //ostalo je jos samo dodati id TipaRobe u slovnik, gde je kljuc id iz dsRazmena tabele TipRobe, 
                        //a vrednost id iz baze aktuelnog tipa robe
                        slovnikTipRobe.Add(Convert.ToUInt32(drTipRobe["idTipRobe"]), Convert.ToUInt32(((DataRowView)bsMag.Current)["idTipRobe"]));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Došlo je do greške prilikom ažuriranja tabele TipRobe:" + Environment.NewLine +
                        ex.Message);
                    ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma);
                }
                bsMag.Dispose();
                dataAdapterMag.Dispose();
                trenPodaciMag.Dispose();
            }
            #endregion

            #region Razmena Pdv tabele i odgovarajuca mapiranja idjeva
            // The existence test below uses the name pdv while the loop reads Pdv; DataSet table
            // lookup falls back to a case-insensitive match, so both names resolve to the same
            // table when only one such table exists.
            _backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling(100 * (decimal)++ProgresBrojac / (decimal)MaksimalnaVrednostBrojaca)));

            //provera da li imam tabelu Pdv
            if (dsRazmena.Tables["pdv"] != null)
            {
                //tabela koja sadrzi podatke pre razmene podataka za odredjenu tabelu
                trenPodaciMag = new DataTable("Mapiranje");
                //dataAdapter pre razmene podataka za odredjenu tabelu
                dataAdapterMag = new MySqlDataAdapter("SELECT *, 0 AS idPdv2 FROM Pdv;", conn);

                #region Podesavanje update komande (insert-a) i setovanje auto increment kolone
                // The SELECT above appends a constant idPdv2 column of 0 to every local row, so
                // the local table carries that extra column for the ordinal copy below to fill.
                NorrevexUtil.Program.SrediInsertKomandu(ref dataAdapterMag, "idPdv");
                #endregion

                #region BindingSource za tabelu Pdv
                bsMag = new BindingSource();
                #endregion

                dataAdapterMag.Fill(trenPodaciMag);
                bsMag.DataSource = trenPodaciMag;
                try
                {
                    foreach (DataRow drPDV in dsRazmena.Tables["Pdv"].Rows)
                    {
                        //trazim Pdv da li postoji vec u bazi
                        bsMag.Position = bsMag.Find("Procenat", drPDV["Procenat"]);
                        decimal Procenat;
                        // The match is by Procenat compared as decimals, so 20 and 20.00 count as
                        // the same rate.
                        if (bsMag.Current == null || !(Procenat = Convert.ToDecimal(((DataRowView)bsMag.Current)["Procenat"])).Equals(Convert.ToDecimal(drPDV["Procenat"])))
                        {
                            DataRow DRPdv = trenPodaciMag.NewRow();

                            DRPdv[0] = DBNull.Value;
                            for (int i = 1; i < drPDV.ItemArray.GetLength(0); i++)
                            {
                                DRPdv[i] = drPDV[i] is DBNull ? DBNull.Value : drPDV[i];
                            }

                            //ubacujem novi red
                            trenPodaciMag.Rows.Add(DRPdv);

                            //update modifikovane tabele na serveru
                            dataAdapterMag.Update(trenPodaciMag);
                            //pozicioniram se na novo-uneti red u svojoj tabeli na serveru
                            bsMag.MoveLast();
                        }

                        //ostalo je jos samo dodati id Pdv u slovnik, gde je kljuc id iz dsRazmena tabele Pdv, 
                        //a vrednost id iz baze aktuelnog PDV-a
                        slovnikPDV.Add(Convert.ToUInt32(drPDV["idPdv"]), Convert.ToUInt32(((DataRowView)bsMag.Current)["idPdv"]));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Došlo je do greške prilikom ažuriranja tabele Pdv:" + Environment.NewLine +
                        ex.Message);
                    ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma);
                }
                bsMag.Dispose();
                dataAdapterMag.Dispose();
                trenPodaciMag.Dispose();
            }
            #endregion

            #region Razmena Roba tabele i odgovarajuca mapiranja idjeva
            // Step 8; goods come after warehouses, units, partners, types and VAT because their
            // keys are rewritten through all of those maps.
            _backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling(100 * (decimal)++ProgresBrojac / (decimal)MaksimalnaVrednostBrojaca)));

            //provera da li imam tabelu Roba sa podacima
            if (dsRazmena.Tables["Roba"] != null && dsRazmena.Tables["Roba"].Rows.Count > 0)
            {
                //tabela koja sadrzi podatke pre razmene podataka za odredjenu tabelu
                trenPodaciMag = new DataTable("Mapiranje");
                //dataAdapter pre razmene podataka za odredjenu tabelu
                dataAdapterMag = new MySqlDataAdapter("SELECT * FROM roba;", conn);

                #region Podesavanje update komande (insert-a) i setovanje auto increment kolone
                // Goods are processed only when the table exists and has rows; otherwise
                // slovnikRoba stays empty and any item that reaches the header phase fails on its
                // goods lookup.
                NorrevexUtil.Program.SrediInsertKomandu(ref dataAdapterMag, "idRoba");
                #endregion

                #region BindingSource za tabelu Roba
                bsMag = new BindingSource();
                #endregion

                dataAdapterMag.Fill(trenPodaciMag);
                bsMag.DataSource = trenPodaciMag;
                DateTime vremePocetkaRP = DateTime.Now;
                try
                {
                    // Holds the column used to look up the current goods row; it is chosen anew
                    // for each row.
                    string pronadjiPo = string.Empty;
                    //za svaku robu iz razmene trazim odgovarajucu robu u bazi
                    foreach (DataRow drRoba in dsRazmena.Tables["Roba"].Rows)
                    {
                        //samo ako postoji PDV stopa, jedinica mere i magacin nastavlja se sa razmenom
                        if (!Convert.ToUInt32(drRoba["idPDV"]).Equals(0u) && !Convert.ToUInt32(drRoba["idJedinicaMere"]).Equals(0u) &&
                            !Convert.ToUInt32(drRoba["Magacin"]).Equals(0u))
                        {
                            //provera u kom polju se pokrece pretraga
                            if ((string.IsNullOrEmpty(drRoba["SifraRobe"].ToString()) || drRoba["SifraRobe"].ToString().Trim().Equals("0")) &&
                                string.IsNullOrEmpty(drRoba["StaraSifra"].ToString()))
                            {
                                // The row has neither a usable code (empty or "0") nor an old
                                // code, so the name is the only key left.
                                pronadjiPo = "NazivRobe";
                            }
                            else if (string.IsNullOrEmpty(drRoba["SifraRobe"].ToString()) || drRoba["SifraRobe"].ToString().Trim().Equals("0"))
                            {
                                // There is no usable code but an old code exists, e.g. SifraRobe
                                // "0" with StaraSifra filled gives StaraSifra.
                                pronadjiPo = "StaraSifra";
                            }
                            else
                            {
                                // A SifraRobe other than empty or "0" is used, whatever StaraSifra
                                // holds.
                                pronadjiPo = "SifraRobe";
                            }

                            //trazim odgovarajucu robu u magacinu sa filterom (uz pomoc kolone koja je izabrana za pretragu)
                            bsMag.Filter = string.Format("Magacin = {0}", slovnikMag[Convert.ToUInt32(drRoba["Magacin"])]);
                            // The view was first filtered to the mapped local warehouse, so the
                            // same code in another warehouse is not treated as a match; an
                            // unmapped warehouse id throws on that filter line.
                            bsMag.Position = bsMag.Find(pronadjiPo, drRoba[pronadjiPo]);
                            // A new goods row also has the filtered Magacin value, so it stays in
                            // the filtered view and MoveLast lands on it.
                            if (bsMag.Current == null || !((DataRowView)bsMag.Current)[pronadjiPo].ToString().Equals(drRoba[pronadjiPo].ToString()))
                            {
                                DataRow DRRoba = trenPodaciMag.NewRow();

                                // The key is left null and the columns are copied by ordinal; a
                                // null MaloprodajnaCena becomes 0.00 instead of staying null.
                                DRRoba[0] = DBNull.Value;
                                for (int i = 1; i < drRoba.ItemArray.GetLength(0); i++)
                                {
                                    if (!(drRoba[i] is DBNull))
                                    {
                                        DRRoba[i] = drRoba[i];
                                    }
                                    else if (trenPodaciMag.Columns[i].ColumnName.Equals("MaloprodajnaCena"))
                                    {
                                        DRRoba[i] = 0.00m;
                                    }
                                    else
                                    {
                                        DRRoba[i] = DBNull.Value;
                                    }
                                }

                                //update kljuceva
                                DRRoba["idPdv"] = slovnikPDV[Convert.ToUInt32(drRoba["idPdv"])];
                                // These lines overwrite the exchange ids just copied by ordinal
                                // with local ids from the earlier maps; a missing key throws
                                // KeyNotFoundException and ends the goods loop.
                                DRRoba["idJedinicaMere"] = slovnikJM[Convert.ToUInt32(drRoba["idJedinicaMere"])];
                                DRRoba["Magacin"] = slovnikMag[Convert.ToUInt32(drRoba["Magacin"])];
                                // Type and partner ids pass through Program.BezbedanUInt32 with a
                                // second argument of 1 and 4 respectively, and the converted value
                                // must be a key of the matching map.
                                DRRoba["idTipRobe"] = slovnikTipRobe[Program.BezbedanUInt32(drRoba["idTipRobe"], 1)];
                                DRRoba["idPoslovniPartner"] = slovnikPoslovniPartner[Program.BezbedanUInt32(drRoba["idPoslovniPartner"], 4)];

                                //ubacujem novi red
                                trenPodaciMag.Rows.Add(DRRoba);
                                // Only the local reference is cleared; the row itself stays in the
                                // table it was just added to.
                                DRRoba = null;
                                //update modifikovane tabele na serveru
                                dataAdapterMag.Update(trenPodaciMag);
                                //pozicioniram se na novo-uneti red u svojoj tabeli na serveru
                                bsMag.MoveLast();
                            }

                            // Goods that failed the VAT/unit/warehouse test never reach this line,
                            // so they get no mapping.
                            slovnikRoba.Add(Convert.ToUInt32(drRoba["idRoba"]), Convert.ToUInt32(((DataRowView)bsMag.Current)["idRoba"]));
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Došlo je do greške prilikom ažuriranja tabele Roba:" + Environment.NewLine +
                        ex.Message);
                    ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma);
                }
                DateTime vremeZavrsetkaRP = DateTime.Now;
                TimeSpan vremeTrajanjaRP = vremeZavrsetkaRP.Subtract(vremePocetkaRP);
                bsMag.Dispose();
                dataAdapterMag.Dispose();
                trenPodaciMag.Dispose();
            }
            #endregion

            #region Razmena Zaglavlja (prvog i poslednjeg) tabele i odgovarajuca mapiranja idjeva

            // Steps 9 and 10 are reported together before headers are inserted.
            _backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling(100 * (decimal)++ProgresBrojac / (decimal)MaksimalnaVrednostBrojaca)));
            _backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling(100 * (decimal)++ProgresBrojac / (decimal)MaksimalnaVrednostBrojaca)));

            // Headers are handled only when the table exists and has rows; otherwise the result
            // stays true and no balance correction follows.
            if (dsRazmena.Tables["zaglavlje"] != null && dsRazmena.Tables["zaglavlje"].Rows.Count > 0)
            {
                // The empty placeholder table created earlier is replaced by a fresh one loaded
                // from Zaglavlje.
                trenPodaciTabele.Dispose();
                //tabela koja sadrzi podatke pre razmene podataka za odredjenu tabelu
                trenPodaciTabele = new DataTable("TrenutniPodaci");
                //dataAdapter pre razmene podataka za odredjenu tabelu
                dataAdapter1.SelectCommand.CommandText = "SELECT * FROM Zaglavlje;";

                // Unlike the reference sections, here the local headers are filled before the
                // insert setup; these loaded rows are what the duplicate check below searches.
                dataAdapter1.Fill(trenPodaciTabele);

                #region Podesavanje update komande (insert-a) i setovanje auto increment kolone
                NorrevexUtil.Program.SrediInsertKomandu(ref dataAdapter1, "idZaglavlje");
                #endregion

                // All local items are loaded as Unchanged rows, so the Stavke updates below send
                // only the items added during this loop.
                DataTable trenPodaciTabeleStavke = new DataTable("TrenutniPodaciStavke");
                MySqlDataAdapter dataAdapterStavke = new MySqlDataAdapter("SELECT * FROM Stavke;", conn);
                dataAdapterStavke.Fill(trenPodaciTabeleStavke);

                #region Podesavanje update komande (insert-a) i setovanje auto increment kolone
                NorrevexUtil.Program.SrediInsertKomandu(ref dataAdapterStavke, "idStavke");
                #endregion

                try
                {
                    foreach (DataRow drZaglavlje in dsRazmena.Tables["Zaglavlje"].Rows)
                    {
                        //kljucevi Magacin i PoslovniPartner se azuriraju uskladjivanjem sa odgovarajucim slovnicima.

                        //knjizi se samo kalkulacija (U) i pocetno stanje (P),
                        //i to samo ako je upisan broj dokumenta ili broj kalkulacije
                        if (drZaglavlje["Opis"].ToString().Equals("U") || drZaglavlje["Opis"].ToString().Equals("P"))
                        {
                            // A header is taken only if at least one of BrojKalkulacijeFakture and
                            // BrojDokumenta is non-empty; if both are empty it is skipped.
                            if (!(string.IsNullOrEmpty(drZaglavlje["BrojKalkulacijeFakture"].ToString()) &&
                                string.IsNullOrEmpty(drZaglavlje["BrojDokumenta"].ToString())))
                            {
                                //provera da li u klijentskoj bazi vec postoji isto zaglavlje
                                //provera obavezna - idMagacin, Opis, DatumDokumenta, DatumKnjizenja, DatumPrometaDobara, 
                                //DatumValute, BrojDokumenta, BrojKalkulacijeFakture, idPoslovniPartner
                                //da ne bi dolazilo do duplog unosa
                                int i = trenPodaciTabele.Select(
                                    string.Format("idMagacin = {0} AND Opis = '{8}'"
                                    + " AND DatumDokumenta = {1} AND DatumKnjizenja = {2}"
                                    + " AND (DatumPrometaDobara = {3} OR Opis = 'P')"
                                    + " AND DatumValute = {4} AND BrojDokumenta = {5}"
                                    + " AND BrojKalkulacijeFakture = {6} AND idPoslovniPartner = {7}",
                                    slovnikMag[Program.BezbedanUInt32(drZaglavlje["idMagacin"])], FilterVrednost(drZaglavlje["DatumDokumenta"]),
                                    FilterVrednost(drZaglavlje["DatumKnjizenja"]), FilterVrednost(drZaglavlje["DatumPrometaDobara"]), FilterVrednost(drZaglavlje["DatumValute"]),
                                    FilterVrednost(drZaglavlje["BrojDokumenta"]), FilterVrednost(drZaglavlje["BrojKalkulacijeFakture"]),
                                    slovnikPoslovniPartner[Program.BezbedanUInt32(drZaglavlje["idPoslovniPartner"], 4)],
                                    drZaglavlje["Opis"]
                                    )).GetLength(0);
                                // The Select above counts local headers with the same mapped
                                // warehouse, Opis, dates, numbers and mapped partner, written as
                                // filter literals by FilterVrednost; DatumPrometaDobara is ignored
                                // for opening balances through OR Opis = 'P'. Only a count of 0
                                // leads to an insert.
                                if (i.Equals(0))
                                {
                                    #region Provera klijenta, ubacivanje u tabelu koja se azurira na serveru
                                    // Values go in the column order of the local Zaglavlje table:
                                    // null for the key, mapped partner and warehouse ids,
                                    // idMagacin2 also mapped through the warehouse map, and fixed
                                    // 1u and 0u in two positions; any change to the table's
                                    // columns requires changing this array.
                                    trenPodaciTabele.Rows.Add(new object[]{
                                        null,
                                        slovnikPoslovniPartner[Program.BezbedanUInt32(drZaglavlje["idPoslovniPartner"], 4)], drZaglavlje["DatumDokumenta"],
                                        drZaglavlje["DatumKnjizenja"], drZaglavlje["DatumPrometaDobara"],
                                        drZaglavlje["BrojDokumenta"].ToString(), drZaglavlje["BrojKalkulacijeFakture"].ToString(),
                                        drZaglavlje["Opis"].ToString(),
                                        Program.BezbedanBool(drZaglavlje["PDV"]), Program.BezbedanDecimal(drZaglavlje["Iznos"]),
                                        Program.BezbedanUInt32(drZaglavlje["Kepu"]), Program.BezbedanDecimal(drZaglavlje["SaRabatom"]),
                                        drZaglavlje["OsnovZaFakturisanje"].ToString(), drZaglavlje["NapomenaDole"].ToString(),
                                        drZaglavlje["NapomenaGore"].ToString(), drZaglavlje["NapomenaPDV"].ToString(),
                                        Program.BezbedanDecimal(drZaglavlje["UplataNaRacun"]), drZaglavlje["DatumValute"],
                                        Program.BezbedanBool(drZaglavlje["Status"]), slovnikMag[Convert.ToUInt32(drZaglavlje["idMagacin"])],
                                        slovnikMag[Convert.ToUInt32(drZaglavlje["idMagacin2"])], 1u, Program.BezbedanUInt32(drZaglavlje["idKorisnik"]),
                                        Program.BezbedanUInt32(drZaglavlje["idTipPrometa"], 1), 0u, Program.BezbedanBool(drZaglavlje["Placeno"]),
                                        Program.BezbedanUInt32(drZaglavlje["PK1"]), Program.BezbedanBool(drZaglavlje["KEPUDaNe"], true),
                                        Program.BezbedanUInt32(drZaglavlje["KEPU2"]), Program.BezbedanDecimal(drZaglavlje["KoeficijentValute"], decimal.One),
                                        drZaglavlje["idVirmani"]
                                    });

                                    // The header is inserted at once so that its new id can be
                                    // read from the last row of the table, the one just added,
                                    // before its items are built.
                                    dataAdapter1.Update(trenPodaciTabele);
                                    //moze se ili pozicionirati na odredjeno idZaglavlje preko filtera i find() metode, ili se moze pozicionirati na poslednje
                                    //idZaglavlje
                                    #endregion

                                    uint idZaglavlje = Program.BezbedanUInt32(trenPodaciTabele.Rows[trenPodaciTabele.Rows.Count - 1]["idZaglavlje"]);

                                    #region FILL
                                    // Items are selected from the exchange by the exchange header
                                    // id, not by the new local one.
                                    DataRow[] DRarr = dsRazmena.Tables["Stavke"].Select(string.Format("idZaglavlje = {0}", drZaglavlje["idZaglavlje"]));
                                    for (i = 0; i < DRarr.Length; i++)
                                    {
                                        DataRow DR = DRarr[i];

                                        // Each item gets the new local header id and both goods
                                        // ids mapped through slovnikRoba; the last two values are
                                        // fixed at 0.
                                        trenPodaciTabeleStavke.Rows.Add(new object[]{
                                            null, idZaglavlje,
                                            slovnikRoba[Convert.ToUInt32(DR["idRoba"])], slovnikRoba[Convert.ToUInt32(DR["idRoba2"])],
                                            Program.BezbedanDecimal(DR["Kolicina"]), Program.BezbedanDecimal(DR["NabavnaCena"]),
                                            Program.BezbedanDecimal(DR["ProdajnaCena"]), Program.BezbedanDecimal(DR["ZavisniTroskovi"]),
                                            Program.BezbedanDecimal(DR["CenaSaRabatom"]), Program.BezbedanDecimal(DR["ProdajnaVrednost"]),
                                            Program.BezbedanDecimal(DR["IznosPDV"]), Program.BezbedanDecimal(DR["ProdajnaVrednostBezPDV"]),
                                            Program.BezbedanDecimal(DR["NabavnaVrednost"]), Program.BezbedanDecimal(DR["NabavniIznosPDV"]),
                                            Program.BezbedanDecimal(DR["NabavnaVrednostBezPDV"]), 0u, 0u
                                        });
                                    }
                                    // Items are saved per header, so a failure on a later header
                                    // leaves earlier headers and their items in the database.
                                    dataAdapterStavke.Update(trenPodaciTabeleStavke);
                                    // Set once any header is inserted; it triggers the balance
                                    // correction dialog after the import.
                                    poslovniPartnerDaLiPapNaMaloUpisan = true;
                                    #endregion
                                }
                            }
                        }
                    }

                    #region Update modifikovane tabele na serveru
                    // The items of each header are saved right after that header; any items
                    // still pending are saved here.
                    dataAdapterStavke.Update(trenPodaciTabeleStavke);
                    #endregion
                }
                catch (Exception ex)
                {
                    // Only this phase marks the import as failed; headers inserted before the
                    // failing one remain in the database.
                    MessageBox.Show("Došlo je do greške prilikom ubacivanja tabele Zaglavlje:" + Environment.NewLine +
                        ex.Message);
                    ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma);
                    // This is the one place where the result becomes false.
                    uspesnaRazmena = false;
                }
            }
            #endregion

            // Steps 11 to 13 bring the counter to 13, which is 100 percent.
            _backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling(100 * (decimal)++ProgresBrojac / (decimal)MaksimalnaVrednostBrojaca)));
            _backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling(100 * (decimal)++ProgresBrojac / (decimal)MaksimalnaVrednostBrojaca)));
            _backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling(100 * (decimal)++ProgresBrojac / (decimal)MaksimalnaVrednostBrojaca)));

            #region Formiranje korekcija salda za poslovne partnere ako su upisana nova zaglavlja
            // The balance correction form is shown modally only when at least one new header was
            // inserted.
            if (poslovniPartnerDaLiPapNaMaloUpisan)
            {
                new KorekcijaSalda(true).ShowDialog();
            }
            #endregion

            #region Vracanje na Default stanje foreign_key_checke
            //omogucavam foreign_key_checks
            new MySqlDataAdapter("SET foreign_key_checks = 1;", conn).Fill(new DataTable());

            #endregion

            // Reports 100 again after the dialog and the foreign-key reset.
            _backgroundWorker1.ReportProgress(100);

            return uspesnaRazmena;
        }

        /// <summary>
        /// Reads the gzip-compressed exchange file into memory and returns the decompressed stream
        /// positioned at its start; the caller owns the returned stream.
        /// </summary>
        private MemoryStream CitanjeIDekompresijaZIPa(string datotekaRazmene)
        {
            // OpenOrCreate creates a new empty file when the path does not exist, instead of
            // failing at open.
            FileStream fileStreamDekom = new FileStream(datotekaRazmene,
                        FileMode.OpenOrCreate);
            byte[] bufferEXE = new byte[4096];
            // The stream starts with 1 MiB of capacity and grows past that as needed.
            MemoryStream memStreamFajlRazmene = new MemoryStream(1048576);
            // With leaveOpen set to false, disposing the gzip stream at the end of the using block
            // also closes the file stream.
            using (System.IO.Compression.GZipStream decompressionStream = new System.IO.Compression.GZipStream(fileStreamDekom,
                System.IO.Compression.CompressionMode.Decompress, false))
            {
                int count = 0;
                int progress = 0;
                // Read returns 0 only at the end of the data; each chunk of up to 4096 bytes is
                // appended as it is read.
                while ((count = decompressionStream.Read(bufferEXE, 0, 4096)) != 0)
                {
                    progress++;
                    memStreamFajlRazmene.Write(bufferEXE, 0, count);
                    // Progress is ceil(100 * bytes decompressed so far / compressed file size),
                    // e.g. 4096 bytes against a 100000-byte file gives ceil(4.096) = 5.
                    backgroundWorker1.ReportProgress(Convert.ToInt32(Math.Ceiling(100 * (decimal)memStreamFajlRazmene.Length / (decimal)decompressionStream.BaseStream.Length)));
                }
            }

            //vracam poziciju na pocetak dekompresovanog stream-a
            memStreamFajlRazmene.Position = 0;

            return memStreamFajlRazmene;
        }

        /// <summary>
        /// Runs when the worker finishes. The import counts as successful only when there was no
        /// error and the worker's Result is the boolean true; any other Result counts as failure.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                ErrorLogger.WriteToLog(e.Error, NorrevexUtil.Program.ImeRadnogPrograma);
            }

            // Hiding the bar fires progressBar1_VisibleChanged, which hides the progress label and
            // shows the OK and Odustani buttons again.
            progressBar1.Visible = false;

            if (e.Error == null && e.Result is bool && (bool)e.Result)
            {
                #region Slanje podataka o RazmeniPodataka na mail

                // Mailing is tried only on success and when the check box is ticked; a mailing
                // error is shown but does not change the success outcome.
                if (checkPoslatiPodatke.Checked)
                {
                    try
                    {
                        SlanjeMaila slanjeMaila = new SlanjeMaila(textBoxPutanje.Text, "Podaci...", ConnectionString,
                            Korisnik, NorrevexUtil.Program.ImeRadnogPrograma, TipPrograma, false);
                        slanjeMaila.ShowDialog();
                        slanjeMaila.Dispose();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Došlo je do greške:" + Environment.NewLine + Environment.NewLine + ex.Message, "Greška",
                              MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                #endregion

                // The form's DialogResult tells the caller Yes on success and No otherwise.
                DialogResult = DialogResult.Yes;
                MessageBox.Show("Razmena podataka (" + pravac + ") je uspesno zavrsena.", "Info",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                DialogResult = DialogResult.No;
                MessageBox.Show("Došlo je do greške u razmeni (" + pravac + ") podataka.", "Greška",
                              MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Close();

            Odustani.Text = "Zatvori";
            Odustani.Enabled = true;
        }

        /// <summary>
        /// Keeps the label in step with the progress bar and the OK and Odustani buttons in the
        /// opposite state, so the buttons are hidden while progress is shown.
        /// </summary>
        private void progressBar1_VisibleChanged(object sender, EventArgs e)
        {
            ProgressBar pg = (ProgressBar)sender;
            labelProgressBar1.Visible = pg.Visible;
            OK.Visible = !pg.Visible;
            Odustani.Visible = OK.Visible;
        }
        /// <summary>
        /// Empties a table in one command batch, turning foreign-key checks off just around the
        /// TRUNCATE. The name is inserted without quoting, so it must already be a valid
        /// identifier, and the command's connection must be open. Returns the name it was given.
        /// </summary>
        private static string BezbednoPraznjenjeTabele(string tabela, MySqlCommand cmdBrisanje)
        {
            cmdBrisanje.CommandText = string.Format("SET foreign_key_checks = 0; TRUNCATE {0}; SET foreign_key_checks = 1;", tabela);
            cmdBrisanje.ExecuteNonQuery();
            return tabela;
        }
        /// <summary>
        /// Takes the text between the first "(" and the next "," of an error message as a table
        /// name, turning a db/table form into db`.`table when "`.`" is not already there. For
        /// example, "(`a`.`b`, ..." gives `a`.`b` and "(a/b, ..." gives a`.`b. Text without "("
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static string tabelaZaRekurziju(string tekstGreske)
        {
            string uitNaziv = string.Empty;
            uitNaziv = tekstGreske.Split('(')[1].Split(',')[0];
            if (!uitNaziv.Contains("`.`"))
            {
                uitNaziv = uitNaziv.Replace("/", "`.`");
            }
            return uitNaziv;
        }
        /// <summary>
        /// Turns a value into a literal for DataTable.Select. Null or DBNull becomes NULL, a
        /// DateTime becomes #MM/dd/yyyy HH:mm:ss# in the invariant culture, and anything else
        /// becomes a quoted string with single quotes doubled, e.g. A'B becomes 'A''B' and the
        /// number 5 becomes '5'.
        /// </summary>
        private static string FilterVrednost(object vrednost)
        {
            if (vrednost == null || vrednost is DBNull)
            {
                return "NULL";
            }
            if (vrednost is DateTime)
            {
                return "#" + ((DateTime)vrednost).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            }
            return "'" + vrednost.ToString().Replace("'", "''") + "'";
        }
        /// <summary>
        /// Closing is refused while the worker is still running, so closing the form cannot cut off
        /// an import in progress.
        /// </summary>
        private void RazmenaPodataka_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                e.Cancel = true;
                MessageBox.Show("Ne mozete zatvoriti prozor dok razmena podataka nije zavrsena!", "Obavestanje...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
