/*
 * Tree node for multiplayer hubs; all behavior comes from the multiplayer map tree node.
 */
using WhizzEdit.Data.Collections;

namespace WhizzEdit.Data.Interface
{
	public class TreeNodeMultiplayerHub : TreeNodeMultiplayerMap, INodeMultiplayerHub
	{
		public TreeNodeMultiplayerHub(Node node)
			: base(node)
		{
		}
	}
}
