/*
 * Wraps a quest reward data node so it can be shown in the tree and edited through the property
 * grid, forwarding each property to the underlying INodeQuestReward data. Changes to the reward
 * type, count or quantity call SyncName, since the data node builds its display name from those
 * values.
 */
using System;
using System.Reflection;

using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;
using WhizzEdit.Properties;

namespace WhizzEdit.Data.Interface
{
    public class TreeNodeQuestReward : TreeNodeSubTypedQuestItem, INodeQuestReward, IGridNodeQuestReward
    {
        private static Type[] grid_interfaces = new Type[] { typeof(IGridNodeQuestReward) };

        public TreeNodeQuestReward(Node node) : base(node) { }

        /// <summary>
        /// Properties are raised only when the type really changes, because GetProperties picks the
        /// visible property set by reward type; SyncName runs on every assignment.
        /// </summary>
        public QuestRewardType Type { get { return (Data as INodeQuestReward).Type; } set { if ((Data as INodeQuestReward).Type != value) { (Data as INodeQuestReward).Type = value; OnPropertiesChanged(); } SyncName(); } }
        public QuestActionTime Time { get { return (Data as INodeQuestReward).Time; } set { (Data as INodeQuestReward).Time = value; } }
        /// <summary>
        /// Count and Quantity share one stored number in the data node, so both setters refresh the
        /// name built from it.
        /// </summary>
        public int Count { get { return (Data as INodeQuestReward).Count; } set { (Data as INodeQuestReward).Count = value; SyncName(); } }
        public CustomizableValue<QuantityType, int> Quantity { get { return (Data as INodeQuestReward).Quantity; } set { (Data as INodeQuestReward).Quantity = value; SyncName(); } }
        public CustomizableValue<QuantityType, int> Impact { get { return (Data as INodeQuestReward).Impact; } set { (Data as INodeQuestReward).Impact = value; } }
        public INodeRef<INodeObject> Object { get { return (Data as INodeQuestReward).Object; } set { (Data as INodeQuestReward).Object = value; } }
        public INodeRef<INodeGuild> Guild { get { return (Data as INodeQuestReward).Guild; } set { (Data as INodeQuestReward).Guild = value; } }

        /// <summary>
        /// The property list is chosen through the QuestRewardType value, so it follows the current
        /// Type.
        /// </summary>
        public override PropertyInfo[] GetProperties()
        {
            return Misc.GetProperties<QuestRewardType, INodeQuestReward>(this);
        }

        /// <summary>
        /// The grid has a single interface, which is therefore also the default.
        /// </summary>
        public Type DefaultGridInterface { get { return grid_interfaces[0]; } }
        public Type[] SupportedGridInterfaces { get { return grid_interfaces; } }
    }
}
