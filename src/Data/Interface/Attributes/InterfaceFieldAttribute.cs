/*
 * Attribute marking a property as a field, at most once per property. It carries a mandatory
 * position and optional named settings for name, full name, label, field type, width, alignment,
 * word wrap and read-only state.
 */
using System;

namespace WhizzEdit.Data.Interface.Attributes {
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class InterfaceFieldAttribute : Attribute {

		/// <summary>
		/// Index is set only here and has no setter, so the -1 field initializer is always
		/// replaced.
		/// </summary>
		public InterfaceFieldAttribute(int index) {
			this.index = index;
		}

		private int index = -1;
		private string name, full_name;
		private string label;
		private FieldType type;
		private int width = -1;
		private FiledAlignment align = FiledAlignment.Default;
		private bool word_wrap = false;
		private bool read_only = false;

		public int Index { get { return index; } }

		public string Name { get { return name; } set { name = value; } }

		public string FullName { get { return full_name; } set { full_name = value; } }

		public string Label { get { return label; } set { label = value; } }

		public FieldType Type { get { return type; } set { type = value; } }

		public int Width { get { return width; } set { width = value; } }

		public FiledAlignment Align { get { return align; } set { align = value; } }

		public bool WordWrap { get { return word_wrap; } set { word_wrap = value; } }

		public bool Readonly { get { return read_only; } set { read_only = value; } }
	}
}
