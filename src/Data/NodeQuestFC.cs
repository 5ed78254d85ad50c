/*
 * Serializable finishing-condition item of a quest. Its character, location, party, object and
 * parent are stored as ID strings through Misc.Ref2ID and returned as new NodeRefByID wrappers on
 * each read. The name is derived from the condition type. This node supports neither renaming nor
 * subscribing to its property-changed event.
 */
using System;
using System.Reflection;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data {
    [Serializable()]
    public class NodeQuestFC : NodeQuestItem, INodeQuestFC {
        public QuestFinishingConditionType Type {
            get {
                return type;
            }
            set {
                type = value;
            }
        }

        public INodeRef<INodeCharacter> Character {
            get {
                return new NodeRefByID<INodeCharacter>(npc);
            }
            set {
                npc = Misc.Ref2ID(value);
            }
        }

        public INodeRef<INodeLocation> Location {
            get {
                return new NodeRefByID<INodeLocation>(location);
            }
            set {
                location = Misc.Ref2ID(value);
            }
        }

        public INodeRef<INodeParty> Party {
            get {
                return new NodeRefByID<INodeParty>(party);
            }
            set {
                party = Misc.Ref2ID(value);
            }
        }

        public string Marker {
            get {
                return marker;
            }
            set {
                marker = value;
            }
        }

        public string Sector {
            get {
                return sector;
            }
            set {
                // Sector passes through Misc.CheckSector before it is stored, while Marker is kept
                // exactly as given.
                sector = Misc.CheckSector(value);
            }
        }

        public int Range {
            get {
                return range;
            }
            set {
                range = value;
            }
        }

        public INodeRef<INodeObject> Object {
            get {
                return new NodeRefByID<INodeObject>(@object);
            }
            set {
                @object = Misc.Ref2ID(value);
            }
        }

        public int Count {
            get {
                return count;
            }
            set {
                count = value;
            }
        }

        public override INodeRef Parent {
            get {
                return new NodeRefByID<INode>(parent);
            }
            set {
                parent = Misc.Ref2ID(value);
            }
        }

        public override string Name {
            get {
                // Name is computed from Type through Misc.EnumToName, so it follows any change of
                // type; the setter throws NotSupportedException.
                return Misc.EnumToName<QuestFinishingConditionType>(Type);
            }
            set {
                throw new NotSupportedException();
            }
        }

        public PropertyInfo[] GetProperties() {
            return Misc.GetProperties<QuestFinishingConditionType, INodeQuestFC>(this);
        }

        /// <summary>
        /// Adding or removing a handler throws NotSupportedException, so nothing can subscribe to
        /// this node's property changes directly.
        /// </summary>
        public event PropertiesChangedEventHandler PropertiesChanged {
            add {
                throw new NotSupportedException();
            }
            remove {
                throw new NotSupportedException();
            }
        }

        private string parent;
        private QuestFinishingConditionType type;
        private string npc;
        private string location;
        private string party;
        private string marker;
        private string sector;
        /// <summary>
        /// New conditions start with range 16 and count 1; with no OnDeserializing hook here, these
        /// initializers do not apply when binary deserialization creates the object.
        /// </summary>
        private int range = 16;
        private string @object;
        private int count = 1;
    }
}
