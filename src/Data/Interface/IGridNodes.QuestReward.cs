/*
 * Grid row for a quest reward: image, read-only parent quest, reward type with its timing, a
 * count, quantity and impact values, then object and guild references.
 */
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
    internal interface IGridNodeQuestReward : IGridNode
    {
        [InterfaceField(1, Name = "#", Type = FieldType.Image)]
        System.Drawing.Image Image { get; }

        [InterfaceField(2, Name = "Quest")]
        INodeRef Parent { get; }

        [InterfaceField(11, Label = "", Type = FieldType.ComboBox)]
        QuestRewardType Type { get; set; }

        [InterfaceField(12, Label = "at the", Type = FieldType.ComboBox)]
        QuestActionTime Time { get; set; }

        [InterfaceField(21, Width = 50, Align = FiledAlignment.Center)]
        int Count { get; set; }

        /// <summary>
        /// Quantity and Impact are CustomizableValue pairs of a QuantityType and an int, and unlike
        /// Count they set no Width.
        /// </summary>
        [InterfaceField(22, Align = FiledAlignment.Center)]
        CustomizableValue<QuantityType, int> Quantity { get; set; }

        [InterfaceField(23, Align = FiledAlignment.Center)]
        CustomizableValue<QuantityType, int> Impact { get; set; }


        [InterfaceField(31, Width = 125, Type = FieldType.ComboBox)]
        INodeRef<INodeObject> Object { get; set; }

        [InterfaceField(32, Width = 100, Type = FieldType.ComboBox)]
        INodeRef<INodeGuild> Guild { get; set; }
    }
}
