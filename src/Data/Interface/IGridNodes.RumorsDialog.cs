/*
 * Grid row for a rumors dialog: image, editable ID and 300-wide name, then a 150-wide lector NPC
 * combo.
 */
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
    internal interface IGridNodeRumorsDialog : IGridNode
    {
        [InterfaceField(1, Name = "#", Type = FieldType.Image)]
        System.Drawing.Image Image { get; }

        [InterfaceField(2, Name = "ID")]
        string IID { get; set; }

        [InterfaceField(3, Width = 300)]
        string Name { get; set; }

        [InterfaceField(11, Width = 150, Type = FieldType.ComboBox)]
        INodeRef<INodeLector> LectorNPC { get; set; }
    }
}
