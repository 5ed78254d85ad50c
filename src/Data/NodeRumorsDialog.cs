/*
 * Serializable dialog node whose children are NodeRumorsDialogItem entries, with a fixed player
 * lector reference and an NPC lector stored as an ID string.
 */
using System;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	[Serializable]
	public class NodeRumorsDialog : Node, INodeRumorsDialog
	{
		private string iid = "RUMORS", name;

		private NodeRumorsDialogItem[] nodes;
		private string lector_npc;


		public INodeRef<INodeLector> LectorPlayer
		{
			get {return new NodeRefByID<INodeLector>("LECTOR_HERO"); }
		}

		public INodeRef<INodeLector> LectorNPC
		{
			get { return new NodeRefByID<INodeLector>(lector_npc); }
			// Only the ID from Misc.Ref2ID is stored, and the getter wraps it in a fresh
			// NodeRefByID.
			set { lector_npc = Misc.Ref2ID(value); }
		}

		public override string IID
		{
			get { return iid; }
			set { iid = value; }
		}

		public override string Name
		{
			get { return name; }
			set { name = value;}
		}

		public override INodesCollection Nodes
		{
			get
			{
				return new NodesCollection(nodes);
			}
			set
			{
				// Any node that isn't a NodeRumorsDialogItem makes the cast throw, and the stored
				// array is then left unchanged.
				nodes = Array.ConvertAll(value.ToArray(), (Node node) => { return (NodeRumorsDialogItem)node; });
			}
		}
	}
}
