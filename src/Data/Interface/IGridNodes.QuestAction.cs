/*
 * Declares the grid columns for one quest action, split into numbered groups. Read-only images and
 * the parent quest come first, then the action type, its timing and a delay. Typed references to a
 * character, location, party, container and map follow. A placement block of marker, sector, angle
 * and range comes next, then object and count, a dialog, a relation between two parties, an enemy
 * with a quantity and experience level, and an effect with X and Y values.
 */
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
    internal interface IGridNodeQuestAction : IGridNode
    {
        [InterfaceField(1, Name = "#", Type = FieldType.Image)]
        System.Drawing.Image Image { get; }

        [InterfaceField(2, Name="!", Type = FieldType.Image)]
        System.Drawing.Image StateImage { get; }

        [InterfaceField(3, Name = "Quest")]
        INodeRef Parent { get; }

        /// <summary>
        /// The empty label before Type and the at the label on Time let the two combo boxes read as
        /// one phrase, as in the reward and activation rows.
        /// </summary>
        [InterfaceField(11, Label = "", Type = FieldType.ComboBox)]
        QuestActionType Type { get; set; }

        [InterfaceField(12, Label = "at the", Type = FieldType.ComboBox)]
        QuestActionTime Time { get; set; }

        /// <summary>
        /// Delay shares the timing group, so it sits right after the two timing combos.
        /// </summary>
        [InterfaceField(13, Width = 50, Align = FiledAlignment.Center)]
        int Delay { get; set; }

        [InterfaceField(21, Width = 200, Type = FieldType.ComboBox)]
        INodeRef<INodeCharacter> Character { get; set; }

        [InterfaceField(22, Width = 200, Type = FieldType.ComboBox)]
        INodeRef<INodeLocation> Location { get; set; }

        [InterfaceField(23, Width = 100, Type = FieldType.ComboBox)]
        INodeRef<INodeParty> Party { get; set; }

        [InterfaceField(24, Width = 125, Type = FieldType.ComboBox)]
        INodeRef<INodeContainer> Container { get; set; }

        [InterfaceField(25, Name = "Map", Width = 200, Type = FieldType.ComboBox)]
        INodeRef<INodeMultiplayerMap> MultiplayerMap { get; set; }

        [InterfaceField(31, Width = 50, Align = FiledAlignment.Center)]
        string Marker { get; set; }

        [InterfaceField(32, Width = 50, Align = FiledAlignment.Center)]
        string Sector { get; set; }

        /// <summary>
        /// Angle is chosen from a combo box, while its neighbours Marker, Sector and Range are
        /// typed in.
        /// </summary>
        [InterfaceField(33, Width = 50, Type = FieldType.ComboBox, Align = FiledAlignment.Center)]
        AngleType Angle { get; set; }

        [InterfaceField(34, Width = 50, Align = FiledAlignment.Center)]
        int Range { get; set; }

        [InterfaceField(41, Width = 125, Type = FieldType.ComboBox)]
        INodeRef<INodeObject> Object { get; set; }

        [InterfaceField(42, Width = 50, Align = FiledAlignment.Center)]
        int Count { get; set; }

        [InterfaceField(51, Width = 125, Type = FieldType.ComboBox)]
        INodeRef<INodeDialog> Dialog { get; set; }

        /// <summary>
        /// Party1 and Party2 share the INodeParty type with Party but carry their own headers, and
        /// RelationType in the same group picks the relation between them.
        /// </summary>
        [InterfaceField(61, Name = "1st party", Width = 100, Type = FieldType.ComboBox)]
        INodeRef<INodeParty> Party1 { get; set; }

        [InterfaceField(62, Name = "2nd party", Width = 100, Type = FieldType.ComboBox)]
        INodeRef<INodeParty> Party2 { get; set; }

        [InterfaceField(63, Name = "Relation", Type = FieldType.ComboBox)]
        RelationType RelationType { get; set; }

        [InterfaceField(71, Width = 100, Type = FieldType.ComboBox)]
        INodeRef<INodeEnemy> Enemy { get; set; }

        /// <summary>
        /// These two are nullable ints, so null is a valid value distinct from zero.
        /// </summary>
        [InterfaceField(72, Name = "Quantity", Width = 50, Align = FiledAlignment.Center)]
        int? SimpleQuantity { get; set; }

        /// <summary>
        /// The only column here setting Label, Name and FullName together: a caption Experience, a
        /// short header EXP and a long title.
        /// </summary>
        [InterfaceField(73, Label = "Experience", Name = "EXP", FullName = "Experience level", Width = 50, Align = FiledAlignment.Center)]
        int? SimpleExpLevel { get; set; }

        [InterfaceField(81, Width = 125, Type = FieldType.ComboBox)]
        INodeRef<INodeEffect> Effect { get; set; }

        [InterfaceField(82, Width = 50, Align = FiledAlignment.Center)]
        int X { get; set; }

        [InterfaceField(83, Width = 50, Align = FiledAlignment.Center)]
        int Y { get; set; }
    }
}
