/*
 * Grid row for one line of a quest dialog, keyed by SubIID rather than IID. Columns run from two
 * read-only images and the item type, through text state and translation, to the lector type and
 * what follows the line, then camera, animation and event flags.
 */
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
    internal interface IGridNodeQuestDialogText : IGridNode
    {
        [InterfaceField(1, Name = "#", Type = FieldType.Image)]
        System.Drawing.Image Image { get; }

        [InterfaceField(2, Name = "!", Type = FieldType.Image)]
        System.Drawing.Image StateImage { get; }

        [InterfaceField(3, Type = FieldType.ComboBox)]
        QuestDialogItemType Type { get; set; }

        [InterfaceField(4, Width = 50, Name = "ID")]
        string SubIID { get; set; }

        [InterfaceField(5, Name = "State", Type = FieldType.ComboBox)]
        TextState TextState { get; set; }

        [InterfaceField(11, Width = 300)]
        TextValue Translate { get; set; }

        [InterfaceField(21, Name = "Lector", Type = FieldType.ComboBox)]
        QuestDialogItemLectorType LectorType { get; set; }

        [InterfaceField(31, Type = FieldType.ComboBox)]
        QuestDialogItemNextType NextType { get; set; }

        /// <summary>
        /// NextIIDs holds the IDs of the following lines as an array, so one line can point at
        /// several successors; it shares its group with NextType.
        /// </summary>
        [InterfaceField(32, Name = "Next")]
        string[] NextIIDs { get; set; }

        [InterfaceField(41, Width = 50, Align = FiledAlignment.Center)]
        int Camera { get; set; }

        [InterfaceField(42, Width = 50, Align = FiledAlignment.Center)]
        int Anim { get; set; }

        /// <summary>
        /// Flags sets no Type, unlike the other enum columns here, and gets a wide centered 175
        /// column.
        /// </summary>
        [InterfaceField(51, Width = 175, Align = FiledAlignment.Center)]
        QuestDialogEventFlags Flags { get; set; }
    }
}
