/*
 * Serializable game level node with an IID starting as "LEVEL", a name with no default, a
 * normalized sector and its own array of child nodes.
 */
using System;
using System.Linq;
using WhizzEdit.Data.Collections;

namespace WhizzEdit.Data
{
	[Serializable]
	public class NodeGameLevel : Node, INodeGameLevel
	{
		private Node[] nodes;
		private string iid = "LEVEL";
		private string name;
		private string sector;

		public string Sector
		{
			get { return sector; }
			set { sector = Misc.CheckSector(value); }
		}

		#region Node Members

		public override string IID
		{
			get { return iid; }
			set { iid = value; }
		}

		public override string Name
		{
			get { return name; }
			set { name = value; }
		}

		public override INodesCollection Nodes
		{
			get
			{
				// Each get wraps the stored array in a new NodesCollection; the setter keeps
				// value.ToArray() in place of the collection itself.
				return new NodesCollection(nodes);
			}
			set
			{
				nodes = value.ToArray();
			}
		}

		#endregion
	}
}
