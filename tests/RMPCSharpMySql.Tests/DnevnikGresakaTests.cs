/*
 * Checks that an error-log entry reaches the gzipped log snapshot and is mailed as an attachment,
 * and that the main menu offers an empty log for sending. The first test writes an entry with a
 * unique marker and reads it back from the decompressed snapshot. It then points the program's
 * SMTP settings at a loopback listener and sends the snapshot through the mail form. Primi plays
 * the server on a background task and returns the whole conversation for the asserts.
 * MONO_EVENTLOG_TYPE places the log in a temp folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace RMPCSharpMySql.Tests
{
    [Collection("Baza")]
    public class DnevnikGresakaTests
    {
        [Fact]
        public void DnevnikSeSnimaIPoslatMailomStizeSaPrilogom()
        {
            Baza.Pripremi();
            // Set only when empty, and unlike the second test it is not restored afterwards.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE")))
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Path.GetTempPath(), "rmp-log-test"));
            // The GUID keeps Contains from matching an entry left by an earlier run in the same
            // log.
            string oznaka = "proba " + Guid.NewGuid();
            Assert.True(ErrorLogger.WriteToEventLog(oznaka, Program.ImeRadnogPrograma, EventLogEntryType.Error, "NorrevexLog"));

            string prilog = ErrorLogger.SnimiEventLog();
            using (StreamReader sr = new StreamReader(new GZipStream(File.OpenRead(prilog), CompressionMode.Decompress)))
                Assert.Contains(oznaka, sr.ReadToEnd());

            TcpListener slusalac = new TcpListener(IPAddress.Loopback, 0);
            slusalac.Start();
            // AcceptTcpClient blocks, so the server runs on a pool thread while Posalji acts as
            // the client on this one.
            Task<string> primljeno = Task.Run(() => Primi(slusalac));
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Slanje maila - SMTP server", "127.0.0.1");
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma("Slanje maila - SMTP port", ((IPEndPoint)slusalac.LocalEndpoint).Port);
            using (SlanjeMaila forma = new SlanjeMaila(prilog, "EventLog", string.Empty, Program.ConnectionString, Program.Korisnik, Program.ImeRadnogPrograma, Program.TipPrograma, false))
            {
                forma.ToTextBox.Text = Program.EventLogEMailDramina;
                forma.Posalji();
            }
            // Result waits until the client sends QUIT or closes the connection.
            string poruka = primljeno.Result;
            slusalac.Stop();
            Assert.Contains("RCPT TO:<" + Program.EventLogEMailDramina + ">", poruka);
            Assert.Contains("Subject: EventLog", poruka);
            Assert.Contains("NorrevexLog.gz", poruka);
        }

        /// <summary>
        /// Before anything is logged (there is no log yet), "Pošalji dnevnik grešaka..." of the
        /// main window opens the mail dialog with the log as it is, empty.
        /// </summary>
        [Fact]
        public void PrazanDnevnikSeNudiZaSlanje()
        {
            Baza.Pripremi();
            string ranije = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE");
            // A fresh GUID folder means no log exists yet, so the snapshot must be empty.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Path.GetTempPath(), "rmp-log-" + Guid.NewGuid().ToString("N")));
            try
            {
                using (Odgovori odgovori = new Odgovori())
                using (GlavnaForma glavna = new GlavnaForma(null))
                {
                    ((ToolStripMenuItem)glavna.MainMenuStrip.Items["programToolStripMenuItem"]).DropDownItems["dnevnikGresakaToolStripMenuItem"].PerformClick();
                    Assert.Equal(new[] { "Slanje maila" }, odgovori.Dijalozi);
                }
                // An empty log decompresses to an empty string.
                using (StreamReader sr = new StreamReader(new GZipStream(File.OpenRead(Path.GetTempPath() + "NorrevexLog.gz"), CompressionMode.Decompress)))
                    Assert.Empty(sr.ReadToEnd());
            }
            finally
            {
                // Putting back a null value removes the variable again.
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", ranije);
            }
        }

        /// <summary>
        /// Takes one message as an SMTP server would and returns what the client said.
        /// </summary>
        private static string Primi(TcpListener slusalac)
        {
            StringBuilder sve = new StringBuilder();
            using (TcpClient klijent = slusalac.AcceptTcpClient())
            using (StreamReader citac = new StreamReader(klijent.GetStream()))
            using (StreamWriter pisac = new StreamWriter(klijent.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
            {
                // The client waits for the 220 greeting before its first command.
                pisac.WriteLine("220 localhost");
                bool podaci = false;
                string red;
                while ((red = citac.ReadLine()) != null)
                {
                    sve.AppendLine(red);
                    if (podaci)
                    {
                        // In DATA mode every line is message text until a lone dot, which 250 then
                        // accepts.
                        if (red == ".") { podaci = false; pisac.WriteLine("250 OK"); }
                    }
                    else if (red.StartsWith("DATA")) { podaci = true; pisac.WriteLine("354 dalje"); }
                    else if (red.StartsWith("QUIT")) { pisac.WriteLine("221 kraj"); break; }
                    else pisac.WriteLine("250 OK");
                }
            }
            // The text holds both the commands and the message with its headers and attachment
            // name.
            return sve.ToString();
        }
    }
}
