/*
 * A DataGridView column whose cells show an array value as one line of text and edit it through a
 * multi-select drop-down control. The column wraps the given tree nodes in a BindingSource and
 * copies that source and the "Ref"/"DisplayName" member names onto its cell template. Cells carry
 * these three values through Clone, and InitializeEditingControl hands them to the editing
 * control. Formatting joins the array's elements with "; ". Parsing splits the text on ';' and
 * converts each piece back with the element type's converter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using WhizzEdit.Data;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Interface.Collections;
using WhizzEdit.Data.Types;
using System.ComponentModel;
using System.Collections;

namespace WhizzEdit.Controls
{
	internal class DataGridViewArrayNodeRefComboBoxColumn : DataGridViewTextBoxColumn
	{
		public object DataSource
		{
			get { return data_source; }
			set { data_source = value; }
		}
		private object data_source;

		public string ValueMember
		{
			get { return value_member; }
			set { value_member = value; }
		}
		private string value_member;

		public string DisplayMember
		{
			get { return display_member; }
			set { display_member = value; }
		}
		private string display_member;

		private BindingSource bs = new BindingSource();


		public DataGridViewArrayNodeRefComboBoxColumn(ITreeNodesCollection nodes)
		{
			// The cell template and every editing control end up sharing this one BindingSource
			// instance, not the node collection itself.
			this.DataSource = bs;
			bs.DataSource = new PrefixedTreeNodesCollection<ITreeNode>(nodes, prefix_nodes);
			this.ValueMember = "Ref";
			this.DisplayMember = "DisplayName";

			// The template must exist before the three casts below. Grid rows get their cells by
			// cloning it, which is why the cell's Clone copies these fields.
			this.CellTemplate = new DataGridViewArrayNodeRefComboBoxCell();

			(this.CellTemplate as DataGridViewArrayNodeRefComboBoxCell).DataSource = DataSource;
			(this.CellTemplate as DataGridViewArrayNodeRefComboBoxCell).ValueMember = ValueMember;
			(this.CellTemplate as DataGridViewArrayNodeRefComboBoxCell).DisplayMember = DisplayMember;
		}
		/// <summary>
		/// Static and empty, so every column passes the same zero-length prefix array.
		/// </summary>
		private static ITreeNode[] prefix_nodes = new ITreeNode[0];

		/// <summary>
		/// Only the column disposes the BindingSource, and only on an explicit dispose; cells and
		/// editing controls merely hold references to it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.bs.Dispose();
			base.Dispose(disposing);
		}
	}

	internal class DataGridViewArrayNodeRefComboBoxCell : DataGridViewTextBoxCell
	{
		public object DataSource
		{
			get { return data_source; }
			set { data_source = value; }
		}
		private object data_source;

		public string ValueMember
		{
			get { return value_member; }
			set { value_member = value; }
		}
		private string value_member;

		public string DisplayMember
		{
			get { return display_member; }
			set { display_member = value; }
		}
		private string display_member;


		/// <summary>
		/// base.Clone creates a cell of this type but does not know these fields. Without the
		/// copies, cells cloned from the template would hand a null DataSource to the editor.
		/// </summary>
		public override object Clone()
		{
			DataGridViewArrayNodeRefComboBoxCell clone = base.Clone() as DataGridViewArrayNodeRefComboBoxCell;

			clone.data_source = this.data_source;
			clone.value_member = this.value_member;
			clone.display_member = this.display_member;

			return clone;
		}

		/// <summary>
		/// Anything else falls through to base formatting: a null value, a non-array value, or an
		/// element type whose converter cannot produce strings. An empty array formats as "".
		/// </summary>
		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			if (value != null)
			{
				Type value_type = value.GetType();

				StringBuilder builder = new StringBuilder();

				// An array whose element type converts to string is shown as its elements, each
				// followed by "; " (so "A; B; ").
				if (value_type.IsArray)
				{
					Type element_type = value_type.GetElementType();
					TypeConverter converter = TypeDescriptor.GetConverter(element_type);

					if (converter.CanConvertTo(typeof(string)))
					{
						foreach (object element in (value as Array))
						{
							builder.Append(converter.ConvertToString(element));
							builder.Append("; ");
						}

						return builder.ToString();
					}
				}
			}

			return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
		}

		/// <summary>
		/// This reverses GetFormattedValue. For example, "A; B; " splits into "A", " B" and " ",
		/// which trim to "A", "B" and "". The empty piece is dropped, so the result is a
		/// two-element array of ValueType.
		/// </summary>
		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			if (formattedValue is string && this.ValueType.IsArray)
			{
				string string_value = (formattedValue as string);
				Type element_type = this.ValueType.GetElementType();
				TypeConverter converter = TypeDescriptor.GetConverter(element_type);

				if (converter.CanConvertFrom(typeof(string)))
				{
					// A typed list collects the elements because the count is known only after
					// empty pieces are skipped. It is then copied into an array of exactly
					// this.ValueType.
					Type list_type = typeof(List<>).MakeGenericType(element_type);
					IList list = Activator.CreateInstance(list_type) as IList;

					foreach (string str_element in string_value.Split(';'))
					{
						string trimmed = str_element.TrimStart().TrimEnd();

						if (trimmed != "")
							list.Add(converter.ConvertFromString(trimmed));
					}

					Array typed_array = Activator.CreateInstance(this.ValueType, list.Count) as Array;
					list.CopyTo(typed_array, 0);
					return typed_array;
				}
			}

			return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
		}



		/// <summary>
		/// If the grid hosts some other editing control, nothing beyond the base set-up happens.
		/// The formatted value is set last, after the data members, and it assigns the control's
		/// Text.
		/// </summary>
		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

			DataGridViewArrayNodeRefComboBoxEditingControl ctl = this.DataGridView.EditingControl as DataGridViewArrayNodeRefComboBoxEditingControl;

			if (ctl == null)
				return;


			ctl.DataSource = this.DataSource;
			ctl.ValueMember = this.ValueMember;
			ctl.DisplayMember = this.DisplayMember;

			ctl.EditingControlFormattedValue = initialFormattedValue;
		}

		/// <summary>
		/// The grid creates and hosts a control of this type for editing; the cast in
		/// InitializeEditingControl depends on it.
		/// </summary>
		public override Type EditType
		{
			get { return typeof(DataGridViewArrayNodeRefComboBoxEditingControl); }
		}
	}
}
