/*
 * Tree wrapper for a quest dialog node. It forwards the dialog settings to the data node cast as
 * INodeQuestDialog and builds a display label from the node ID and the parent's name. It also
 * lists the two grid interfaces it can be edited through.
 */
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
	public class TreeNodeQuestDialog : TreeNodeQuestItem, INodeQuestDialog, IGridNodeQuestDialog, IGridNodeSimple<INodeDialog>
	{
		public TreeNodeQuestDialog(Node node) : base(node) { }
		/// <summary>
		/// Strips a leading "DQ_" and appends the parent's name when one exists. For example, ID
		/// "DQ_17" under a parent named "Rescue" gives 17: "Rescue" quest dialog. An ID of exactly
		/// "DQ_" keeps its prefix, since the length must exceed 3. A null ID falls back to the base
		/// label.
		/// </summary>
		public override string DisplayName { get { if (ID != null) { string name = ID; if (name.Length > 3 && name.Substring(0, 3) == "DQ_") name = name.Substring(3); return ((ITreeNode)this).Parent != null && ((ITreeNode)this).Parent.Name != null ? name + ": \"" + ((ITreeNode)this).Parent.Name + "\" quest dialog" : name + ": Quest dialog"; } return base.DisplayName; } }
		/// <summary>
		/// There is no setter here; the data class always returns a fixed lector reference.
		/// </summary>
		public INodeRef<INodeLector> LectorPlayer { get { return (Data as INodeQuestDialog).LectorPlayer; } }
		public INodeRef<INodeLector> LectorNPC { get { return (Data as INodeQuestDialog).LectorNPC; } set { (Data as INodeQuestDialog).LectorNPC = value; } }
		public bool ActiveStart { get { return (Data as INodeQuestDialog).ActiveStart; } set { (Data as INodeQuestDialog).ActiveStart = value; } }
		public bool ActiveEnd { get { return (Data as INodeQuestDialog).ActiveEnd; } set { (Data as INodeQuestDialog).ActiveEnd = value; } }
		static System.Type[] grid_interfaces = new System.Type[] { typeof(IGridNodeQuestDialog), typeof(IGridNodeSimple<INodeDialog>) };
		public System.Type DefaultGridInterface { get { return grid_interfaces[0]; } }
		public System.Type[] SupportedGridInterfaces { get { return grid_interfaces; } }
		/// <summary>
		/// Through the IGridNodeSimple&lt;INodeDialog&gt; view, the grid shows the data node's ID
		/// as its IID, and writing it throws NotSupportedException.
		/// </summary>
		string IGridNodeSimple<INodeDialog>.IID { get { return Data.ID; } set { throw new System.NotSupportedException(); } }
		public Enums.QuestDialogType Type { get { return (Data as INodeQuestDialog).Type; } set { (Data as INodeQuestDialog).Type = value; } }
		public bool IncludeFirstTime { get { return (Data as INodeQuestDialog).IncludeFirstTime; } set { (Data as INodeQuestDialog).IncludeFirstTime = value; } }
		public bool IncludeQuestFailed { get { return (Data as INodeQuestDialog).IncludeQuestFailed; } set { (Data as INodeQuestDialog).IncludeQuestFailed = value; } }
		public bool IncludeLowReputation { get { return (Data as INodeQuestDialog).IncludeLowReputation; } set { (Data as INodeQuestDialog).IncludeLowReputation = value; } }
	}
}
