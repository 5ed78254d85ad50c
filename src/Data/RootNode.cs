/*
 * The top of the node tree. Its name is fixed and cannot be set, and it stores its children as a
 * plain array behind the collection interface.
 */
using System;
using WhizzEdit.Data.Collections;

namespace WhizzEdit.Data
{
    [Serializable]
    public class RootNode : Node, INode
    {
        public override string Name
        {
            get
            {
                return "Root node";
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        private Node[] nodes;
        /// <summary>
        /// The getter wraps the array in a new NodesCollection on each call. The setter stores
        /// value.ToArray(), so a null value throws.
        /// </summary>
        public override INodesCollection Nodes
        {
            get
            {
                return new NodesCollection(nodes);
            }
            set
            {
                nodes = value.ToArray();
            }
        }
    }
}
