/*
 * Tree node for map signs that forwards GameID to its backing data and offers IGridNodeMapSign as
 * its only grid view.
 */
using System;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
	public class TreeNodeMapSign : TreeNodeEx, INodeMapSign, IGridNodeMapSign
	{
		private static Type[] grid_interfaces = { typeof(IGridNodeMapSign) };

		public TreeNodeMapSign(Node node)
			: base(node)
		{
		}

		#region INodeMapSign Members

		public int GameID
		{
			// If Data is not an INodeMapSign, the as cast gives null and this access throws
			// NullReferenceException.
			get { return (Data as INodeMapSign).GameID; }
			set { (Data as INodeMapSign).GameID = value; }
		}

		#endregion

		#region IGridNode Members

		public Type DefaultGridInterface
		{
			get { return grid_interfaces[0]; }
		}

		public Type[] SupportedGridInterfaces
		{
			get { return grid_interfaces; }
		}
		#endregion
	}
}
