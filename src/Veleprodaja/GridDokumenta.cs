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
    /// list is reloaded. Its new row is an item that its list keeps pending: one is added
    /// whenever the cursor comes onto the new row, also with nothing typed, and the next one
    /// commits it as an empty line; a line that the user leaves is not committed; and
    /// cancelling the new row (also by leaving it) drops the new row itself and then fails on
    /// it. So empty pending items are dropped before each new one, a line is committed when the
    /// user leaves it, and the new row is added again after such a failure.
    /// </summary>
    internal class GridDokumenta : DataGridView
    {
        private DataTable tabela;
        private bool ceka, povezivanje;

        public GridDokumenta()
        {
            DataSourceChanged += IzvorTabele;
            ColumnDataPropertyNameChanged += (s, e) => PonovoPovezi();
            RowLeave += (s, e) =>
            {
                DataRowView red = e.RowIndex < Rows.Count ? Rows[e.RowIndex].DataBoundItem as DataRowView : null;
                if (red != null && red.IsNew && !Prazna(red))
                    red.EndEdit();
            };
        }

        /// <summary>
        /// Cancels the edit; on the new row, by leaving it (to the row above, or none), which
        /// cancels the new row as in .NET.
        /// </summary>
        public new bool CancelEdit()
        {
            if (CurrentRow == null || !CurrentRow.IsNewRow)
                return base.CancelEdit();
            CurrentCell = CurrentRow.Index > 0 ? Rows[CurrentRow.Index - 1].Cells[CurrentCell.ColumnIndex] : null;
            return true;
        }

        /// <summary>
        /// Leaving the new row cancels it: under Mono that drops the new row with its item and
        /// then fails to put the cursor back on it, so the new row is added again and the
        /// cursor moved. And under Mono the move commits the new row's empty item as a line:
        /// empty lines other than the current one are dropped.
        /// </summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            bool pomeren;
            try
            {
                pomeren = base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
            }
            catch (ArgumentOutOfRangeException)
            {
                VratiNoviRed();
                pomeren = rowIndex < Rows.Count && base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
            }
            BindingSource izvor = DataSource as BindingSource;
            if (izvor != null)
            {
                for (int i = izvor.Count - 1; i >= 0; i--)
                {
                    DataRowView red = izvor[i] as DataRowView;
                    if (red != null && !red.IsNew && red.Row.RowState == DataRowState.Added && Prazna(red) && (CurrentRow == null || CurrentRow.DataBoundItem != red))
                        red.Delete();
                }
            }
            return pomeren;
        }

        private void VratiNoviRed()
        {
            if (!AllowUserToAddRows)
                return;
            AllowUserToAddRows = false;
            AllowUserToAddRows = true;
        }

        private static bool Prazna(DataRowView red)
        {
            return Array.TrueForAll(red.Row.ItemArray, v => v is DBNull);
        }

        private void IzvorTabele(object sender, EventArgs e)
        {
            BindingSource izvor = DataSource as BindingSource;
            if (izvor == null)
                return;
            izvor.AddingNew -= OdbaciPrazne;
            izvor.AddingNew += OdbaciPrazne;
            izvor.DataSourceChanged -= IzvorTabele;
            izvor.DataSourceChanged += IzvorTabele;
            izvor.ListChanged -= PonovoUcitana;
            izvor.ListChanged += PonovoUcitana;
            if (tabela != null)
                tabela.Columns.CollectionChanged -= Kolone;
            tabela = izvor.DataSource as DataTable;
            if (tabela != null)
                tabela.Columns.CollectionChanged += Kolone;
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

        private static void OdbaciPrazne(object sender, AddingNewEventArgs e)
        {
            BindingSource izvor = (BindingSource)sender;
            for (int i = izvor.Count - 1; i >= 0; i--)
            {
                DataRowView red = izvor[i] as DataRowView;
                if (red == null || !(red.IsNew || red.Row.RowState == DataRowState.Added) || !Prazna(red))
                    continue;
                if (red.IsNew)
                    red.CancelEdit();
                else
                    red.Delete();
            }
        }
    }
}
