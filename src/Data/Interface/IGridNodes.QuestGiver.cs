/*
 * Grid row for whoever hands out a quest: image, read-only parent quest, giver type, a character
 * reference, a marker, sector and range block, then a flag combo and a removal time.
 */
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
    internal interface IGridNodeQuestGiver : IGridNode
    {
        [InterfaceField(1, Name = "#", Type = FieldType.Image)]
        System.Drawing.Image Image { get; }

        [InterfaceField(2, Name = "Quest")]
        INodeRef Parent { get; }

        [InterfaceField(11, Label = "", Type = FieldType.ComboBox)]
        QuestGiverType Type { get; set; }

        [InterfaceField(21, Width = 200, Type = FieldType.ComboBox)]
        INodeRef<INodeCharacter> Character { get; set; }

        [InterfaceField(31, Width = 50, Align = FiledAlignment.Center)]
        string Marker { get; set; }

        [InterfaceField(32, Width = 50, Align = FiledAlignment.Center)]
        string Sector { get; set; }

        [InterfaceField(33, Width = 50, Align = FiledAlignment.Center)]
        int Range { get; set; }

        [InterfaceField(41, Name = "Flag", Type = FieldType.ComboBox)]
        QuestGiverTypeEx TypeEx { get; set; }

        /// <summary>
        /// RemoveTime sets both a short Name and a Label ending in at the, so its combo reads as
        /// the tail of a phrase, like the Time combos of other quest rows.
        /// </summary>
        [InterfaceField(42, Name= "Remove Time", Label = "Remove at the", Type = FieldType.ComboBox)]
        QuestGiverRemoveTime RemoveTime { get; set; }
    }
}
