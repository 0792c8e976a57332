#region Usings

using System.Drawing;

#endregion Usings

namespace RMPCSharpMySql.Repromaterijal.Servis.Kontiranje
{
	public class Fakture : RMPCSharpMySql.Kontiranje.OsnovnaForma
	{
		private System.ComponentModel.IContainer components;

		public Fakture( string opis, ulong sifraMagacina, ulong sifraMagacina2, string ConnectionString ) : base( opis, sifraMagacina, sifraMagacina2, ConnectionString )
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(525, 439);
            // 
            // groupBox1
            // 
            this.groupBox1.Size = new System.Drawing.Size(502, 422);
            // 
            // comboBox1
            // 
            this.comboBox1.DisplayMember = "Naziv";
            this.comboBox1.ValueMember = "idSifrarnik";
            // 
            // textBox009p
            // 
            this.textBox009p.Location = new System.Drawing.Point(386, 263);
            // 
            // label009
            // 
            this.label009.Size = new System.Drawing.Size(242, 13);
            this.label009.Text = "Rabat :";
            // 
            // textBox009d
            // 
            this.textBox009d.Location = new System.Drawing.Point(261, 263);
            this.textBox009d.Text = "5791";
            // 
            // textBox008p
            // 
            this.textBox008p.Location = new System.Drawing.Point(386, 237);
            this.textBox008p.Text = "6122";
            // 
            // label008
            // 
            this.label008.Size = new System.Drawing.Size(242, 13);
            this.label008.Text = "Usluga u prometu na veliko :";
            // 
            // label007
            // 
            this.label007.Size = new System.Drawing.Size(242, 13);
            this.label007.Text = "Roba u prometu na veliko :";
            // 
            // textBox008d
            // 
            this.textBox008d.Location = new System.Drawing.Point(261, 237);
            // 
            // textBox007p
            // 
            this.textBox007p.Location = new System.Drawing.Point(386, 211);
            this.textBox007p.Text = "1320";
            // 
            // textBox007d
            // 
            this.textBox007d.Location = new System.Drawing.Point(261, 211);
            // 
            // label004
            // 
            this.label004.Size = new System.Drawing.Size(242, 13);
            this.label004.Text = "Obaveze za PDV po opštoj stopi (_visa_stopa_%) :";
            // 
            // textBox004p
            // 
            this.textBox004p.Location = new System.Drawing.Point(386, 133);
            this.textBox004p.Text = "4700";
            // 
            // textBox004d
            // 
            this.textBox004d.Location = new System.Drawing.Point(261, 133);
            // 
            // textBox006p
            // 
            this.textBox006p.Location = new System.Drawing.Point(386, 185);
            // 
            // label006
            // 
            this.label006.Size = new System.Drawing.Size(242, 13);
            this.label006.Text = "Nabavna vrednost prodate robe :";
            // 
            // label005
            // 
            this.label005.Size = new System.Drawing.Size(242, 13);
            this.label005.Text = "Obaveze za PDV po posebnoj stopi (_niza_stopa_%) :";
            // 
            // textBox006d
            // 
            this.textBox006d.Location = new System.Drawing.Point(261, 185);
            this.textBox006d.Text = "5011";
            // 
            // textBox005p
            // 
            this.textBox005p.Location = new System.Drawing.Point(386, 159);
            this.textBox005p.Text = "4710";
            // 
            // textBox005d
            // 
            this.textBox005d.Location = new System.Drawing.Point(261, 159);
            // 
            // textBox003p
            // 
            this.textBox003p.Location = new System.Drawing.Point(386, 107);
            this.textBox003p.Text = "6022";
            // 
            // textBox003d
            // 
            this.textBox003d.Location = new System.Drawing.Point(261, 107);
            // 
            // textBox002p
            // 
            this.textBox002p.Location = new System.Drawing.Point(386, 81);
            // 
            // textBox002d
            // 
            this.textBox002d.Location = new System.Drawing.Point(261, 81);
            this.textBox002d.Text = "203_";
            // 
            // label003
            // 
            this.label003.Size = new System.Drawing.Size(242, 13);
            this.label003.Text = "Prihodi od prodaje robe na domaćem tržištu :";
            // 
            // label001
            // 
            this.label001.Size = new System.Drawing.Size(242, 13);
            this.label001.Text = "Kupci u zemlji :";
            // 
            // textBox001d
            // 
            this.textBox001d.Location = new System.Drawing.Point(261, 55);
            this.textBox001d.Text = "202_";
            // 
            // labelPotrazuje
            // 
            this.labelPotrazuje.Location = new System.Drawing.Point(405, 22);
            // 
            // label002
            // 
            this.label002.Size = new System.Drawing.Size(242, 13);
            this.label002.Text = "Kupci u inostranstvu :";
            // 
            // labelDuguje
            // 
            this.labelDuguje.Location = new System.Drawing.Point(291, 22);
            // 
            // textBox001p
            // 
            this.textBox001p.Location = new System.Drawing.Point(386, 55);
            // 
            // textBox020p
            // 
            this.textBox020p.Location = new System.Drawing.Point(386, 549);
            this.textBox020p.Visible = false;
            // 
            // label020
            // 
            this.label020.Size = new System.Drawing.Size(242, 13);
            this.label020.Visible = false;
            // 
            // textBox020d
            // 
            this.textBox020d.Location = new System.Drawing.Point(261, 549);
            this.textBox020d.Visible = false;
            // 
            // textBox019p
            // 
            this.textBox019p.Location = new System.Drawing.Point(386, 523);
            this.textBox019p.Visible = false;
            // 
            // label019
            // 
            this.label019.Size = new System.Drawing.Size(242, 13);
            this.label019.Visible = false;
            // 
            // textBox019d
            // 
            this.textBox019d.Location = new System.Drawing.Point(261, 523);
            this.textBox019d.Visible = false;
            // 
            // textBox018p
            // 
            this.textBox018p.Location = new System.Drawing.Point(386, 497);
            this.textBox018p.Visible = false;
            // 
            // label018
            // 
            this.label018.Size = new System.Drawing.Size(242, 13);
            this.label018.Visible = false;
            // 
            // textBox018d
            // 
            this.textBox018d.Location = new System.Drawing.Point(261, 497);
            this.textBox018d.Visible = false;
            // 
            // textBox017p
            // 
            this.textBox017p.Location = new System.Drawing.Point(386, 471);
            this.textBox017p.Visible = false;
            // 
            // label017
            // 
            this.label017.Size = new System.Drawing.Size(242, 13);
            this.label017.Visible = false;
            // 
            // label016
            // 
            this.label016.Size = new System.Drawing.Size(242, 13);
            this.label016.Visible = false;
            // 
            // textBox017d
            // 
            this.textBox017d.Location = new System.Drawing.Point(261, 471);
            this.textBox017d.Visible = false;
            // 
            // textBox016p
            // 
            this.textBox016p.Location = new System.Drawing.Point(386, 445);
            this.textBox016p.Visible = false;
            // 
            // textBox016d
            // 
            this.textBox016d.Location = new System.Drawing.Point(261, 445);
            this.textBox016d.Visible = false;
            // 
            // label013
            // 
            this.label013.Size = new System.Drawing.Size(242, 13);
            this.label013.Text = "Obaveze za PDV po posebnoj stopi (_niza_stopa_%) - avans :";
            // 
            // textBox013p
            // 
            this.textBox013p.Location = new System.Drawing.Point(386, 367);
            this.textBox013p.Text = "-4710";
            // 
            // textBox013d
            // 
            this.textBox013d.Location = new System.Drawing.Point(261, 367);
            // 
            // textBox015p
            // 
            this.textBox015p.Location = new System.Drawing.Point(386, 419);
            this.textBox015p.Visible = false;
            // 
            // label015
            // 
            this.label015.Size = new System.Drawing.Size(242, 13);
            this.label015.Visible = false;
            // 
            // label014
            // 
            this.label014.Size = new System.Drawing.Size(242, 13);
            this.label014.Text = "Primljeni avansi - avans :";
            // 
            // textBox015d
            // 
            this.textBox015d.Location = new System.Drawing.Point(261, 419);
            this.textBox015d.Visible = false;
            // 
            // textBox014p
            // 
            this.textBox014p.Location = new System.Drawing.Point(386, 393);
            // 
            // textBox014d
            // 
            this.textBox014d.Location = new System.Drawing.Point(261, 393);
            this.textBox014d.Text = "430_";
            // 
            // textBox012p
            // 
            this.textBox012p.Location = new System.Drawing.Point(386, 341);
            this.textBox012p.Text = "-4700";
            // 
            // textBox012d
            // 
            this.textBox012d.Location = new System.Drawing.Point(261, 341);
            // 
            // textBox011p
            // 
            this.textBox011p.Location = new System.Drawing.Point(386, 315);
            this.textBox011p.Text = "203_";
            // 
            // textBox011d
            // 
            this.textBox011d.Location = new System.Drawing.Point(261, 315);
            // 
            // label012
            // 
            this.label012.Size = new System.Drawing.Size(242, 13);
            this.label012.Text = "Obaveze za PDV po opštoj stopi (_visa_stopa_%) - avans :";
            // 
            // label010
            // 
            this.label010.Size = new System.Drawing.Size(242, 13);
            this.label010.Text = "Kupci u zemlji - avans :";
            // 
            // textBox010d
            // 
            this.textBox010d.Location = new System.Drawing.Point(261, 289);
            // 
            // label011
            // 
            this.label011.Size = new System.Drawing.Size(242, 13);
            this.label011.Text = "Kupci u inostranstvu - avans :";
            // 
            // textBox010p
            // 
            this.textBox010p.Location = new System.Drawing.Point(386, 289);
            this.textBox010p.Text = "202_";
            // 
            // buttonSnimi
            // 
            this.buttonSnimi.Location = new System.Drawing.Point(357, 445);
            // 
            // buttonOdustani
            // 
            this.buttonOdustani.Location = new System.Drawing.Point(438, 445);
            // 
            // KontiranjeFakture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(525, 480);
            this.Name = "KontiranjeFakture";
            this.NaslovProzora = "Šema kontiranja veleprodajne fakture";
            this.Text = "Šema kontiranja veleprodajne fakture";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
	}
}
