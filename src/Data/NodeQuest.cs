/*
 * Serializable quest node holding activation, reputation, notes, state and quest-log flags, with
 * group and guild references kept as ID strings and rebuilt into NodeRefByID objects on each read.
 * Translate pairs stored text and a text ID with the node's own ID. Child nodes are kept as an
 * array of NodeQuestItem.
 */
using System;
using System.Runtime.Serialization;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data {
    [Serializable()]
    public class NodeQuest : Node, INodeQuest {
        /// <summary>
        /// Runs before the saved fields are filled in, so data saved without these two flags still
        /// gets add_to_quest_log true and can_be_failed false; field initializers do not run during
        /// binary deserialization.
        /// </summary>
        [OnDeserializing]
        void SetDefaults(StreamingContext sc) {
            add_to_quest_log = true;
            can_be_failed = false;
        }

        public int Activation {
            get {
                return activation;
            }
            set {
                activation = value;
            }
        }

        public INodeRef<INodeGroup> Group {
            get {
                return new NodeRefByID<INodeGroup>(group);
            }
            set {
                // Misc.Ref2ID reduces the reference to the ID string kept in group.
                group = Misc.Ref2ID(value);
            }
        }

        public INodeRef<INodeGuild> Guild {
            get {
                return new NodeRefByID<INodeGuild>(guild);
            }
            set {
                guild = Misc.Ref2ID(value);
            }
        }

        public int MinReputation {
            get {
                return min_reputation;
            }
            set {
                min_reputation = value;
            }
        }

        public string Notes {
            get {
                return notes;
            }
            set {
                notes = value;
            }
        }

        public QuestState QuestState {
            get {
                return quest_state;
            }
            set {
                quest_state = value;
            }
        }

        public TextValue Translate {
            get {
                return new TextValue(ID, text, tid, null);
            }
            set {
                // A local-link TextValue is rejected with NotSupportedException; only TID and Text
                // are stored, because ID comes from the node when the value is read back.
                if (value.IsLocalLink) {
                    throw new NotSupportedException();
                } else {
                    tid = value.TID;
                    text = value.Text;
                }
            }
        }

        /// <summary>
        /// Parent shares the group field with Group, so assigning a parent replaces the group and
        /// the reverse.
        /// </summary>
        public INodeRef Parent {
            get {
                return new NodeRefByID<INode>(group);
            }
            set {
                group = Misc.Ref2ID(value);
            }
        }

        public override string IID {
            get {
                return iid;
            }
            set {
                iid = value;
            }
        }

        public override string Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }

        public override INodesCollection Nodes {
            get {
                return new NodesCollection(nodes);
            }
            set {
                // Each incoming node is cast to NodeQuestItem; any other node type makes the cast
                // throw, and nodes is left as it was because the assignment happens only after
                // every node converts.
                nodes = Array.ConvertAll(value.ToArray(), node => (NodeQuestItem)node);
            }
        }

        public bool AddToQuestLog {
            get {
                return add_to_quest_log;
            }
            set {
                add_to_quest_log = value;
            }
        }

        public bool CanBeFailed {
            get {
                return can_be_failed;
            }
            set {
                can_be_failed = value;
            }
        }

        private string name;
        private string iid = "Q";
        private string tid;
        private string text;
        private NodeQuestItem[] nodes;
        private int activation;
        private string group;
        private string guild;
        private int min_reputation;
        private bool add_to_quest_log = true;
        private bool can_be_failed = false;
        private string notes;
        private QuestState quest_state;
    }
}
