/*
 * UI tests drive each dialog by finding its controls by name, setting them and clicking buttons,
 * then check what the dialog hands back. They cover three dialogs: the data-entry dialog
 * TraziPodatak, the matrix print dialog, whose choice is saved in the program settings and offered
 * again on the next opening, and the progress form, which follows a BackgroundWorker job. The Baza
 * collection makes these tests run one after another with the other database tests, and each
 * print-dialog test calls Baza.Pripremi first. The progress tests run inside a WinForms
 * synchronization context and pump messages until the job reaches the expected state.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RMPCSharpMySql.NorrevexUtil;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    [Collection("Baza")]
    public class DijaloziTests
    {
        /// <summary>
        /// Find with true searches all nested child controls, and the first match is taken, so a
        /// wrong name fails with an IndexOutOfRangeException.
        /// </summary>
        private static T Kontrola<T>(Form forma, string ime) where T : Control
        {
            return (T)forma.Controls.Find(ime, true)[0];
        }

        [Fact]
        public void TraziPodatakVracaUkucanuVrednostPosleUReduKaoNalog()
        {
            using (TraziPodatak trazi = new TraziPodatak())
            {
                // As Nalog_sve_opcije.Promena_broja_naloga sets it up.
                trazi.NaslovForme = "Promena broja naloga";
                trazi.NatpisOkvira = "Unesite novi broj naloga";
                trazi.Podatak = "120001";
                trazi.MaksimalnaDuzinaPodatka = 6;
                trazi.Sirina_forme = 200;
                trazi.Show();

                // The value is padded with spaces so that the asserts can tell the trimmed Podatak
                // from the raw Podatak_bez_trim.
                Kontrola<TextBox>(trazi, "podatak").Text = " 120345 ";
                Kontrola<Button>(trazi, "OKButton").PerformClick();

                Assert.Equal(DialogResult.OK, trazi.DialogResult);
                Assert.Equal("120345", trazi.Podatak);
                Assert.Equal(" 120345 ", trazi.Podatak_bez_trim);
                // Sirina_forme sets the window width, 200 here.
                Assert.Equal(200, trazi.Width);
                Assert.Same(Kontrola<Button>(trazi, "OKButton"), trazi.AcceptButton);
                Assert.Same(Kontrola<Button>(trazi, "OdustaniButton"), trazi.CancelButton);
            }
        }

        private static StampaMatricniDijalog OtvoriStampu()
        {
            StampaMatricniDijalog d = new StampaMatricniDijalog(true);
            d.Show(); // Load fills the printer list and reads the saved choice
            return d;
        }

        [Fact]
        public void StampaMatricniPamtiDatotekuIOpsegIPonovoJeNudi()
        {
            Baza.Pripremi();
            // The Guid makes a fresh file name, so runs and tests never share a file.
            string datoteka = Path.Combine(Path.GetTempPath(), "rmp_stampa_" + Guid.NewGuid().ToString("N") + ".txt");

            using (StampaMatricniDijalog d = OtvoriStampu())
            {
                Kontrola<RadioButton>(d, "radioButtonDatoteka").Checked = true;
                Kontrola<TextBox>(d, "textBoxDatoteka").Text = datoteka;
                d.OdStrane = 2;
                d.DoStrane = 5;
                // OK stores the file choice, the path and the page range, 2 to 5.
                Kontrola<Button>(d, "buttonOK").PerformClick();

                Assert.Equal(datoteka, d.LPTPort);
                Assert.Equal(2, d.OdStrane);
                Assert.Equal(5, d.DoStrane);
                d.Close();
            }
            // Choosing a file is saved in the program settings as code 4.
            Assert.Equal(4, Convert.ToInt32(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Stampa matricni dijalog - Vrsta", 0)));

            // On reopening, the dialog reads the saved choice back: the file option is checked,
            // its group is enabled and the path is filled in again.
            using (StampaMatricniDijalog d = OtvoriStampu())
            {
                Assert.True(Kontrola<RadioButton>(d, "radioButtonDatoteka").Checked);
                Assert.True(Kontrola<GroupBox>(d, "groupBoxDatoteka").Enabled);
                Assert.Equal(datoteka, Kontrola<TextBox>(d, "textBoxDatoteka").Text);

                // Back to LPT2: saved as code 1 and offered again.
                Kontrola<RadioButton>(d, "radioButtonLPT2").Checked = true;
                Kontrola<Button>(d, "buttonOK").PerformClick();
                Assert.Equal("LPT2", d.LPTPort);
                d.Close();
            }
            using (StampaMatricniDijalog d = OtvoriStampu())
            {
                Assert.True(Kontrola<RadioButton>(d, "radioButtonLPT2").Checked);
                // With LPT2 restored, the file group stays disabled.
                Assert.False(Kontrola<GroupBox>(d, "groupBoxDatoteka").Enabled);
                d.Close();
            }
        }

        [Fact]
        public void StampaMatricniOdustaniNeBriseRanijuDatoteku()
        {
            Baza.Pripremi();
            string datoteka = Path.Combine(Path.GetTempPath(), "rmp_stampa_" + Guid.NewGuid().ToString("N") + ".txt");
            // The finally block removes the temporary file even when an assert fails.
            try
            {
                using (StampaMatricniDijalog d = OtvoriStampu())
                {
                    Kontrola<RadioButton>(d, "radioButtonDatoteka").Checked = true;
                    Kontrola<TextBox>(d, "textBoxDatoteka").Text = datoteka;
                    Kontrola<Button>(d, "buttonOK").PerformClick();
                    d.Close();
                }
                // This file stands for the output of an earlier print, which a Cancel click must
                // leave in place.
                File.WriteAllText(datoteka, "ranija stampa");

                using (StampaMatricniDijalog d = OtvoriStampu())
                {
                    Kontrola<Button>(d, "buttonCancel").PerformClick();
                    d.Close();
                }

                Assert.True(File.Exists(datoteka));
            }
            finally
            {
                File.Delete(datoteka);
            }
        }

        [Fact]
        public void StampaMatricniBezWmiImaPrazanSpisakStampacaIPamtiIzborStampaca()
        {
            Baza.Pripremi();
            using (StampaMatricniDijalog d = OtvoriStampu())
            {
                Assert.Empty(Kontrola<ComboBox>(d, "comboBoxStampac").Items); // Mono has no WMI
                Kontrola<RadioButton>(d, "radioButtonStampac").Checked = true;
                Kontrola<Button>(d, "buttonOK").PerformClick();
                // With no printer in the list, the chosen port is an empty string.
                Assert.Equal(string.Empty, d.LPTPort);
                d.Close();
            }
            using (StampaMatricniDijalog d = OtvoriStampu())
            {
                Assert.True(Kontrola<RadioButton>(d, "radioButtonStampac").Checked);
                Assert.True(Kontrola<GroupBox>(d, "groupBoxStampac").Enabled);
                d.Close();
            }
        }

        [Fact]
        public void StampaMatricniBezOpsegaSkrivaOpsegStrana()
        {
            Baza.Pripremi();
            // Passing false means no page range is asked for: the range group is hidden and the
            // From box is read-only.
            using (StampaMatricniDijalog d = new StampaMatricniDijalog(false))
            {
                d.Show();
                Assert.False(Kontrola<GroupBox>(d, "groupBoxOpseg").Visible);
                Assert.True(Kontrola<TextBox>(d, "textBoxOd").ReadOnly);
                d.Close();
            }
            new StampaMatricniDijalog(true).Dispose(); // the flag is static: restore the default
        }

        /// <summary>
        /// A job like LDPU.Azuriranje's: starts the worker itself, reports progress with a caption
        /// and, when asked to, waits for a cancel request.
        /// </summary>
        private class Posao : Napredak_procesa
        {
            /// <summary>
            /// CekajPrekid keeps DoWork waiting until a cancel request arrives, Prekinut records
            /// whether one came, and Zavrsen is set once completion has been handled.
            /// </summary>
            public bool CekajPrekid;
            public bool Prekinut;
            public bool Zavrsen;

            public void Pokreni()
            {
                procesJeZapocet();
                napredakBackgroundWorker.RunWorkerAsync();
            }

            protected override void napredakBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
            {
                // Four reports go out, at 25, 50, 75 and 100 percent with captions Korak 1 to
                // Korak 4, so the form ends at 100 and "Korak 4".
                for (int i = 1; i <= 4; i++)
                    napredakBackgroundWorker.ReportProgress(i * 25, "Korak " + i);
                // The worker polls every 10 ms until the form's cancel request sets
                // CancellationPending.
                while (CekajPrekid && !napredakBackgroundWorker.CancellationPending)
                    Thread.Sleep(10);
                Prekinut = napredakBackgroundWorker.CancellationPending;
            }

            protected override void napredakBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                // The base handler runs first, so once Zavrsen is true the form has already
                // reacted to the end of the job.
                base.napredakBackgroundWorker_RunWorkerCompleted(sender, e);
                Zavrsen = true;
            }
        }

        /// <summary>
        /// DoEvents lets the worker's ProgressChanged and RunWorkerCompleted events, posted to this
        /// thread, actually run. After 20 seconds the loop gives up, and the final assert turns a
        /// timeout into a test failure.
        /// </summary>
        private static void Pumpaj(Func<bool> uslov)
        {
            DateTime rok = DateTime.Now.AddSeconds(20);
            while (!uslov() && DateTime.Now < rok)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Assert.True(uslov());
        }

        private static void UWinFormsKontekstu(Action akcija)
        {
            SynchronizationContext stari = SynchronizationContext.Current;
            // BackgroundWorker posts its events through the current synchronization context, so
            // with the WinForms one in place they land on this thread's message queue, which
            // Pumpaj drains. The old context comes back in the finally block.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try { akcija(); }
            finally { SynchronizationContext.SetSynchronizationContext(stari); }
        }

        [Fact]
        public void NapredakProcesaPratiPosaoDoKrajaIZatvaraSe()
        {
            UWinFormsKontekstu(() =>
            {
                Posao posao = new Posao();
                posao.Show();
                Button dugme = Kontrola<Button>(posao, "buttonNe");
                posao.Pokreni();
                Pumpaj(() => posao.Zavrsen);

                // The default closing on completion applies, so the form ends up disposed or
                // hidden, and the button reads "&Zatvori".
                Assert.Equal(100m, posao.ProcenatNapretka);
                Assert.Equal("Korak 4", posao.NatpisNapretka);
                Assert.Equal("&Zatvori", dugme.Text);
                Assert.False(posao.Prekinut);
                Assert.True(posao.IsDisposed || !posao.Visible);
            });
        }

        [Fact]
        public void NapredakProcesaSeNeZatvaraDokPosaoTraje_PrekiniGaZaustavlja()
        {
            UWinFormsKontekstu(() =>
            {
                // PoZavrsetkuZatvoriFormu is false so the form stays open after the job, letting
                // the button be checked afterwards.
                using (Posao posao = new Posao { CekajPrekid = true, PoZavrsetkuZatvoriFormu = false })
                {
                    posao.Show();
                    posao.Pokreni();
                    Pumpaj(() => posao.ProcenatNapretka == 100m);

                    // Closing while the worker is still waiting is refused, so the form stays
                    // visible.
                    posao.Close();
                    Assert.True(posao.Visible);

                    Button dugme = Kontrola<Button>(posao, "buttonNe");
                    // The first click asks the worker to cancel, and DoWork then ends with
                    // Prekinut set.
                    dugme.PerformClick();
                    Pumpaj(() => posao.Zavrsen);
                    Assert.True(posao.Prekinut);
                    Assert.True(posao.Visible);
                    Assert.Equal("&Zatvori", dugme.Text);

                    // Once the job is over, the same button, now captioned "&Zatvori", closes the
                    // form.
                    dugme.PerformClick();
                    Assert.False(posao.Visible);
                }
            });
        }
    }
}
