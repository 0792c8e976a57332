/*
 * A DataGridView date column: CalendarColumn makes CalendarCell its cell template, the cell shows
 * its DateTime value in the "g" format, and when edited it hosts a CalendarEditingControl. That
 * control is a DateTimePicker that starts on the cell's date and reports every change back to the
 * grid, so the grid commits the edit.
 */
using System;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// A grid column of dates and times, edited with a date picker.
    /// </summary>
    public class CalendarColumn : DataGridViewColumn
    {
        public CalendarColumn() : base(new CalendarCell())
        {
        }
    }

    public class CalendarCell : DataGridViewTextBoxCell
    {
        public CalendarCell()
        {
            // "g" is the culture's short date plus short time, while the editor shows and returns
            // only the short date.
            Style.Format = "g";
        }

        public override Type ValueType { get { return typeof(DateTime); } }

        public override Type EditType { get { return typeof(CalendarEditingControl); } }

        public override object DefaultNewRowValue { get { return DateTime.Now; } }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            CalendarEditingControl ctl = (CalendarEditingControl)DataGridView.EditingControl;
            // A cell holding no DateTime, such as null or DBNull on a new line, opens the picker
            // on the current date and time instead of failing the cast.
            ctl.Value = Value is DateTime ? (DateTime)Value : DateTime.Now;
        }
    }

    class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        public CalendarEditingControl()
        {
            Format = DateTimePickerFormat.Short;
        }

        public object EditingControlFormattedValue
        {
            get { return Value.ToShortDateString(); }
            // A value that is not a string is ignored; DateTime.Parse reads a string in the
            // current culture and throws FormatException on text it cannot read.
            set { if (value is string) Value = DateTime.Parse((string)value); }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Arrows, Home, End and the page keys stay with the picker to move through its date
            // fields; any other key goes to the grid only if the grid wants it.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Up: case Keys.Down: case Keys.Right:
                case Keys.Home: case Keys.End: case Keys.PageDown: case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange { get { return false; } }

        public DataGridView EditingControlDataGridView { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public Cursor EditingPanelCursor { get { return base.Cursor; } }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Without these two steps the grid treats the cell as unchanged and does not take the
            // picked date when editing ends.
            EditingControlValueChanged = true;
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
