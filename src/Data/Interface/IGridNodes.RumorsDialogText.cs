/*
 * Grid row for one line of a rumors dialog, keyed by SubIID. Columns follow the quest dialog text
 * layout: item type, state, translation, lector, next IDs, camera, animation and event flags,
 * without a state image or next type.
 */
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
    internal interface IGridNodeRumorsDialogText : IGridNode
    {
        [InterfaceField(1, Name = "#", Type = FieldType.Image)]
        System.Drawing.Image Image { get; }

        /// <summary>
        /// Order 3 follows the image at 1 directly, since no field here takes 2.
        /// </summary>
        [InterfaceField(3, Type = FieldType.ComboBox)]
        RumorsDialogItemType Type { get; set; }

        [InterfaceField(4, Width = 50, Name = "ID")]
        string SubIID { get; set; }

        [InterfaceField(5, Name = "State", Type = FieldType.ComboBox)]
        TextState TextState { get; set; }

        [InterfaceField(11, Width = 300)]
        TextValue Translate { get; set; }

        /// <summary>
        /// Lector is a node reference picked from a combo, where quest dialog text rows use a
        /// lector type enum.
        /// </summary>
        [InterfaceField(21, Type = FieldType.ComboBox)]
        INodeRef<INodeLector> Lector { get; set; }

        [InterfaceField(32, Name = "Next")]
        string[] NextIIDs { get; set; }

        [InterfaceField(41, Width = 50, Align = FiledAlignment.Center)]
        int Camera { get; set; }

        [InterfaceField(42, Width = 50, Align = FiledAlignment.Center)]
        int Anim { get; set; }

        [InterfaceField(51, Type = FieldType.ComboBox, Align = FiledAlignment.Center)]
        RumorsDialogEventFlags Flags { get; set; }
    }
}
