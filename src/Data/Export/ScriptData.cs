/*
 * Turns a tree of editor nodes into plain-text script records by walking the same tree twice. The
 * first walk builds tables that map a node ID to the game value a reference to a lector, party,
 * map sign or group should become. The second walk writes one record per quest, character,
 * container or location, and AddValue reads those tables as it writes. A record is a keyword and
 * space-separated values, optional sub-lines indented by two spaces, and a closing END line, such
 * as "CONTAINER <id> <marker> <sector>", then "  OBJECTS <random> <object>...", then "END". Quest
 * records go to data_list_quests and all others to data_list_common.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Collections;

namespace WhizzEdit.Data.Export
{
    internal class ScriptData
    {
        /// <summary>
        /// Written before every value, including the first, so a line reads keyword, space, value,
        /// space, value.
        /// </summary>
        private const string DATA_PARAMS_SEPARATOR = " ";
        private const string DATA_SEPARATOR = "\r\n";
        private const string DATA_END_TAG = "END";
        private const string SUBDATA_PREFIX = "  ";

        /// <summary>
        /// Each entry is one finished record string, in the pre-order position its node had in the
        /// tree.
        /// </summary>
        internal List<string> data_list_common = new List<string>();
        internal List<string> data_list_quests = new List<string>();

        /// <summary>
        /// CompileNode never fills these tables: PreCompileNode does, and AddValue reads them. When
        /// a later node has the same ID, it overwrites the earlier entry.
        /// </summary>
        private Dictionary<string, int> lector_to_gid = new Dictionary<string, int>();
        private Dictionary<string, int> party_to_flags = new Dictionary<string, int>();
        private Dictionary<string, int> map_sign_to_gid = new Dictionary<string, int>();
        private Dictionary<string, string> group_to_iid = new Dictionary<string, string>();

        /// <summary>
        /// PreCompileNode must cover the whole tree before CompileNode runs. A reference may point
        /// at a node that comes later in the tree, and AddValue only finds IDs that are already in
        /// the tables.
        /// </summary>
        public ScriptData(INode root_node)
        {
            this.PreCompileNode(root_node);
            this.CompileNode(root_node);
        }

        /// <summary>
        /// Appends the keyword with no leading separator, so it must be the first call on a fresh
        /// builder.
        /// </summary>
        protected static void AddData(StringBuilder data, string name)
        {
            // data name
            data.Append(name);
        }

        /// <summary>
        /// Starts a new line indented by two spaces, and the AddValue calls that follow append
        /// their values to this line.
        /// </summary>
        protected static void AddSubData(StringBuilder data, string name)
        {
            data.Append(DATA_SEPARATOR);
            data.Append(SUBDATA_PREFIX + name);
        }

        protected static void AddDataEnd(StringBuilder data)
        {
            data.Append(DATA_SEPARATOR);
            data.Append(DATA_END_TAG);
        }

        /// <summary>
        /// Appends one value preceded by a space. References are resolved through the tables: an
        /// unresolved lector, map sign or group becomes -1, and an unresolved party becomes the
        /// IsMain flag value. Anything else is written through ToString.
        /// </summary>
        protected void AddValue(StringBuilder data, object value)
        {
            // separator
            data.Append(DATA_PARAMS_SEPARATOR);
            // skip if empty
            if (value == null || value.ToString() == String.Empty)
            {
                // The placeholder keeps a slot for the missing value, so the positions of the
                // values after it do not shift.
                data.Append("(null)");
                return;
            }
            // ref 2 gameref
            if (value is INodeRef<INodeLector>)
            {
                INodeRef<INodeLector> r = (value as INodeRef<INodeLector>);
                // The null check keeps ContainsKey from throwing on a null key; a reference with
                // no ID is written as -1.
                if (r.ID != null && lector_to_gid.ContainsKey(r.ID))
                {
                    data.Append(lector_to_gid[r.ID]);
                    return;
                }
                data.Append(-1);
            }
            else if (value is INodeRef<INodeParty>)
            {
                INodeRef<INodeParty> r = (value as INodeRef<INodeParty>);
                if (r.ID != null && party_to_flags.ContainsKey(r.ID))
                {
                    data.Append(party_to_flags[r.ID]);
                    return;
                }
                // A party that cannot be resolved falls back to the numeric IsMain flag instead of
                // -1.
                data.Append((int)PartyFlags.IsMain);
            }
            else if (value is INodeRef<INodeMapSign>)
            {
                INodeRef<INodeMapSign> r = (value as INodeRef<INodeMapSign>);
                if (r.ID != null && map_sign_to_gid.ContainsKey(r.ID))
                {
                    data.Append(map_sign_to_gid[r.ID]);
                    return;
                }
                data.Append(-1);
            }
            else if (value is INodeRef<INodeGroup>)
            {
                INodeRef<INodeGroup> r = (value as INodeRef<INodeGroup>);
                if (r.ID != null && group_to_iid.ContainsKey(r.ID))
                {
                    // Groups map to their IID string, so the IID text is written rather than a
                    // number.
                    data.Append(group_to_iid[r.ID]);
                    return;
                }
                data.Append(-1);
            }
            else if (value is AngleType)
            {
                // The enum is unboxed to int so the number is written, not the member name.
                data.Append((int)value);
            }
            else
            {
                // Covers strings, numbers, bools and any reference kind that has no table, such as
                // the Guild reference, all through ToString.
                data.Append(value);
            }
        }

        protected void AddArray(StringBuilder data, object[] array)
        {
            // A null array writes nothing, while a null scalar writes (null), so the number of
            // values on the line depends on the array length.
            if (array == null)
                return;

            foreach (object value in array)
            {
                AddValue(data, value);
            }
        }

        /// <summary>
        /// Pre-order walk over every node. Only the four referable kinds are recorded, and children
        /// are always visited, so definitions nested at any depth are found.
        /// </summary>
        protected void PreCompileNode(INode node)
        {
            if (node is INodeLector)
                PreCompileNodeLector(node as INodeLector);
            else if (node is INodeParty)
                PreCompileNodeParty(node as INodeParty);
            else if (node is INodeMapSign)
                PreCompileNodeMapSign(node as INodeMapSign);
            else if (node is INodeGroup)
                PreCompileNodeGroup(node as INodeGroup);
            // children
            foreach (INode child in node.Nodes)
                this.PreCompileNode(child);
        }

        private void PreCompileNodeLector(INodeLector node)
        {
            this.lector_to_gid[node.ID] = node.GameID;
        }

        private void PreCompileNodeParty(INodeParty node)
        {
            this.party_to_flags[node.ID] = node.Flags;
        }

        private void PreCompileNodeMapSign(INodeMapSign node)
        {
            this.map_sign_to_gid[node.ID] = node.GameID;
        }

        private void PreCompileNodeGroup(INodeGroup node)
        {
            // Stores the group's IID string, which AddValue later writes for group references.
            this.group_to_iid[node.ID] = node.IID;
        }

        /// <summary>
        /// Second pre-order walk: each node adds at most one record, and children are visited even
        /// after their parent produced a record.
        /// </summary>
        protected void CompileNode(INode node)
        {
            // quest, node
            if (node is INodeQuest)
                this.data_list_quests.Add(CompileNodeQuest(node as INodeQuest));
            else if (node is INodeCharacter)
                this.data_list_common.Add(CompileNodeCharacter(node as INodeCharacter));
            else if (node is INodeContainer)
                this.data_list_common.Add(CompileNodeContainer(node as INodeContainer));
            else if (node is INodeLocation)
                this.data_list_common.Add(CompileNodeLocation(node as INodeLocation));
            // children
            foreach (INode child in node.Nodes)
                this.CompileNode(child);
        }

        /// <summary>
        /// NPC record: twelve header values, then an OBJECTS line with the random-stuff flag and
        /// one value per object reference, then END.
        /// </summary>
        protected string CompileNodeCharacter(INodeCharacter node)
        {
            StringBuilder data = new StringBuilder();
            // data
            AddData(data, "NPC");
            // params
            AddValue(data, node.ID);
            AddValue(data, node.IID);
            AddValue(data, node.Marker);
            AddValue(data, node.Sector);
            AddValue(data, node.Angle);
            AddValue(data, node.Lector);
            AddValue(data, node.Party);
            AddValue(data, node.Guild);
            // ExpLevel is a CustomizableValue with no table, so it is written through its
            // ToString.
            AddValue(data, node.ExpLevel);
            AddValue(data, node.RemoveFromMap);
            AddValue(data, node.CreateString);
            AddValue(data, node.RumorsDialog);
            // objects
            AddSubData(data, "OBJECTS");
            {
                AddValue(data, node.RandomStuff);
                // Object references have no lookup table and fall through to ToString in AddValue.
                AddArray(data, node.Objects);
            }
            AddDataEnd(data);
            return data.ToString();
        }

        protected string CompileNodeContainer(INodeContainer node)
        {
            StringBuilder data = new StringBuilder();
            // data
            AddData(data, "CONTAINER");
            // params
            AddValue(data, node.ID);
            AddValue(data, node.Marker);
            AddValue(data, node.Sector);
            // objects
            AddSubData(data, "OBJECTS");
            {
                AddValue(data, node.RandomStuff);
                AddArray(data, node.Objects);
            }
            AddDataEnd(data);
            return data.ToString();
        }

        /// <summary>
        /// Location record: the keyword and six values on a single line, with no sub-lines and no
        /// END.
        /// </summary>
        protected string CompileNodeLocation(INodeLocation node)
        {
            StringBuilder data = new StringBuilder();
            // data
            AddData(data, "LOCATION");
            // params
            AddValue(data, node.ID);
            AddValue(data, node.X);
            AddValue(data, node.Y);
            AddValue(data, node.Sector);
            AddValue(data, node.Range);
            // MapSign resolves through map_sign_to_gid to a game ID, or to -1 if the ID is
            // unknown.
            AddValue(data, node.MapSign);
            return data.ToString();
        }

        /// <summary>
        /// Quest record: six header values, then one sub-line per child item in child order, then
        /// END.
        /// </summary>
        protected string CompileNodeQuest(INodeQuest node)
        {
            StringBuilder data = new StringBuilder();
            // data
            AddData(data, "QUEST");
            // params
            AddValue(data, node.ID);
            AddValue(data, node.Activation);
            AddValue(data, node.Group);
            AddValue(data, node.Guild);
            AddValue(data, node.MinReputation);
            AddValue(data, node.AddToQuestLog);
            // children, quest node, nodes
            foreach (INodeQuestItem child in node.Nodes)
            {
                // The enclosing foreach casts every child to INodeQuestItem, so a quest child of
                // any other type throws InvalidCastException.
                this.AddNodeQuestItem(data, child);
            }
            AddDataEnd(data);
            return data.ToString();
        }

        /// <summary>
        /// Checks the five item kinds in order and the first match wins; an item that matches none
        /// adds no sub-line.
        /// </summary>
        protected void AddNodeQuestItem(StringBuilder data, INodeQuestItem node)
        {
            if (node is INodeQuestAction)
            {
                this.AddNodeQuestAction(data, node as INodeQuestAction);
            }
            else if (node is INodeQuestAOQ)
            {
                this.AddNodeQuestAOQ(data, node as INodeQuestAOQ);
            }
            else if (node is INodeQuestFC)
            {
                this.AddNodeQuestFC(data, node as INodeQuestFC);
            }
            else if (node is INodeQuestGiver)
            {
                this.AddNodeQuestGiver(data, node as INodeQuestGiver);
            }
            else if (node is INodeQuestReward)
            {
                this.AddNodeQuestReward(data, node as INodeQuestReward);
            }
        }

        protected void AddNodeQuestAction(StringBuilder data, INodeQuestAction node)
        {
            AddSubData(data, "ACTION");
            // The values are whatever properties Misc.GetProperties returns for this node, read by
            // reflection in that order. Each passes through AddValue, so reference-typed
            // properties still resolve through the tables.
            foreach (PropertyInfo pi in Misc.GetProperties<QuestActionType, INodeQuestAction>(node))
            {
                this.AddValue(data, pi.GetValue(node, null));
            }
        }

        protected void AddNodeQuestAOQ(StringBuilder data, INodeQuestAOQ node)
        {
            // An AOQ line always carries exactly three values: type, time and quest.
            AddSubData(data, "AOQ");
            this.AddValue(data, node.Type);
            this.AddValue(data, node.Time);
            this.AddValue(data, node.Quest);
        }

        protected void AddNodeQuestFC(StringBuilder data, INodeQuestFC node)
        {
            AddSubData(data, "FC");
            // Same reflection pattern as ACTION, keyed by the finishing-condition enum.
            foreach (PropertyInfo pi in Misc.GetProperties<QuestFinishingConditionType, INodeQuestFC>(node))
            {
                this.AddValue(data, pi.GetValue(node, null));
            }
        }

        protected void AddNodeQuestGiver(StringBuilder data, INodeQuestGiver node)
        {
            AddSubData(data, "GIVER");
            foreach (PropertyInfo pi in Misc.GetProperties<QuestGiverType, INodeQuestGiver>(node))
            {
                this.AddValue(data, pi.GetValue(node, null));
            }
        }

        protected void AddNodeQuestReward(StringBuilder data, INodeQuestReward node)
        {
            AddSubData(data, "REWARD");
            // Same pattern again: the number of values on a REWARD line depends on the properties
            // returned for this node.
            foreach (PropertyInfo pi in Misc.GetProperties<QuestRewardType, INodeQuestReward>(node))
            {
                this.AddValue(data, pi.GetValue(node, null));
            }
        }
    }
}
