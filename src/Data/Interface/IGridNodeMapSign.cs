/*
 * Grid columns for map sign nodes: an image, ID, name and a GameID column 50 wide, which its
 * FullName calls the picture number. The layout matches the lector grid apart from that label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Interface
{
    interface IGridNodeMapSign : IGridNode
	{
		[InterfaceField(1, Name = "#", Type = FieldType.Image)]
		Image Image { get; }

		[InterfaceField(2, Name = "ID")]
		string IID { get; set; }

		[InterfaceField(3, Width = 100)]
		string Name { get; set; }

		[InterfaceField(11, Name = "GID", FullName = "Game ID (picture number)", Width = 50)]
		int GameID { get; set; }
	}
}
