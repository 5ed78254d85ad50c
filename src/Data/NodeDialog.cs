/*
 * Serializable dialog node holding its IID (initially "D"), its name and its items as a
 * NodeDialogItem array.
 */
using System;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using WhizzEdit.Components.Views;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Helpers;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Interface.Collections;
using WhizzEdit.Data.Types;
namespace WhizzEdit.Data
{
    [Serializable]
    public class NodeDialog : Node, INodeDialog, INode
    {
        private string iid = "D";
        private string name;
        private NodeDialogItem[] nodes;

        #region INodeDialog Members

        public override string IID
        {
            get { return this.iid; }
            set { this.iid = value; }
        }

        public override string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public override INodesCollection Nodes
        {
            // Each read wraps the current array in a new NodesCollection. The setter copies the
            // given nodes into a new array and casts each one, so a node of another type throws
            // InvalidCastException and a null collection throws before anything is stored.
            get { return new NodesCollection(this.nodes); }
            set
            {
                this.nodes = Array.ConvertAll(value.ToArray(),
                                              node => (NodeDialogItem) node
                    );
            }
        }

        #endregion
    }
}
