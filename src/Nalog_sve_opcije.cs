/*
 * Imports bank statement files into the nalog that is current on this form, and also merges and
 * renumbers nalogs. Uvoz_izvoda gets files from its caller or from an open-file dialog. It picks a
 * branch by file extension: fixed-width text lines, items returned by PDF_tekst, or one of two XML
 * layouts. Each transaction goes to DodajRedTabeliPregledaNaloga, and the Podaci_stavke_* helpers
 * work out its description and konto by looking account numbers up in uvoz_izvoda_TR. Pitaj_konto
 * asks at most once per import for the summary konto and the postal konto, kept in _konto_zbireva
 * and _konto_poste, which later steps read. Spajanje_naloga and Promena_broja_naloga act on the
 * nalog list grid through Izabrani_nalozi and the current binding row.
 */
#region - Direktive

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Data.OleDb;
using MySql.Data.MySqlClient;

using System.Xml;



#endregion

namespace RMPCSharpMySql
{
    public partial class Nalog : Form
    {

        #region - Deklaracije

        #endregion

        #region - Metode

        #region ----- Izvod -----

        /// <summary>
        /// An empty datoteke list means the user picks the files; a non-empty list is used as
        /// given. Each valid file is parsed and SnimiPodatke is called after it. Some failures
        /// return early: an XML load error, a cancelled date-range dialog, or the number-overflow
        /// message. In those cases any remaining files are not processed.
        /// </summary>
        private void Uvoz_izvoda(List<string> datoteke)
        {
            Cursor = Cursors.WaitCursor;
            Refresh();

            // Stops the grid from re-laying itself out for every row added during the import.
            // Every normal exit path pairs this with ResumeLayout.
            dataGridViewNalog.SuspendLayout();

            // Resetting the flag makes Pitaj_konto show its prompts again for this import. It
            // clears the flag itself after the first prompt, so later files reuse the konto values
            // already entered.
            _pitaj_konto = true;

            openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            
            int i = datoteke.Count;

            DialogResult dialog_rezultat;

                // The dialog opens only when the caller passed no files. A result other than OK
                // restores the layout and cursor and leaves without touching any data.
                if (i.Equals(0))
                {

                    dialog_rezultat = openFileDialog1.ShowDialog();

                    if (dialog_rezultat == DialogResult.OK) { }
                    else
                    {

                        dataGridViewNalog.ResumeLayout();

                        Cursor = Cursors.Default;

                        return;

                    }

                }

                List<string> lista_datoteka = new List<string>();

                // datoteke.Count is read again because i is reused as a scratch variable further
                // down. With no files passed in, the names come from the dialog's FileNames (all
                // selected files); otherwise the caller's own list object is iterated.
                i = datoteke.Count;
                if (i.Equals(0))
                {

                    lista_datoteka.AddRange(openFileDialog1.FileNames);

                }
                else
                {

                    lista_datoteka = datoteke;

                }

                Cursor = Cursors.WaitCursor;
                Refresh();

                // Refills the lookup table that the PDF and text branches and Podaci_stavke_*
                // search by BrojTekucegRacuna to turn a bank account number into a konto.
                uvoz_izvoda_TRTableAdapter.Fill(dataSetCRStampe.uvoz_izvoda_TR, Program.Baza);

                bool greska = false;

                foreach (string d in lista_datoteka)
                {

                    // Resetting greska for each file means a bad name skips only that file, not
                    // the rest of the list.
                    greska = false;

                    // A file whose name contains any character from GetInvalidFileNameChars is
                    // reported once, at its first bad character, and skipped.
                    foreach (char c in Path.GetInvalidFileNameChars())
                    {

                        if (Path.GetFileName(d).Contains(c.ToString()))
                        {

                            MessageBox.Show(string.Format("Invalid znak \"{0}\" u nazivu \"{1}\".", c, Path.GetFileName(d)), "Greška...");
                            greska = true;

                            break;
                        }

                    }

                    if (!greska)
                    {


                    string opis_stavke = string.Empty;
                    // Fallback konto used until a parser or a lookup supplies one.
                    string konto_sazeto = "2419";

                    // Takes the century digits of the current year; for a year such as 2025 this
                    // gives "20". These digits are put in front of the two-digit years found in
                    // the text format.
                    string godina = DateTime.Now.ToString("yyyy").Substring(0, 2);

                    decimal duguje = 0.00M;
                    decimal potrazuje = 0.00M;

                    decimal ukupno_duguje = 0.00M;
                    decimal ukupno_potrazuje = 0.00M;
                    decimal iznos = 0.00M;

                    // Placeholder only; each branch overwrites it with the pieces of a split date
                    // string.
                    string[] datum = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };

                    // Both dates start as the current moment. If a branch never sets them, for
                    // example because the file has no lines, the summary rows carry this value.
                    DateTime datum_izvoda = DateTime.Now;
                    DateTime datum_valute = DateTime.Now;

                    if (Path.GetExtension(d).ToLower().Equals(".txt"))
                    {

                        // The text format asks only for the summary konto. The two-argument
                        // overload passes an empty postal konto, so the second prompt is skipped.
                        Pitaj_konto(ref _pitaj_konto, ref _konto_zbireva);

                        StreamReader t;
                        t = new StreamReader(d);

                        string red = string.Empty;

                        // Totals are gathered over every line of this file and feed the two
                        // closing summary rows.
                        ukupno_potrazuje = 0.00M;
                        ukupno_duguje = 0.00M;


                        while (!t.EndOfStream)
                        {

                            red = t.ReadLine();

                            potrazuje = 0.00M;
                            duguje = 0.00M;

                            // Characters 20 to 27 hold the statement date as day.month.year
                            // separated by dots. For example "05.03.25" splits into
                            // ["05","03","25"], and the year then becomes "2025" with the century
                            // prefix.
                            datum = red.Substring(20, 8).Split('.');

                            if (datum[2].Length <= 2)
                            {
                                datum[2] = godina + datum[2];

                            }

                            datum_izvoda = new DateTime(Convert.ToInt32(datum[2]), Convert.ToInt32(datum[1]), Convert.ToInt32(datum[0]));
                            // The value date sits as ddmmyy at characters 66 to 71. It always gets
                            // the current century prefix, because its year field has only two
                            // digits.
                            datum_valute = new DateTime(Convert.ToInt32(godina + red.Substring(70, 2)), Convert.ToInt32(red.Substring(68, 2)), Convert.ToInt32(red.Substring(66, 2)));

                            // Fifteen digit characters with two implied decimals:
                            // "000000000012345" becomes 12345 / 100 = 123.45.
                            iznos = Convert.ToDecimal(red.Substring(90, 15)) / 100;

                            // The two-character transaction code picks the side and sign. "10"
                            // goes to duguje and "20" to potrazuje; "30" and "40" do the same with
                            // a negated amount; any other code is treated as "10".
                            switch (red.Substring(18, 2))
                            {

                                case "10": duguje = iznos; break;
                                case "20": potrazuje = iznos; break;
                                case "30": duguje = -iznos; break;
                                case "40": potrazuje = -iznos; break;
                                default: duguje = iznos; break;

                            }

                            // Supplies the description and the konto for this line. The konto
                            // comes from the account number in the first 18 characters, or stays
                            // "2419" when the number is not found.
                            Podaci_stavke_Halkom(red, out opis_stavke, out konto_sazeto);

                            DodajRedTabeliPregledaNaloga(((DataRowView)PovezivanjeTabeleNaloga.Current)["BrojNaloga"].ToString(),
                                konto_sazeto,
                                opis_stavke,
                                duguje,
                                potrazuje,
                                Program.DatumKnjizenja,
                                datum_izvoda,
                                true,
                                datum_valute);

                            // Running sums of the signed amounts, so the reversed lines (codes 30
                            // and 40) reduce the totals.
                            ukupno_duguje += duguje;
                            ukupno_potrazuje += potrazuje;

                        }

                        // The summary description uses the file name without its extension as the
                        // statement number.
                        opis_stavke = string.Format("Izvod broj {0}", Path.GetFileNameWithoutExtension(d));

                        // Two rows on the summary konto put each total on the opposite side so the
                        // nalog balances. With debits of 100 and credits of 40, this row is (0,
                        // 100) and the next one is (40, 0). The date is that of the last line
                        // read.
                        DodajRedTabeliPregledaNaloga(((DataRowView)PovezivanjeTabeleNaloga.Current)["BrojNaloga"].ToString(),
                                _konto_zbireva,
                                opis_stavke,
                                0.00M,
                                ukupno_duguje,
                                Program.DatumKnjizenja,
                                datum_izvoda,
                                true);

                        DodajRedTabeliPregledaNaloga(((DataRowView)PovezivanjeTabeleNaloga.Current)["BrojNaloga"].ToString(),
                                _konto_zbireva,
                                opis_stavke,
                                ukupno_potrazuje,
                                0.0M,
                                Program.DatumKnjizenja,
                                datum_izvoda,
                                true);

                        t.Close();

                    }
                        else if (Path.GetExtension(d).ToLower().Equals(".pdf"))
                        {

                            // PDF input may also need the postal konto, so the three-argument
                            // overload is used. The postal prompt appears only if _konto_poste
                            // already holds a value.
                            Pitaj_konto(ref _pitaj_konto, ref _konto_zbireva, ref _konto_poste);

                            List<RMPCSharpMySql.NorrevexUtil.Funkcije.Stavke_naloga> stavke_naloga = new List<RMPCSharpMySql.NorrevexUtil.Funkcije.Stavke_naloga>();

                            stavke_naloga = RMPCSharpMySql.NorrevexUtil.Funkcije.PDF_tekst(d);

                            foreach (RMPCSharpMySql.NorrevexUtil.Funkcije.Stavke_naloga nalog in stavke_naloga)
                            {

                                // Looks up the item's account number in uvoz_izvoda_TR. Only a
                                // match changes konto_sazeto; on a miss the variable keeps the
                                // value it already held.
                                uvoz_izvoda_TRBindingSource.Position = i = uvoz_izvoda_TRBindingSource.Find("BrojTekucegRacuna", nalog.Konto);

                                if (i > -1)
                                {

                                    konto_sazeto = ((DataRowView)uvoz_izvoda_TRBindingSource.Current)["Konto"].ToString();

                                    // A konto stored with the "dp" prefix is completed by side.
                                    // For example, "dp123" becomes "435123" when the item has a
                                    // non-zero Duguje, and "204123" otherwise.
                                    if (konto_sazeto.StartsWith("dp"))
                                    {
                                        konto_sazeto = string.Format("{0}{1}",
                                            (!nalog.Duguje.Equals(0.00M)) ? "435" : "204",
                                            konto_sazeto.Substring(2));
                                    }

                                }

                                // Rows from the PDF keep the item's own DatumKnjizenja and
                                // OstaliDatumi. They also pass Broj_racuna as the last argument,
                                // which the text branch does not supply.
                                DodajRedTabeliPregledaNaloga(((DataRowView)PovezivanjeTabeleNaloga.Current)["BrojNaloga"].ToString(),
                                    konto_sazeto,
                                    nalog.Opis,
                                    nalog.Duguje,
                                    nalog.Potrazuje,
                                    nalog.DatumKnjizenja,
                                    nalog.OstaliDatumi,
                                    true,
                                    null,
                                    nalog.Broj_racuna
                                    
                                    );

                                ukupno_duguje += nalog.Duguje;
                                ukupno_potrazuje += nalog.Potrazuje;

                                // After the loop this holds the Broj_racuna of the last item, or
                                // an empty string if the PDF gave no items. That value becomes
                                // both the summary text suffix and the last argument of the
                                // summary rows.
                                opis_stavke = nalog.Broj_racuna;

                            }

                            konto_sazeto = opis_stavke;

                            opis_stavke = string.Format("Izvod{0}", opis_stavke);

                            DodajRedTabeliPregledaNaloga(((DataRowView)PovezivanjeTabeleNaloga.Current)["BrojNaloga"].ToString(),
                                    _konto_zbireva,
                                    opis_stavke,
                                    0.00M,
                                    ukupno_duguje,
                                    Program.DatumKnjizenja,
                                    datum_izvoda,
                                    true,
                                    null,
                                    konto_sazeto
                                    );

                            DodajRedTabeliPregledaNaloga(((DataRowView)PovezivanjeTabeleNaloga.Current)["BrojNaloga"].ToString(),
                                    _konto_zbireva,
                                    opis_stavke,
                                    ukupno_potrazuje,
                                    0.0M,
                                    Program.DatumKnjizenja,
                                    datum_izvoda,
                                    true,
                                    null,
                                    konto_sazeto
                                    );


                        }
                        else if (Path.GetExtension(d).ToLower().Equals(".xml"))
                        {

                            // A file that cannot be loaded as XML shows a message and ends the
                            // whole import. The layout is left suspended and the remaining files
                            // are skipped.
                            XmlDocument xmlDoc = new XmlDocument();
                            XmlElement xmlElem = null;

                            try
                            {

                                xmlDoc.Load(d);
                                xmlElem = xmlDoc.DocumentElement;

                            }
                            catch (Exception ex)
                            {
                                string poruka = string.Empty;

                                // The message is matched on its text, so it only recognises the
                                // English wording of the XmlException message.
                                if (ex.Message.ToLower().Contains("data at the root level is invalid"))
                                {

                                    poruka = "XML datoteka nije validna.\r\n\r\nPokušajte ponovo izvesti (kreirati) xml datoteku iz izvorište, \r\n pa pokušajte ponovo uvesti ovde.";

                                }
                                else
                                {

                                    poruka = string.Format("Greška pri otvaranju XML datoteke:\r\n\r\n{0}", ex.Message);

                                }

                                MessageBox.Show(poruka, "Obaveštenje...");

                                Cursor = Cursors.Default;

                                return;

                            }

                            // Bank statement list layout: each stmtrs or pmtnotification child is
                            // one statement with its own pair of balancing summary rows.
                            if (xmlElem.Name.Equals("stmtrslist"))
                            {

                                Pitaj_konto(ref _pitaj_konto, ref _konto_zbireva, ref _konto_poste);

                                foreach (XmlElement xmlElem1 in xmlElem.ChildNodes)
                                {

                                    if (xmlElem1.Name.Equals("stmtrs") || xmlElem1.Name.Equals("pmtnotification"))
                                    {

                                        // The totals restart for each statement, because each one
                                        // is closed separately.
                                        ukupno_duguje = 0.00M;
                                        ukupno_potrazuje = 0.00M;

                                        foreach (XmlElement xmlElem2 in xmlElem1["trnlist"].ChildNodes)
                                        {

                                            if (xmlElem2.Name.Equals("stmttrn"))
                                            {

                                                // dtuser is split on '@', '-', 'T' and ':'. A value
                                                // shaped like yyyy-MM-ddTHH:mm:ss yields year, month
                                                // and day in the first three slots; the time pieces
                                                // are ignored.
                                                datum = xmlElem2["dtuser"].InnerText.Split('@', '-', 'T', ':');

                                                datum_izvoda = new DateTime(Convert.ToInt32(datum[0]), Convert.ToInt32(datum[1]), Convert.ToInt32(datum[2]));

                                                // benefit decides the side: "debit" fills duguje and
                                                // "credit" fills potrazuje. Any other value leaves
                                                // both at zero. trnamt is parsed with the current
                                                // culture's number format.
                                                duguje = xmlElem2["benefit"].InnerText.Equals("debit") ? Convert.ToDecimal(xmlElem2["trnamt"].InnerText) : 0.00M;
                                                potrazuje = xmlElem2["benefit"].InnerText.Equals("credit") ? Convert.ToDecimal(xmlElem2["trnamt"].InnerText) : 0.00M;

                                                // Description and konto come from the payee data,
                                                // and special names can map to fixed konto values.
                                                Podaci_stavke_FX_Client(xmlElem2, out opis_stavke, out konto_sazeto);

                                                DodajRedTabeliPregledaNaloga(((DataRowView)PovezivanjeTabeleNaloga.Current)["BrojNaloga"].ToString(),
                                                    konto_sazeto,
                                                    opis_stavke,
                                                    duguje,
                                                    potrazuje,
                                                    Program.DatumKnjizenja,
                                                    datum_izvoda,
                                                    true);

                                                ukupno_duguje += duguje;
                                                ukupno_potrazuje += potrazuje;

                                            }

                                        }

                                        // The summary rows are labelled with the statement's
                                        // stmtnumber and dated with the last transaction's dtuser.
                                        opis_stavke = string.Format("Izvod{0}", xmlElem1["stmtnumber"].InnerText);

                                        DodajRedTabeliPregledaNaloga(((DataRowView)PovezivanjeTabeleNaloga.Current)["BrojNaloga"].ToString(),
                                                _konto_zbireva,
                                                opis_stavke,
                                                0.00M,
                                                ukupno_duguje,
                                                Program.DatumKnjizenja,
                                                datum_izvoda,
                                                true);

                                        DodajRedTabeliPregledaNaloga(((DataRowView)PovezivanjeTabeleNaloga.Current)["BrojNaloga"].ToString(),
                                                _konto_zbireva,
                                                opis_stavke,
                                                ukupno_potrazuje,
                                                0.0M,
                                                Program.DatumKnjizenja,
                                                datum_izvoda,
                                                true);

                                    }

                                }

                            }



                        // This check runs independently of the stmtrslist branch above and applies
                        // only when the root has a Temeljnice child. Entries of this layout are
                        // written under newly numbered nalogs instead of the current one.
                        if (xmlElem.Name.Equals("miniMAXUvozKnjigovodstvo") && xmlElem["Temeljnice"] != null)
                        {

                            RMPCSharpMySql.NorrevexUtil.Sifrarnici.PoslovniPartneri poslovni_partneri_miniMAX_uvoz = new RMPCSharpMySql.NorrevexUtil.Sifrarnici.PoslovniPartneri();

                            // Passes the same file to the partner importer before any entries are
                            // read, so the SifraDelavca and SifraStranke lookups can find partners
                            // from this file.
                            poslovni_partneri_miniMAX_uvoz.Uvoz_iz_miniMAXa(d, true);

                            // Loads the partner table only when its binding is still empty;
                            // Podaci_stavke_miniMAX searches it by Sifra.
                            if (poslovniPartnerBindingSource.Count.Equals(0))
                            {
                                poslovniPartnerTableAdapter.Fill(dataSetCRStampe.PoslovniPartner);

                            }

                            string opis_temeljnice = string.Empty;

                            RMPCSharpMySql.NorrevexUtil.OdDoDatum miniMAX_od_do_datum = new RMPCSharpMySql.NorrevexUtil.OdDoDatum();

                            miniMAX_od_do_datum.Naslov_forme = "Datumski opseg uvoza";
                            miniMAX_od_do_datum.Naslov_okvira = "Izaberite u kom periodu želite uvoziti naloge";
                            miniMAX_od_do_datum.StartPosition = FormStartPosition.CenterScreen;
                            // The date range defaults to start on January 1 of the booking year.
                            // The extra text field can narrow the import to rows whose description
                            // contains the entered text.
                            miniMAX_od_do_datum.PocetniDatum = new DateTime(Program.DatumKnjizenja.Year, 1, 1);
                            miniMAX_od_do_datum.Natpis_dodatnog_podatka = "Unesite broj dokumenta za uvoz ili prazno za uvoz svih brojeva:";
                            miniMAX_od_do_datum.Dodatni_podatak = true;

                            dialog_rezultat = miniMAX_od_do_datum.ShowDialog();

                            // Cancelling the range dialog ends the whole import, including any
                            // files still waiting in the list.
                            if (dialog_rezultat == DialogResult.OK) { }
                            else
                            {

                                Cursor = Cursors.Default;

                                return;
                            }

                            Cursor = Cursors.WaitCursor;
                            Refresh();

                            string broj_dokumenta = string.Empty;

                            // Pending edits to the document-type table are discarded and the table
                            // is reloaded. This gives Pozicioniranje_na_mM_sifru and
                            // Nova_sifra_dokumenta a clean base when they look up or add types.
                            dataSetCRStampe.sifrarnikdokumenta.RejectChanges();

                            sifrarnikdokumentaTableAdapter.Fill(dataSetCRStampe.sifrarnikdokumenta);

                            foreach (XmlElement xmlElemTemeljnica in xmlElem["Temeljnice"].ChildNodes)
                            {

                                datum = xmlElemTemeljnica["GlavaTemeljnice"]["DatumTemeljnice"].InnerText.Split('@', '-', 'T', ':');

                                datum_izvoda = new DateTime(Convert.ToInt32(datum[0]), Convert.ToInt32(datum[1]), Convert.ToInt32(datum[2]));

                                // Entries dated outside the chosen range are skipped, with both
                                // ends inclusive. The range fields are read from the dialog after
                                // it has closed.
                                if (datum_izvoda < miniMAX_od_do_datum.PocetniDatum || datum_izvoda > miniMAX_od_do_datum.ZavrsniDatum)
                                { continue; }

                                // Entries whose type code contains "OS" are never imported.
                                if (xmlElemTemeljnica["GlavaTemeljnice"]["SifraVrsteTemeljnice"].InnerText.Contains("OS")) { continue; }

                                opis_temeljnice = xmlElemTemeljnica["GlavaTemeljnice"]["OpisGlaveTemeljnice"].InnerText;
                                // Picks the first free BrojNaloga in Promene for the document type
                                // mapped from this entry, creating the type if it is missing. It
                                // runs on a cloned connection of the document-type adapter.
                                broj_dokumenta = RMPCSharpMySql.NorrevexUtil.Program.prviSlobodanBroj("Promene",
                                    "BrojNaloga",
                                    Pozicioniranje_na_mM_sifru(xmlElemTemeljnica["GlavaTemeljnice"]["SifraVrsteTemeljnice"].InnerText.Trim()),
                                    (MySqlConnection)sifrarnikdokumentaTableAdapter.Connection.Clone());

                                // prviSlobodanBroj reports a full number range with this text
                                // value. The method then warns and returns straight away, leaving
                                // the cursor and grid layout as they were.
                                if (broj_dokumenta == "-prekoracenje-")
                                {

                                    MessageBox.Show("Prekoračenje maksimalnog broja naloga." + Environment.NewLine +
                                        Environment.NewLine +
                                        "Neophodna tehnička intervencija u programu.",
                                        "Obaveštenje...",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

                                    return;

                                }

                                foreach (XmlElement xmlElemStavka in xmlElemTemeljnica["VrsticeTemeljnice"].ChildNodes)
                                {

                                    duguje = Convert.ToDecimal(xmlElemStavka["ZnesekVBremeVDenarniEnoti"].InnerText);
                                    potrazuje = Convert.ToDecimal(xmlElemStavka["ZnesekVDobroVDenarniEnoti"].InnerText);

                                    // When a filter text was entered, a row is kept only if
                                    // OpisVrsticeTemeljnice exists and contains it, ignoring case.
                                    // Rows without a description are dropped.
                                    if (miniMAX_od_do_datum.Dodatni_podatak && !string.IsNullOrEmpty(miniMAX_od_do_datum.Podatak))
                                    {

                                        if (xmlElemStavka["OpisVrsticeTemeljnice"] == null || !xmlElemStavka["OpisVrsticeTemeljnice"].InnerText.ToUpper().Contains(miniMAX_od_do_datum.Podatak.ToUpper()))
                                        {

                                            continue;

                                        }

                                    }

                                    Podaci_stavke_miniMAX(xmlElemStavka, out opis_stavke, out konto_sazeto);

                                    // Rows go to the new document number rather than the current
                                    // nalog, and carry the entry's header description as the last
                                    // argument.
                                    DodajRedTabeliPregledaNaloga(broj_dokumenta,
                                        konto_sazeto,
                                        opis_stavke,
                                        duguje,
                                        potrazuje,
                                        Program.DatumKnjizenja,
                                        datum_izvoda,
                                        true,
                                        null,
                                        opis_temeljnice);

                                }

                                // Rows that came out with no konto are deleted before saving, so
                                // only rows with a konto reach the database.
                                DataRow[] za_brisanje = TabelaPregledNaloga.Select("Konto is null or Konto = ''");

                                for (i = 0; i < za_brisanje.Length; i++)
                                {

                                    za_brisanje[i].Delete();

                                }

                                // Each entry is saved as soon as its rows are built. The nalog
                                // list is then reloaded so the next prviSlobodanBroj call and the
                                // grid see the new nalog.
                                AdapterTabelePregledNaloga.Update(TabelaPregledNaloga);

                                TabelaNaloga.Clear();

                                AdapterTabeleNaloga.Fill(TabelaNaloga);



                            }

                            // Saves the document types added by Pozicioniranje_na_mM_sifru during
                            // this file. Until this call they exist only with temporary negative
                            // IDs.
                            sifrarnikdokumentaTableAdapter.Update(dataSetCRStampe);



                        }

                    }

                    // Runs for every file that passed the name check, whatever its extension.
                    // Files with other extensions therefore add nothing but still trigger a save.
                    SnimiPodatke();

                    }

                }

            dataGridViewNalog.ResumeLayout();

            Cursor = Cursors.Default;

        }

