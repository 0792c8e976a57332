using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMPCSharpMySql.Veleprodaja
{
    /// <summary>
    /// Building blocks of the wholesale documents' designer parts.
    /// </summary>
    internal static class Dizajn
    {
        /// <summary>
        /// A text column; a format (e.g. "N2") also right-aligns it.
        /// </summary>
        public static DataGridViewTextBoxColumn Kolona(string ime, string naslov, int sirina, string format, bool samoCitanje)
        {
            DataGridViewTextBoxColumn kolona = new DataGridViewTextBoxColumn();
            kolona.Name = ime;
            kolona.HeaderText = naslov;
            kolona.Width = sirina;
            kolona.ReadOnly = samoCitanje;
            if (format != null)
            {
                kolona.DefaultCellStyle.Format = format;
                kolona.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            return kolona;
        }

        public static DataGridViewCheckBoxColumn Kvacica(string ime, string naslov, int sirina, bool samoCitanje)
        {
            DataGridViewCheckBoxColumn kolona = new DataGridViewCheckBoxColumn();
            kolona.Name = ime;
            kolona.HeaderText = naslov;
            kolona.Width = sirina;
            kolona.ReadOnly = samoCitanje;
            return kolona;
        }

        /// <summary>
        /// A grid that is bound by the form's load: no generated columns, one row selected at a
        /// time unless the form says otherwise.
        /// </summary>
        public static void Grid(DataGridView grid, string ime, params DataGridViewColumn[] kolone)
        {
            grid.Name = ime;
            grid.AutoGenerateColumns = false;
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersWidth = 24;
            grid.Columns.AddRange(kolone);
        }

        public static ToolStripMenuItem Stavka(string ime, string tekst, Keys precica, EventHandler klik)
        {
            ToolStripMenuItem stavka = new ToolStripMenuItem(tekst);
            stavka.Name = ime;
            stavka.ShortcutKeys = precica;
            if (klik != null)
                stavka.Click += klik;
            return stavka;
        }

        public static ToolStripButton Taster(string ime, string tekst, EventHandler klik)
        {
            ToolStripButton taster = new ToolStripButton(tekst);
            taster.Name = ime;
            taster.DisplayStyle = ToolStripItemDisplayStyle.Text;
            if (klik != null)
                taster.Click += klik;
            return taster;
        }

        /// <summary>
        /// A navigator that only moves through the list: documents are added and deleted by the
        /// form's own commands.
        /// </summary>
        public static BindingNavigator Navigator(string ime)
        {
            BindingNavigator navigator = new BindingNavigator(true);
            navigator.Name = ime;
            navigator.Items.Remove(navigator.AddNewItem);
            navigator.Items.Remove(navigator.DeleteItem);
            navigator.AddNewItem = null;
            navigator.DeleteItem = null;
            return navigator;
        }

        /// <summary>
        /// Puts a field with its caption above it on the header panel.
        /// </summary>
        public static T Polje<T>(Control roditelj, T polje, string ime, string natpis, int x, int y, int sirina) where T : Control
        {
            Label labela = new Label();
            labela.AutoSize = true;
            labela.Location = new Point(x, y);
            labela.Text = natpis;
            polje.Name = ime;
            polje.Location = new Point(x, y + 16);
            polje.Width = sirina;
            roditelj.Controls.Add(labela);
            roditelj.Controls.Add(polje);
            return polje;
        }

        /// <summary>
        /// The form's window: the list and the document's lines side by side under the menu,
        /// the toolbars and the navigator, with the status bar at the bottom.
        /// </summary>
        public static void Prozor(Form forma, Control sadrzaj, StatusStrip status, params ToolStrip[] trake)
        {
            forma.Controls.Add(sadrzaj);
            forma.Controls.Add(status);
            for (int i = trake.Length - 1; i >= 0; i--)
                forma.Controls.Add(trake[i]);
            if (trake[0] is MenuStrip)
                forma.MainMenuStrip = (MenuStrip)trake[0];
            forma.ClientSize = new Size(1000, 640);
            forma.MinimumSize = new Size(640, 420);
            forma.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
