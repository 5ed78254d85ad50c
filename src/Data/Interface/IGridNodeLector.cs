/*
 * Grid columns for lector nodes: an image, ID, name and a GameID column 50 wide, which its
 * FullName calls the lector number.
 */
using System;
using WhizzEdit.Data.Interface.Attributes;
using System.Drawing;

namespace WhizzEdit.Data.Interface
{
    interface IGridNodeLector : IGridNode
	{
		[InterfaceField(1, Name = "#", Type = FieldType.Image)]
		Image Image {get;}

		[InterfaceField(2, Name = "ID")]
		string IID { get; set; }

		[InterfaceField(3, Width = 100)]
		string Name { get; set; }

		[InterfaceField(11, Name = "GID", FullName = "Game ID (lector number)", Width = 50)]
		int GameID { get; set; }
	}
}