        /// <summary>
        /// Short form for callers that need only the summary konto. Its empty second konto keeps
        /// the postal prompt from appearing.
        /// </summary>
        private void Pitaj_konto(ref bool pitaj, ref String konto)
        {

            String pom_2 = string.Empty;

            Pitaj_konto(ref pitaj, ref konto, ref pom_2);

        }

        /// <summary>
        /// Each prompt loops until a non-empty konto is accepted or the dialog is cancelled. Cancel
        /// leaves konto as it was before that round. The flag is cleared in every case, so the
        /// question is not asked again until Uvoz_izvoda sets it back to true.
        /// </summary>
        private void Pitaj_konto(ref bool pitaj, ref String konto, ref String konto_2)
        {

            if (pitaj)
            {

                bool ponovi = true;

                do
                {

                    // The TraziPodatak dialog is created once and reused by every prompt and by
                    // Promena_broja_naloga, so each use sets all of its captions and limits again.
                    if (_trazi_podatak == null)
                    {

                        _trazi_podatak = new RMPCSharpMySql.NorrevexUtil.TraziPodatak();

                    }

                    _trazi_podatak.NaslovForme = "Promena konta";
                    _trazi_podatak.NatpisOkvira = "Unesite konto zbireva (podrazumevano je 2410)";
                    _trazi_podatak.Podatak = konto;
                    _trazi_podatak.MaksimalnaDuzinaPodatka = 12;
                    _trazi_podatak.Sirina_forme = 300;

                    if (!_trazi_podatak.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK)) { break; }

                    // The result of OstaviSamoCifre is checked below against what was typed.
                    konto = RMPCSharpMySql.NorrevexUtil.FunkcijeBaze.OstaviSamoCifre(_trazi_podatak.Podatak);

                    ponovi = false;

                    // An empty result, for example input with no digits, shows a message and asks
                    // again.
                    if (String.IsNullOrEmpty(konto))
                    {

                        ponovi = true;
                        MessageBox.Show("Konto mora biti unet!", "Provera...", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else if (!konto.Equals(_trazi_podatak.Podatak))
                    {

                        ponovi = MessageBox.Show(String.Format("Konto dozvoljava samo cifre.\r\nUkucano je '{0}', što je promenjeno na '{1}'.\r\n\r\nDa li želite ispravku?", _trazi_podatak.Podatak, konto), "Provera...", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes);

                    }

                } while (ponovi);


                // The postal konto is asked for only when it already has a value. The dialog opens
                // filled with that value, and the same cleaning and retry rules apply.
                if (!string.IsNullOrEmpty(konto_2))
                {

                    ponovi = true;

                    do
                    {

                        if (_trazi_podatak == null)
                        {

                            _trazi_podatak = new RMPCSharpMySql.NorrevexUtil.TraziPodatak();

                        }

                        _trazi_podatak.NaslovForme = "Promena konta";
                        _trazi_podatak.NatpisOkvira = "Unesite konto pošte (podrazumevano je 2020121)";
                        _trazi_podatak.Podatak = konto_2;
                        _trazi_podatak.MaksimalnaDuzinaPodatka = 12;
                        _trazi_podatak.Sirina_forme = 300;

                        if (!_trazi_podatak.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK)) { break; }

                        konto_2 = RMPCSharpMySql.NorrevexUtil.FunkcijeBaze.OstaviSamoCifre(_trazi_podatak.Podatak);

                        ponovi = false;

                        if (String.IsNullOrEmpty(konto_2))
                        {

                            ponovi = true;
                            MessageBox.Show("Konto mora biti unet!", "Provera...", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        }
                        else if (!konto_2.Equals(_trazi_podatak.Podatak))
                        {

                            ponovi = MessageBox.Show(String.Format("Konto dozvoljava samo cifre.\r\nUkucano je '{0}', što je promenjeno na '{1}'.\r\n\r\nDa li želite ispravku?", _trazi_podatak.Podatak, konto_2), "Provera...", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes);

                        }


                    } while (ponovi);


                }

                pitaj = false;
                
            }


        }

        /// <summary>
        /// Maps a type code from the import to the Sifra of a document type, and adds the type when
        /// none has that mM_sifra. The Position assignment inside the condition also moves the
        /// binding, so Current is the matched row when the lookup succeeds.
        /// </summary>
        private string Pozicioniranje_na_mM_sifru(string _vrsta_temeljnice)
        {

            if ((sifrarnikdokumentaBindingSource.Position = sifrarnikdokumentaBindingSource.Find("mM_sifra", _vrsta_temeljnice)) < 0)
            {

                DataRowView r;

                r = (DataRowView)sifrarnikdokumentaBindingSource.AddNew();

                // New rows take decreasing negative IDs from _tmp_ID_dokumenata, so several new
                // types can coexist before sifrarnikdokumentaTableAdapter.Update saves them.
                r["idSifrarnik"] = _tmp_ID_dokumenata--;
                r["Sifra"] = Nova_sifra_dokumenta();
                r["Naziv"] = _vrsta_temeljnice;
                r["Zakljucano"] = false;
                r["mM_sifra"] = _vrsta_temeljnice;

                // EndEdit commits the AddNew row into the table. Without it the following Find
                // could not locate the row, and Current would not be the new type.
                sifrarnikdokumentaBindingSource.EndEdit();

                sifrarnikdokumentaBindingSource.Position = sifrarnikdokumentaBindingSource.Find("mM_sifra", _vrsta_temeljnice);

            }

            return ((DataRowView)sifrarnikdokumentaBindingSource.Current)["Sifra"].ToString();

        }

        /// <summary>
        /// Counts down from 99 and returns the first Sifra not yet in use, as two digits. If 99 and
        /// 98 are taken, the result is "97". If every value from 0 to 99 is used, the loop ends at
        /// -1, giving "-01".
        /// </summary>
        private string Nova_sifra_dokumenta()
        {

            int sifra = 99;

            for (sifra = 99; sifra >= 0; sifra--)
            {

                if (sifrarnikdokumentaBindingSource.Find("Sifra", sifra) < 0)
                {

                    break;

                }

            }

            return sifra.ToString("00");

        }

        /// <summary>
        /// Description and konto for one fixed-width text line. The line must reach character 240,
        /// the end of the last field read.
        /// </summary>
        private void Podaci_stavke_Halkom(string red, out string opis, out string konto)
        {

            StringBuilder opis_stavke = new StringBuilder();

            // Three fixed fields are each put after ", ", and Substring(2) then drops the first
            // separator.
            opis_stavke.AppendFormat(", {0}", red.Substring(106, 3).Trim());
            opis_stavke.AppendFormat(", {0}", red.Substring(159, 36).Trim());
            opis_stavke.AppendFormat(", {0}", red.Substring(205, 35).Trim());

            opis = opis_stavke.ToString().Substring(2);

            string pom;

            // Empty fields leave ", , " sequences, which are collapsed until none remain. Fields
            // "ABC", "" and "XYZ" give "ABC, , XYZ" and then "ABC, XYZ". The two checks below then
            // remove a separator left at either end.
            do
            {

                opis = pom = opis.Replace(", , ", ", ");

            } while (pom.Contains(", , "));

            if (opis.StartsWith(", ")) { opis = opis.Substring(2); }

            if (opis.EndsWith(", ")) { opis = opis.Remove(opis.Length - 2); }

            konto = "2419";

            // The first 18 characters hold the account number searched in uvoz_izvoda_TR. On a
            // miss the konto stays "2419".
            int i = uvoz_izvoda_TRBindingSource.Position = uvoz_izvoda_TRBindingSource.Find("BrojTekucegRacuna", red.Substring(0, 18));

            if (i > -1)
            {

                konto = pom = ((DataRowView)uvoz_izvoda_TRBindingSource.Current)["Konto"].ToString();

                // For "dp" konto values the side comes from the line's code: "435" for codes 10
                // and 30, "204" otherwise. The first 19 characters of the description are also
                // dropped, which assumes it is at least that long.
                if (pom.StartsWith("dp"))
                {

                    konto = string.Format("{0}{1}",
                        (red.Substring(18, 2).Equals("10") || red.Substring(18, 2).Equals("30")) ? "435" : "204",
                        konto.Substring(2));

                    opis = opis.Substring(19);

                }

            }

            opis = opis.Trim();

        }

        /// <summary>
        /// Builds "name, city (account without dashes) (purpose)" from a stmttrn element.
        /// Substring(2) drops the leading separator. The konto rules below are checked in order,
        /// and the first match wins.
        /// </summary>
        private void Podaci_stavke_FX_Client(XmlElement xmlElem, out string opis, out string konto)
        {

            StringBuilder opis_stavke = new StringBuilder();

            opis_stavke.AppendFormat(", {0}", xmlElem["payeeinfo"]["name"].InnerText);
            opis_stavke.AppendFormat(", {0}", xmlElem["payeeinfo"]["city"].InnerText);

            opis_stavke.AppendFormat(" ({0})", xmlElem["payeeaccountinfo"]["acctid"].InnerText.Replace("-", string.Empty));

            opis_stavke.AppendFormat(" ({0})", xmlElem["purpose"].InnerText);

            opis = opis_stavke.ToString().Substring(2);

            konto = "2419";

            // Text containing "POSTA ZA" anywhere in the built description, purpose included, goes
            // to the postal konto from Pitaj_konto.
            if (opis.Contains("POSTA ZA"))
            {

                konto = _konto_poste;

                return;

            }

            // The payee name is lower-cased and passed through PretvoriSlovaSaNaglascima before
            // the test, so it is matched against these plain lower-case phrases.
            if (RMPCSharpMySql.NorrevexUtil.FunkcijeBaze.PretvoriSlovaSaNaglascima(xmlElem["payeeinfo"]["name"].InnerText.ToLower()).Contains("prolazni racun tarife"))
            {

                konto = "5530";

                return;

            }

            if (RMPCSharpMySql.NorrevexUtil.FunkcijeBaze.PretvoriSlovaSaNaglascima(xmlElem["payeeinfo"]["name"].InnerText.ToLower()).Contains("prolazni racun za realizaciju cekova"))
            {

                konto = "2404";

                return;

            }

            // Otherwise the payee account, with dashes removed, is looked up in uvoz_izvoda_TR. A
            // "dp" konto is completed with "435" when benefit starts with "d" (as "debit" does)
            // and with "204" otherwise.
            int i = uvoz_izvoda_TRBindingSource.Position = uvoz_izvoda_TRBindingSource.Find("BrojTekucegRacuna", xmlElem["payeeaccountinfo"]["acctid"].InnerText.Replace("-", string.Empty));

            if (i > -1)
            {

                konto = ((DataRowView)uvoz_izvoda_TRBindingSource.Current)["Konto"].ToString();

                if (konto.StartsWith("dp"))
                {

                    konto = string.Format("{0}{1}",
                        xmlElem["benefit"].InnerText.ToLower().StartsWith("d") ? "435" : "204",
                        konto.Substring(2));

                }

            }

        }

        /// <summary>
        /// The description joins the text of every child element not in the exclusion list, using
        /// ",  " with two spaces. Substring(3) then drops the first separator, so at least one such
        /// child is needed or the call throws ArgumentOutOfRangeException.
        /// </summary>
        private void Podaci_stavke_miniMAX(XmlElement xmlElem, out string opis, out string konto)
        {

            StringBuilder opis_stavke = new StringBuilder();
            StringBuilder kreiranje_konta = new StringBuilder();

            foreach (XmlElement xmlElem1 in xmlElem.ChildNodes)
            {

                if (!xmlElem1.Name.Equals("DatumKnjizbe") &&
                    !xmlElem1.Name.Equals("DatumZapadlosti") &&
                    !xmlElem1.Name.Equals("DatumOpravljanja") &&
                    !xmlElem1.Name.Equals("SifraDenarneEnote") &&
                    !xmlElem1.Name.Equals("ZnesekVBremeVDenarniEnoti") &&
                    !xmlElem1.Name.Equals("ZnesekVDobroVDenarniEnoti") &&
                    !xmlElem1.Name.Equals("ZnesekVBremeVDomaciDenarniEnoti") &&
                    !xmlElem1.Name.Equals("ZnesekVDobroVDomaciDenarniEnoti") &&
                    !xmlElem1.Name.Equals("StevilkaKnjizbe") &&
                    !xmlElem1.Name.Equals("SifraStranke") &&
                    !xmlElem1.Name.Equals("SifraKonta"))
                {

                    opis_stavke.AppendFormat(",  {0}", xmlElem1.InnerText);
                }

            }

            opis = opis_stavke.ToString().Substring(3);

            // SifraKonta, when present, replaces the "2419" fallback. The rules below may still
            // replace or extend it.
            konto = "2419";

            if (xmlElem["SifraKonta"] != null)
            {

                konto = xmlElem["SifraKonta"].InnerText;

            }

            if (opis.Contains("POSTA ZA"))
            {

                konto = _konto_poste;

                return;

            }

            // A konto starting with Konto_radnika gets the matching partner's idPoslovniPartner
            // appended, left-padded with zeros to Duzina_dopunjavanja_sifre_u_kontu; with width 5,
            // id 42 adds "00042". If SifraDelavca is missing or not found, the next rule is still
            // tried.
            if (konto.StartsWith(RMPCSharpMySql.NorrevexUtil.Promenljive.Finansijsko.Konto_radnika))
            {

                if (xmlElem["SifraDelavca"] != null && !String.IsNullOrEmpty(xmlElem["SifraDelavca"].InnerText))
                {

                    int pozicija = poslovniPartnerBindingSource.Position = poslovniPartnerBindingSource.Find("Sifra", xmlElem["SifraDelavca"].InnerText);

                    if (pozicija > -1)
                    {

                        konto = konto + ((DataRowView)poslovniPartnerBindingSource.Current)["idPoslovniPartner"].ToString().PadLeft(RMPCSharpMySql.NorrevexUtil.Promenljive.Duzina_dopunjavanja_sifre_u_kontu, '0');

                        return;

                    }

                }

            }

            // Konto values starting with "4350" or "2040" are rebuilt from the partner found by
            // SifraStranke, and the rest of the original konto is discarded.
            if (konto.StartsWith("4350") || konto.StartsWith("2040"))
            {

                if (xmlElem["SifraStranke"] != null && !String.IsNullOrEmpty(xmlElem["SifraStranke"].InnerText))
                {

                    int pozicija = poslovniPartnerBindingSource.Position = poslovniPartnerBindingSource.Find("Sifra", xmlElem["SifraStranke"].InnerText);

                    if (pozicija > -1)
                    {

                        // "204" is chosen when the debit amount is non-zero or the credit amount
                        // is zero; only a credit-only row gets "435".
                        string znak = (!Convert.ToDecimal(xmlElem["ZnesekVBremeVDenarniEnoti"].InnerText).Equals(decimal.Zero) ||
                            Convert.ToDecimal(xmlElem["ZnesekVDobroVDenarniEnoti"].InnerText).Equals(decimal.Zero)) ? "204" : "435";

                        // The doubled braces leave a literal {0} placeholder after the padded
                        // prefix. With DuzinaAnalitikePoslovnihPartnera 6, the format becomes
                        // "204000{0}", and a partner id 42 padded to 5 gives "20400000042".
                        string format = string.Format("{0}{{0}}", znak.PadRight(Program.DuzinaAnalitikePoslovnihPartnera, '0'));

                        kreiranje_konta.AppendFormat(format, ((DataRowView)poslovniPartnerBindingSource.Current)["idPoslovniPartner"].ToString().PadLeft(RMPCSharpMySql.NorrevexUtil.Promenljive.Duzina_dopunjavanja_sifre_u_kontu, '0'));

                        konto = kreiranje_konta.ToString().Trim();
                    }

                }

            }

        }

        #endregion

        private void spajanjeNalogaToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Spajanje_naloga();

        }

