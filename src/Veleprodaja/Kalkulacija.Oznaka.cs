/*
 * Adds to the Kalkulacija form a shared static string holding "U".
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.Veleprodaja
{
    public partial class Kalkulacija : Form
    {
        /// <summary>
        /// Not readonly, so any assignment changes it for all code.
        /// </summary>
        public static String OZNAKA_U_ZAGLAVLJU = "U";
    }
}
