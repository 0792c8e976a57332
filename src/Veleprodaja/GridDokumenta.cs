using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace RMPCSharpMySql.Veleprodaja
{
    /// <summary>
    /// The grid of the documents' forms, bound to a BindingSource of a DataTable, made to work
    /// under Mono as under .NET. Mono's grid binds a column only when its source is set, and
    /// loses its rows when the table is cleared and filled again: the source is set again when
    /// a column's DataPropertyName is set later, when a fill adds a table column, and after the
    /// list is reloaded. Mono's grid also loses what is typed into its own new row of a bound
    /// list, and fails when that row is left: lines are added as data rows by NovaStavka instead,
    /// and a line left empty is dropped.
    /// </summary>
    internal class GridDokumenta : DataGridView
    {
        private DataTable tabela;
        private bool ceka, povezivanje, unosStavki;

        public GridDokumenta()
        {
            base.AllowUserToAddRows = false;
            DataSourceChanged += IzvorTabele;
            ColumnDataPropertyNameChanged += (s, e) => PonovoPovezi();
        }

        /// <summary>
        /// Whether lines may be added, by NovaStavka; the grid's own new row is not offered.
        /// </summary>
        public new bool AllowUserToAddRows
        {
            get { return unosStavki; }
            set { unosStavki = value; }
        }

        /// <summary>
        /// Adds an empty line to the table when lines may be added; false when they may not.
        /// </summary>
        public bool DodajStavku()
        {
            BindingSource izvor = DataSource as BindingSource;
            if (!unosStavki || izvor == null || !(izvor.DataSource is DataTable))
                return false;
            EndEdit();
            izvor.EndEdit();
            DataTable stavke = (DataTable)izvor.DataSource;
            stavke.Rows.Add(stavke.NewRow());
            return true;
        }

        /// <summary>
        /// Adds an empty line and puts the cursor into its column kolona.
        /// </summary>
        public void NovaStavka(string kolona)
        {
            if (!DodajStavku())
                return;
            Focus();
            CurrentCell = Rows[Rows.Count - 1].Cells[kolona];
            BeginEdit(true);
        }

        /// <summary>
        /// Moves the cursor; a line it leaves empty is dropped.
        /// </summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            DataRowView prethodna = CurrentRow == null ? null : CurrentRow.DataBoundItem as DataRowView;
            bool pomeren = base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
            if (prethodna != null && prethodna.Row.RowState == DataRowState.Added && Array.TrueForAll(prethodna.Row.ItemArray, v => v is DBNull)
                && (CurrentRow == null || CurrentRow.DataBoundItem != prethodna))
                prethodna.Delete();
            return pomeren;
        }

        private void IzvorTabele(object sender, EventArgs e)
        {
            BindingSource izvor = DataSource as BindingSource;
            if (izvor == null)
                return;
            izvor.DataSourceChanged -= IzvorTabele;
            izvor.DataSourceChanged += IzvorTabele;
            izvor.ListChanged -= PonovoUcitana;
            izvor.ListChanged += PonovoUcitana;
            if (tabela != null)
            {
                tabela.Columns.CollectionChanged -= Kolone;
                tabela.TableClearing -= Praznjenje;
            }
            tabela = izvor.DataSource as DataTable;
            if (tabela != null)
            {
                tabela.Columns.CollectionChanged += Kolone;
                tabela.TableClearing += Praznjenje;
            }
        }

        private void Praznjenje(object sender, DataTableClearEventArgs e)
        {
            if (IsCurrentCellInEditMode)
                CancelEdit();
        }

        private void Kolone(object sender, CollectionChangeEventArgs e)
        {
            PonovoPovezi();
        }

        private void PonovoUcitana(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.Reset || ceka || !IsHandleCreated)
                return;
            ceka = true;
            BeginInvoke(new MethodInvoker(() => { ceka = false; PonovoPovezi(); }));
        }

        private void PonovoPovezi()
        {
            if (povezivanje || DataSource == null)
                return;
            povezivanje = true;
            try
            {
                object izvor = DataSource;
                DataSource = null;
                DataSource = izvor;
            }
            finally
            {
                povezivanje = false;
            }
        }
    }
}
