/*
 * Serializable party node holding an IID, a name, flags and child nodes. A new party starts as
 * "PARTY", "Party", with the IsMain bit (0x40) set alone.
 */
using System;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data
{
	[Serializable]
	public class NodeParty : Node, INodeParty
	{
		private string iid = "PARTY";
		private string name = "Party";
		/// <summary>
		/// Kept as a plain int, so the flags constructor and the Flags setter take any bit pattern.
		/// </summary>
		private int flags = (int)PartyFlags.IsMain;
		private Node[] nodes;

		public NodeParty()
		{
		}

		public NodeParty(string iid, string name, int flags)
		{
			this.iid = iid;
			this.name = name;
			this.flags = flags;
		}

		#region INodeParty Members

		public int Flags
		{
			get { return flags; }
			set { flags = value; }
		}

		#endregion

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

		public override Collections.INodesCollection Nodes
		{
			// Each get wraps the stored array in a new NodesCollection, and the setter stores the
			// array from value.ToArray().
			get { return new NodesCollection(nodes); }
			set { nodes = value.ToArray(); }
		}

		#endregion
	}
}
