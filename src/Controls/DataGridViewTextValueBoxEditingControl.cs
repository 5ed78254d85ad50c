/*
 * Text box that serves as a DataGridView cell editor, where a cell value may hold two parts split
 * by a NUL or U+E000 character. In TRANSLATOR or SUPER_CLIENT mode, the Text setter keeps the
 * first part as base_text and shows only the second. The formatted value then joins the two parts
 * again with U+E000. Each text change marks the cell dirty and commits it at once, and Escape
 * restores the text saved in PrepareEditingControlForEdit.
 */
using System.Windows.Forms;

using WhizzEdit.Components.Panels;
using WhizzEdit.Controls;

namespace WhizzEdit.Controls
{
    class DataGridViewTextValueBoxEditingControl : SpellingTextBoxEx, IDataGridViewEditingControl
    {
        DataGridView editingControlDataGridView;
        int editingControlRowIndex;
        bool editingControlValueChanged;
        string undo_text;
        string base_text;

        public DataGridViewTextValueBoxEditingControl()
        {

        }

        public override string Text
        {
            set
            {
                // NUL is first mapped to U+E000 so both separators split the same way, for example
                // "a\0b" gives ["a","b"].
                var parts = value.Replace('\0', '\uE000').Split('\uE000');

                if (TreeViewPanel.TRANSLATOR || TreeViewPanel.SUPER_CLIENT)
                {
                    if (parts.Length > 1)
                    {
                        base_text = parts[0];
                        base.Text = parts[1];
                        return;
                    }
                }
                // Otherwise only the first part is kept and shown, and any later parts are
                // dropped.
                base_text = parts[0];
                base.Text = parts[0];
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            EditingControlValueChanged = true;
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
            // Committing on every change sends the value to the cell as it is typed, read back
            // through GetEditingControlFormattedValue.
            EditingControlDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        #region IDataGridViewEditingControl

        public void ApplyCellStyleToEditingControl(System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle)
        {
        }

        public System.Windows.Forms.DataGridView EditingControlDataGridView
        {
            get
            {
                return this.editingControlDataGridView;
            }
            set
            {
                this.editingControlDataGridView = value;
            }
        }

        public object EditingControlFormattedValue
        {
            get
            {
                if (TreeViewPanel.TRANSLATOR || TreeViewPanel.SUPER_CLIENT)
                {
                    // The Text setter assigns base_text on every call, so once a value is loaded
                    // through it the prefix is joined back on.
                    if (base_text != null)
                        return base_text + '\uE000' + Text;
                }

                return Text;
            }
            set
            {
                this.Text = value.ToString();
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return this.editingControlRowIndex;
            }
            set
            {
                this.editingControlRowIndex = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return this.editingControlValueChanged;
            }
            set
            {
                this.editingControlValueChanged = value;
            }
        }

        public bool EditingControlWantsInputKey(System.Windows.Forms.Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData)
            {
                // Return is left to the grid.
                case Keys.Return: return false;
                case Keys.Escape:

                    // Escape builds a joined value so the setter splits it again, keeping
                    // base_text while restoring the shown text.
                    if ((TreeViewPanel.TRANSLATOR || TreeViewPanel.SUPER_CLIENT) && base_text != null)
                        this.Text = base_text + '\uE000' + undo_text;
                    else
                        this.Text = undo_text; 
                    return false;
                default:
                    // All other keys stay with the text box.
                    return true;
            }
        }
        public System.Windows.Forms.Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }
        public object GetEditingControlFormattedValue(System.Windows.Forms.DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
                this.SelectAll();

            // Reset here so that only edits made after this point count as changes.
            this.editingControlValueChanged = false;
            // Holds the shown text, the second part in these modes, which Escape restores.
            this.undo_text = this.Text;
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return true;
            }
        }
        #endregion

    }
}
