/*
 * Presents a quest activation node in the tree and grid by forwarding its Type, Time and Quest to
 * the INodeQuestAOQ held in Data. Changing Type raises a properties-changed notification. Setting
 * Type or Quest resyncs the node's name, while setting Time does neither.
 */
using System;
using System.Reflection;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Interface
{
    public class TreeNodeQuestAOQ : TreeNodeSubTypedQuestItem, INodeQuestAOQ, IGridNodeQuestAOQ
    {
        public TreeNodeQuestAOQ(Node node) : base(node) { }

        #region INodeQuestAOQ Members

        public QuestActivationType Type
        {
            get
            {
                return (Data as INodeQuestAOQ).Type;
            }
            set
            {
                // The notification fires only when the type actually changes, but SyncName runs on
                // every assignment.
                if ((Data as INodeQuestAOQ).Type != value)
                {
                    (Data as INodeQuestAOQ).Type = value;
                    OnPropertiesChanged();
                }
                SyncName();
            }
        }

        public QuestActionTime Time
        {
            get
            {
                return (Data as INodeQuestAOQ).Time;
            }
            set
            {
                (Data as INodeQuestAOQ).Time = value;
            }
        }

        public WhizzEdit.Data.Types.INodeRef<INodeQuest> Quest
        {
            get
            {
                return (Data as INodeQuestAOQ).Quest;
            }
            set
            {
                (Data as INodeQuestAOQ).Quest = value;
                SyncName();
            }
        }

        #endregion

        public override PropertyInfo[] GetProperties()
        {
            // The property list comes from Misc.GetProperties, parameterized with this node's
            // activation-type enum and interface.
            return Misc.GetProperties<QuestActivationType, INodeQuestAOQ>(this);
        }

        private static Type[] grid_interfaces = new Type[] 
        {
            typeof(IGridNodeQuestAOQ),
        };

        public Type DefaultGridInterface { get { return grid_interfaces[0]; } }

        public Type[] SupportedGridInterfaces { get { return grid_interfaces; } }
    }
}
