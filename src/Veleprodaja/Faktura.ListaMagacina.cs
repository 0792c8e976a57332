/*
 * Adds to the Faktura form a private struct that holds two strings, Naziv and Broj, taken from any
 * objects.
 */
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Faktura : Form
    {
        private struct Struktura_lista_magacina
        {
            public string Naziv;
            public string Broj;
            /// <summary>
            /// Each argument is turned into text with ToString, so a null argument throws
            /// NullReferenceException.
            /// </summary>
            public Struktura_lista_magacina(object naziv, object broj)
            {
                this.Naziv = naziv.ToString();
                this.Broj = broj.ToString();
            }
        }
    }
}
