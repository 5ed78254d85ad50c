/*
 * Grid row for a quest dialog: an image, the read-only parent quest reference, a 150-wide lector
 * NPC combo and the dialog type.
 */
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
    internal interface IGridNodeQuestDialog : IGridNode
    {
        [InterfaceField(1, Name = "#", Type = FieldType.Image)]
        System.Drawing.Image Image { get; }

        [InterfaceField(2, Name = "Quest")]
        INodeRef Parent { get; }

        [InterfaceField(11, Width = 150, Type = FieldType.ComboBox)]
        INodeRef<INodeLector> LectorNPC { get; set; }

        [InterfaceField(21, Type = FieldType.ComboBox)]
        QuestDialogType Type { get; set; }
    }
}
