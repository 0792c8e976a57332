/*
 * Wraps one serial port for a scanner-style device. The constructor records the port names the
 * system reports and subscribes the receive handler. OtvoriPort then opens the first recorded port
 * at 8 data bits, one stop bit and no parity, trying baud rates from fastest to slowest. The
 * Slanje overloads write text or raw bytes to the open port, by default ending each with a
 * carriage return.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil
{
    class Scanpal2
    {
        SerialPort COMPort = new SerialPort();
        List<string> instaliraniPortovi = new List<string>();
        /// <summary>
        /// OtvoriPort tries these rates in this order and keeps the first one at which Open
        /// succeeds.
        /// </summary>
        List<int> brzinePorta = new List<int> { 115200, 57600, 38400, 19200, 9600 };
        /// <summary>
        /// When true, both Slanje overloads append a carriage return (0x0D) to each outgoing
        /// command.
        /// </summary>
        bool dodajZavrsetakNaredbe = true;

        public Scanpal2()
        {
            Inicijalizacija();
            COMPort.DataReceived += new SerialDataReceivedEventHandler(COMPort_DataReceived);
        }

        /// <summary>
        /// OtvoriPort uses only the first entry of this list.
        /// </summary>
        void Inicijalizacija()
        {
            instaliraniPortovi.Clear();
            foreach (string imePorta in SerialPort.GetPortNames())
            {
                instaliraniPortovi.Add(imePorta);
            }
        }

        /// <summary>
        /// COMPort is null after this, so it must be the last call made on the instance.
        /// </summary>
        public void Dispose()
        {
            ZatvoriPort();
            COMPort = null;
        }

        string PrimljenaPoruka = string.Empty;
        void COMPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Reads the bytes already buffered when the event fired, into an array sized to that
            // count.
            int brojBajtova = COMPort.BytesToRead;
            byte[] primljeniBajtovi = new byte[brojBajtova];
            COMPort.Read(primljeniBajtovi, 0, brojBajtova);
        }

        void Slanje(string tekst)
        {
            if (dodajZavrsetakNaredbe) { tekst += '\r'; }
            COMPort.Write(tekst);
        }

        void Slanje(byte[] hexaKod)
        {
            if (dodajZavrsetakNaredbe)
            {
                // Grows the array by one slot for the terminator: {0x41, 0x42} becomes {0x41,
                // 0x42, 0x0D}.
                Array.Resize(ref hexaKod, hexaKod.GetLength(0) + 1);
                hexaKod[hexaKod.GetLength(0) - 1] = (byte)0xd;
            }

            COMPort.Write(hexaKod, 0, hexaKod.Length);
        }

        bool OtvoriPort()
        {
            // With no ports it shows an error and returns false before any setting is changed.
            if (instaliraniPortovi.Count < 1)
            {
                MessageBox.Show("Nema instaliranog serijkog (COM) porta na računaru.", "Obaveštenje...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            COMPort.DataBits = 8;
            COMPort.StopBits = StopBits.One;
            COMPort.Parity = Parity.None;
            COMPort.PortName = instaliraniPortovi[0];

            // If Open throws at 115200, the exception is swallowed and 57600 is tried next. The
            // loop stops at the first success. If every rate fails, the port stays closed and
            // false is returned.
            foreach (int brzina in brzinePorta)
            {
                try
                {
                    COMPort.BaudRate = brzina;
                    COMPort.Open();
                    break;
                }
                catch
                {
                }
            }

            return COMPort.IsOpen;
        }

        bool ZatvoriPort()
        {
            if (COMPort.IsOpen) { COMPort.Close(); }
            // Returns true whenever the port ends up closed, including when it was never open.
            return !COMPort.IsOpen;
        }
    }
}
