/*
 * Smallest grid row contract: a read-only image column, an editable ID, then a 300-wide name
 * column, in that order.
 */
using WhizzEdit.Data.Interface.Attributes;

namespace WhizzEdit.Data.Interface
{
    internal interface IGridNodeSimple<TBase> : IGridNode
    {
        [InterfaceField(1, Name = "#", Type = FieldType.Image)]
        System.Drawing.Image Image { get; }

        [InterfaceField(2, Name = "ID")]
        string IID { get; set; }

        [InterfaceField(3, Width = 300)]
        string Name { get; set; }
    }
}
