/*
 * Lets a grid cell show and edit a TextValue as one string. Display takes the text after the first
 * '\0' or U+E000 separator and greys out links. Editing turns a local link into "^^" plus its
 * TIID, any other link into "::" plus its TID, and plain text into the text itself.
 * ParseFormattedValue reads those same prefixes back, so the two methods must keep the same
 * markers.
 */
using System;
using System.Windows.Forms;
using WhizzEdit.Data.Types;
using System.ComponentModel;
using System.Drawing;

namespace WhizzEdit.Controls
{
    /// <summary>
    /// Implements a cell for TextValue column
    /// </summary>
    public class DataGridViewTextValueBoxCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get
            {
                return typeof(DataGridViewTextValueBoxEditingControl);
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // Values other than TextValue are formatted by the base cell with the given
            // converters.
            if (value is TextValue)
            {
                TextValue textValue = (TextValue)value;
                if (textValue.IsLink)
                {
                    cellStyle.ForeColor = SystemColors.GrayText;
                }
                string formattedValue = null;
                if (textValue.Text != null)
                {
                    // Both separator forms are mapped to U+E000 before splitting. For example,
                    // "a\0b" splits into ["a","b"] and "b" is shown; text without a separator is
                    // shown whole.
                    string[] s = textValue.Text.Replace('\0', '\xE000').Split('\xE000');
                    if (s.Length > 1)
                    {
                        formattedValue = s[1];
                    }
                    else {
                        formattedValue = s[0];
                    }
                }
                else
                {
                    formattedValue = textValue.Text;
                }
                // The converters are dropped here because the value is already a string.
                return base.GetFormattedValue(formattedValue, rowIndex, ref cellStyle, null, null, context);
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            if (formattedValue is string)
            {
                string str = formattedValue as string;
                // The length must be greater than 2, so "^^" or "::" on its own stays plain text.
                // "^^x" becomes a TextValue with only its fourth argument (the TIID) set, and
                // "::x" one with only its third (the TID) set.
                if (str.Length > 2)
                {
                    switch (str.Substring(0, 2))
                    {
                        case "^^": return new TextValue(null, null, null, str.Substring(2));
                        case "::": return new TextValue(null, null, str.Substring(2), null);
                    }
                }
                // A typed '\0' is stored as U+E000, the separator form the editor writes.
                str = str.Replace('\0', '\xE000');
                return new TextValue(null, str, null, null);
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            if (this.Value is TextValue)
            {
                TextValue textValue = (TextValue)this.Value;
                if (textValue.IsLocalLink)
                {
                    // The local-link check comes first, so a value that is both a local link and a
                    // link is edited in the "^^" form.
                    initialFormattedValue = "^^" + textValue.TIID;
                }
                else if (textValue.IsLink)
                {
                    initialFormattedValue = "::" + textValue.TID;
                }
                else
                {
                    initialFormattedValue = textValue.Text;
                }
            }
            // Mono's text box cell would put its own editing control in place of EditType's, so
            // the value goes straight to the one the grid made from EditType.
            IDataGridViewEditingControl control = (IDataGridViewEditingControl)this.DataGridView.EditingControl;
            control.EditingControlDataGridView = this.DataGridView;
            // A null value is shown in the editor as an empty string.
            control.EditingControlFormattedValue = initialFormattedValue ?? string.Empty;
        }

        public override void  PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            base.PositionEditingControl(setLocation, setSize, cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);

            Rectangle r = this.ContentBounds;
        }
    }
}
