/*
 * Tree node for quest texts with two grid views: the quest text view, which is the default, and
 * the simple text view.
 */
using System;
using WhizzEdit.Data.Collections;

namespace WhizzEdit.Data.Interface
{
	public class TreeNodeQuestText : TreeNodeParentDependentText, INodeQuestText, IGridNodeQuestText, IGridNodeSimpleText<INodeText>
	{
		private static Type[] grid_interfaces = { typeof(IGridNodeQuestText), typeof(IGridNodeSimpleText<INodeText>) };

		public TreeNodeQuestText(Node node)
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

		/// <summary>
		/// In the simple text view the IID column shows the data's ID and cannot be edited;
		/// assigning throws NotSupportedException.
		/// </summary>
		string IGridNodeSimpleText<INodeText>.IID
		{
			get { return Data.ID; }
			set { throw new NotSupportedException(); }
		}
	}
}
