using System;
using System.Windows.Forms;

namespace WhizzEdit.Controls
{
	public class DataGridViewEnumComboBoxColumn : DataGridViewComboBoxColumn
	{
		public DataGridViewEnumComboBoxColumn(Type enum_type) : base()
		{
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
}
