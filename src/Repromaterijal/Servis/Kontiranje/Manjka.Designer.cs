#region Usings

using System.Drawing;

#endregion Usings

namespace RMPCSharpMySql.Repromaterijal.Servis.Kontiranje
{
	public class Manjka : RMPCSharpMySql.Kontiranje.OsnovnaForma
	{
		private System.ComponentModel.IContainer components;

		public Manjka( string opis, ulong sifraMagacina, ulong sifraMagacina2, string ConnectionString ) : base( opis, sifraMagacina, sifraMagacina2, ConnectionString )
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
            // KontiranjeManjka
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(475, 630);
            this.Name = "KontiranjeManjka";
            this.NaslovProzora = "Šema kontiranja VP manjka";
            this.Text = "Šema kontiranja VP manjka";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