        /// <summary>
        /// Merges the nalog on the current row into the one listed above it. Nothing happens unless
        /// Izabrani_nalozi returns at least two numbers and the user confirms.
        /// </summary>
        private void Spajanje_naloga()
        {

            List<string> nalozi = Izabrani_nalozi();

            string nalozi_za_brisanje = string.Empty;

            if (nalozi.Count < 2) { return; }

            // Joins all numbers and cuts off the first, leaving only those to merge away.
            // ["010001","010002"] gives "010001,010002" and then "010002".
            nalozi_za_brisanje = string.Join(",", nalozi.ToArray());
            nalozi_za_brisanje = nalozi_za_brisanje.Substring(nalozi_za_brisanje.IndexOf(",") + 1);

            if (!MessageBox.Show(string.Format("Da li želite prebaciti stavke naloga broj {0} u nalog broj {1}?", nalozi_za_brisanje, nalozi[0]), "Potvrda spajanja", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes))
            {

                return;

            }


            // After the merge query, the current row is the merged-away nalog, because
            // Izabrani_nalozi puts the row above first. Removing that row takes it out of the
            // list.
            upitiTableAdapter.Spajanje_naloga(nalozi[0], nalozi_za_brisanje);
            PovezivanjeTabeleNaloga.RemoveCurrent();
            PovezivanjeTabeleNaloga.EndEdit();

            // AcceptChanges finalises the removal inside the DataTable, so a later adapter Update
            // does not send a delete of its own for that row.
            TabelaNaloga.AcceptChanges();

            PovezivanjeTabeleNaloga.Position = PovezivanjeTabeleNaloga.Find("BrojNaloga", nalozi[0]);
        }

