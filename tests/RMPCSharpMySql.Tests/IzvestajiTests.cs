using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    /// <summary>
    /// Stock counts on a date, the electronic ledger export, the tax return and the VAT-book recap.
    /// A count runs in a warehouse of its own (the program has no screen that adds one): an item
    /// received 10 at 100 on day 1 and 5 at 120 on day 3, 4 issued on day 3, a service and an item
    /// never received.
    /// </summary>
    [Collection("Baza")]
    public class IzvestajiTests
    {
        private static readonly DateTime Dan = new DateTime(DateTime.Today.Year, 2, 1);

        private static uint Id(string upit)
        {
            return Convert.ToUInt32(Baza.Skalar("USE `" + Baza.DemoBaza + "`; " + upit + " SELECT LAST_INSERT_ID();"));
        }

        private static uint Magacin(int tip)
        {
            Baza.Pripremi();
            uint magacin = Id("INSERT INTO magacin (Naziv, Adresa, Mesto, Tip) VALUES ('Popis', '', '', " + tip + ");");
            string roba = "INSERT INTO roba (idPDV, idJedinicaMere, SifraRobe, NazivRobe, Magacin, StaraSifra, idTipRobe) VALUES (1, 1, '', '{0}', " + magacin + ", '{1}', {2});";
            uint artikal = Id(string.Format(roba, "Artikal", "A1", 1));
            uint usluga = Id(string.Format(roba, "Usluga", "U1", 4));
            Id(string.Format(roba, "Bez prometa", "B1", 1));
            string dokument = "INSERT INTO zaglavlje (idPoslovniPartner, DatumDokumenta, BrojKalkulacijeFakture, Opis, Status, DatumValute, idMagacin, idMagacin2) VALUES (5, '{0:yyyy-MM-dd}', 'POPIS', '{1}', 1, '{0:yyyy-MM-dd}', " + magacin + ", " + magacin + ");";
            string stavka = "INSERT INTO stavke (idZaglavlje, idRoba, idRoba2, Kolicina, NabavnaCena) VALUES ({0}, {1}, {1}, {2}, {3});";
            uint prvi = Id(string.Format(dokument, Dan, "U"));
            Id(string.Format(stavka, prvi, artikal, 10, 100) + string.Format(stavka, prvi, usluga, 1, 50));
            Id(string.Format(stavka, Id(string.Format(dokument, Dan.AddDays(2), "U")), artikal, 5, 120));
            Id(string.Format(stavka, Id(string.Format(dokument, Dan.AddDays(2), "i")), artikal, 4, 0));
            Program.SifraMagacina = magacin;
            return magacin;
        }

        private static void Obrisi(uint magacin)
        {
            Program.SifraMagacina = 2;
            Baza.Izvrsi("USE `" + Baza.DemoBaza + "`; DELETE s FROM stavke s JOIN zaglavlje z USING(idZaglavlje) WHERE z.idMagacin = " + magacin
                + "; DELETE FROM zaglavlje WHERE idMagacin = " + magacin + "; DELETE FROM roba WHERE Magacin = " + magacin + "; DELETE FROM magacin WHERE idMagacin = " + magacin + ";");
        }

        /// <summary>
        /// Runs a count through its dialogs: the date dialog gets the day (after its Load), the
        /// options dialog its choices; returns the report the preview showed.
        /// </summary>
        private static ReportDocument Popis(bool materijal, Action<Form> datum, Action<Form> opcije)
        {
            ReportDocument izvestaj = null;
            using (Odgovori odgovori = new Odgovori(
                d => { datum(d); d.DialogResult = DialogResult.OK; },
                d => { opcije(d); d.DialogResult = DialogResult.OK; },
                d => { izvestaj = (ReportDocument)((crStampa)d).crystalReportViewer1.ReportSource; d.Close(); }))
            {
                new Izvestaji.Stampa_popisa_na_dan(materijal).Stampaj();
                Assert.Equal(0, odgovori.Neodgovoreni);
            }
            return izvestaj;
        }

        private static DataRow Red(ReportDocument izvestaj, string naziv)
        {
            return izvestaj.DataSource.Tables["PopisRobeStavke"].Select("[Naziv robe] = '" + naziv + "'").SingleOrDefault();
        }

        [Fact]
        public void PopisRobeNaDanDajeZalihuTogDana()
        {
            uint magacin = Magacin(1);
            try
            {
                Action<Form> saKnjigovodstvenom = d => { ((Izvestaji.Popis_robe_na_dan_Opcije_stampe)d).Lista = false; ((Izvestaji.Popis_robe_na_dan_Opcije_stampe)d).KnjigovodstvenaKolicina = true; };
                ReportDocument izvestaj = Popis(false, d => ((Izvestaji.PopisRobePitajDatum)d).Datum = Dan.AddDays(1), saKnjigovodstvenom);
                Assert.IsType<Stampe.Popis_na_dan_sa_knjigovodstvenom_kolicinom>(izvestaj);
                Assert.Equal(10m, Red(izvestaj, "Artikal")["Količina"]);
                Assert.Equal(0m, Red(izvestaj, "Bez prometa")["Količina"]);
                Assert.Null(Red(izvestaj, "Usluga"));
                Assert.Equal("Popis na dan " + Dan.AddDays(1).ToString("dd.MM.yyyy."), izvestaj.ParameterValues["kojeZaglavlje"]);

                Assert.Equal(11m, Red(Popis(false, d => ((Izvestaji.PopisRobePitajDatum)d).Datum = Dan.AddDays(2), saKnjigovodstvenom), "Artikal")["Količina"]);
            }
            finally { Obrisi(magacin); }
        }
    }
}
