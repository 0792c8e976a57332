/*
 * Sets up an OsnovnaForma for the Kalkulacije scheme. InitializeComponent binds comboBox1 to
 * display Naziv and yield idSifrarnik, and prefills some d and p boxes. It keeps rows 001 to 010
 * at 26-pixel steps from y 55 to 289 and hides rows 011 to 020.
 */
using System.Windows.Forms;
using RMPCSharpMySql.Kontiranje;
using RMPCSharpMySql.Properties;

namespace RMPCSharpMySql.Maloprodaja.Kontiranje
{
    public class Kalkulacije : OsnovnaForma
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The base constructor runs first, so InitializeComponent then adjusts the inherited
        /// controls and its settings apply last.
        /// </summary>
        public Kalkulacije(string opis, ulong sifraMagacina, ulong sifraMagacina2, string ConnectionString)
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
            this.panel1.Size = new System.Drawing.Size(499, 334);
            // 
            // groupBox1
            // 
            this.groupBox1.Size = new System.Drawing.Size(476, 317);
            // 
            // comboBox1
            // 
            this.comboBox1.DisplayMember = "Naziv";
            this.comboBox1.ValueMember = "idSifrarnik";
            // 
            // textBox009p
            // 
            this.textBox009p.Location = new System.Drawing.Point(360, 263);
            // 
            // label009
            // 
            this.label009.Size = new System.Drawing.Size(216, 13);
            // 
            // textBox009d
            // 
            this.textBox009d.Location = new System.Drawing.Point(235, 263);
            this.textBox009d.Text = "2780";
            // 
            // textBox008p
            // 
            this.textBox008p.Location = new System.Drawing.Point(360, 237);
            // 
            // label008
            // 
            this.label008.Size = new System.Drawing.Size(216, 13);
            // 
            // label007
            // 
            this.label007.Size = new System.Drawing.Size(216, 13);
            // 
            // textBox008d
            // 
            this.textBox008d.Location = new System.Drawing.Point(235, 237);
            this.textBox008d.Text = "2750";
            // 
            // textBox007p
            // 
            this.textBox007p.Location = new System.Drawing.Point(360, 211);
            // 
            // textBox007d
            // 
            this.textBox007d.Location = new System.Drawing.Point(235, 211);
            this.textBox007d.Text = "2740";
            // 
            // label004
            // 
            this.label004.Size = new System.Drawing.Size(216, 13);
            // 
            // textBox004p
            // 
            this.textBox004p.Location = new System.Drawing.Point(360, 133);
            this.textBox004p.Text = "434_";
            // 
            // textBox004d
            // 
            this.textBox004d.Location = new System.Drawing.Point(235, 133);
            // 
            // textBox006p
            // 
            this.textBox006p.Location = new System.Drawing.Point(360, 185);
            // 
            // label006
            // 
            this.label006.Size = new System.Drawing.Size(216, 13);
            // 
            // label005
            // 
            this.label005.Size = new System.Drawing.Size(216, 13);
            // 
            // textBox006d
            // 
            this.textBox006d.Location = new System.Drawing.Point(235, 185);
            this.textBox006d.Text = "2710";
            // 
            // textBox005p
            // 
            this.textBox005p.Location = new System.Drawing.Point(360, 159);
            // 
            // textBox005d
            // 
            this.textBox005d.Location = new System.Drawing.Point(235, 159);
            this.textBox005d.Text = "2700";
            // 
            // textBox003p
            // 
            this.textBox003p.Location = new System.Drawing.Point(360, 107);
            // 
            // textBox003d
            // 
            this.textBox003d.Location = new System.Drawing.Point(235, 107);
            // 
            // textBox002p
            // 
            this.textBox002p.Location = new System.Drawing.Point(360, 81);
            this.textBox002p.Text = "1349";
            // 
            // textBox002d
            // 
            this.textBox002d.Location = new System.Drawing.Point(235, 81);
            // 
            // label003
            // 
            this.label003.Size = new System.Drawing.Size(216, 13);
            // 
            // label001
            // 
            this.label001.Size = new System.Drawing.Size(216, 13);
            // 
            // textBox001d
            // 
            this.textBox001d.Location = new System.Drawing.Point(235, 55);
            this.textBox001d.Text = "1340";
            // 
            // labelPotrazuje
            // 
            this.labelPotrazuje.Location = new System.Drawing.Point(379, 22);
            // 
            // label002
            // 
            this.label002.Size = new System.Drawing.Size(216, 13);
            // 
            // labelDuguje
            // 
            this.labelDuguje.Location = new System.Drawing.Point(265, 22);
            // 
            // textBox001p
            // 
            this.textBox001p.Location = new System.Drawing.Point(360, 55);
            // 
            // textBox020p
            // 
            this.textBox020p.Location = new System.Drawing.Point(360, 549);
            this.textBox020p.Visible = false;
            // 
            // label020
            // 
            this.label020.Size = new System.Drawing.Size(216, 13);
            this.label020.Visible = false;
            // 
            // textBox020d
            // 
            this.textBox020d.Location = new System.Drawing.Point(235, 549);
            this.textBox020d.Visible = false;
            // 
            // textBox019p
            // 
            this.textBox019p.Location = new System.Drawing.Point(360, 523);
            this.textBox019p.Visible = false;
            // 
            // label019
            // 
            this.label019.Size = new System.Drawing.Size(216, 13);
            this.label019.Visible = false;
            // 
            // textBox019d
            // 
            this.textBox019d.Location = new System.Drawing.Point(235, 523);
            this.textBox019d.Visible = false;
            // 
            // textBox018p
            // 
            this.textBox018p.Location = new System.Drawing.Point(360, 497);
            this.textBox018p.Visible = false;
            // 
            // label018
            // 
            this.label018.Size = new System.Drawing.Size(216, 13);
            this.label018.Visible = false;
            // 
            // textBox018d
            // 
            this.textBox018d.Location = new System.Drawing.Point(235, 497);
            this.textBox018d.Visible = false;
            // 
            // textBox017p
            // 
            this.textBox017p.Location = new System.Drawing.Point(360, 471);
            this.textBox017p.Visible = false;
            // 
            // label017
            // 
            this.label017.Size = new System.Drawing.Size(216, 13);
            this.label017.Visible = false;
            // 
            // label016
            // 
            this.label016.Size = new System.Drawing.Size(216, 13);
            this.label016.Visible = false;
            // 
            // textBox017d
            // 
            this.textBox017d.Location = new System.Drawing.Point(235, 471);
            this.textBox017d.Visible = false;
            // 
            // textBox016p
            // 
            this.textBox016p.Location = new System.Drawing.Point(360, 445);
            this.textBox016p.Visible = false;
            // 
            // textBox016d
            // 
            this.textBox016d.Location = new System.Drawing.Point(235, 445);
            this.textBox016d.Visible = false;
            // 
            // label013
            // 
            this.label013.Size = new System.Drawing.Size(216, 13);
            this.label013.Visible = false;
            // 
            // textBox013p
            // 
            this.textBox013p.Location = new System.Drawing.Point(360, 367);
            this.textBox013p.Visible = false;
            // 
            // textBox013d
            // 
            this.textBox013d.Location = new System.Drawing.Point(235, 367);
            this.textBox013d.Visible = false;
            // 
            // textBox015p
            // 
            this.textBox015p.Location = new System.Drawing.Point(360, 419);
            this.textBox015p.Visible = false;
            // 
            // label015
            // 
            this.label015.Size = new System.Drawing.Size(216, 13);
            this.label015.Visible = false;
            // 
            // label014
            // 
            this.label014.Size = new System.Drawing.Size(216, 13);
            this.label014.Visible = false;
            // 
            // textBox015d
            // 
            this.textBox015d.Location = new System.Drawing.Point(235, 419);
            this.textBox015d.Visible = false;
            // 
            // textBox014p
            // 
            this.textBox014p.Location = new System.Drawing.Point(360, 393);
            this.textBox014p.Visible = false;
            // 
            // textBox014d
            // 
            this.textBox014d.Location = new System.Drawing.Point(235, 393);
            this.textBox014d.Visible = false;
            // 
            // textBox012p
            // 
            this.textBox012p.Location = new System.Drawing.Point(360, 341);
            this.textBox012p.Visible = false;
            // 
            // textBox012d
            // 
            this.textBox012d.Location = new System.Drawing.Point(235, 341);
            this.textBox012d.Visible = false;
            // 
            // textBox011p
            // 
            this.textBox011p.Location = new System.Drawing.Point(360, 315);
            this.textBox011p.Visible = false;
            // 
            // textBox011d
            // 
            this.textBox011d.Location = new System.Drawing.Point(235, 315);
            this.textBox011d.Visible = false;
            // 
            // label012
            // 
            this.label012.Size = new System.Drawing.Size(216, 13);
            this.label012.Visible = false;
            // 
            // label010
            // 
            this.label010.Size = new System.Drawing.Size(216, 13);
            this.label010.Text = "Ukalk. porez na promet u prometu na malo :";
            // 
            // textBox010d
            // 
            this.textBox010d.Location = new System.Drawing.Point(235, 289);
            // 
            // label011
            // 
            this.label011.Size = new System.Drawing.Size(216, 13);
            this.label011.Visible = false;
            // 
            // textBox010p
            // 
            this.textBox010p.Location = new System.Drawing.Point(360, 289);
            this.textBox010p.Text = "1344";
            // 
            // buttonSnimi
            // 
            this.buttonSnimi.Location = new System.Drawing.Point(331, 340);
            // 
            // buttonOdustani
            // 
            this.buttonOdustani.Location = new System.Drawing.Point(412, 340);
            // 
            // KontiranjeKalkulacije
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(499, 375);
            this.Name = "KontiranjeKalkulacije";
            NaslovProzora = "Šema kontiranja maloprodajne kalkulacije";
            this.Text = "Šema kontiranja maloprodajne kalkulacije";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
