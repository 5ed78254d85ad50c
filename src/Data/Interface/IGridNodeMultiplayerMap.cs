/*
 * Grid columns for multiplayer maps: an image, ID, name, a text-state combo and translated text. A
 * MultiplayerMapType combo follows, then a sector list 150 wide and a combo for the hub node
 * reference.
 */
using System;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Interface.Attributes;
using System.Drawing;
using System.Windows.Forms;
using WhizzEdit.Data.Enums;


namespace WhizzEdit.Data.Interface
{
    interface IGridNodeMultiplayerMap : IGridNode
    {
        [InterfaceField(1, Name = "#", Type = FieldType.Image)]
        Image Image { get; }

        [InterfaceField(2, Name = "ID")]
        string IID { get; set; }

        [InterfaceField(3, Width = 100)]
        string Name { get; set; }

        [InterfaceField(5, Name = "State", Type = FieldType.ComboBox)]
        TextState TextState { get; set; }

        [InterfaceField(11, Width = 150)]
        TextValue Translate { get; set; }

        [InterfaceField(21, Type = FieldType.ComboBox)]
        MultiplayerMapType Type { get; set; }

        /// <summary>
        /// A string array, unlike the single Sector string in the location and character grids.
        /// </summary>
        [InterfaceField(22, Width = 150)]
        string[] Sectors { get; set; }

        [InterfaceField(31, Type = FieldType.ComboBox)]
        INodeRef<INodeMultiplayerHub> Hub { get; set; }
    }
}