        /// <summary>
        /// Returns nothing unless exactly one cell is selected. Otherwise it returns the BrojNaloga
        /// of the row above the current cell followed by the selected row's own number. On the
        /// first row only one number is returned, so Spajanje_naloga does nothing.
        /// </summary>
        private List<string> Izabrani_nalozi()
        {

            List<string> nalozi = new List<string>();

            string broj_naloga = string.Empty;


            if (dataGridViewBrojNaloga.SelectedCells == null || dataGridViewBrojNaloga.SelectedCells.Count.Equals(0) || dataGridViewBrojNaloga.SelectedCells.Count > 1)
            {

                return nalozi;

            }

            if (dataGridViewBrojNaloga.SelectedCells.Count.Equals(1) && dataGridViewBrojNaloga.CurrentCell.RowIndex > 0)
            {

                nalozi.Add(dataGridViewBrojNaloga["BrojNaloga", dataGridViewBrojNaloga.CurrentCell.RowIndex - 1].Value.ToString());

            }


            foreach (DataGridViewCell dcell in dataGridViewBrojNaloga.SelectedCells)
            {

                broj_naloga = dataGridViewBrojNaloga["BrojNaloga", dcell.RowIndex].Value.ToString();
                
                
                if (!nalozi.Contains(broj_naloga))
                {
                    nalozi.Add(broj_naloga);
                }

            }

            return nalozi;

        }

