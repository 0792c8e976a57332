#region Usings

using System.Drawing;
using System.Windows.Forms;

#endregion Usings

namespace RMPCSharpMySql.Repromaterijal.Servis.Kontiranje
{
	public class PocetnogStanja : RMPCSharpMySql.Kontiranje.OsnovnaForma
	{
		private System.ComponentModel.IContainer components;

		public PocetnogStanja( string opis, ulong sifraMagacina, ulong sifraMagacina2, string ConnectionString ) : base( opis, sifraMagacina, sifraMagacina2, ConnectionString )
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

		private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(475, 307);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.Size = new System.Drawing.Size(452, 292);
            // 
            // comboBox1
            // 
            this.comboBox1.DisplayMember = "Naziv";
            this.comboBox1.ValueMember = "idSifrarnik";
            // 
            // textBox009d
            // 
            this.textBox009d.Text = "278";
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
            this.buttonSnimi.Location = new System.Drawing.Point(307, 313);
            // 
            // buttonOdustani
            // 
            this.buttonOdustani.Location = new System.Drawing.Point(388, 313);
            // 
            // KontiranjePocetnogStanja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(475, 348);
            this.Name = "KontiranjePocetnogStanja";
            this.NaslovProzora = "Šema kontiranja VP početnog stanja";
            this.Text = "Šema kontiranja VP početnog stanja";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
	}
}
