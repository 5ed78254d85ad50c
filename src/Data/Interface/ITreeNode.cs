/*
 * Contract for a tree node that raises property change notifications, links to its root and
 * parent, holds child node collections, converts to a Node or TreeNodeEx, and exposes an ID, an
 * editable IID, a name and label, a display name, a reference and a translation map. Data has only
 * a setter.
 */
using System;
using System.ComponentModel;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Interface.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
    public interface ITreeNode : INotifyPropertyChanged
    {
        Node Data { set; }

        ITreeNodesCollection TreeNodes { get; set; }

        ITreeNodesCollection GetTreeNodes(Type node_type);

        Node AsNode();

        TreeNodeEx AsTreeNode();

        ITreeNode Root { get; }

        ITreeNode Parent { get; set; }

        string ID { get; }

        string IID { get; set; }

        string Name { get; set; }

        string Label { get; set; }

        string DisplayName { get; }

        INodeRef Ref { get; }

        TranslatesMap TranslatesMap { get; }
    }
}
