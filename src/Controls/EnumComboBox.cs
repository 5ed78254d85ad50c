/*
 * Shows an enum's values in a drop-down-only list bound to each item's Value and Display members.
 * The constructor that takes a type also widens the box to fit the longest text, while setting
 * EnumType later rebinds the items without resizing. Null or non-enum types are ignored.
 */
namespace WhizzEdit.Controls
{
	using System;
	using System.Windows.Forms;
	using WhizzEdit.Controls.Helpers;

    internal class EnumComboBox : ComboBoxEx
    {
		private Type enum_type;

		public EnumComboBox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			ValueMember = "Value";
			DisplayMember = "Display";

			MaxDropDownItems = 32;
			Width = 50;
		}

		public EnumComboBox(Type enum_type)
			: this()
		{
			if (enum_type != null && enum_type.IsEnum)
			{
				this.enum_type = enum_type;
				var items = ValueDisplayData.FromEnumType(enum_type);
				// Adds the scroll bar width plus a 6-pixel margin to the widest text; the box only
				// grows from its default 50 pixels.
				var width = ValueDisplayData.GetMaxDisplayWidth(items, Font) + SystemInformation.VerticalScrollBarWidth + 6;
				if (width > Width)
				{
					Width = width;
				}
				DataSource = items;
			}
		}

		public Type EnumType
		{
			get
			{
				return enum_type;
			}
			set
			{
				if (value != null && value.IsEnum)
				{
					enum_type = value;
					DataSource = ValueDisplayData.FromEnumType(value);
				}
			}
		}
    }
}
