/*
 * Grid row for a condition that finishes a quest. Two read-only images and the parent quest lead,
 * then the condition type, combo references to a character, location and party, a marker, sector
 * and range block, and finally an object with a count.
 */
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
    internal interface IGridNodeQuestFC : IGridNode
    {
        [InterfaceField(1, Name = "#", Type = FieldType.Image)]
        System.Drawing.Image Image { get; }

        [InterfaceField(2, Name = "!", Type = FieldType.Image)]
        System.Drawing.Image StateImage { get; }

        [InterfaceField(3, Name = "Quest")]
        INodeRef Parent { get; }

        /// <summary>
        /// Type has an empty label, and no labelled combo follows it, unlike the Type and Time pair
        /// of action and reward rows.
        /// </summary>
        [InterfaceField(11, Label = "", Type = FieldType.ComboBox)]
        QuestFinishingConditionType Type { get; set; }

        [InterfaceField(21, Width = 200, Type = FieldType.ComboBox)]
        INodeRef<INodeCharacter> Character { get; set; }

        [InterfaceField(22, Width = 150, Type = FieldType.ComboBox)]
        INodeRef<INodeLocation> Location { get; set; }

        [InterfaceField(23, Width = 100, Type = FieldType.ComboBox)]
        INodeRef<INodeParty> Party { get; set; }

        [InterfaceField(31, Name = "Marker", Width = 50, Align = FiledAlignment.Center)]
        string Marker { get; set; }

        [InterfaceField(32, Width = 50, Align = FiledAlignment.Center)]
        string Sector { get; set; }

        /// <summary>
        /// Range is an int while Marker and Sector are strings, all three centered at width 50.
        /// </summary>
        [InterfaceField(33, Width = 50, Align = FiledAlignment.Center)]
        int Range { get; set; }

        [InterfaceField(41, Width = 125, Type = FieldType.ComboBox)]
        INodeRef<INodeObject> Object { get; set; }

        [InterfaceField(42, Width = 50, Align = FiledAlignment.Center)]
        int Count { get; set; }
    }
}
