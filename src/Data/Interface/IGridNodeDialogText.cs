/*
 * Grid columns for dialog text nodes. They cover the parent under the header Dialog, then ID,
 * name, text state, sound file ID, translated text and two word counts. After those come lector,
 * next IDs, cameras, animation and flags. Image, Parent, SoundFileIID and both word counts have no
 * setter on this interface, while the rest can be set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Interface
{
    interface IGridNodeDialogText : IGridNode
	{
		[InterfaceField(1, Name = "#", Type = FieldType.Image)]
		Image Image { get; }

		[InterfaceField(2, Name = "Dialog")]
		INodeRef Parent { get; }

		[InterfaceField(3, Name = "ID", Width = 50)]
		string IID { get; set; }

		[InterfaceField(4, Width = 100)]
		string Name { get; set; }

		[InterfaceField(5, Name = "State", Type = FieldType.ComboBox)]
		TextState TextState { get; set; }

		[InterfaceField(7, Name = "SFID", Width = 35)]
		string SoundFileIID { get; }
				
		[InterfaceField(11, Width = 300)]
		TextValue Translate { get; set; }
		
		/// <summary>
		/// WC and RWC are short headers whose spelled-out names are in FullName.
		/// </summary>
		[InterfaceField(12, Name = "WC", FullName = "Word Count", Width = 35)]
		int WordCount { get; }

		[InterfaceField(13, Name = "RWC", FullName = "Recordings Word Count", Width = 35)]
		int RecordingsWordCount { get; }

		[InterfaceField(21, Type = FieldType.ComboBox)]
		INodeRef<INodeLector> Lector { get; set; }
		
		/// <summary>
		/// A string array, so one text can hold several next IDs in a single field.
		/// </summary>
		[InterfaceField(31, Name = "Next")]
		string[] NextIIDs { get; set; }

		[InterfaceField(41, Width = 50, Align = FiledAlignment.Center)]
		int[] Cameras { get; set; }

		/// <summary>
		/// The combo box draws on DialogAnimType, which includes Undefined at -1.
		/// </summary>
		[InterfaceField(42, Type = FieldType.ComboBox)]
		DialogAnimType Anim { get; set; }

		[InterfaceField(51, Width = 75, Align = FiledAlignment.Center)]
		int Flags { get; set; }
	}
}
