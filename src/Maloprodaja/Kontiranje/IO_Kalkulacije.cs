/*
 * Adapts OsnovnaForma for posting retail calculations. After the base constructor runs,
 * InitializeComponent shrinks the panel, labels and fills rows 001 through 004, and hides rows 005
 * through 020.
 */
using System.Windows.Forms;
using System.Drawing;
namespace RMPCSharpMySql.Maloprodaja.Kontiranje
{
	/// <summary>
	/// Summary description for Kontiranje_IO_Kalkulacije.
	/// </summary>
	public class IO_Kalkulacije : RMPCSharpMySql.Kontiranje.OsnovnaForma
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Hidden rows 005d to 009d and 010p still receive default texts, so those values stay on
		/// controls the user never sees.
		/// </summary>
		public IO_Kalkulacije(string opis,ulong sifraMagacina, ulong sifraMagacina2, string ConnectionString)
			:base(opis,sifraMagacina,sifraMagacina2,ConnectionString)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
			this.panel1.Size = new System.Drawing.Size(500, 178);
			// 
			// groupBox1
			// 
			this.groupBox1.Size = new System.Drawing.Size(477, 161);
			// 
			// comboBox1
			// 
			this.comboBox1.DisplayMember = "Naziv";
			this.comboBox1.ValueMember = "idSifrarnik";
			// 
			// textBox009p
			// 
			this.textBox009p.Location = new System.Drawing.Point(361, 263);
			this.textBox009p.Visible = false;
			// 
			// label009
			// 
			this.label009.Size = new System.Drawing.Size(217, 13);
			this.label009.Visible = false;
			// 
			// textBox009d
			// 
			this.textBox009d.Location = new System.Drawing.Point(236, 263);
			this.textBox009d.Text = "2780";
			this.textBox009d.Visible = false;
			// 
			// textBox008p
			// 
			this.textBox008p.Location = new System.Drawing.Point(361, 237);
			this.textBox008p.Visible = false;
			// 
			// label008
			// 
			this.label008.Size = new System.Drawing.Size(217, 13);
			this.label008.Visible = false;
			// 
			// label007
			// 
			this.label007.Size = new System.Drawing.Size(217, 13);
			this.label007.Visible = false;
			// 
			// textBox008d
			// 
			this.textBox008d.Location = new System.Drawing.Point(236, 237);
			this.textBox008d.Text = "2750";
			this.textBox008d.Visible = false;
			// 
			// textBox007p
			// 
			this.textBox007p.Location = new System.Drawing.Point(361, 211);
			this.textBox007p.Visible = false;
			// 
			// textBox007d
			// 
			this.textBox007d.Location = new System.Drawing.Point(236, 211);
			this.textBox007d.Text = "2740";
			this.textBox007d.Visible = false;
			// 
			// label004
			// 
			this.label004.Size = new System.Drawing.Size(217, 13);
			this.label004.Text = "Ukalk. razlika u ceni robe u prom. na malo :";
			// 
			// textBox004p
			// 
			this.textBox004p.Location = new System.Drawing.Point(361, 133);
			this.textBox004p.Text = "1349";
			// 
			// textBox004d
			// 
			this.textBox004d.Location = new System.Drawing.Point(236, 133);
			// 
			// textBox006p
			// 
			this.textBox006p.Location = new System.Drawing.Point(361, 185);
			this.textBox006p.Visible = false;
			// 
			// label006
			// 
			this.label006.Size = new System.Drawing.Size(217, 13);
			this.label006.Visible = false;
			// 
			// label005
			// 
			this.label005.Size = new System.Drawing.Size(217, 13);
			this.label005.Visible = false;
			// 
			// textBox006d
			// 
			this.textBox006d.Location = new System.Drawing.Point(236, 185);
			this.textBox006d.Text = "2710";
			this.textBox006d.Visible = false;
			// 
			// textBox005p
			// 
			this.textBox005p.Location = new System.Drawing.Point(361, 159);
			this.textBox005p.Visible = false;
			// 
			// textBox005d
			// 
			this.textBox005d.Location = new System.Drawing.Point(236, 159);
			this.textBox005d.Text = "2700";
			this.textBox005d.Visible = false;
			// 
			// textBox003p
			// 
			this.textBox003p.Location = new System.Drawing.Point(361, 107);
			this.textBox003p.Text = "1344";
			// 
			// textBox003d
			// 
			this.textBox003d.Location = new System.Drawing.Point(236, 107);
			// 
			// textBox002p
			// 
			this.textBox002p.Location = new System.Drawing.Point(361, 81);
			// 
			// textBox002d
			// 
			this.textBox002d.Location = new System.Drawing.Point(236, 81);
			this.textBox002d.Text = "-1320";
			// 
			// label003
			// 
			this.label003.Size = new System.Drawing.Size(217, 13);
			this.label003.Text = "Ukalk. porez na promet u prometu na malo :";
			// 
			// label001
			// 
			this.label001.Size = new System.Drawing.Size(217, 13);
			this.label001.Text = "Roba u prometu na malo :";
			// 
			// textBox001d
			// 
			this.textBox001d.Location = new System.Drawing.Point(236, 55);
			this.textBox001d.Text = "1340";
			// 
			// labelPotrazuje
			// 
			this.labelPotrazuje.Location = new System.Drawing.Point(380, 22);
			// 
			// label002
			// 
			this.label002.Size = new System.Drawing.Size(217, 13);
			this.label002.Text = "Roba u prometu na veliko :";
			// 
			// labelDuguje
			// 
			this.labelDuguje.Location = new System.Drawing.Point(266, 22);
			// 
			// textBox001p
			// 
			this.textBox001p.Location = new System.Drawing.Point(361, 55);
			// 
			// textBox020p
			// 
			this.textBox020p.Location = new System.Drawing.Point(361, 549);
			this.textBox020p.Visible = false;
			// 
			// label020
			// 
			this.label020.Size = new System.Drawing.Size(217, 13);
			this.label020.Visible = false;
			// 
			// textBox020d
			// 
			this.textBox020d.Location = new System.Drawing.Point(236, 549);
			this.textBox020d.Visible = false;
			// 
			// textBox019p
			// 
			this.textBox019p.Location = new System.Drawing.Point(361, 523);
			this.textBox019p.Visible = false;
			// 
			// label019
			// 
			this.label019.Size = new System.Drawing.Size(217, 13);
			this.label019.Visible = false;
			// 
			// textBox019d
			// 
			this.textBox019d.Location = new System.Drawing.Point(236, 523);
			this.textBox019d.Visible = false;
			// 
			// textBox018p
			// 
			this.textBox018p.Location = new System.Drawing.Point(361, 497);
			this.textBox018p.Visible = false;
			// 
			// label018
			// 
			this.label018.Size = new System.Drawing.Size(217, 13);
			this.label018.Visible = false;
			// 
			// textBox018d
			// 
			this.textBox018d.Location = new System.Drawing.Point(236, 497);
			this.textBox018d.Visible = false;
			// 
			// textBox017p
			// 
			this.textBox017p.Location = new System.Drawing.Point(361, 471);
			this.textBox017p.Visible = false;
			// 
			// label017
			// 
			this.label017.Size = new System.Drawing.Size(217, 13);
			this.label017.Visible = false;
			// 
			// label016
			// 
			this.label016.Size = new System.Drawing.Size(217, 13);
			this.label016.Visible = false;
			// 
			// textBox017d
			// 
			this.textBox017d.Location = new System.Drawing.Point(236, 471);
			this.textBox017d.Visible = false;
			// 
			// textBox016p
			// 
			this.textBox016p.Location = new System.Drawing.Point(361, 445);
			this.textBox016p.Visible = false;
			// 
			// textBox016d
			// 
			this.textBox016d.Location = new System.Drawing.Point(236, 445);
			this.textBox016d.Visible = false;
			// 
			// label013
			// 
			this.label013.Size = new System.Drawing.Size(217, 13);
			this.label013.Visible = false;
			// 
			// textBox013p
			// 
			this.textBox013p.Location = new System.Drawing.Point(361, 367);
			this.textBox013p.Visible = false;
			// 
			// textBox013d
			// 
			this.textBox013d.Location = new System.Drawing.Point(236, 367);
			this.textBox013d.Visible = false;
			// 
			// textBox015p
			// 
			this.textBox015p.Location = new System.Drawing.Point(361, 419);
			this.textBox015p.Visible = false;
			// 
			// label015
			// 
			this.label015.Size = new System.Drawing.Size(217, 13);
			this.label015.Visible = false;
			// 
			// label014
			// 
			this.label014.Size = new System.Drawing.Size(217, 13);
			this.label014.Visible = false;
			// 
			// textBox015d
			// 
			this.textBox015d.Location = new System.Drawing.Point(236, 419);
			this.textBox015d.Visible = false;
			// 
			// textBox014p
			// 
			this.textBox014p.Location = new System.Drawing.Point(361, 393);
			this.textBox014p.Visible = false;
			// 
			// textBox014d
			// 
			this.textBox014d.Location = new System.Drawing.Point(236, 393);
			this.textBox014d.Visible = false;
			// 
			// textBox012p
			// 
			this.textBox012p.Location = new System.Drawing.Point(361, 341);
			this.textBox012p.Visible = false;
			// 
			// textBox012d
			// 
			this.textBox012d.Location = new System.Drawing.Point(236, 341);
			this.textBox012d.Visible = false;
			// 
			// textBox011p
			// 
			this.textBox011p.Location = new System.Drawing.Point(361, 315);
			this.textBox011p.Visible = false;
			// 
			// textBox011d
			// 
			this.textBox011d.Location = new System.Drawing.Point(236, 315);
			this.textBox011d.Visible = false;
			// 
			// label012
			// 
			this.label012.Size = new System.Drawing.Size(217, 13);
			this.label012.Visible = false;
			// 
			// label010
			// 
			this.label010.Size = new System.Drawing.Size(217, 13);
			this.label010.Text = "Roba u prometu na malo :";
			this.label010.Visible = false;
			// 
			// textBox010d
			// 
			this.textBox010d.Location = new System.Drawing.Point(236, 289);
			this.textBox010d.Visible = false;
			// 
			// label011
			// 
			this.label011.Size = new System.Drawing.Size(217, 13);
			this.label011.Visible = false;
			// 
			// textBox010p
			// 
			this.textBox010p.Location = new System.Drawing.Point(361, 289);
			this.textBox010p.Text = "1344";
			this.textBox010p.Visible = false;
			// 
			// buttonSnimi
			// 
			this.buttonSnimi.Location = new System.Drawing.Point(332, 184);
			// 
			// buttonOdustani
			// 
			this.buttonOdustani.Location = new System.Drawing.Point(413, 184);
			// 
			// Kontiranje_IO_Kalkulacije
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(500, 219);
			this.Name = "Kontiranje_IO_Kalkulacije";
			this.NaslovProzora = "Šema kontiranja maloprodajne kalkulacije";
			this.Text = "Šema kontiranja maloprodajne kalkulacije";
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
