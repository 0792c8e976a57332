/*
 * Computes the output and input invoice totals for a VAT return by calling two stored procedures,
 * and returns them to the base report class through the out arrays of an overridden method.
 * Kreiraj_zbireve fills each array from the first result row of its call. The component container
 * is created in the constructor and released in Dispose.
 */
using System;
using System.Collections.Generic;

namespace RMPCSharpMySql.Finansijsko.Izvestaji.Poreska_evidencija
{
    public class Poreska_prijava : RMPCSharpMySql.Izvestaji.Finansijski_izvestaji.Poreska_prijava
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Always true in this subclass; the base class decides what the flag limits.
        /// </summary>
        protected override bool samo_PPPDV
        {
            get { return true; }
        }

        public Poreska_prijava()
        {
            InitializeComponent();
        }

        #region kreiraj_zbireve
        protected override void Kreiraj_zbireve(out decimal[] zbirevi_kir, out decimal[] zbirevi_kpr)
        {
            // Indices missing from the map below stay zero; the map ties array indices 8 to 15 to
            // the result columns with the same numbers.
            zbirevi_kir = new decimal[18];
            Dictionary<int, string> kresja_dictionary = new Dictionary<int, string>()
            {
                {8, "Column8"}, {9, "Column9"}, {10, "Column10"}, {11, "Column11"}, {12, "Column12"}, {13, "Column13"}, {14, "Column14"}, {15, "Column15"}
            };
            // Same for input invoices, but only six indices are filled, so gaps such as 12 and 14
            // stay zero.
            zbirevi_kpr = new decimal[19];
            Dictionary<int, string> prijem_dictionary = new Dictionary<int, string>()
            {
                {11, "Column11"}, {13, "Column13"}, {15, "Column15"}, {16, "Column16"}, {17, "Column17"}, {18, "Column18"}
            };

            System.Data.DataTable dt = new System.Data.DataTable();
            MySql.Data.MySqlClient.MySqlDataAdapter ada = new MySql.Data.MySqlClient.MySqlDataAdapter(string.Empty, new MySql.Data.MySqlClient.MySqlConnection(Program.ConnectionString));
            // Doubled braces survive the first Format as {0}, so param still holds a placeholder
            // for the procedure name; formatting it with "p_fkir" then gives call `p_fkir`(...)
            // with the period bounds and the new-rate setting filled in.
            string param_template = @"call `{{0}}`('DatumDokumenta', '{0}', '{1}', '--', 'quarter', 1, '{2}');";
            string param = string.Format(param_template, Period_pppdv_od.ToString("yyyy-MM-dd"), Period_pppdv_do.ToString("yyyy-MM-dd"), Properties.Settings.Default.PDV_Novi_procenat_1.ToString("yyyy-MM-dd"));
            #region fiskalne knjige - izlazne fakture
            string sql_com_1 = string.Format(param, "p_fkir");
            ada.SelectCommand.CommandText = sql_com_1;
            ada.Fill(dt);
            // Only the first row is read; an empty result or a DBNull cell leaves the matching
            // totals at zero.
            if (dt.Rows.Count > 0)
            {
                foreach (KeyValuePair<int, string> kvp in kresja_dictionary)
                {
                    if (!(dt.Rows[0][kvp.Value] is DBNull)) zbirevi_kir[kvp.Key] += Convert.ToDecimal(dt.Rows[0][kvp.Value]);
                }
            }
            #endregion
            #region fiskalne knjige - ulazne fakture
            sql_com_1 = string.Format(param, "p_fkpr");
            // A fresh table is needed because Fill would append to the old one, leaving the
            // output-invoice row at Rows[0].
            dt = new System.Data.DataTable();
            ada.SelectCommand.CommandText = sql_com_1;
            ada.Fill(dt);
            if (dt.Rows.Count > 0)
            {
                foreach (KeyValuePair<int, string> kvp in prijem_dictionary)
                {
                    if (!(dt.Rows[0][kvp.Value] is DBNull)) zbirevi_kpr[kvp.Key] += Convert.ToDecimal(dt.Rows[0][kvp.Value]);
                }
            }
            #endregion
            
            dt.Clear();
            dt.Dispose();
            ada.Dispose();
            dt = null;
            ada = null;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
