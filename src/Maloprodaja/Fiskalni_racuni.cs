/*
 * Specializes the invoice form for fiscal receipts. It overrides the header marker, SQL filter,
 * partner-name expression and title that the base form uses to build its query and caption. It
 * also blocks the context menu on the daily-takings row and always prints the cash receipt report.
 */
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using RMPCSharpMySql.Veleprodaja;

namespace RMPCSharpMySql.Maloprodaja
{
	public class Fiskalni_racuni : Faktura
	{
		#region Konstruktori
		public Fiskalni_racuni()
			: base()
		{
		}
		public Fiskalni_racuni(UInt32 IDKalkulacije, UInt32 IDRobe)
			: base(IDKalkulacije, IDRobe)
		{
		}

		public Fiskalni_racuni(UInt32 IDKalkulacije, UInt32 IDRobe, UInt32 SifraMagacina, String ImeMagacina) :
			base(IDKalkulacije, IDRobe, SifraMagacina, ImeMagacina)
		{
		}
		#endregion

		#region Promenljive

		protected override string OZNAKA_U_ZAGLAVLJU
		{
			get
			{
				// Header marker "f", which is also embedded in Uslov_za_zaglavlje; the setter is
				// empty, so assignments have no effect.
				return "f";
			}

			set
			{
			}
		}

		protected override string Uslov_za_zaglavlje
		{
			get
			{
				// For example, with warehouse 3 this yields WHERE z.opis='f' AND idPoslovniPartner
				// >= 4 AND m.idMagacin=3, so partners with an id below 4 never appear.
				return String.Format("WHERE z.opis='{0}' AND idPoslovniPartner >= 4 AND m.idMagacin={1}", OZNAKA_U_ZAGLAVLJU, SifraMagacinaZaPrikaz);
			}

			set
			{
			}
		}

		protected override string Polje_naziva_posovnog_partnera
		{
			get
			{
				// Partner 4 is shown as DNEVNI PAZAR; the context-menu check compares against this
				// exact text, so both must stay identical.
				return "IF(p.idPoslovniPartner = 4, 'DNEVNI PAZAR', p.Naziv)";
			}

			set
			{
			}
		}

		protected override string kalkulisani_naslov
		{
			get
			{
				// When linked with advances, the form's current Text is reused as the prefix
				// instead of the fixed caption.
				return ((povezivanjeSaAvansima ? (Text + "     ") : "Fiskalni računi     ") + ImeMagacinaZaPrikaz);
			}

			set
			{
			}
		}

		#endregion
		#region Dogadjaji

		protected override void KalkulacijaFaktura_Load(object sender, EventArgs e)
		{
			// Called before the base load handler, so whatever it configures is already in place
			// when base loading runs.
			podesi_za_fiskalne_racune();
			base.KalkulacijaFaktura_Load(sender, e);
		}

		protected override void contextMenuStrip2_Opening(object sender, CancelEventArgs e)
		{
			base.contextMenuStrip2_Opening(sender, e);
			// No context menu opens for the daily takings row; if no row is current the base
			// decision is kept.
			if (dataGridView1.CurrentRow != null)
				e.Cancel = Convert.ToString(dataGridView1.CurrentRow.Cells["Kupac"].Value).Equals("DNEVNI PAZAR");
		}

		#endregion

		#region Metode
		protected override ReportDocument Dokument_stampe(bool saRabatom)
		{
			// The saRabatom flag is ignored; the same report is returned in every case.
			return new global::RMPCSharpMySql.Stampe.Fiskalni_racuni.Gotovinski_racun();
		}
		#endregion

		#region Inicijalizacija komponenti

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		#endregion

		#region Dispose

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
