/*
 * Abstract serializable Node that leaves storing and returning the Parent node reference to each
 * subclass.
 */
using System;

namespace WhizzEdit.Data
{

    [Serializable]
    public abstract class NodeQuestItem : Node, INodeQuestItem
    {

        #region INodeParentDependent Members

        public abstract Types.INodeRef Parent
        {
            get;
            set;
        }

        #endregion

    }

}
