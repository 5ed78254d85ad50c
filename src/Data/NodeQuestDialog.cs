/*
 * Serializable data record for a quest dialog. Its ID is not stored but derived from the parent
 * reference. Child nodes are kept as a NodeQuestDialogItem array. Several settings are fixed: the
 * player lector, ActiveEnd and IncludeFirstTime.
 */
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Collections;
using System.Linq;
using System;

namespace WhizzEdit.Data
{
	[Serializable()]
	public class NodeQuestDialog : NodeQuestItem, INodeQuestDialog
	{
		string parent;
		/// <summary>
		/// Always a new reference to LECTOR_HERO, whatever the dialog.
		/// </summary>
		public INodeRef<INodeLector> LectorPlayer { get { return new NodeRefByID<INodeLector>("LECTOR_HERO"); } }
		string lector_npc;
		public INodeRef<INodeLector> LectorNPC { get { return new NodeRefByID<INodeLector>(lector_npc); } set { lector_npc = Misc.Ref2ID(value); } }
		QuestDialogType type;
		public QuestDialogType Type { get { return type; } set { type = value; } }
		bool active_start;
		public bool ActiveStart { get { return active_start; } set { active_start = value; } }
		/// <summary>
		/// Always false; assigning to it throws NotSupportedException.
		/// </summary>
		public bool ActiveEnd { get { return false; } set { throw new NotSupportedException(); } }
		/// <summary>
		/// Always true; assignments are silently ignored.
		/// </summary>
		public bool IncludeFirstTime { get { return true; } set { } }
		bool include_quest_failed;
		public bool IncludeQuestFailed { get { return include_quest_failed; } set { include_quest_failed = value; } }
		bool include_low_reputation;
		public bool IncludeLowReputation { get { return include_low_reputation; } set { include_low_reputation = value; } }
		public override INodeRef Parent { get { return new NodeRefByID<INode>(parent); } set { parent = Misc.Ref2ID(value); } }
		/// <summary>
		/// Prefixes "D" to the parent's ID, so parent "Q_17" gives "DQ_17", which the tree
		/// wrapper's DisplayName shortens to 17. Returns null when the parent has no ID.
		/// </summary>
		public override string ID { get { return Parent.ID == null ? null : "D" + Parent.ID; } }
		public override string IID { get { return null; } set { throw new NotSupportedException(); } }
		public override string Name { get { return null; } set { throw new NotSupportedException(); } }
		NodeQuestDialogItem[] nodes;
		/// <summary>
		/// The setter casts every node to NodeQuestDialogItem, so any other node type throws
		/// InvalidCastException. The getter wraps the array in a new collection on each read.
		/// </summary>
		public override INodesCollection Nodes { get { return new NodesCollection(nodes); } set { nodes = Array.ConvertAll<Node,NodeQuestDialogItem>(value.ToArray(), delegate(Node node) { return (NodeQuestDialogItem)node; }); } }
	}
}
