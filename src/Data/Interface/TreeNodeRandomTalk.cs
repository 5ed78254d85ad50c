/*
 * Tree-view wrapper for a random-talk node that forwards both lector references to the wrapped
 * Data cast to INodeRandomTalk, raising no change notification on set.
 */
using WhizzEdit.Data.Interface.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface {
    public class TreeNodeRandomTalk : TreeNodeEx, INodeRandomTalk {
        public TreeNodeRandomTalk(Node node)
            : base(node) { }

        public INodeRef<INodeLector> LectorStartEnd {
            get {
                return (Data as INodeRandomTalk).LectorStartEnd;
            }
            set {
                (Data as INodeRandomTalk).LectorStartEnd = value;
            }
        }

        public INodeRef<INodeLector> LectorAnswer {
            get {
                return (Data as INodeRandomTalk).LectorAnswer;
            }
            set {
                (Data as INodeRandomTalk).LectorAnswer = value;
            }
        }
    }
}
