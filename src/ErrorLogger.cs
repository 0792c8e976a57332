/*
 * Writes error entries to a Windows event log, clears a log, exports the fixed error log to a gzip
 * file in the temp folder, and offers that file for mailing. The exception-logging overloads build
 * one text from the optional extra note, message, stack trace and source, then pass it to
 * WriteToEventLog. SnimiEventLog backs the log up natively, or writes its entries as text when
 * advapi32 cannot be loaded, then compresses the result and returns the .gz path or null. The
 * PosaljiEventLog overloads all reach the three-argument form, which shows the mail dialog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO.Compression;

namespace RMPCSharpMySql
{
    public class ErrorLogger
    {
        [DllImport("advapi32.dll", EntryPoint = "BackupEventLog", CharSet=CharSet.Auto, SetLastError=true)]
        static extern bool BackupEventLog(System.IntPtr hEventLog, string backupFile);

        [DllImport("advapi32.dll", EntryPoint = "OpenEventLog", CharSet=CharSet.Auto, SetLastError=true)]
        static extern System.IntPtr OpenEventLog(string lpUNCServerName, string lpSourceName);

        /// <summary>
        /// Returns true only when the source name is non-empty and the entry gets written; any
        /// exception, such as lacking rights to create a source, yields false instead of
        /// propagating.
        /// </summary>
        public static bool WriteToEventLog(string Stavka, string ImePrograma, EventLogEntryType TipDogadjaja, string ImeDnevnika)
        {
            bool Odgovor = false;

            if (!string.IsNullOrEmpty(ImePrograma)) 
            {
                EventLog MojDnevnik = new EventLog();
	        
	            try
	            {
		            // A source that is already registered stays bound to its existing log, so
		            // ImeDnevnika only matters when the source is created here.
		            if (!EventLog.SourceExists(ImePrograma)) 
		            {
			            EventLog.CreateEventSource(ImePrograma, ImeDnevnika);
		            }

		            MojDnevnik.Source = ImePrograma;
		            // Some platforms reject the size limit; that exception is ignored so the entry
		            // is still written.
		            try { MojDnevnik.MaximumKilobytes = 4096; } catch (NotSupportedException) { }
		            MojDnevnik.WriteEntry(Stavka, TipDogadjaja);
		            Odgovor = true;
	            }
	            catch
	            {
		            Odgovor = false;
	            }
            }

            return Odgovor;
        }

        /// <summary>
        /// Failures such as a missing log are swallowed, so the caller gets no sign that nothing
        /// was cleared.
        /// </summary>
        public static void ObrisiLog(string ImeDnevnika)
        {
            try
            {
                EventLog MojDnevnik = new EventLog(ImeDnevnika);
                MojDnevnik.Clear();
            }
            catch { }
        }

        public static void WriteToLog(Exception ex, string ImePrograma) 
        {
            WriteToLog(ex, ImePrograma, "");
        }

        /// <summary>
        /// A non-empty extra note gets its own line before ex.Message. The entry always goes to the
        /// fixed log as an Error, and the write result is discarded.
        /// </summary>
        public static void WriteToLog(Exception ex, string ImePrograma, string dodatnaPoruka)
        {
            ErrorLogger.WriteToEventLog(
                    "Tekst greške:  " +
                    (String.IsNullOrEmpty(dodatnaPoruka) ? "" : Environment.NewLine + dodatnaPoruka) +
                    Environment.NewLine + ex.Message +
                    Environment.NewLine + Environment.NewLine + "Stek: " + 
                    Environment.NewLine + ex.StackTrace + 
                    Environment.NewLine + Environment.NewLine + 
                    "Gde se desila greška: " + Environment.NewLine + Environment.NewLine +
                    ex.Source,
                    ImePrograma , 
                    EventLogEntryType.Error,
                    "NorrevexLog");
        }

        /// <summary>
        /// A fixed thank-you text is passed only for the built-in account case; otherwise it is
        /// empty.
        /// </summary>
        public static bool PosaljiEventLog(bool ugradjeniNalog)
        {
            return PosaljiEventLog(SnimiEventLog(), ugradjeniNalog ? "Greške u toku rada programa" : string.Empty, ugradjeniNalog);
        }

        public static bool PosaljiEventLog(string putanje)
        {
            return PosaljiEventLog(putanje, string.Empty, false);
        }

        public static bool PosaljiEventLog(string putanje, string zahvalnica)
        {
            return PosaljiEventLog(putanje, zahvalnica, false);
        } 

        /// <summary>
        /// If the export fails, SnimiEventLog returns null and that null is passed on as the path.
        /// </summary>
        public static bool PosaljiEventLog()
        {
            return PosaljiEventLog(SnimiEventLog(), string.Empty, false);
        }

        /// <summary>
        /// Returns true only when the user closes the dialog with OK; the form is disposed either
        /// way.
        /// </summary>
        public static bool PosaljiEventLog(string putanje, string zahvalnica, bool ugradjeniNalog)
        {
            bool odg = false;
            SlanjeMaila frm = new SlanjeMaila(putanje, "EventLog", "Zahvaljujemo Vam se što ste poslali podatke o grešci programa.  Trudićemo se da greška bude ispravljena u najkraćem roku.", Program.ConnectionString, Program.Korisnik, Program.ImeRadnogPrograma, Program.TipPrograma, false)
                                     { ToTextBox = { Text = Program.EventLogEMailDramina },  BodyTextBox = { Text = "Lista događaja koji su uslovili grešku" } };
            odg = frm.ShowDialog() == DialogResult.OK;
            frm.Dispose();
            
            return odg;
        }

        /// <summary>
        /// Where the system has no advapi32 (Mono), the log's entries are written out as text (none
        /// while nothing has been logged yet).
        /// </summary>
        static bool KopirajDnevnik(string ImeDnevnika, string datoteka)
        {
            // The writer overwrites any existing file. Every run that does not throw returns true,
            // so an empty file still gets compressed.
            using (StreamWriter sw = new StreamWriter(datoteka))
                if (EventLog.Exists(ImeDnevnika))
                    foreach (EventLogEntry stavka in new EventLog(ImeDnevnika).Entries)
                        sw.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}{4}{3}", stavka.TimeGenerated, stavka.EntryType, stavka.Source, Environment.NewLine, stavka.Message);
            return true;
        }

        public static string SnimiEventLog()
        {
            IntPtr EventLog = IntPtr.Zero;
            // A missing advapi32 leaves the handle at zero, which selects the text copy below.
            try { EventLog = OpenEventLog(null, "NorrevexLog"); } catch (DllNotFoundException) { }
            string destFileName = Path.GetTempPath() + "NorrevexLog.evt";
            try
            {
                // Stale outputs are removed first; the .gz is later opened with OpenOrCreate,
                // which does not truncate, so bytes from a longer old archive would otherwise
                // remain.
                if (File.Exists(destFileName))
                {
                    File.Delete(destFileName);
                }
                if (File.Exists(destFileName.Replace(".evt", ".gz")))
                {
                    File.Delete(destFileName.Replace(".evt", ".gz"));
                }
            }
            catch { }
            // A failed native backup returns null without compressing anything.
            if (EventLog != IntPtr.Zero ? BackupEventLog(EventLog, destFileName) : KopirajDnevnik("NorrevexLog", destFileName))
            {
                FileStream FS = new FileStream(destFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                MemoryStream MS = new MemoryStream();
                // The whole backup is read into memory, and the int casts limit it to 2 GB.
                byte[] Prenos = new byte[(int)FS.Length];
                
                FS.Read(Prenos, 0, (int)FS.Length);
                FS.Close();
                // leaveOpen keeps MS usable; disposing the GZipStream flushes the final compressed
                // block.
                using (GZipStream Zip = new GZipStream(MS, CompressionMode.Compress, true))
                {
                    Zip.Write(Prenos, 0, Prenos.Length);
                }
                MS.Position = 0;
                
                // For example, Temp\X.evt becomes Temp\X.gz.
                string destFileName1 = destFileName.Replace(".evt", ".gz");    
                
                FileStream FS1 = new FileStream(destFileName1, FileMode.OpenOrCreate, FileAccess.ReadWrite);

                FS1.Write(MS.ToArray(), 0, (int)MS.Length);
                FS1.Close();
                return destFileName1;
            }
            return null;
        }
    }
}