        /// <summary>
        /// Header clicks, where an index is -1, are ignored. A right click on an unselected cell,
        /// while fewer than two cells are selected, makes that cell current so the menu actions
        /// reading CurrentCell and Current work on the clicked row.
        /// </summary>
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (e.RowIndex < 0 || e.ColumnIndex < 0) { return; }

            DataGridView dg = (DataGridView)sender;

            if (e.Button.Equals(MouseButtons.Right) && !dg[e.ColumnIndex, e.RowIndex].Selected && dg.SelectedCells.Count < 2)
            {
                
                dg.CurrentCell = dg[e.ColumnIndex, e.RowIndex];

            }

        }

        private void promenaBrojaNalogaToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Promena_broja_naloga();

        }

        /// <summary>
        /// Asks for a new number for the current nalog, keeps only its digits and shapes the result
        /// into six digits. If the number changed, it calls Spajanje_naloga with the new and old
        /// numbers and updates the row.
        /// </summary>
        private void Promena_broja_naloga()
        {

            string broj_naloga = ((DataRowView)PovezivanjeTabeleNaloga.Current)["BrojNaloga"].ToString();
            string novi_broj_naloga = broj_naloga;

            if (_trazi_podatak == null)
            {

                _trazi_podatak = new RMPCSharpMySql.NorrevexUtil.TraziPodatak();

            }

            _trazi_podatak.NaslovForme = "Promena broja naloga";
            _trazi_podatak.NatpisOkvira = "Unesite novi broj naloga";
            _trazi_podatak.Podatak = novi_broj_naloga;
            _trazi_podatak.MaksimalnaDuzinaPodatka = 6;
            _trazi_podatak.Sirina_forme = 200;

            if (!_trazi_podatak.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK)) { return; }

            novi_broj_naloga = RMPCSharpMySql.NorrevexUtil.FunkcijeBaze.OstaviSamoCifre(_trazi_podatak.Podatak);

            // Input of length 3 to 5 keeps the first two characters and left-pads the rest to
            // four: "1234" becomes "12" + "0034" = "120034". Longer input keeps the first two and
            // the last four: "12345678" becomes "125678". Shorter input, including empty, is
            // passed to Sledeci_broj_naloga together with the old number.
            if (!novi_broj_naloga.Length.Equals(6))
            {

                if (novi_broj_naloga.Length < 3)
                {

                    novi_broj_naloga = Sledeci_broj_naloga(novi_broj_naloga, broj_naloga);
                    
                }
                else if (novi_broj_naloga.Length < 6)
                {
                    
                    // The arguments are strings, so the 00 and 0000 formats have no effect. The
                    // padding is done by PadLeft, and the call simply concatenates the two parts.
                    novi_broj_naloga = string.Format("{0:00}{1:0000}", novi_broj_naloga.Substring(0, 2).PadLeft(2, '0'), novi_broj_naloga.Substring(2).PadLeft(4, '0'));
                }
                else if (novi_broj_naloga.Length > 6)
                {

                    novi_broj_naloga = String.Format("{0:00}{1:0000}", novi_broj_naloga.Substring(0, 2).PadLeft(2, '0') , RMPCSharpMySql.NorrevexUtil.Funkcije.Right(novi_broj_naloga, 4).PadLeft(4, '0'));

                }

            }

            // An unchanged number does nothing. Otherwise the same merge query moves the old
            // nalog's items under the new number before the row itself is renamed.
            if (!novi_broj_naloga.Equals(broj_naloga))
            {

                upitiTableAdapter.Spajanje_naloga(novi_broj_naloga, broj_naloga);

                ((DataRowView)PovezivanjeTabeleNaloga.Current)["BrojNaloga"] = novi_broj_naloga;

                PovezivanjeTabeleNaloga.EndEdit();

                // AcceptChanges marks the renamed row as unchanged, so the new BrojNaloga is not
                // sent to the database again by a later adapter Update.
                TabelaNaloga.AcceptChanges();

            }

        }

        #endregion

    }
}
