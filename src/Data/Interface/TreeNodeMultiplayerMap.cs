/*
 * Tree node for a multiplayer map. Its map type, sectors and hub are read and written straight
 * through to the wrapped node data, cast to INodeMultiplayerMap. It also names the grid views that
 * can show it.
 */
using System;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
	public class TreeNodeMultiplayerMap : TreeNodeText, INodeMultiplayerMap, IGridNodeMultiplayerMap
	{
		#region Members
		/// <summary>
		/// The first entry is the default grid interface.
		/// </summary>
		private static Type[] grid_interfaces = new Type[]
		{
			typeof(IGridNodeMultiplayerMap),
			typeof(IGridNodeSimpleText<INodeText>),
		};
		#endregion

		public TreeNodeMultiplayerMap(Node node) : base(node) {}
		public Enums.MultiplayerMapType Type { get { return (Data as INodeMultiplayerMap).Type; } set { (Data as INodeMultiplayerMap).Type = value; } }
		public string[] Sectors { get { return (Data as INodeMultiplayerMap).Sectors; } set { (Data as INodeMultiplayerMap).Sectors = value; } }
		public INodeRef<INodeMultiplayerHub> Hub { get { return (Data as INodeMultiplayerMap).Hub; } set { (Data as INodeMultiplayerMap).Hub = value; } }
		public System.Type DefaultGridInterface { get { return grid_interfaces[0]; } }
		public System.Type[] SupportedGridInterfaces { get { return grid_interfaces; } }
	}
}
