using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql
{
    /// <summary>
    /// The orders' data and the toolbar: the left grid lists the unposted order numbers of
    /// Promene, the right one the lines of the chosen order, written back through
    /// AdapterTabelePregledNaloga.
    /// </summary>
    public partial class Nalog : Form
    {
        private MySqlConnection conn;

        private DataTable TabelaNaloga;
        private DataTable TabelaPregledNaloga;
        private DataTable TabelaKontrolaKnjizenja;

        private MySqlDataAdapter AdapterTabeleNaloga;
        private MySqlDataAdapter AdapterTabelePregledNaloga;
        private MySqlDataAdapter AdapterTabeleKontrolaKnjizenja;

        private BindingSource PovezivanjeTabeleNaloga;
        private BindingSource PovezivanjeTabelePregledNaloga;
        private BindingSource PovezivanjeKontrolaKnjizenja;

        private MySqlCommandBuilder mscb;
        private MySqlCommand insertCMD;
        private MySqlCommand updateCMD;
        private MySqlCommand deleteCMD;

        private PozicioniranjeProzora pozicija;
        private FormWindowState PrethodnoStanje;

        private NorrevexUtil.TraziPodatak _trazi_podatak;

        /// <summary>The line added by entering the grid's empty row, while nothing is typed in it.</summary>
        private DataRow _nova_stavka;

        /// <summary>
        /// Writes the lines' changes, then reads the order again so that new lines get their
        /// idPromene. False, with the error shown, when the database refuses them.
        /// </summary>
        private bool SnimiPodatke()
        {
            try
            {
                // The grid's empty row for a new line is left out, as leaving it would; so is the one
                // Mono's grid adds (AddNew) as lines are added in code to an empty order, which leaves
                // it with no current row.
                if (dataGridViewNalog.CurrentRow == null || dataGridViewNalog.CurrentRow.IsNewRow)
                {
                    PovezivanjeTabelePregledNaloga.CancelEdit();
                }
                else
                {
                    dataGridViewNalog.EndEdit();
                    PovezivanjeTabelePregledNaloga.EndEdit();
                }
                if (_nova_stavka?.RowState == DataRowState.Added)
                {
                    // So is a line added by entering it, with nothing typed in; the cursor leaves it
                    // first, or Mono's grid moves from the deleted line into the empty row.
                    dataGridViewNalog.CurrentCell = null;
                }
                IzostaviNovuStavku();
                AdapterTabelePregledNaloga.Update(TabelaPregledNaloga);
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                MessageBox.Show(ex.Message, "Greška pri snimanju naloga", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            OsveziPrikaz();
            return true;
        }

        /// <summary>
        /// Loads the lines of the chosen order.
        /// </summary>
        private void OsveziPrikaz()
        {
            object broj = dataGridViewBrojNaloga.CurrentCell != null ? dataGridViewBrojNaloga.CurrentCell.Value
                : PovezivanjeTabeleNaloga.Current != null ? ((DataRowView)PovezivanjeTabeleNaloga.Current)["BrojNaloga"] : null;
            if (broj == null)
            {
                SakrijOpcije();
                return;
            }
            // The grid is bound again to the loaded lines: Mono's grid, bound while they load, loses
            // track of its rows.
            PovezivanjeTabelePregledNaloga.CancelEdit();
            dataGridViewNalog.DataSource = null;
            TabelaPregledNaloga.Clear();
            AdapterTabelePregledNaloga.SelectCommand.CommandText = String.Format(cmdPregledNaloga, broj);
            AdapterTabelePregledNaloga.Fill(TabelaPregledNaloga);
            dataGridViewNalog.DataSource = PovezivanjeTabelePregledNaloga;
            dataGridViewNalog.Enabled = true;
            toolStripButtonUvozIzvoda.Enabled = true;
            toolStripButtonSnimi.Enabled = false;
            toolStripButtonStampa.Enabled = true;
        }

        /// <summary>
        /// With no order chosen there are no lines to edit, save or import into.
        /// </summary>
        private void SakrijOpcije()
        {
            TabelaPregledNaloga.Clear();
            dataGridViewNalog.Enabled = false;
            toolStripButtonUvozIzvoda.Enabled = false;
            toolStripButtonSnimi.Enabled = false;
            toolStripButtonStampa.Enabled = false;
        }

        /// <summary>
        /// Adds a line to the lines in view. The value date is the document date when none is
        /// given; oznaci_izmenu marks the lines as not saved.
        /// </summary>
        private void DodajRedTabeliPregledaNaloga(string brojNaloga, string konto, string opis, decimal duguje, decimal potrazuje,
            DateTime datumKnjizenja, DateTime datumDokumenta, bool oznaci_izmenu, DateTime? datumValute = null, string brojRacuna = null)
        {
            DataRow red = TabelaPregledNaloga.NewRow();
            red["BrojNaloga"] = brojNaloga;
            red["Konto"] = konto;
            red["Opis"] = opis;
            red["Duguje"] = duguje;
            red["Potrazuje"] = potrazuje;
            red["DatumKnjizenja"] = datumKnjizenja;
            red["DatumDokumenta"] = datumDokumenta;
            red["DatumValute"] = datumValute ?? datumDokumenta;
            red["DatumDPO"] = datumDokumenta;
            red["BrojRacuna"] = brojRacuna ?? string.Empty;
            TabelaPregledNaloga.Rows.Add(red);
            if (oznaci_izmenu)
            {
                toolStripButtonSnimi.Enabled = true;
                toolStripButtonStampa.Enabled = false;
            }
        }

        /// <summary>
        /// The name of the first visible column after the one shown at displayIndex (that one
        /// when it is the last).
        /// </summary>
        private string PronadjiPrvuSledecuKolonu(int displayIndex)
        {
            DataGridViewColumn sledeca = null;
            foreach (DataGridViewColumn kolona in dataGridViewNalog.Columns)
            {
                if (kolona.Visible && kolona.DisplayIndex > displayIndex && (sledeca == null || kolona.DisplayIndex < sledeca.DisplayIndex))
                {
                    sledeca = kolona;
                }
            }
            return sledeca != null ? sledeca.Name : dataGridViewNalog.Columns.GetFirstColumn(DataGridViewElementStates.Visible).Name;
        }

        private void TabelaPregledNaloga_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Row == _nova_stavka)
            {
                _nova_stavka = null;
            }
            toolStripButtonSnimi.Enabled = true;
            toolStripButtonStampa.Enabled = false;
        }

        /// <summary>
        /// A new order takes the next number of the chosen order's type (10, bank statements,
        /// when there is none); it is written with its first lines.
        /// </summary>
        private void toolStripButtonNovNalog_Click(object sender, EventArgs e)
        {
            string sifra = PovezivanjeTabeleNaloga.Current != null ? ((DataRowView)PovezivanjeTabeleNaloga.Current)["BrojNaloga"].ToString() : "10";
            string broj = Sledeci_broj_naloga(sifra.Substring(0, Math.Min(2, sifra.Length)), null);
            if (broj.Length == 0)
            {
                return;
            }
            DataRow red = TabelaNaloga.NewRow();
            red["BrojNaloga"] = broj;
            TabelaNaloga.Rows.Add(red);
            TabelaNaloga.AcceptChanges();
            PovezivanjeTabeleNaloga.Position = PovezivanjeTabeleNaloga.Find("BrojNaloga", broj);
            OsveziPrikaz();
        }

        private void toolStripButtonSnimi_Click(object sender, EventArgs e)
        {
            SnimiPodatke();
        }

        private void toolStripButtonUvozIzvoda_Click(object sender, EventArgs e)
        {
            Uvoz_izvoda(new List<string>());
        }

        /// <summary>
        /// A document type added through the binding becomes the current one, as .NET does it;
        /// Mono's BindingSource stays where it was, and its EndEdit would then miss the new row.
        /// </summary>
        private void sifrarnikdokumentaBindingSource_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded && e.NewIndex < sifrarnikdokumentaBindingSource.Count)
            {
                sifrarnikdokumentaBindingSource.Position = e.NewIndex;
            }
        }

        /// <summary>
        /// A line typed into the grid's empty row gets the defaults of DefaultValuesNeeded. .NET
        /// raises that event as the cursor enters the row, after binding it to a new line; Mono's
        /// grid raises none, and the new line it adds itself (AddNew) leaves an empty one behind and
        /// loses what is typed. So a row entered with nothing behind it gets its line here, in the
        /// table, and the grid is bound afresh, which drops the row it was entering. Left with
        /// nothing typed in, the line is dropped, as .NET drops its new row.
        /// </summary>
        private void dataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < dataGridViewNalog.NewRowIndex - 1)
            {
                IzostaviNovuStavku();
            }
            // While the grid is bound, Mono enters its last line before the empty row is there.
            if (e.RowIndex != dataGridViewNalog.NewRowIndex || e.RowIndex != PovezivanjeTabelePregledNaloga.Count || dataGridViewNalog.DataSource == null)
            {
                return;
            }
            DataRow nova = _nova_stavka;
            if (nova?.RowState != DataRowState.Added)
            {
                nova = TabelaPregledNaloga.NewRow();
                TabelaPregledNaloga.Rows.Add(nova);
                dataGridView2_DefaultValuesNeeded(dataGridViewNalog, new DataGridViewRowEventArgs(dataGridViewNalog.Rows[e.RowIndex]));
            }
            // Bound afresh, the grid passes the cursor over the other lines, so the line is kept after.
            PovezivanjeTabelePregledNaloga.ResetBindings(false);
            dataGridViewNalog.CurrentCell = dataGridViewNalog.Rows[dataGridViewNalog.NewRowIndex - 1].Cells[e.ColumnIndex];
            _nova_stavka = nova;
        }

        private void IzostaviNovuStavku()
        {
            if (_nova_stavka?.RowState == DataRowState.Added)
            {
                _nova_stavka.Delete();
            }
            _nova_stavka = null;
        }

        private void Nalog_Load(object sender, EventArgs e)
        {
            OsveziPrikaz();
        }

        private void Nalog_FormClosing(object sender, FormClosingEventArgs e)
        {
            pozicija.SnimiStanjeProzora(this);
        }
    }
}
