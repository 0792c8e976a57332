#region

using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

#endregion

namespace RMPCSharpMySql
{
    /// <summary>
    /// Dialog that shows this program's version next to the version stored in
    /// norrevex_schema.nova_baza, and offers a button that opens a web page.
    /// </summary>
    public class ProveraVerzijePrograma : Form
    {
        private readonly string imePrograma;

        private System.ComponentModel.IContainer components;
        private Label labelVerzijaPrograma;
        private Label labelVerzijaBaze;
        private Label labelPoruka;
        private Button buttonOtvoriStranicu;
        private Button buttonZatvori;

        public ProveraVerzijePrograma(string imePrograma)
        {
            InitializeComponent();
            this.imePrograma = imePrograma;
            labelVerzijaPrograma.Text = "Verzija programa: " + ProveraStruktureBaze.TRENUTNA_VERZIJA;
        }

        /// <summary>
        /// Must be set before the form is shown, because the Load handler opens its connection with
        /// it.
        /// </summary>
        public string ConnectionString { get; set; }

        private void ProveraVerzijePrograma_Load(object sender, EventArgs e)
        {
            // Any failure or missing value leaves "nepoznata", so the dialog still opens without a
            // reachable database.
            string verzijaBaze = "nepoznata";
            try
            {
                using (MySqlConnection conn = new MySqlConnection(ConnectionString))
                using (MySqlCommand com = new MySqlCommand("SELECT Verzija_norrevex_schema FROM norrevex_schema.nova_baza", conn))
                {
                    conn.Open();
                    object rez = com.ExecuteScalar();
                    // ExecuteScalar gives null when no row comes back and DBNull when the column
                    // holds NULL.
                    if (rez != null && rez != DBNull.Value)
                        verzijaBaze = rez.ToString();
                }
            }
            catch
            {
                verzijaBaze = "nepoznata";
            }
            labelVerzijaBaze.Text = "Verzija baze: " + verzijaBaze;
        }

        private void buttonOtvoriStranicu_Click(object sender, EventArgs e)
        {
            Program.PozoviWebStranicu("http://" + Program.URLDramina);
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
            this.labelVerzijaPrograma = new System.Windows.Forms.Label();
            this.labelVerzijaBaze = new System.Windows.Forms.Label();
            this.labelPoruka = new System.Windows.Forms.Label();
            this.buttonOtvoriStranicu = new System.Windows.Forms.Button();
            this.buttonZatvori = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelVerzijaPrograma
            // 
            this.labelVerzijaPrograma.AutoSize = true;
            this.labelVerzijaPrograma.Location = new System.Drawing.Point(12, 12);
            this.labelVerzijaPrograma.Name = "labelVerzijaPrograma";
            this.labelVerzijaPrograma.Size = new System.Drawing.Size(90, 13);
            this.labelVerzijaPrograma.TabIndex = 0;
            this.labelVerzijaPrograma.Text = "Verzija programa:";
            // 
            // labelVerzijaBaze
            // 
            this.labelVerzijaBaze.AutoSize = true;
            this.labelVerzijaBaze.Location = new System.Drawing.Point(12, 32);
            this.labelVerzijaBaze.Name = "labelVerzijaBaze";
            this.labelVerzijaBaze.Size = new System.Drawing.Size(70, 13);
            this.labelVerzijaBaze.TabIndex = 1;
            this.labelVerzijaBaze.Text = "Verzija baze:";
            // 
            // labelPoruka
            // 
            this.labelPoruka.Location = new System.Drawing.Point(12, 56);
            this.labelPoruka.Name = "labelPoruka";
            this.labelPoruka.Size = new System.Drawing.Size(360, 48);
            this.labelPoruka.TabIndex = 2;
            this.labelPoruka.Text = "Baza podataka je novije verzije od programa. Da biste mogli da radite sa ovom bazom, " +
                "instalirajte noviju verziju programa sa stranice proizvođača.";
            // 
            // buttonOtvoriStranicu
            // 
            this.buttonOtvoriStranicu.Location = new System.Drawing.Point(166, 112);
            this.buttonOtvoriStranicu.Name = "buttonOtvoriStranicu";
            this.buttonOtvoriStranicu.Size = new System.Drawing.Size(110, 25);
            this.buttonOtvoriStranicu.TabIndex = 3;
            this.buttonOtvoriStranicu.Text = "Otvori stranicu";
            this.buttonOtvoriStranicu.UseVisualStyleBackColor = true;
            this.buttonOtvoriStranicu.Click += new System.EventHandler(this.buttonOtvoriStranicu_Click);
            // 
            // buttonZatvori
            // 
            this.buttonZatvori.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonZatvori.Location = new System.Drawing.Point(282, 112);
            this.buttonZatvori.Name = "buttonZatvori";
            this.buttonZatvori.Size = new System.Drawing.Size(90, 25);
            this.buttonZatvori.TabIndex = 4;
            this.buttonZatvori.Text = "Zatvori";
            this.buttonZatvori.UseVisualStyleBackColor = true;
            // 
            // ProveraVerzijePrograma
            // 
            this.AcceptButton = this.buttonOtvoriStranicu;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonZatvori;
            this.ClientSize = new System.Drawing.Size(384, 149);
            this.Controls.Add(this.buttonZatvori);
            this.Controls.Add(this.buttonOtvoriStranicu);
            this.Controls.Add(this.labelPoruka);
            this.Controls.Add(this.labelVerzijaBaze);
            this.Controls.Add(this.labelVerzijaPrograma);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProveraVerzijePrograma";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Provera verzije programa";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ProveraVerzijePrograma_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
