/*
 * Grid columns for location nodes: an image, ID, name, a text-state combo and translated text.
 * Then come X, Y, sector and range, each 50 wide, and a map sign picked from a combo box. Sector
 * and Range are centred, while X and Y keep the default alignment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Interface
{
    interface IGridNodeLocation : IGridNode
	{
		[InterfaceField(1, Name = "#", Type = FieldType.Image)]
		Image Image { get; }

		[InterfaceField(2, Name = "ID")]
		string IID { get; set; }

		[InterfaceField(3, Width = 100)]
		string Name { get; set; }

		[InterfaceField(5, Name = "State", Type = FieldType.ComboBox)]
		TextState TextState { get; set; }

		[InterfaceField(11, Width = 150)]
		TextValue Translate { get; set; }

		[InterfaceField(21, Width = 50)]
		int X { get; set; }

		[InterfaceField(22, Width = 50)]
		int Y { get; set; }

		[InterfaceField(23, Width = 50, Align = FiledAlignment.Center)]
		string Sector { get; set; }

		[InterfaceField(24, Width = 50, Align = FiledAlignment.Center)]
		int Range { get; set; }

		/// <summary>
		/// Refers to an INodeMapSign, whose own columns are declared by IGridNodeMapSign.
		/// </summary>
		[InterfaceField(31, Name = "Map Sign", Type = FieldType.ComboBox)]
		INodeRef<INodeMapSign> MapSign { get; set; }
	}
}
