/*
 * Shows a recap table in a read-only two-column grid, with the first column of each row as a name
 * and the second as a formatted amount. The constructor fills the grid from the table it is given
 * and then fits the columns, the grid and the window to that content. The window closes from its
 * button or from Escape.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace RMPCSharpMySql.Repromaterijal.Izvestaji
{   public class KPR_rekapitulacija : System.Windows.Forms.Form
    {   private System.Data.DataTable TabelaRekapitulacije;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader Naziv;
        private System.Windows.Forms.ColumnHeader Iznos;
        private System.Windows.Forms.Button button1;
        public KPR_rekapitulacija(System.Data.DataTable tr)
        {   InitializeComponent();
            TabelaRekapitulacije = tr;
            foreach (DataRow row in TabelaRekapitulacije.Rows)
            {   listView1.Items.Add(new ListViewItem((string)row[0]));
                // The format groups thousands and always keeps two decimals, so 1234567.5 becomes
                // "1,234,567.50" and 0 becomes "0.00". The separators follow the current culture.
                listView1.Items[listView1.Items.Count - 1].SubItems.Add(String.Format("{0:###,###,##0.00}", row[1]));
            }
            // This must run after the rows are added, because ColumnContent sizing measures the
            // items that are already present.
            PremeriIPostaviSirineKolona();
        }

        private void button1_Click(object sender, EventArgs e)
        {   Close();
        }

        private void PremeriIPostaviSirineKolona()
        {   listView1.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            listView1.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            // The grid width is the two fitted column widths plus 25 pixels, and the form is then
            // made 10 pixels wider than the grid.
            listView1.Width = listView1.Columns[0].Width + listView1.Columns[1].Width + 25;
            this.Width = listView1.Width + 10;
        }

        /// <summary>
        /// Escape reaches this handler even while the list view has focus, because KeyPreview is
        /// set on the form.
        /// </summary>
        private void KPRRekapitulacija_KeyDown(object sender, KeyEventArgs e)
        {   if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.Naziv = new System.Windows.Forms.ColumnHeader();
            this.Iznos = new System.Windows.Forms.ColumnHeader();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.Naziv, this.Iznos});
            this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(4, 3);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(295, 253);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // Naziv
            // 
            this.Naziv.Text = "Naziv";
            this.Naziv.Width = 110;
            // 
            // Iznos
            // 
            this.Iznos.Text = "Iznos";
            this.Iznos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.Iznos.Width = 110;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(224, 262);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "&Zatvori";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // KPRRekapitulacija
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 293);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "KPRRekapitulacija";
            this.ShowIcon = false;
            this.ShowInTaskbar = true;
            this.Text = "Rekapitulacija";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KPRRekapitulacija_KeyDown);
            this.ResumeLayout(false);

        }
    }
}
