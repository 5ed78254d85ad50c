/*
 * Holds a group node: a translatable name, an ID derived as "GROUP_" plus IID, and its own array
 * of child nodes exposed through Nodes.
 */
using System;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
    [Serializable]
    public class NodeGroup : Node, INodeGroup
    {
        private string iid = "";
        private string name;
        private string tid;
        private string text;
        private Node[] nodes;

        public TextValue Translate
        {
            get
            {
                return new TextValue(this.ID, this.text, this.tid, null);
            }
            set
            {
                if (value.IsLocalLink)
                    throw (new NotSupportedException());
                this.tid = value.TID;
                this.text = value.Text;
            }
        }

        public override string ID
        {
            get
            {
                return "GROUP_" + this.IID;
            }
        }

        public override string IID
        {
            get
            {
                return this.iid;
            }
            set
            {
                // Same int.Parse normalisation as the other IID setters: "012" becomes "12", and
                // non-numeric text throws FormatException.
                this.iid = int.Parse(value).ToString();
            }
        }

        public override string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public override INodesCollection Nodes
        {
            get
            {
                return new NodesCollection(this.nodes);
            }
            set
            {
                // Stores the array returned by ToArray; each get of Nodes wraps that array in a
                // new NodesCollection.
                this.nodes = value.ToArray();
            }
        }
    }
}
