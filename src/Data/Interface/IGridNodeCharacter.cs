/*
 * Grid columns for character nodes. Each property carries an InterfaceField attribute with a
 * number and, where set, a header Name, FullName, Width, alignment, word wrap and FieldType. The
 * numbers rise in declaration order in bands of tens (1 to 4, 11, 21 to 24, 31 to 33, 51 to 52,
 * 61, 71), leaving gaps between groups. Only the two image properties lack setters.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Interface
{
	internal interface IGridNodeCharacter : IGridNode
	{
		/// <summary>
		/// The two image columns use the one-character headers "#" and "!".
		/// </summary>
		[InterfaceField(1, Name = "#", Type = FieldType.Image)]
		Image Image { get; }

		[InterfaceField(2, Name = "!", Type = FieldType.Image)]
		Image StateImage { get; }

		[InterfaceField(3, Name = "ID")]
		string IID { get; set; }

		[InterfaceField(4, Width = 100)]
		string Name { get; set; }

		[InterfaceField(11, Width = 150)]
		TextValue Translate { get; set; }

		[InterfaceField(21, Width = 50, Align = FiledAlignment.Center)]
		string Marker { get; set; }

		[InterfaceField(22, Width = 50, Align = FiledAlignment.Center)]
		string Sector { get; set; }

		[InterfaceField(23, Width = 50, Type = FieldType.ComboBox, Align = FiledAlignment.Center)]
		AngleType Angle { get; set; }

		/// <summary>
		/// The short header "X" stands beside a FullName that spells out the check box's meaning.
		/// </summary>
		[InterfaceField(24, Name = "X", FullName = "Remove from map", Type = FieldType.CheckBox)]
		bool RemoveFromMap { get; set; }

		[InterfaceField(31, Width = 150, Type = FieldType.ComboBox)]
		INodeRef<INodeLector> Lector { get; set; }

		[InterfaceField(32, Name = "Rumors", Width = 50)]
		int RumorsDialog { get; set; }

		[InterfaceField(33, Type = FieldType.ComboBox)]
		INodeRef<INodeParty> Party { get; set; }

		[InterfaceField(51, Name = "?", FullName = "Random stuff", Type = FieldType.CheckBox)]
		bool RandomStuff { get; set; }

		/// <summary>
		/// An array of object references, shown in one column 200 wide.
		/// </summary>
		[InterfaceField(52, Width = 200)]
		INodeRef<INodeObject>[] Objects { get; set; }

		[InterfaceField(61, WordWrap = true, Width = 300)]
		string Notes { get; set; }

		[InterfaceField(71, Width = 600)]
		string CreateString { get; set; }
	}
}
