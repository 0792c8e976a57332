/*
 * Keeps a list of server names stored as one semicolon-separated string in
 * Program.podaciNovo.Serveri. It exposes that list as an autocomplete collection, a string or an
 * array. Every getter reloads the in-memory collection from the stored string first. Every write
 * goes through ListaUString, which drops empty names and case-insensitive duplicates before
 * storing the result. MrezniRacunari is separate: it lists workgroup computers from FunkcijeBaze.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil
{
    class Serveri
    {
        AutoCompleteStringCollection serveri;
        public AutoCompleteStringCollection ListaServera
        {
            get
            {
                OsveziListuIzRegisty();
                return serveri;
            }
            set
            {
                UpisiServere(value);
            }
        }
        public string ListaServeraTekst
        {
            get
            {
                OsveziListuIzRegisty();
                return ListaUString(serveri);
            }
            set
            {
                UpisiServere(value);
            }
        }
        public string[] ListaServeraNiz
        {
            get
            {
                OsveziListuIzRegisty();
                // An empty list gives "", which splits into an array holding one empty string, not
                // an empty array.
                return ListaUString(serveri).Split(';');
            }
        }

        public Serveri()
        {
            serveri = new AutoCompleteStringCollection();
            OsveziListuIzRegisty();
        }

        public AutoCompleteStringCollection  MrezniRacunari
        {
	        get
	        {
                AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
                acsc.AddRange(FunkcijeBaze.PostojeciRacunariURadnojGrupi().ToArray());
                return acsc;
	        }
        }

        void OsveziListuIzRegisty()
        {
            serveri.Clear();
            // "a;;b;" loads as a and b, because RemoveEmptyEntries drops the empty segments.
            serveri.AddRange(Program.podaciNovo.Serveri.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Keeps the first spelling of each name, comparing lowercase forms. For {"Srv1", "srv1",
        /// "", "B"} it builds ";Srv1;B" and strips the leading separator to return "Srv1;B". An
        /// empty input gives "".
        /// </summary>
        string ListaUString(AutoCompleteStringCollection lista)
        {
            string s = string.Empty;
            List<string> dodati = new List<string>();
            
            foreach (string server in lista)
                if (!string.IsNullOrEmpty(server) && !dodati.Contains(server.ToLower()))
                {
                    dodati.Add(server.ToLower());
                    s += ";" + server;
                }

            if (s.Length > 1)
                s = s.Substring(1);

            return s;
        }

        void UpisiServere()
        {
            UpisiServere(serveri);
        }
        public void UpisiServere(string serveri)
        {
            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
            acsc.Clear();
            // Empty segments are kept here and removed later by ListaUString.
            acsc.AddRange(serveri.Split(';'));
            UpisiServere(acsc);
        }
        public void UpisiServere(AutoCompleteStringCollection serveri)
        {
            Program.podaciNovo.Serveri = ListaUString(serveri);
        }

        public void DodajServer(string server)
        {
            // These case-sensitive checks miss mixed-case variants. For example, "sRV" is added
            // when "Srv" exists, but ListaUString discards it when the list is stored.
            if (!serveri.Contains(server) && !serveri.Contains(server.ToLower()) && !serveri.Contains(server.ToUpper()))
            {
                serveri.Add(server);
            }

            UpisiServere();
        }

        public void ObrisiServer(string server)
        {
            serveri.Remove(server);
            UpisiServere();
        }

        public void ObrisiServereSemOvog(string server)
        {
            // Replaces the whole stored list with the given ';'-separated text. The in-memory
            // collection stays unchanged until the next getter reloads it.
            UpisiServere(server);
        }

        public void Dispose()
        {
        }
    }
}
