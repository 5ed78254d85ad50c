/*
 * Serializable folder node holding a name, which defaults to "Folder", and an array of child
 * nodes.
 */
using System;
using WhizzEdit.Data.Collections;

namespace WhizzEdit.Data {
    [Serializable()]
    public class NodeFolder : Node, INodeFolder {
        public NodeFolder() {
        }

        public NodeFolder(string name) {
            this.name = name;
        }

        public NodeFolder(string name, Node[] nodes)
            : this(name) {
            this.nodes = nodes;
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
                // Each read wraps the backing array in a new NodesCollection; after the
                // parameterless or name-only constructors that array is still null.
                return new NodesCollection(nodes);
            }
            set {
                nodes = value.ToArray();
            }
        }

        private string name = "Folder";
        private Node[] nodes;
    }
}
