using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// The retail documents of the demo firm's retail warehouse (2): customer returns, surplus,
    /// shrinkage and the KEPU book that opens them, driven through their commands and grids as a
    /// user does. The demo goods there: 4 "Maloprodajna roba" (VAT 20%, price 120), 5 "Druga
    /// maloprodajna roba" (10%, price 55); customer 5 "Poslovni Partner".
    /// </summary>
    [Collection("Baza")]
    public class MaloprodajaKEPUTests
    {
        private static string Baza_ { get { return "`" + Baza.DemoBaza + "`."; } }

        private static T Polje<T>(object forma, string ime)
        {
            for (Type t = forma.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo polje = t.GetField(ime, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (polje != null)
                    return (T)polje.GetValue(forma);
            }
            throw new MissingFieldException(ime);
        }

        private static void Klik(Form forma, string ime)
        {
            Polje<ToolStripItem>(forma, ime).PerformClick();
            Application.DoEvents();
        }

        private static T Otvori<T>(T forma) where T : Form
        {
            Baza.Pripremi();
            forma.Show();
            Application.DoEvents();
            return forma;
        }

        /// <summary>
        /// Types a value into a cell, as the user does, and leaves it.
        /// </summary>
        private static void Unesi(DataGridView grid, int red, string kolona, object vrednost)
        {
            grid.Focus();
            grid.CurrentCell = grid.Rows[red].Cells[kolona];
            grid.BeginEdit(true);
            grid.EditingControl.Text = Convert.ToString(vrednost, System.Globalization.CultureInfo.CurrentCulture);
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            Application.DoEvents();
        }

        /// <summary>
        /// A new line ("Nova stavka") with its goods code and the given cells; its row.
        /// </summary>
        private static int Stavka(Form forma, params object[] vrednosti)
        {
            Klik(forma, "toolStripButtonNovaStavka");
            DataGridView stavke = Polje<DataGridView>(forma, "dataGridView2");
            int red = stavke.CurrentCell.RowIndex;
            for (int i = 0; i < vrednosti.Length; i += 2)
                Unesi(stavke, red, (string)vrednosti[i], vrednosti[i + 1]);
            return red;
        }

        private static decimal Celija(DataGridView grid, int red, string kolona)
        {
            return Math.Round(Convert.ToDecimal(grid.Rows[red].Cells[kolona].Value), 2);
        }

        private static string Stavke(uint id)
        {
            return Convert.ToString(Baza.Skalar("SELECT GROUP_CONCAT(CONCAT_WS(':', idRoba, Kolicina, ProdajnaCena, ProdajnaVrednost, IznosPDV, ProdajnaVrednostBezPDV) ORDER BY idStavke) FROM "
                + Baza_ + "stavke WHERE idZaglavlje = " + id));
        }

        private static uint Poslednji(string opis)
        {
            return Convert.ToUInt32(Baza.Skalar("SELECT MAX(idZaglavlje) FROM " + Baza_ + "zaglavlje WHERE BINARY Opis = '" + opis + "' AND idMagacin = 2"));
        }

        [Fact]
        public void PovracajOdKupacaSaDveStavkeSeSnimaIOtvaraPonovo()
        {
            uint id;
            using (Odgovori odgovori = new Odgovori())
            {
                using (Maloprodaja.Povracaj_od_kupaca povracaj = Otvori(new Maloprodaja.Povracaj_od_kupaca()))
                {
                    Klik(povracaj, "toolStripButtonNovi");
                    ComboBox partner = Polje<ComboBox>(povracaj, "partnerComboBox");
                    partner.SelectedIndex = partner.FindStringExact("Poslovni Partner");
                    Application.DoEvents();
                    DataGridView stavke = Polje<DataGridView>(povracaj, "dataGridView2");
                    int red = Stavka(povracaj, "idRoba", "4", "Kolicina", 2);
                    Assert.Equal("Maloprodajna roba", stavke.Rows[red].Cells["Naziv"].Value);
                    Assert.Equal(240m, Celija(stavke, red, "Vrednost"));
                    Assert.Equal(40m, Celija(stavke, red, "VrednostPDV"));
                    Assert.Equal(200m, Celija(stavke, red, "ProdajnaVrednostBezPDV"));
                    red = Stavka(povracaj, "idRoba", "5", "Kolicina", 1);
                    Assert.Equal(55m, Celija(stavke, red, "Vrednost"));
                    Assert.Equal(5m, Celija(stavke, red, "VrednostPDV"));
                    Assert.Equal("Vrednost bez PDV-a: 250.00   PDV: 45.00   Ukupno: 295.00", Polje<StatusStrip>(povracaj, "statusStrip1").Items[0].Text);
                    Klik(povracaj, "toolStripButtonSnimi");
                    id = Poslednji("k");
                }
                Assert.Equal("4:2.000:120.00:240.00:40.00:200.00,5:1.000:55.00:55.00:5.00:50.00", Stavke(id));
                Assert.Equal(5u, Convert.ToUInt32(Baza.Skalar("SELECT idPoslovniPartner FROM " + Baza_ + "zaglavlje WHERE idZaglavlje = " + id)));
                Assert.Equal(295m, Convert.ToDecimal(Baza.Skalar("SELECT Iznos FROM " + Baza_ + "zaglavlje WHERE idZaglavlje = " + id)));
                using (Maloprodaja.Povracaj_od_kupaca povracaj = Otvori(new Maloprodaja.Povracaj_od_kupaca(id, 0)))
                {
                    DataGridView stavke = Polje<DataGridView>(povracaj, "dataGridView2");
                    Assert.Equal(new[] { "Maloprodajna roba", "Druga maloprodajna roba" }, stavke.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Naziv"].Value));
                    Assert.Equal("Poslovni Partner", Polje<ComboBox>(povracaj, "partnerComboBox").Text);
                    Assert.False(stavke.Columns["CenaSaRabatom"].Visible);
                }
                Assert.Empty(odgovori.Dijalozi);
            }
        }

        [Fact]
        public void RasturKaloLomRacunaCenuIzVrednostiISeSnima()
        {
            uint id;
            using (Odgovori odgovori = new Odgovori())
            {
                using (RasturKaloLomMaloprodaja rkl = Otvori(new RasturKaloLomMaloprodaja()))
                {
                    Klik(rkl, "toolStripButtonNovi");
                    DataGridView stavke = Polje<DataGridView>(rkl, "dataGridView2");
                    int red = Stavka(rkl, "idRoba", "4", "Kolicina", 2);
                    Assert.Equal(new[] { 240m, 40m, 200m }, new[] { "ProdajnaVrednost", "IznosPDV", "ProdajnaVrednostBezPDV" }.Select(k => Celija(stavke, red, k)));
                    // 100 without VAT at 20% is 120 with it, 60 a piece.
                    Unesi(stavke, red, "ProdajnaVrednostBezPDV", 100);
                    Assert.Equal(new[] { 60m, 120m, 20m, 100m }, new[] { "ProdajnaCena", "ProdajnaVrednost", "IznosPDV", "ProdajnaVrednostBezPDV" }.Select(k => Celija(stavke, red, k)));
                    red = Stavka(rkl, "idRoba", "5", "Kolicina", 3, "ProdajnaVrednost", 250);
                    Assert.Equal(new[] { 83.33m, 250m, 22.73m, 227.27m }, new[] { "ProdajnaCena", "ProdajnaVrednost", "IznosPDV", "ProdajnaVrednostBezPDV" }.Select(k => Celija(stavke, red, k)));
                    Assert.Equal("Ukupna vrednost: 370.00", Polje<StatusStrip>(rkl, "statusStrip1").Items[0].Text);
                    Klik(rkl, "toolStripButtonSnimi");
                    id = Poslednji("l");
                }
                Assert.Equal("4:2.000:60.00:120.00:20.00:100.00,5:3.000:83.33:250.00:22.73:227.27", Stavke(id));
                Assert.Equal(370m, Convert.ToDecimal(Baza.Skalar("SELECT Iznos FROM " + Baza_ + "zaglavlje WHERE idZaglavlje = " + id)));
                using (RasturKaloLomMaloprodaja rkl = Otvori(new RasturKaloLomMaloprodaja(id, 5)))
                {
                    DataGridView stavke = Polje<DataGridView>(rkl, "dataGridView2");
                    Assert.Equal(new[] { "Maloprodajna roba", "Druga maloprodajna roba" }, stavke.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Naziv"].Value));
                    Assert.Equal(1, stavke.CurrentRow.Index);
                }
                Assert.Empty(odgovori.Dijalozi);
            }
        }

        [Fact]
        public void VisakSaDveStavkeSeSnimaIZakljucavaUZalihe()
        {
            uint id;
            using (Odgovori odgovori = new Odgovori())
            {
                using (VisakMaloprodaja visak = Otvori(new VisakMaloprodaja()))
                {
                    Klik(visak, "toolStripButtonNovi");
                    DataGridView stavke = Polje<DataGridView>(visak, "dataGridView2");
                    int red = Stavka(visak, "idRoba", "4", "Kolicina", 2);
                    Assert.Equal(new[] { 120m, 240m, 40m, 200m }, new[] { "ProdajnaCena", "ProdajnaVrednost", "IznosPDV", "ProdajnaVrednostBezPDV" }.Select(k => Celija(stavke, red, k)));
                    red = Stavka(visak, "idRoba", "5", "Kolicina", 4, "ProdajnaVrednost", 231);
                    Assert.Equal(new[] { 57.75m, 231m, 21m, 210m }, new[] { "ProdajnaCena", "ProdajnaVrednost", "IznosPDV", "ProdajnaVrednostBezPDV" }.Select(k => Celija(stavke, red, k)));
                    Klik(visak, "toolStripButtonSnimi");
                    id = Poslednji("S");
                    Assert.Equal("4:2.000:120.00:240.00:40.00:200.00,5:4.000:57.75:231.00:21.00:210.00", Stavke(id));
                    Assert.Equal(231m, Celija(stavke, red, "ProdajnaVrednost"));
                    Assert.Equal(410m, Convert.ToDecimal(Baza.Skalar("SELECT Iznos FROM " + Baza_ + "zaglavlje WHERE idZaglavlje = " + id)));
                    decimal zaliha = Convert.ToDecimal(Baza.Skalar("SELECT KolicinaNaZalihi FROM " + Baza_ + "roba WHERE idRoba = 5"));
                    Klik(visak, "toolStripButtonZakljucaj");
                    Assert.Equal(zaliha + 4, Convert.ToDecimal(Baza.Skalar("SELECT KolicinaNaZalihi FROM " + Baza_ + "roba WHERE idRoba = 5")));
                    Assert.True(stavke.Columns["Kolicina"].ReadOnly);
                }
                Assert.Empty(odgovori.Dijalozi);
            }
        }
    }
}
