/*
 * Sets up an OsnovnaForma for the UplateDnevnogPazara scheme. InitializeComponent only binds
 * comboBox1 to display Naziv and yield idSifrarnik, sets a 475 by 630 client area and sets the
 * titles. Every row stays as the base form lays it out.
 */
using System.Windows.Forms;
using RMPCSharpMySql.Kontiranje;
using RMPCSharpMySql.Properties;

namespace RMPCSharpMySql.Maloprodaja.Kontiranje
{
    public class UplateDnevnogPazara : OsnovnaForma
    {
        private System.ComponentModel.IContainer components;

        public UplateDnevnogPazara(string opis, ulong sifraMagacina, ulong sifraMagacina2, string ConnectionString)
            : base(opis, sifraMagacina, sifraMagacina2, ConnectionString)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes components only when disposing is true; the base Dispose is called in every
        /// case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.DisplayMember = "Naziv";
            this.comboBox1.ValueMember = "idSifrarnik";
            // 
            // KontiranjeUplateDnevnogPazara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(475, 630);
            this.Name = "KontiranjeUplateDnevnogPazara";
            NaslovProzora = "Šema kontiranja MP uplate dnevnog pazara";
            this.Text = "Šema kontiranja MP uplate dnevnog pazara";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
