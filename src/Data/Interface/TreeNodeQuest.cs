/*
 * Tree node for a quest. Most quest fields pass through to its node data, while state, image key
 * and group come from the tree. State is Error when a child is in error. The image key marks an
 * Activation of 0 as auto or enabled by whether quest giver children exist. The group is the
 * parent node.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WhizzEdit.Data.Interface
{
	public class TreeNodeQuest : TreeNodeText, INodeQuest, IGridNodeQuest
	{
		#region Members
		private static Type[] grid_interfaces = new Type[]
		{
			typeof(IGridNodeQuest),
			typeof(IGridNodeSimpleText<INodeText>),
		};
		#endregion

		public TreeNodeQuest(Node node) : base(node) {}

		public override Enums.ItemState State
		{
			get
			{
				foreach( INode child in TreeNodes )
					if( child.State == Enums.ItemState.Error )
						return Enums.ItemState.Error;
				return Enums.ItemState.Unknown;
			}
		}
		internal override string ImageKey
		{
			get
			{
				// Example: with Activation 0 and no quest giver child, the key becomes the base
				// key plus ".Auto"; with at least one giver it ends in ".Enabled"; any other
				// Activation keeps the plain key.
				if( Activation == 0 )
				{
					Collections.SelectiveTreeNodesCollection<TreeNodeQuestGiver> questgivers =
						new Collections.SelectiveTreeNodesCollection<TreeNodeQuestGiver>(TreeNodes);
					if( questgivers.Count == 0 )
						return base.ImageKey + ".Auto";
					return base.ImageKey + ".Enabled";
				}
				return base.ImageKey;
			}
		}

		// [UI methods]
		internal void SyncQuestGiver()
		{
			SyncImageKey(); // ImageKey reads Activation and counts the quest givers among TreeNodes.
		}

		#region NodeQuest implementation
		public int Activation { get { return (Data as INodeQuest).Activation; } set { (Data as INodeQuest).Activation = value; SyncImageKey(); } }
		public Data.Types.INodeRef<INodeGroup> Group { get { return new Data.Types.NodeRefWrapper<INodeGroup>(Parent); }
			set
			{
				// A null ID means no group: the quest moves up to its grandparent only if its
				// current parent has an ID, so a quest already outside a group stays where it is.
				if( value.ID == null )
				{
					if( Group.ID != null )
						((ITreeNode)this).Parent = ((ITreeNode)this).Parent.Parent;
				}
				else
				{
					Parent = value;
				}
			}
		}
		public Data.Types.INodeRef<INodeGuild> Guild { get { return (Data as INodeQuest).Guild; } set { (Data as INodeQuest).Guild = value; } }
		public int MinReputation { get { return (Data as INodeQuest).MinReputation; } set { (Data as INodeQuest).MinReputation = value; } }
		public bool AddToQuestLog { get { return (Data as INodeQuest).AddToQuestLog; } set { (Data as INodeQuest).AddToQuestLog = value; } }
		public bool CanBeFailed { get { return (Data as INodeQuest).CanBeFailed; } set { (Data as INodeQuest).CanBeFailed = value; } }
		public string Notes { get { return (Data as INodeQuest).Notes; } set { (Data as INodeQuest).Notes = value; } }
		public Enums.QuestState QuestState { get { return (Data as INodeQuest).QuestState; } set { (Data as INodeQuest).QuestState = value; } }
		#endregion
		#region IGridNodeQuest implementation
		public Data.Types.INodeRef Parent { get { return ((ITreeNode)this).Parent.Ref; } set { ((ITreeNode)this).Parent = value.Target as ITreeNode; } }
		#endregion
		#region TreeNode Overrides
		public override void SetParent(ITreeNode parent, int index, bool select)
		{
			base.SetParent(parent, index, select);
			// Group is derived from the parent, so each reparenting raises a change for it.
			OnPropertyChanged("Group");
		}
		public override string DisplayName { get
		{
			if( ID != null )
			{
				string displayID = ID;
				// Example: ID "Q_12" shows as "12: " followed by the base name, while an ID of
				// exactly "Q_" is kept whole because its length is not above 2.
				if( displayID.Length > 2 && displayID.Substring(0, 2) == "Q_" )
					displayID = displayID.Substring(2);
				return displayID + ": " + base.DisplayName;
			}
			return base.DisplayName;
		} }
		public Type DefaultGridInterface { get { return grid_interfaces[0]; } }
		public Type[] SupportedGridInterfaces { get { return grid_interfaces; } }
		#endregion
	}
}
