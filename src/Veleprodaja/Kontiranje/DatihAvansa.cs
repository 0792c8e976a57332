/*
 * Trims the shared kontiranje form to a six-row layout. Rows 007 to 020 are hidden, and rows 001
 * to 006 stay visible with new labels or preset account text.
 */
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

// vp
/// <summary>
/// Sema kontiranja Datih Avansa
/// </summary>

namespace RMPCSharpMySql.Veleprodaja.Kontiranje
{
    public class DatihAvansa : RMPCSharpMySql.Kontiranje.OsnovnaForma
    {
        private System.ComponentModel.IContainer components;

        public DatihAvansa(string opis, UInt64 sifraMagacina, UInt64 sifraMagacina2, string ConnectionString) : base(opis, sifraMagacina, sifraMagacina2, ConnectionString)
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
        /// <summary>
        /// The panel is cut to 229 high. The buttons sit at y 235, six pixels below it, inside a
        /// 270-high client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(475, 229);
            // 
            // groupBox1
            // 
            this.groupBox1.Size = new System.Drawing.Size(452, 214);
            // 
            // comboBox1
            // 
            this.comboBox1.DisplayMember = "Naziv";
            this.comboBox1.ValueMember = "idSifrarnik";
            // 
            // textBox009p
            // 
            this.textBox009p.Visible = false;
            // 
            // label009
            // 
            this.label009.Visible = false;
            // 
            // textBox009d
            // 
            this.textBox009d.Visible = false;
            // 
            // textBox008p
            // 
            this.textBox008p.Visible = false;
            // 
            // label008
            // 
            this.label008.Visible = false;
            // 
            // label007
            // 
            this.label007.Visible = false;
            // 
            // textBox008d
            // 
            this.textBox008d.Visible = false;
            // 
            // textBox007p
            // 
            this.textBox007p.Visible = false;
            // 
            // textBox007d
            //
            this.textBox007d.Visible = false;
            // 
            // label004
            //  
            this.label004.Text="Iznos PDV-a plaćenog avansa :";

            // 
            // textBox004p
            // 
            this.textBox004p.Text = "150_";
            // 
            // textBox006d
            // 
            this.textBox006d.Text = "2730";

            // 
            // textBox005d
            // 
            this.textBox005d.Text = "2720";
            // 
            // textBox003p
            //
            this.textBox003p.Text="";

            // 
            // textBox003d
            //
            this.textBox003d.Text = "150_";
            // 
            // textBox002d
            //
            this.textBox002d.Text = "-434_";
            // 
            // label003
            //
            this.label003.Text="Isplaćeni avans dobavljaču :";

            // 
            // label001
            //
            this.label001.Text="Dobavljači u zemlji :";

            // 
            // textBox001d
            //
            this.textBox001d.Text = "-433_";
            // 
            // label002
            //
            this.label002.Text="Dobavljači u inostranstvu :";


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
            // label016
            // 
            this.label016.Visible = false;
            // 
            // textBox017d
            // 
            this.textBox017d.Visible = false;
            // 
            // textBox016p
            // 
            this.textBox016p.Visible = false;
            // 
            // textBox016d
            // 
            this.textBox016d.Visible = false;
            // 
            // label013
            // 
            this.label013.Visible = false;
            // 
            // textBox013p
            // 
            this.textBox013p.Visible = false;
            // 
            // textBox013d
            //
            this.textBox013d.Visible = false;
            // 
            // textBox015p
            // 
            this.textBox015p.Visible = false;
            // 
            // label015
            // 
            this.label015.Visible = false;
            // 
            // label014
            // 
            this.label014.Visible = false;
            // 
            // textBox015d
            // 
            this.textBox015d.Visible = false;
            // 
            // textBox014p
            // 
            this.textBox014p.Visible = false;
            // 
            // textBox014d
            // 
            this.textBox014d.Visible = false;
            // 
            // textBox012p
            // 
            this.textBox012p.Visible = false;
            // 
            // textBox012d
            // 
            this.textBox012d.Visible = false;
            // 
            // textBox011p
            // 
            this.textBox011p.Visible = false;
            // 
            // textBox011d
            // 
            this.textBox011d.Visible = false;
            // 
            // label012
            // 
            this.label012.Visible = false;
            // 
            // label010
            // 
            this.label010.Visible = false;
            // 
            // textBox010d
            // 
            this.textBox010d.Visible = false;
            // 
            // label011
            // 
            this.label011.Visible = false;
            // 
            // textBox010p
            // 
            this.textBox010p.Visible = false;
            // 
            // buttonSnimi
            // 
            this.buttonSnimi.Location = new System.Drawing.Point(307, 235);
            // 
            // buttonOdustani
            // 
            this.buttonOdustani.Location = new System.Drawing.Point(388, 235);
            // 
            // KontiranjeDatihAvansa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(475, 270);
            this.Name = "KontiranjeDatihAvansa";
            this.NaslovProzora = "Šema kontiranja VP datih avansa";
            this.Text = "Šema kontiranja VP datih avansa";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
