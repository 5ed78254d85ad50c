/*
 * Serializable data for quest rewards and quest givers, with references stored as ID strings and
 * turned back into NodeRefByID objects on read. Neither node can be renamed: both names are
 * derived, the reward's from its quantity and type and the giver's from its type. Both reject
 * property-change subscriptions, leaving change notification to the tree node that wraps the data.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

using WhizzEdit.Data.Types;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data
{
    [Serializable()]
    public class NodeQuestReward : NodeQuestItem, INodeQuestReward
    {
        private QuestRewardType type;
        private QuestActionTime time;
        private string @object;
        private string guild;
        private QuantityType quantity = QuantityType.SMALL;
        /// <summary>
        /// Count is also the custom number inside Quantity, so setting either changes both.
        /// </summary>
        private int count = 1;
        private QuantityType impact = QuantityType.SMALL;
        private int impact_range = 32;

        private string parent;

        /// <summary>
        /// Field initializers do not run during deserialization, so this sets the impact defaults
        /// first; a stream that holds these fields overwrites them.
        /// </summary>
        [OnDeserializing()]
        private void SetDefaults(StreamingContext sc)
        {
            impact = QuantityType.SMALL;
            impact_range = 32;
        }

        public QuestRewardType Type
        {
            get { return type; }
            set { type = value; }
        }

        public QuestActionTime Time
        {
            get { return time; }
            set { time = value; }
        }

        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        /// <summary>
        /// Packs the quantity level and the shared count into one value; the setter splits it back
        /// into both fields.
        /// </summary>
        public CustomizableValue<QuantityType, int> Quantity
        {
            get { return new CustomizableValue<QuantityType, int>(quantity, count); }
            set { quantity = value.Value; count = value.CustomValue; }
        }

        /// <summary>
        /// Impact pairs its level with a range value that starts at 32.
        /// </summary>
        public CustomizableValue<QuantityType, int> Impact
        {
            get { return new CustomizableValue<QuantityType, int>(impact, impact_range); }
            set { impact = value.Value; impact_range = value.CustomValue; }
        }

        public INodeRef<INodeObject> Object
        {
            get { return new NodeRefByID<INodeObject>(@object); }
            set { @object = Misc.Ref2ID(value); }
        }

        public INodeRef<INodeGuild> Guild
        {
            get { return new NodeRefByID<INodeGuild>(guild); }
            set { guild = Misc.Ref2ID(value); }
        }

        public override INodeRef Parent
        {
            get { return new NodeRefByID<INode>(parent); }
            set { parent = Misc.Ref2ID(value); }
        }

        /// <summary>
        /// Builds a label such as "3 Custom &lt;type&gt;s" for a custom item count,
        /// "&lt;quantity&gt; Value &lt;type&gt;" for a preset item amount, or "&lt;quantity&gt;
        /// &lt;type&gt;" for other types.
        /// </summary>
        public override string Name
        {
            get
            {
                string output = string.Empty;
                if (Quantity.IsCustom)
                {
                    output += Quantity.CustomValue;
                    if (Type == QuestRewardType.ITM)
                        output += " Custom";
                }
                else
                {
                    output += Misc.EnumToName(Quantity.Value);
                    if (Type == QuestRewardType.ITM)
                        output += " Value";
                }
                output += " " + Misc.EnumToName(Type);
                // The plural "s" is added only for item rewards with a custom count other than 1
                // or -1.
                if (Type == QuestRewardType.ITM && Quantity.IsCustom && Math.Abs(Quantity.CustomValue) != 1)
                    output += "s";
                // For a custom count of 1 or -1, every trailing "s" is trimmed from the label,
                // including one that ends the type name.
                if (Quantity.IsCustom && Math.Abs(Quantity.CustomValue) == 1)
                    output = output.TrimEnd('s');
                return output;
            }
            set { throw new NotSupportedException(); }
        }

        public PropertyInfo[] GetProperties()
        {
            return Misc.GetProperties<QuestRewardType, INodeQuestReward>(this);
        }

        /// <summary>
        /// Subscribing throws NotSupportedException.
        /// </summary>
        public event PropertiesChangedEventHandler PropertiesChanged
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }
    }

    /// <summary>
    /// Describes who hands out a quest: type, character, marker, sector with a range that starts at
    /// 8, extended type and removal time.
    /// </summary>
    [Serializable()]
    public class NodeQuestGiver : NodeQuestItem, INodeQuestGiver
    {
        private QuestGiverType type;
        private string npc;
        private string marker;
        private string sector;
        private int range = 8;
        private QuestGiverTypeEx type_ex;
        private QuestGiverRemoveTime remove_time;

        private string parent;

        public QuestGiverType Type
        {
            get { return type; }
            set { type = value; }
        }

        public INodeRef<INodeCharacter> Character
        {
            get { return new NodeRefByID<INodeCharacter>(npc); }
            set { npc = Misc.Ref2ID(value); }
        }

        public string Marker
        {
            get { return marker; }
            set { marker = value; }
        }

        public string Sector
        {
            get { return sector; }
            // The value passes through Misc.CheckSector before it is stored.
            set { sector = Misc.CheckSector(value); }
        }

        public int Range
        {
            get { return range; }
            set { range = value; }
        }

        public QuestGiverTypeEx TypeEx
        {
            get { return type_ex; }
            set { type_ex = value; }
        }

        public QuestGiverRemoveTime RemoveTime
        {
            get { return remove_time; }
            set { remove_time = value; }
        }

        public override INodeRef Parent
        {
            get { return new NodeRefByID<INode>(parent); }
            set { parent = Misc.Ref2ID(value); }
        }

        /// <summary>
        /// The name is the display form of the giver type, and assigning it throws
        /// NotSupportedException.
        /// </summary>
        public override string Name
        {
            get { return Misc.EnumToName(Type); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The property set shown depends on the QuestGiverType, as the reward's does on its reward
        /// type.
        /// </summary>
        public PropertyInfo[] GetProperties()
        {
            return Misc.GetProperties<QuestGiverType, INodeQuestGiver>(this);
        }

        public event PropertiesChangedEventHandler PropertiesChanged
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }
    }
}
