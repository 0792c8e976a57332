/*
 * Shows a dialog where the user picks one date on a calendar, sets quantity checkboxes and types a
 * note, then exposes these as properties for the caller to read after the OK or Cancel button
 * closes it.
 */
using System;
using System.Windows.Forms;

namespace RMPCSharpMySql.Repromaterijal.Izvestaji
{	
	public partial class PopisMaterijalaPitajDatum : Form
	{
		public PopisMaterijalaPitajDatum()
		{
			InitializeComponent();
		}
		
		void PopisRobePitajDatum_Load(object sender, EventArgs e)
		{
			// This runs on Load, so a Datum assigned before the dialog is shown is replaced by
			// Program.DatumKnjizenja.
			monthCalendarDatum.SelectionStart = monthCalendarDatum.SelectionEnd = Program.DatumKnjizenja;
		}

		#region Properties

		public DateTime Datum
		{
			get { return monthCalendarDatum.SelectionStart; }
			// Setting both ends of the selection keeps it to the single given day.
			set { monthCalendarDatum.SelectionStart = monthCalendarDatum.SelectionEnd = value; }
		}

		public bool NulaKolicine
		{
			get { return checkBoxSaKolicinomNula.Checked; }
			set { checkBoxSaKolicinomNula.Checked = value; }
		}

		public bool NegativneKolicine
		{
			get { return checkBoxSaNegativnomKolicinom.Checked; }
			set { checkBoxSaNegativnomKolicinom.Checked = value; }

		}

		public bool Usluge
		{
			get { return checkBoxUsluge.Checked; }
			set { checkBoxUsluge.Checked = value; }
		}

		public string Napomena
		{
			get { return textBoxNapomenaKorisnika.Text; }
			set { textBoxNapomenaKorisnika.Text = value; }
		}

		#endregion

	}
}
