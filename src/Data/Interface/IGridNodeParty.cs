/*
 * Grid columns for party nodes: an image, ID, name and an integer Flags column 50 wide.
 */
using System;

using WhizzEdit.Data.Interface.Attributes;
using System.Drawing;

namespace WhizzEdit.Data.Interface
{
    interface IGridNodeParty : IGridNode
	{
		[InterfaceField(1, Name = "#", Type = FieldType.Image)]
		Image Image { get; }

		[InterfaceField(2, Name = "ID")]
		string IID { get; set; }

		[InterfaceField(3, Width = 100)]
		string Name { get; set; }

		[InterfaceField(11, Width = 50)]
		int Flags { get; set; }
	}
}
