/*
 * Serializable random-talk node that keeps two lector references as ID strings and its children as
 * an array of NodeRandomTalkItem. The default IID is "DNPC" and the default name is "Random Talk".
 */
using System;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data {
    [Serializable()]
    public class NodeRandomTalk : Node, INodeRandomTalk {
        public INodeRef<INodeLector> LectorStartEnd {
            get {
                // Each read builds a new NodeRefByID from the stored ID string; the reference
                // object itself is never kept.
                return new NodeRefByID<INodeLector>(lector_start_end);
            }
            set {
                // Misc.Ref2ID reduces the reference to the ID string that is stored and serialized
                // in its place.
                lector_start_end = Misc.Ref2ID(value);
            }
        }

        public INodeRef<INodeLector> LectorAnswer {
            get {
                return new NodeRefByID<INodeLector>(lector_answer);
            }
            set {
                lector_answer = Misc.Ref2ID(value);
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
                // Returns a new wrapper around the array on each read; before Nodes is first set,
                // that array is null.
                return new NodesCollection(nodes);
            }
            set {
                // Every node passed in must be a NodeRandomTalkItem, or the cast throws and the
                // stored array is left unchanged.
                nodes = Array.ConvertAll(value.ToArray(), node => (NodeRandomTalkItem)node);
            }
        }

        private string iid = "DNPC";
        private string name = "Random Talk";
        private NodeRandomTalkItem[] nodes;
        private string lector_start_end;
        private string lector_answer;
    }
}
