/*
 * Tree wrapper for object nodes that adds the grid interfaces it can be edited through.
 */
using System;

namespace WhizzEdit.Data.Interface
{
	public class TreeNodeObject : TreeNodeText, INodeObject, IGridNodeSimpleText<INodeObject>
	{
		public TreeNodeObject(Node node) : base(node) {}
		public Type DefaultGridInterface { get { return grid_interfaces[0]; } }
		public Type[] SupportedGridInterfaces { get { return grid_interfaces; } }
		/// <summary>
		/// The first entry is returned as the default grid interface.
		/// </summary>
		static Type[] grid_interfaces = new Type[] { typeof(IGridNodeSimpleText<INodeObject>), typeof(IGridNodeSimpleText<INodeText>) };
	}
}
