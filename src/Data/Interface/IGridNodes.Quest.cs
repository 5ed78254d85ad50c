/*
 * Declares the columns a quest row shows in the grid, each property's InterfaceField attribute
 * giving its order, header, width, editor kind and alignment. Two read-only image columns lead,
 * then the editable ID and name, the quest and text state combos, the translation, the group and
 * guild references, two centered numeric levels, and two check-box flags.
 */
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
    /// <summary>
    /// Grid row for a quest; the first InterfaceField argument sets the column order, and
    /// gaps (before 11, 21, 31 and 41) leave room for new columns between groups.
    /// </summary>
    internal interface IGridNodeQuest : IGridNode
    {
        [InterfaceField(1, Name = "#", Type = FieldType.Image)]
        System.Drawing.Image Image { get; }

        [InterfaceField(2, Name = "!", Type = FieldType.Image)]
        System.Drawing.Image StateImage { get; }

        [InterfaceField(3, Name = "ID")]
        string IID { get; set; }

        [InterfaceField(4, Width = 100)]
        string Name { get; set; }

        /// <summary>
        /// Name gives the short header QS and FullName the long form, a pairing the AL, RL, L and F
        /// columns repeat.
        /// </summary>
        [InterfaceField(5, Name = "QS", FullName = "Quest State", Type = FieldType.ComboBox)]
        QuestState QuestState { get; set; }

        [InterfaceField(6, Name="State", Type = FieldType.ComboBox)]
        TextState TextState { get; set; }

        [InterfaceField(11, Width = 200)]
        TextValue Translate { get; set; }

        /// <summary>
        /// Group and Guild are typed node references, each edited through a combo box.
        /// </summary>
        [InterfaceField(21, Width = 100, Type = FieldType.ComboBox)]
        INodeRef<INodeGroup> Group { get; set; }

        [InterfaceField(31, Width = 100, Type = FieldType.ComboBox)]
        INodeRef<INodeGuild> Guild { get; set; }

        [InterfaceField(32, Name = "AL", Width = 50, FullName = "Activation Level", Align = FiledAlignment.Center)]
        int Activation { get; set; }

        [InterfaceField(33, Name = "RL", Width = 50, FullName = "Reputation Level", Align = FiledAlignment.Center)]
        int MinReputation { get; set; }

        [InterfaceField(41, Name = "L", FullName = "Add to Quest Log", Type = FieldType.CheckBox)]
        bool AddToQuestLog { get; set; }

        [InterfaceField(42, Name = "F", FullName = "Can Be Failed", Type = FieldType.CheckBox)]
        bool CanBeFailed { get; set; }
    }
}
