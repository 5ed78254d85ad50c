/*
 * A serializable folder node whose name is its owner. Name and Owner read the same field. Renaming
 * is allowed only while TreeViewPanel.MASTER is true and otherwise throws NotSupportedException.
 * Child nodes are stored as an array and wrapped in a new NodesCollection on each read.
 */
using System;
using System.Windows.Forms;

using WhizzEdit.Components.Panels;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Interface.Collections;

namespace WhizzEdit.Data
{
    [Serializable]
    public class NodePrivateFolder : Node, INodePrivateFolder
    {
        /// <summary>
        /// The owner doubles as the folder name; only master mode can rename it.
        /// </summary>
        public NodePrivateFolder(string owner)
        {
            this.owner = owner;
        }



        public override string Name
        {
            get { return this.owner; }
            set
            {
                // Because the name and owner share a field, renaming in master mode also changes
                // Owner.
                if (TreeViewPanel.MASTER)
                    this.owner = value;
                else throw new NotSupportedException();
            }
        }

        public override INodesCollection Nodes
        {
            get { return new NodesCollection(nodes); }
            set { nodes = value.ToArray(); }
        }
        private Node[] nodes;


        public string Owner
        {
            get { return owner; }
        }
        /// <summary>
        /// The initializer is always replaced by the constructor argument.
        /// </summary>
        private string owner = "";
    }
}
