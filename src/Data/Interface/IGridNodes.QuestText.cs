/*
 * Grid row for a text belonging to a quest, with two read-only images, the parent quest, ID, name,
 * text state, a 300-wide translation and a word count.
 */
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
    internal interface IGridNodeQuestText : IGridNode
    {
        [InterfaceField(1, Name = "#", Type = FieldType.Image)]
        System.Drawing.Image Image { get; }

        [InterfaceField(2, Name = "!", Type = FieldType.Image)]
        System.Drawing.Image StateImage { get; }

        [InterfaceField(3, Name = "Quest")]
        INodeRef Parent { get; }

        [InterfaceField(4, Name = "ID")]
        string IID { get; set; }

        [InterfaceField(5, Width = 100)]
        string Name { get; set; }

        [InterfaceField(6, Name = "State", Type = FieldType.ComboBox)]
        TextState TextState { get; set; }

        [InterfaceField(11, Width = 300)]
        TextValue Translate { get; set; }

        /// <summary>
        /// WordCount has only a getter, so the row offers no way to set it.
        /// </summary>
        [InterfaceField(12,Name="WC", FullName="Word Count", Width=35)]
        int WordCount { get; }
    }
}
