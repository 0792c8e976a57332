/*
 * Fits the shared kontiranje form to rows 001 through 014 and hides rows 015 to 020. Several kept
 * rows get preset account text, including the minus-prefixed entries in rows 012 and 013.
 */
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

// vp
/// <summary>
/// Sema kontiranja Kalkulacije
/// </summary>

namespace RMPCSharpMySql.Veleprodaja.Kontiranje
{
    public class Kalkulacije : RMPCSharpMySql.Kontiranje.OsnovnaForma
    {
        private System.ComponentModel.IContainer components;

        public Kalkulacije(string opis, UInt64 sifraMagacina, UInt64 sifraMagacina2, string ConnectionString) : base(opis, sifraMagacina, sifraMagacina2, ConnectionString)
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
        /// The panel is cut to 439 high, and the buttons go at y 445, six pixels below it, within a
        /// 480-high client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(475, 439);
            // 
            // groupBox1
            // 
            this.groupBox1.Size = new System.Drawing.Size(452, 422);
            // 
            // comboBox1
            // 
            this.comboBox1.DisplayMember = "Naziv";
            this.comboBox1.ValueMember = "idSifrarnik";

            // 
            // textBox009d
            // 
            this.textBox009d.Text = "2780";
            // 
            // textBox008d
            // 
            this.textBox008d.Text = "2750";
            // 
            // textBox007d
            // 
            this.textBox007d.Text = "2740";
            // 
            // textBox004p
            // 
            this.textBox004p.Text = "434_";
            // 
            // textBox006d
            // 
            this.textBox006d.Text = "2710";
            // 
            // textBox005d
            // 
            this.textBox005d.Text = "2700";
            // 
            // textBox002p
            // 
            this.textBox002p.Text = "1329";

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
            this.label013.Text = "PDV po posebnoj stopi (_niza_stopa_%) - avans :";
            // 
            // textBox013d
            // 
            this.textBox013d.Text = "-2710";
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
            this.label014.Text = "Dati avansi - avans :";
            // 
            // textBox015d
            //
            this.textBox015d.Visible = false;
            // 
            // textBox014p
            // 
            this.textBox014p.Text = "150_";
            // 
            // textBox012d
            // 
            this.textBox012d.Text = "-2700";
            // 
            // textBox011d
            // 
            this.textBox011d.Text = "434_";
            // 
            // label012
            // 
            this.label012.Text = "PDV po opštoj stopi (_visa_stopa_%) - avans :";
            // 
            // label010
            //
            this.label010.Text = "Dobavljači u zemlji - avans :";
            // 
            // textBox010d
            //
            this.textBox010d.Text = "433_";
            // 
            // label011
            // 
            this.label011.Text = "Dobavljači u inostranstvu - avans :";
            // 
            // buttonSnimi
            // 
            this.buttonSnimi.Location = new System.Drawing.Point(307, 445);
            // 
            // buttonOdustani
            // 
            this.buttonOdustani.Location = new System.Drawing.Point(388, 445);
            // 
            // KontiranjeKalkulacije
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(475, 480);
            this.Name = "KontiranjeKalkulacije";
            this.NaslovProzora = "Šema kontiranja VP kalkulacije";
            this.Text = "Šema kontiranja VP kalkulacije";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
