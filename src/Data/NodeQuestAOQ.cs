/*
 * A serializable quest item holding an activation type, an action time, a quest reference and a
 * parent. The references are stored as ID strings through Misc.Ref2ID and wrapped again in a new
 * NodeRefByID on every read. Name is derived from the type and the quest and cannot be set.
 * GetProperties passes this item to Misc.GetProperties, typed by QuestActivationType, for the
 * property list. Adding or removing a PropertiesChanged handler throws NotSupportedException.
 */
using System;
using System.Reflection;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data
{
    [Serializable]
    public class NodeQuestAOQ : NodeQuestItem, INodeQuestAOQ
        , ISubTyped<QuestActivationType, INodeQuestAOQ>
    {
        private QuestActivationType type;
        public QuestActivationType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        private QuestActionTime time;
        public QuestActionTime Time
        {
            get
            {
                return time;
            }
            set
            {
                time = value;
            }
        }

        private string quest;
        /// <summary>
        /// Every read builds a new wrapper over the stored ID, so two reads give distinct objects.
        /// </summary>
        public INodeRef<INodeQuest> Quest
        {
            get
            {
                return new NodeRefByID<INodeQuest>(quest);
            }
            set
            {
                quest = Misc.Ref2ID(value);
            }
        }

        private string parent;
        public override INodeRef Parent
        {
            get
            {
                return new NodeRefByID<INode>(parent);
            }
            set
            {
                parent = Misc.Ref2ID(value);
            }
        }

        public override string Name
        {
            get
            {
                // For example, the type's name from Misc.EnumToName, a space, then the quest
                // reference's ToString.
                return Misc.EnumToName<QuestActivationType>(Type) + ' ' + Quest.ToString();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #region ISubTyped Members
        public PropertyInfo[] GetProperties()
        {
            return Misc.GetProperties<QuestActivationType, INodeQuestAOQ>(this);
        }

        /// <summary>
        /// Both adding and removing a handler throw, so nothing can subscribe to this event.
        /// </summary>
        public event PropertiesChangedEventHandler PropertiesChanged
        {
            add
            {
                throw new NotSupportedException();
            }
            remove
            {
                throw new NotSupportedException();
            }
        }
        #endregion
    }
}
