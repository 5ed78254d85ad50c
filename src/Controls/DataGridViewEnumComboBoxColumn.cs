using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WhizzEdit.Controls
{
	public class DataGridViewEnumComboBoxColumn : DataGridViewComboBoxColumn
	{
		public DataGridViewEnumComboBoxColumn(Type enum_type) : base()
		{
			CellTemplate = new DataGridViewEnumComboBoxCell();
			ValueMember = "Value";
			DisplayMember = "Display";
			MaxDropDownItems = 32;
			Width = 50;
			// Anything that is not an enum type leaves the column with no data source.
			if( enum_type != null && enum_type.IsEnum )
			{
				Helpers.ValueDisplayData[] values = Helpers.ValueDisplayData.FromEnumType(enum_type);
				// The widest label plus the scroll bar width plus 6 px of margin, so names are not
				// cut off when the list drops down.
				int width = Helpers.ValueDisplayData.GetMaxDisplayWidth(values, DefaultCellStyle.Font) + SystemInformation.VerticalScrollBarWidth + 6;
				// The column only grows from the 50 px default and never shrinks.
				if( width > Width )
					Width = width;
				DataSource = values;
			}
		}
	}

	/// <summary>
	/// Shows a value by its display name and reads a picked name back as its value, through the
	/// column's value and display pairs: Mono's combo box cell maps neither way, so a picked name
	/// failed to parse as the enum.
	/// </summary>
	public class DataGridViewEnumComboBoxCell : DataGridViewComboBoxCell
	{
		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			foreach (Helpers.ValueDisplayData item in (Helpers.ValueDisplayData[])DataSource)
				if (item.Value.Equals(value))
					return item.Display;
			return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
		}

		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			foreach (Helpers.ValueDisplayData item in (Helpers.ValueDisplayData[])DataSource)
				if (item.Display.Equals(formattedValue))
					return item.Value;
			return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
		}
	}
}
