/*
 * Grid columns for container nodes: an image, ID and name, then marker and sector centred at width
 * 50. A random-stuff check box sits beside an object list 200 wide, sharing the layout of the same
 * fields in the character grid.
 */
using System;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Types;
using System.Drawing;

namespace WhizzEdit.Data.Interface
{
    interface IGridNodeContainer : IGridNode
	{
		[InterfaceField(1, Name = "#", Type = FieldType.Image)]
		Image Image { get; }

		[InterfaceField(2, Name = "ID")]
		string IID { get; set; }

		[InterfaceField(3, Width = 100)]
		string Name { get; set; }

		[InterfaceField(21, Width = 50, Align = FiledAlignment.Center)]
		string Marker { get; set; }

		[InterfaceField(22, Width = 50, Align = FiledAlignment.Center)]
		string Sector { get; set; }
		
		/// <summary>
		/// The FullName gives the meaning of the one-character "?" header.
		/// </summary>
		[InterfaceField(41, Name = "?", FullName = "Random stuff", Type = FieldType.CheckBox)]
		bool RandomStuff { get; set; }

		[InterfaceField(42, Width = 200)]
		INodeRef<INodeObject>[] Objects { get; set; }
	}
}
