using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using WhizzEdit.Components.Panels;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Controls
{
    internal class DataGridViewEx : DataGridView
    {

        #region Constructors (1)

        public DataGridViewEx()
        {
            // Single header borders, with the advanced left and top edges set to None, draw one
            // line between the headers and the cells but none along the outer left and top edges
            // of the headers.
            ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            AdvancedRowHeadersBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            AdvancedRowHeadersBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
            AdvancedColumnHeadersBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
            AdvancedColumnHeadersBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
        }

        #endregion Constructors

        #region Methods (6)

        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            base.OnRowPrePaint(e);
            // AutoResizeRow fits the row's height to its current cell contents each time the row
            // is about to be painted, so text set by Delete or paste shows at full height.
            AutoResizeRow(e.RowIndex);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // When whole rows are selected, the key goes straight to the base grid, so neither the
            // custom paste nor the custom Delete runs.
            if (SelectedRows.Count > 0)
            {
                base.OnKeyDown(e);
                return;
            }
            // KeyData must equal exactly Ctrl+V. With Shift or Alt also held, the key falls
            // through to the loop below, which acts only on Delete.
            if (e.KeyData == (Keys.V | Keys.Control) && SelectedCells.Count > 0)
            {
                PasteMulti();
                e.Handled = true;
            }
            else
            {
                foreach (DataGridViewCell cell in SelectedCells)
                {
                    switch (e.KeyData)
                    {
                        case Keys.Delete:
                            if (TreeViewPanel.TRANSLATOR || TreeViewPanel.SUPER_CLIENT)
                            {
                                if (cell.Value is TextValue)
                                {
                                    TextValue tv = (TextValue)cell.Value;
                                    if (!tv.IsLink && tv.Text != null)
                                    {
                                        cell.Value = new TextValue(tv.ID, tv.Text.Replace('\uE000', '\0').Split('\0')[0], null, null);
                                        e.Handled = true;
                                        continue;
                                    }
                                }
                                // Under TRANSLATOR, cells that are not plain-text TextValues are
                                // skipped unchanged, yet the key is still marked handled;
                                // SUPER_CLIENT falls through to the general clear.
                                if (TreeViewPanel.TRANSLATOR) { e.Handled = true; continue; }
                            }
                            // Clears the cell to a new instance of its value type, e.g. 0 for an
                            // int column. Types without a parameterless constructor, such as
                            // string, throw, and the cell is set to null instead.
                            try { cell.Value = Activator.CreateInstance(cell.ValueType); }
                            catch { cell.Value = null; }
                            e.Handled = true;
                            // break leaves only the switch, so the loop goes on to the next
                            // selected cell.
                            break;
                    }
                }
            }
            // The base handler runs after the custom handling in every case, with e.Handled
            // already set wherever this method acted.
            base.OnKeyDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                // Exceptions from the base mouse-move handling are caught and dropped, so none
                // leave this method.
                base.OnMouseMove(e);
            }
            catch { }
        }

        /// <summary>
        /// Each new row of sorted cells takes the next clipboard line, and within a row the Nth
        /// selected cell takes the Nth tab field, whatever its column index. For "1\t2\n3\t4" and
        /// cells (0,0), (0,2), (1,0), (1,2), the cells get 1, 2, 3 and 4. Cells beyond the last
        /// line or field keep their values.
        /// </summary>
        private void PasteMulti()
        {
            string str = Clipboard.GetText();
            if (str == null)
            {
                return;
            }
            // Dropping '\r' lets CRLF line ends split on '\n' alone. A trailing line break still
            // leaves one more, empty line.
            str = str.Replace("\r", "");
            string[] sarr = str.Split('\n');
            if (sarr.Length == 0)
            {
                return;
            }
            // cells[0] exists because OnKeyDown calls this only with at least one selected cell.
            // Sorting lets the loop detect a new row as a rise in RowIndex.
            ArrayList cells = new ArrayList(this.SelectedCells);
            cells.Sort(new CellsComparer());
            int rowIndex = (cells[0] as DataGridViewCell).RowIndex;
            int i_row = 0;
            int i_cell = 0;
            string[] sarr_cell = sarr[i_row].Split('\t');
            foreach (DataGridViewCell cell in cells)
            {
                if (cell.RowIndex > rowIndex)
                {
                    rowIndex = cell.RowIndex;
                    i_cell = 0;
                    ++i_row;
                    // Once the clipboard lines run out, the remaining rows are left untouched.
                    if (i_row >= sarr.Length) { break; }
                    sarr_cell = sarr[i_row].Split('\t');
                }
                // Cells past the row's last tab field keep their values and do not advance i_cell.
                if (i_cell < sarr_cell.Length)
                {
                    string value = sarr_cell[i_cell];
                    TypeConverter tc = TypeDescriptor.GetConverter(cell.ValueType);
                    // The first branch that fits wins: a type convertible from string, then an
                    // array, then TextValue, then a combo box cell. Under TRANSLATOR only the
                    // TextValue branch can act.
                    if (!TreeViewPanel.TRANSLATOR && tc.CanConvertFrom(typeof(string)))
                    {
                        // A value the cell's type cannot take, such as a word in a number column,
                        // leaves the cell as it was, as for a combo box cell below.
                        try { cell.Value = tc.ConvertFrom(value); }
                        catch { }
                    }
                    else if (!TreeViewPanel.TRANSLATOR && cell.ValueType.IsArray)
                    {
                        // Array columns take a ';'-separated list: " 1; 2;;3 " in an int[] cell
                        // gives {1, 2, 3}. Blank items are skipped, and a list with no items sets
                        // the cell to null.
                        Type elemType = cell.ValueType.GetElementType();
                        TypeConverter etc = TypeDescriptor.GetConverter(elemType);
                        if (etc.CanConvertFrom(typeof(string)))
                        {
                            // A generic List of the element type collects the converted items, so
                            // the array can then be created at exactly their count.
                            Type listType = typeof(System.Collections.Generic.List<>).MakeGenericType(elemType);
                            IList list = Activator.CreateInstance(listType) as IList;
                            foreach (string item_str in value.Split(';'))
                            {
                                string trimmed = item_str.TrimStart().TrimEnd();
                                if (trimmed == string.Empty) { continue; }
                                list.Add(etc.ConvertFromString(trimmed));
                            }
                            if (list.Count > 0)
                            {
                                Array arr = Activator.CreateInstance(cell.ValueType, list.Count) as Array;
                                list.CopyTo(arr, 0);
                                cell.Value = arr;
                            }
                            else
                            {
                                cell.Value = null;
                            }
                        }
                    }
                    else if (cell.ValueType == typeof(TextValue))
                    {
                        if (TreeViewPanel.TRANSLATOR || TreeViewPanel.SUPER_CLIENT)
                        {
                            if (cell.Value is TextValue)
                            {
                                TextValue tv = (TextValue)cell.Value;
                                if (!tv.IsLink && tv.Text != null)
                                {
                                    cell.Value = new TextValue(tv.ID, tv.Text.Replace('\uE000', '\0').Split('\0')[0] + '\uE000' + value, null, null);
                                }
                                else if (TreeViewPanel.SUPER_CLIENT)
                                {
                                    // SUPER_CLIENT overwrites a link or null-text value outright,
                                    // keeping only its ID; without SUPER_CLIENT such cells stay as
                                    // they are.
                                    cell.Value = new TextValue(tv.ID, value, null, null);
                                }
                            }
                        }
                        else
                        {
                            // Without either flag, the pasted text becomes a new TextValue with no
                            // ID.
                            cell.Value = new TextValue(null, value, null, null);
                        }
                    }
                    else if (!TreeViewPanel.TRANSLATOR && cell is DataGridViewComboBoxCell)
                    {
                        DataGridViewComboBoxCell combo = cell as DataGridViewComboBoxCell;
                        try
                        {
                            // ParseFormattedValue maps the pasted display text to a cell value.
                            // Text it cannot parse throws, and the catch leaves the cell
                            // unchanged.
                            object real = combo.ParseFormattedValue(value, combo.Style, null, null);
                            combo.Value = real;
                        }
                        catch
                        {
                        }
                    }
                    // i_cell advances even when no branch changed the cell, so the fields stay
                    // matched to cell positions within the row.
                    ++i_cell;
                }
            }
        }

        #endregion Methods

        /// <summary>
        /// Orders cells by RowIndex and then by ColumnIndex, so (row 1, column 0) sorts after (row
        /// 0, column 5).
        /// </summary>
        private class CellsComparer : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                DataGridViewCell c1 = x as DataGridViewCell;
                DataGridViewCell c2 = y as DataGridViewCell;
                int c = c1.RowIndex.CompareTo(c2.RowIndex);
                return (c == 0) ? c1.ColumnIndex.CompareTo(c2.ColumnIndex) : c;
            }
        }

    }
}
