/*
 * Generic grid row for a plain text entry: two read-only images, ID, name and text state, then the
 * 300-wide translation, a read-only word count and a read-only tags status. TranslateText is
 * exposed to code but not to the grid.
 */
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
    public interface IGridNodeSimpleText<TBase> : IGridNode
    {
        [InterfaceField(1, Name = "#", Type = FieldType.Image)]
        System.Drawing.Image Image { get; }

        [InterfaceField(2, Name = "!", Type = FieldType.Image)]
        System.Drawing.Image StateImage { get; }

        [InterfaceField(3, Name = "ID")]
        string IID { get; set; }

        [InterfaceField(4, Width = 100)]
        string Name { get; set; }

        [InterfaceField(5, Name = "State", Type = FieldType.ComboBox)]
        TextState TextState { get; set; }

        /// <summary>
        /// TranslateText has no InterfaceField, so it gets no grid column.
        /// </summary>
        string TranslateText { get; }

        [InterfaceField(11, Width = 300)]
        TextValue Translate { get; set; }

        [InterfaceField(12, Name = "WC", FullName = "Word Count", Width = 35)]
        int WordCount { get; }

        /// <summary>
        /// TagsStatus has no setter; its column is centered, 50 wide, with a short Tags header and
        /// a longer FullName.
        /// </summary>
        [InterfaceField(21, Name = "Tags", FullName = "Tags Status", Align = FiledAlignment.Center, Width = 50)]
        TagsStatus TagsStatus { get; }
    }
}
