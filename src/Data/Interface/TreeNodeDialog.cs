/*
 * Tree node for dialogs whose one supported grid view, the simple dialog view, is also its
 * default.
 */
using System;
using WhizzEdit.Data.Collections;

namespace WhizzEdit.Data.Interface
{
	public class TreeNodeDialog : TreeNodeEx, INodeDialog, IGridNodeSimple<INodeDialog>
	{
		private static Type[] grid_interfaces = { typeof(IGridNodeSimple<INodeDialog>) };

		public TreeNodeDialog(Node node)
			: base(node)
		{
		}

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
