/*
 * Sets up an OsnovnaForma for the UnosaDnevnogPazara scheme. InitializeComponent hides rows 017 to
 * 020 and binds comboBox1 to Naziv and idSifrarnik. It sizes panel1 to 489 pixels high, with
 * buttonSnimi and buttonOdustani at y 495.
 */
using System.Windows.Forms;
using RMPCSharpMySql.Kontiranje;
using RMPCSharpMySql.Properties;

namespace RMPCSharpMySql.Maloprodaja.Kontiranje
{
    public class UnosaDnevnogPazara : OsnovnaForma
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The base constructor runs first; InitializeComponent then hides rows and moves the
        /// buttons on the inherited controls.
        /// </summary>
        public UnosaDnevnogPazara(string opis, ulong sifraMagacina, ulong sifraMagacina2, string ConnectionString)
            : base(opis, sifraMagacina, sifraMagacina2, ConnectionString)
        {
            InitializeComponent();
        }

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
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(475, 489);
            // 
            // groupBox1
            // 
            this.groupBox1.Size = new System.Drawing.Size(452, 474);
            // 
            // comboBox1
            // 
            this.comboBox1.DisplayMember = "Naziv";
            this.comboBox1.ValueMember = "idSifrarnik";
            // 
            // textBox020p
            // 
            this.textBox020p.Visible = false;
            // 
            // label020
            // 
            this.label020.Visible = false;
            // 
            // textBox020d
            // 
            this.textBox020d.Visible = false;
            // 
            // textBox019p
            // 
            this.textBox019p.Visible = false;
            // 
            // label019
            // 
            this.label019.Visible = false;
            // 
            // textBox019d
            // 
            this.textBox019d.Visible = false;
            // 
            // textBox018p
            // 
            this.textBox018p.Visible = false;
            // 
            // label018
            // 
            this.label018.Visible = false;
            // 
            // textBox018d
            // 
            this.textBox018d.Visible = false;
            // 
            // textBox017p
            // 
            this.textBox017p.Visible = false;
            // 
            // label017
            // 
            this.label017.Visible = false;
            // 
            // textBox017d
            // 
            this.textBox017d.Visible = false;
            // 
            // buttonSnimi
            // 
            this.buttonSnimi.Location = new System.Drawing.Point(307, 495);
            // 
            // buttonOdustani
            // 
            this.buttonOdustani.Location = new System.Drawing.Point(388, 495);
            // 
            // KontiranjeUnosaDnevnogPazara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(475, 530);
            this.Name = "KontiranjeUnosaDnevnogPazara";
            NaslovProzora = "Šema kontiranja MP unosa dnevnog pazara";
            this.Text = "Šema kontiranja MP unosa dnevnog pazara";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
