using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.Veleprodaja
{
    /// <summary>
    /// What the internal documents (internal delivery note and receipt, bill of materials) and
    /// the advances do alike: their lines as either warehouse sees them, filling a line from
    /// the typed goods code, the question before unsaved changes are left, and the lock.
    /// </summary>
    internal static class Dokumenti
    {
        /// <summary>
        /// The goods of warehouse {0} paired with the goods r of this one: the first of the
        /// same name.
        /// </summary>
        public const string UparivanjeRobe = "WHERE r2.Magacin = {0} AND r2.NazivRobe = r.NazivRobe ORDER BY r2.idRoba";

        /// <summary>
        /// Column {1} of the goods of warehouse {0} paired with the goods r.
        /// </summary>
        public const string RobaIzDrugogMagacina = "(SELECT {1} FROM Roba r2 " + UparivanjeRobe + " LIMIT 1)";

        /// <summary>
        /// The lines of a document as they are stored (its own warehouse's side first); the
        /// header id follows.
        /// </summary>
        public const string StavkeSvojeStrane = @"SELECT p.Procenat, r.idPDV, r.NazivRobe, s.*, p.Procenat AS Procenat2, j.JedinicaMere, r.StaraSifra
FROM stavke AS s LEFT JOIN roba r USING(idRoba) JOIN pdv p USING(idPDV) JOIN jedinicamere j USING(idJedinicaMere)
WHERE s.idZaglavlje=";

        /// <summary>
        /// The lines of a document of the other warehouse as this one sees them: the goods and
        /// prices of the two sides swapped, and this side's values worked out from its price as
        /// IzracunajStavku does ({0}: 1 when this warehouse sells at retail prices, with VAT).
        /// The header id follows.
        /// </summary>
        public const string StavkeDrugeStrane = @"SELECT p.Procenat, r.idPDV, r.NazivRobe, s.idStavke, s.idZaglavlje, s.idRoba2 AS idRoba, s.idRoba AS idRoba2, s.Kolicina,
    s.ProdajnaCena AS NabavnaCena, s.NabavnaCena AS ProdajnaCena, s.ZavisniTroskovi, s.CenaSaRabatom,
    IF({0}, ROUND(s.Kolicina*s.NabavnaCena, 2), ROUND(s.Kolicina*s.NabavnaCena, 2) + ROUND(ROUND(s.Kolicina*s.NabavnaCena, 2)*p.Procenat/100, 2)) AS ProdajnaVrednost,
    ROUND(ROUND(s.Kolicina*s.NabavnaCena, 2)*p.Procenat/IF({0}, 100+p.Procenat, 100), 2) AS IznosPDV,
    IF({0}, ROUND(s.Kolicina*s.NabavnaCena, 2) - ROUND(ROUND(s.Kolicina*s.NabavnaCena, 2)*p.Procenat/(100+p.Procenat), 2), ROUND(s.Kolicina*s.NabavnaCena, 2)) AS ProdajnaVrednostBezPDV,
    p.Procenat AS Procenat2, j.JedinicaMere, r.StaraSifra
FROM stavke AS s LEFT JOIN roba r ON r.idRoba = s.idRoba2 JOIN pdv p ON p.idPDV = r.idPDV JOIN jedinicamere j ON j.idJedinicaMere = r.idJedinicaMere
WHERE s.idZaglavlje=";

        /// <summary>
        /// The type of warehouse idMagacin (magacin.Tip), 0 when there is none.
        /// </summary>
        public static int TipMagacina(uint idMagacin)
        {
            using (MySqlConnection conn = new MySqlConnection(Program.ConnectionString))
            {
                MySqlCommand tip = new MySqlCommand("SELECT Tip FROM magacin WHERE idMagacin = ?idMagacin", conn);
                tip.Parameters.AddWithValue("?idMagacin", idMagacin);
                conn.Open();
                return Convert.ToInt32(tip.ExecuteScalar());
            }
        }

        /// <summary>
        /// A warehouse of this type sells at retail prices, with VAT (types 2 and 3).
        /// </summary>
        public static bool Maloprodajni(int tip)
        {
            return tip == 2 || tip == 3;
        }

        /// <summary>
        /// A warehouse of this type sells at wholesale prices (types 1, 6 and 7).
        /// </summary>
        public static bool Veleprodajni(int tip)
        {
            return tip == 1 || tip == 6 || tip == 7;
        }

        /// <summary>
        /// The firm's warehouses other than idMagacin (idMagacin, Naziv).
        /// </summary>
        public static DataTable DrugiMagacini(uint idMagacin)
        {
            DataTable magacini = new DataTable("magacin");
            MySqlDataAdapter adapter = new MySqlDataAdapter("SELECT idMagacin, Naziv FROM magacin WHERE idMagacin <> ?idMagacin ORDER BY idMagacin", Program.ConnectionString);
            adapter.SelectCommand.Parameters.AddWithValue("?idMagacin", idMagacin);
            adapter.Fill(magacini);
            return magacini;
        }

        /// <summary>
        /// The goods code column shows the goods' id, or their old code when goods are coded so.
        /// </summary>
        public static void PromeniKolonuIDRoba(DataGridView stavke)
        {
            stavke.Columns["idRoba"].DataPropertyName = Program.TipSifriranja == 0 ? "idRoba" : "StaraSifra";
        }

        /// <summary>
        /// Binds a documents' form: the list of documents and its navigator, the chosen one's
        /// lines, number and dates.
        /// </summary>
        public static void Povezi(BindingSource zaglavlja, BindingSource stavke, DataGridView listaZaglavlja, DataGridView listaStavki, BindingNavigator navigator,
            TextBox broj, DateTimePicker datum, DateTimePicker datumPrometa)
        {
            PromeniKolonuIDRoba(listaStavki);
            listaZaglavlja.DataSource = zaglavlja;
            listaStavki.DataSource = stavke;
            navigator.BindingSource = zaglavlja;
            broj.DataBindings.Add(new Binding("Text", zaglavlja, "BrojKalkulacijeFakture"));
            datum.DataBindings.Add(new Binding("Value", zaglavlja, "DatumDokumenta", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));
            datumPrometa.DataBindings.Add(new Binding("Value", zaglavlja, "DatumPrometaDobara", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Now, ""));
        }

        /// <summary>
        /// Before unsaved changes of the tables are left: true when there are none, or when the
        /// user saves them (snimi succeeds) or drops them; false when he goes back to them.
        /// </summary>
        public static bool UslovOSnimanju(Func<bool> snimi, params DataTable[] tabele)
        {
            if (Array.TrueForAll(tabele, t => t.GetChanges() == null))
                return true;
            using (PotvrdaSnimanjaPodataka potvrda = new PotvrdaSnimanjaPodataka())
            {
                switch (potvrda.ShowDialog())
                {
                    case DialogResult.OK:
                        return snimi();
                    case DialogResult.Retry:
                        return false;
                }
            }
            foreach (DataTable t in tabele)
                t.RejectChanges();
            return true;
        }

        /// <summary>
        /// The position of the row red in the binding's list; -1 when it is not listed.
        /// </summary>
        public static int Pozicija(BindingSource izvor, DataRow red)
        {
            for (int i = 0; i < izvor.Count; i++)
                if (((DataRowView)izvor[i]).Row == red)
                    return i;
            return -1;
        }

        /// <summary>
        /// The position of the documents' binding moved from the accepted one (trenutna): with
        /// unsaved changes of the tables the binding goes back to the edited document for
        /// uslovOSnimanju and moves on only when that allows it; then osvezi shows the document.
        /// </summary>
        public static void PromenaPozicije(BindingSource zaglavlja, ref int trenutna, Func<bool> uslovOSnimanju, Action osvezi, params DataTable[] tabele)
        {
            int nova = zaglavlja.Position;
            if (trenutna == nova)
                return;
            if (trenutna != -1 && !Array.TrueForAll(tabele, t => t.GetChanges() == null))
            {
                zaglavlja.Position = trenutna;
                if (!uslovOSnimanju())
                    return;
            }
            trenutna = nova;
            zaglavlja.Position = nova;
            osvezi();
        }

        /// <summary>
        /// Posts the current document (Status 1, which locks it) by saving it with snimi, and
        /// brings the stock of the warehouses up to date.
        /// </summary>
        public static void Rasknjizi(BindingSource zaglavlja, Func<bool> snimi, params uint[] magacini)
        {
            if (zaglavlja.Current == null)
                return;
            DataRowView zaglavlje = (DataRowView)zaglavlja.Current;
            zaglavlje["Status"] = true;
            if (!snimi())
            {
                zaglavlje["Status"] = false;
                return;
            }
            using (MySqlConnection conn = new MySqlConnection(Program.ConnectionString))
            {
                conn.Open();
                foreach (uint magacin in magacini)
                    new MySqlCommand(Program.kolicinaNaZalihamaUpdate(magacin), conn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Fills a list of notes or receipts with Status a bool, as the list's box shows it (their
        /// UNION gives a number, whose box Mono's grid leaves empty), in its place before idMagacin.
        /// </summary>
        public static void PopuniSpisak(MySqlDataAdapter zaglavlja, DataTable tabela)
        {
            tabela.Columns.Add("Status", typeof(bool));
            zaglavlja.Fill(tabela);
            tabela.Columns["Status"].SetOrdinal(tabela.Columns["idMagacin"].Ordinal - 1);
        }

        /// <summary>
        /// The adapters of the internal receipts of warehouse ovaj from warehouse drugi: the
        /// receipts ('C'), with drugi's internal delivery notes to ovaj ('v') whose two
        /// warehouses are swapped (idMagacin is always ovaj, Naziv names drugi); and their lines,
        /// whose insert and update texts the saving sets by the document's side.
        /// </summary>
        public static void AdapteriPrijema(MySqlConnection conn, uint ovaj, uint drugi, out MySqlDataAdapter zaglavlja, out MySqlDataAdapter stavke)
        {
            string upit = @"SELECT z.idZaglavlje, z.idPoslovniPartner, z.DatumDokumenta, z.DatumKnjizenja, z.DatumPrometaDobara, z.BrojDokumenta,
    z.BrojKalkulacijeFakture, z.Opis, z.PDV, z.Iznos, z.Kepu, z.SaRabatom, z.OsnovZaFakturisanje, z.NapomenaDole, z.NapomenaGore, z.NapomenaPDV,
    z.UplataNaRacun, z.DatumValute, z.Status, z.{0} AS idMagacin, z.{1} AS idMagacin2, CONVERT(z.BrojKalkulacijeFakture, SIGNED) AS BrojKalkulacijeFakturePoKojojSortiraGrid, m.Naziv
FROM zaglavlje z JOIN poslovnipartner p USING(idPoslovniPartner) JOIN magacin m ON m.idMagacin = z.{1}
WHERE p.Prikazi = 1 AND z.Opis = '{2}' AND z.{0} = ?ovaj AND z.{1} = ?drugi";
            zaglavlja = new MySqlDataAdapter(string.Format(upit, "idMagacin", "idMagacin2", Interna_prijemnica.OZNAKA_U_ZAGLAVLJU) + " UNION "
                + string.Format(upit, "idMagacin2", "idMagacin", Interna_otpremnica.OZNAKA_U_ZAGLAVLJU), conn);
            zaglavlja.SelectCommand.Parameters.AddWithValue("?ovaj", ovaj);
            zaglavlja.SelectCommand.Parameters.AddWithValue("?drugi", drugi);
            zaglavlja.InsertCommand = Dizajn.Komanda(@"INSERT INTO zaglavlje (idPoslovniPartner, DatumDokumenta, DatumKnjizenja, DatumPrometaDobara, BrojKalkulacijeFakture,
    Opis, SaRabatom, BrojDokumenta, Status, idMagacin, DatumValute, idMagacin2, NapomenaPDV)
VALUES (?idPoslovniPartner, ?DatumDokumenta, ?DatumKnjizenja, ?DatumPrometaDobara, ?BrojKalkulacijeFakture,
    ?Opis, ?SaRabatom, ?BrojDokumenta, ?Status, ?idMagacin, ?DatumValute, ?idMagacin2, ?NapomenaPDV);
SELECT LAST_INSERT_ID() AS idZaglavlje", conn, "idPoslovniPartner", "DatumDokumenta", "DatumKnjizenja", "DatumPrometaDobara", "BrojKalkulacijeFakture",
                "Opis", "SaRabatom", "BrojDokumenta", "Status", "idMagacin", "DatumValute", "idMagacin2", "NapomenaPDV");
            zaglavlja.UpdateCommand = Dizajn.Komanda(@"UPDATE zaglavlje SET Status = ?Status, BrojDokumenta = ?BrojDokumenta, idPoslovniPartner = ?idPoslovniPartner,
    DatumDokumenta = ?DatumDokumenta, DatumKnjizenja = ?DatumKnjizenja, Iznos = ?Iznos, DatumPrometaDobara = ?DatumPrometaDobara, DatumValute = ?DatumValute,
    BrojKalkulacijeFakture = ?BrojKalkulacijeFakture, NapomenaPDV = ?NapomenaPDV
WHERE idZaglavlje = ?idZaglavlje", conn, "Status", "BrojDokumenta", "idPoslovniPartner", "DatumDokumenta", "DatumKnjizenja", "Iznos", "DatumPrometaDobara",
                "DatumValute", "BrojKalkulacijeFakture", "NapomenaPDV", "idZaglavlje");
            zaglavlja.DeleteCommand = Dizajn.Komanda("DELETE FROM zaglavlje WHERE idZaglavlje = ?idZaglavlje", conn, "idZaglavlje");
            stavke = new MySqlDataAdapter(StavkeSvojeStrane + "0", conn);
            string[] kolone = { "idZaglavlje", "idRoba", "idRoba2", "Kolicina", "NabavnaCena", "ProdajnaCena", "ZavisniTroskovi", "CenaSaRabatom", "ProdajnaVrednost", "IznosPDV",
                "ProdajnaVrednostBezPDV", "idStavke" };
            stavke.InsertCommand = Dizajn.Komanda(string.Empty, conn, kolone);
            stavke.UpdateCommand = Dizajn.Komanda(string.Empty, conn, kolone);
            stavke.UpdateCommand.Parameters["?idStavke"].SourceVersion = DataRowVersion.Original;
            stavke.DeleteCommand = Dizajn.Komanda("DELETE FROM stavke WHERE idStavke = ?idStavke", conn, "idStavke");
            stavke.DeleteCommand.Parameters["?idStavke"].SourceVersion = DataRowVersion.Original;
            UpisStavki(stavke);
        }

        /// <summary>
        /// How the lines' adapter writes a line. A line's values on the other warehouse's side
        /// (ProdajnaVrednost2, IznosPDV2, ProdajnaVrednostBezPDV2) are computed columns, which an
        /// adapter does not take as a parameter's source (Mono refuses them): they go into their
        /// parameters as the line is written. A new line with neither goods, quantity nor price
        /// is one of Mono's grid (GridDokumenta), not the user's: it is not written.
        /// </summary>
        public static void UpisStavki(MySqlDataAdapter stavke)
        {
            stavke.RowUpdating += (s, e) =>
            {
                if (e.Row.RowState == DataRowState.Deleted)
                    return;
                if (e.StatementType == StatementType.Insert && Array.TrueForAll(new[] { "idRoba", "idRoba2", "Kolicina", "ProdajnaCena", "NabavnaCena" }, k => e.Row[k] is DBNull))
                {
                    e.Status = UpdateStatus.SkipCurrentRow;
                    return;
                }
                foreach (string kolona in new[] { "ProdajnaVrednost2", "IznosPDV2", "ProdajnaVrednostBezPDV2" })
                {
                    if (!e.Command.Parameters.Contains("?" + kolona))
                        e.Command.Parameters.Add(new MySqlParameter("?" + kolona, null));
                    e.Command.Parameters["?" + kolona].Value = e.Row[kolona];
                }
            };
        }

        /// <summary>
        /// Locks the document for editing (zakljucano) or unlocks it: the lines become read-only
        /// and the header fields and editing commands (izmene) disabled; otkljucavanje, the
        /// command that unlocks, is enabled only on a locked document.
        /// </summary>
        public static void Zakljucaj(bool zakljucano, GridDokumenta stavke, ToolStripItem otkljucavanje, params object[] izmene)
        {
            stavke.ReadOnly = zakljucano;
            stavke.AllowUserToAddRows = !zakljucano;
            foreach (object izmena in izmene)
            {
                if (izmena is Control)
                    ((Control)izmena).Enabled = !zakljucano;
                else
                    ((ToolStripItem)izmena).Enabled = !zakljucano;
            }
            if (otkljucavanje != null)
                otkljucavanje.Enabled = zakljucano;
        }

        /// <summary>
        /// A line's values on this warehouse's side from its quantity, price and VAT: a retail
        /// price holds the VAT (120 at 20% is 100 and VAT 20), a wholesale price does not
        /// (100 at 20% is 100 and VAT 20, 120 in all).
        /// </summary>
        public static void IzracunajStavku(DataRowView red, bool maloprodaja)
        {
            if (red["Kolicina"] is DBNull || red["ProdajnaCena"] is DBNull || red["Procenat"] is DBNull)
                return;
            decimal vrednost = Math.Round(Convert.ToDecimal(red["Kolicina"]) * Convert.ToDecimal(red["ProdajnaCena"]), 2);
            decimal procenat = Convert.ToDecimal(red["Procenat"]);
            decimal pdv = Math.Round(vrednost * procenat / (maloprodaja ? 100 + procenat : 100), 2);
            red["ProdajnaVrednost"] = maloprodaja ? vrednost : vrednost + pdv;
            red["IznosPDV"] = pdv;
            red["ProdajnaVrednostBezPDV"] = maloprodaja ? vrednost - pdv : vrednost;
        }

        private static bool popunjavanjeStavke;

        /// <summary>
        /// A changed cell of a line: a goods code (in "idRoba", or in kolonaSifre2 for the goods
        /// of magacin2) fills the line as PopuniStavku does and gets its error; a changed quantity
        /// or price works out the line's values again. False when the cell is none of these.
        /// </summary>
        public static bool PromenaStavke(DataGridView stavke, DataGridViewCellEventArgs e, string kolonaSifre2, uint magacin, uint magacin2, bool maloprodaja, bool maloprodaja2, string robaIzDrugogMagacina)
        {
            if (popunjavanjeStavke || e.RowIndex < 0 || !(stavke.Rows[e.RowIndex].DataBoundItem is DataRowView))
                return false;
            string kolona = stavke.Columns[e.ColumnIndex].Name;
            DataRowView red = (DataRowView)stavke.Rows[e.RowIndex].DataBoundItem;
            popunjavanjeStavke = true;
            try
            {
                // Mono's grid tells of the change before it gives the value to the row.
                object vrednost = stavke.Rows[e.RowIndex].Cells[e.ColumnIndex].Value ?? DBNull.Value;
                string svojstvo = stavke.Columns[e.ColumnIndex].DataPropertyName;
                if (!Equals(red[svojstvo].ToString(), vrednost.ToString()))
                    red[svojstvo] = vrednost;
                if (kolona == "idRoba" || kolona == kolonaSifre2)
                    stavke.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = PopuniStavku(red, kolona == kolonaSifre2, magacin, magacin2, maloprodaja, maloprodaja2, robaIzDrugogMagacina);
                else if (kolona == "Kolicina" || kolona == "ProdajnaCena")
                    IzracunajStavku(red, maloprodaja);
                else
                    return false;
                stavke.InvalidateRow(e.RowIndex);
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                stavke.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Greška u šifri robe!";
            }
            finally
            {
                popunjavanjeStavke = false;
            }
            return true;
        }

        /// <summary>
        /// Fills a line from a typed goods code. In the code column ("idRoba": the goods' id, or
        /// the old code when goods are coded so) come the goods of this warehouse, with their
        /// name, unit, VAT and price, and the paired goods of magacin2 (robaIzDrugogMagacina,
        /// {0} the warehouse, {1} the column) with their price as NabavnaCena; in the paired code
        /// column (sifraDrugogMagacina) come the goods of magacin2 and their price. A price is a
        /// retail one in a retail warehouse. Returns the error for the code cell, empty when
        /// there is none.
        /// </summary>
        public static string PopuniStavku(DataRowView red, bool sifraDrugogMagacina, uint magacin, uint magacin2, bool maloprodaja, bool maloprodaja2, string robaIzDrugogMagacina)
        {
            object sifra = red[sifraDrugogMagacina ? "idRoba2" : Program.TipSifriranja == 0 ? "idRoba" : "StaraSifra"];
            if (sifra is DBNull)
                return string.Empty;
            using (MySqlConnection conn = new MySqlConnection(Program.ConnectionString))
            {
                string cena2 = "IF(@maloprodaja2, r2.MaloprodajnaCena, r2.ProdajnaCena)";
                MySqlCommand upit = new MySqlCommand(sifraDrugogMagacina
                    ? "SELECT " + cena2 + " FROM roba r2 WHERE r2.Magacin = @magacin2 AND r2.idRoba = @sifra"
                    : "SELECT r.idRoba, r.NazivRobe, j.JedinicaMere, p.Procenat, r.StaraSifra, IF(@maloprodaja, r.MaloprodajnaCena, r.ProdajnaCena), "
                        + string.Format(robaIzDrugogMagacina, "@magacin2", "r2.idRoba") + ", " + string.Format(robaIzDrugogMagacina, "@magacin2", cena2)
                        + " FROM roba r JOIN pdv p USING(idPDV) JOIN jedinicamere j USING(idJedinicaMere) WHERE r.Magacin = @magacin AND r."
                        + (Program.TipSifriranja == 0 ? "idRoba" : "StaraSifra") + " = @sifra", conn);
                upit.Parameters.AddWithValue("@sifra", sifra);
                upit.Parameters.AddWithValue("@magacin", magacin);
                upit.Parameters.AddWithValue("@magacin2", magacin2);
                upit.Parameters.AddWithValue("@maloprodaja", maloprodaja);
                upit.Parameters.AddWithValue("@maloprodaja2", maloprodaja2);
                conn.Open();
                using (MySqlDataReader roba = upit.ExecuteReader())
                {
                    if (!roba.Read())
                        return "Ta šifra ne postoji.";
                    if (sifraDrugogMagacina)
                    {
                        red["NabavnaCena"] = roba[0];
                        return string.Empty;
                    }
                    red["idRoba"] = roba[0];
                    red["NazivRobe"] = roba[1];
                    red["JedinicaMere"] = roba[2];
                    red["Procenat"] = red["Procenat2"] = roba[3];
                    red["StaraSifra"] = roba[4];
                    red["ProdajnaCena"] = roba[5];
                    red["idRoba2"] = roba[6];
                    red["NabavnaCena"] = roba[7];
                }
            }
            IzracunajStavku(red, maloprodaja);
            return string.Empty;
        }
    }
}
