/*
 * Shows array-valued grid cells as semicolon-separated text and parses edited text back into an
 * array. The column installs the custom cell as its template. Formatting converts each element
 * with its element type's converter. Parsing splits on ';', converts each trimmed piece and builds
 * an array of the cell's ValueType. Values that aren't arrays, and element types with no string
 * converter, go to the standard text-box behavior.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace WhizzEdit.Controls
{
	public class DataGridViewArrayTextBoxColumn : DataGridViewTextBoxColumn
	{
		public DataGridViewArrayTextBoxColumn()
		{
			// Cells the column creates are copied from this template, so array handling reaches
			// every row.
			CellTemplate = new DataGridViewArrayTextBoxCell();
		}
	}

	public class DataGridViewArrayTextBoxCell : DataGridViewTextBoxCell
	{
		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			if (value != null)
			{
				Type type = value.GetType();
				StringBuilder text = new StringBuilder();
				if (type.IsArray)
				{
					Type element_type = type.GetElementType();
					TypeConverter element_converter = TypeDescriptor.GetConverter(element_type);
					if (element_converter.CanConvertTo(typeof(String)))
					{
						foreach (object element in value as Array)
						{
							text.Append(element_converter.ConvertToString(element));
							// The separator follows every element, the last one included, so {1,
							// 2} is shown as "1; 2; ".
							text.Append("; ");
						}
						return text.ToString();
					}
				}
			}
			return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
		}

		public override object  ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			if (formattedValue is String && ValueType.IsArray)
			{
				String value = formattedValue as String;
				Type element_type = ValueType.GetElementType();
				TypeConverter element_converter = TypeDescriptor.GetConverter(element_type);
				if (element_converter.CanConvertFrom(typeof(String)))
				{
					// The count of values is unknown until the text is split, so they are
					// collected in a List of the element type first and copied into an array of
					// the exact size afterwards.
					Type list_type = typeof(System.Collections.Generic.List<>).MakeGenericType(new Type[] { element_type });
					System.Collections.IList list = Activator.CreateInstance(list_type) as System.Collections.IList;
					foreach (String element in value.Split(';'))
					{
						String s = element.TrimStart().TrimEnd();
						// Blank pieces are skipped, such as the one after the trailing "; " that
						// formatting writes, so "1; 2; " parses back to two elements.
						if (s == String.Empty)
							continue;
						list.Add(element_converter.ConvertFromString(s));
					}
					if (list.Count > 0)
					{
						Array array = Activator.CreateInstance(ValueType, list.Count) as Array;
						list.CopyTo(array, 0);
						return array;
					}
					// Text with no non-blank piece gives null rather than an empty array.
					return null;
				}
			}
			return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
		}
	}
}
