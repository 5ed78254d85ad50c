using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
    /// <summary>
    /// Grid row for a quest activation entry; Parent is read-only and shows the owning quest.
    /// </summary>
    internal interface IGridNodeQuestAOQ : IGridNode
    {
        [InterfaceField(1, Name = "#", Type = FieldType.Image)]
        System.Drawing.Image Image { get; }

        [InterfaceField(2, Name = "Quest")]
        INodeRef Parent { get; }

        /// <summary>
        /// The empty Label and the "at the" label that follows read as one phrase across the two
        /// combo boxes.
        /// </summary>
        [InterfaceField(11, Label = "", Type = FieldType.ComboBox)]
        QuestActivationType Type { get; set; }

        [InterfaceField(12, Label = "at the", Type = FieldType.ComboBox)]
        QuestActionTime Time { get; set; }

        [InterfaceField(21, Width = 200, Type = FieldType.ComboBox)]
        INodeRef<INodeQuest> Quest { get; set; }
    }
}
