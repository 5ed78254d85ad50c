/*
 * Exposes a WinForms TreeNodeCollection as a bindable node list that raises ListChanged events.
 * Nodes' PropertyChanged events are forwarded as ItemChanged only while at least one ListChanged
 * handler is attached: the event accessors subscribe or unsubscribe every node, and each mutator
 * does the same for the node it touches. During RemoveAt the removed node is still stored but is
 * hidden by index mapping while ItemDeleted is raised. GetCount, GetBaseIndex and GetThisIndex do
 * this mapping, and every public index passes through them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Reflection;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Interface.Collections
{
    /// <summary>
    /// Implements a specific nodes collection
    /// </summary>
    internal class TreeNodesCollection : ITreeNodesCollection, WhizzEdit.Data.Collections.INodesCollection
    {
        /// <summary>
        /// The wrapped storage; it holds the nodes in their physical order, which is the "base"
        /// index space.
        /// </summary>
        private TreeNodeCollection tree_nodes;
        /// <summary>
        /// Backing delegate for the ListChanged event. Whether it is null also decides whether
        /// nodes' PropertyChanged events are subscribed.
        /// </summary>
        private ListChangedEventHandler ListChangedHandlers;
        /// <summary>
        /// Base index of the node being deleted while ItemDeleted is raised, or -1 when no removal
        /// is in progress.
        /// </summary>
        private int pending_remove_at = -1;

        internal TreeNodesCollection(TreeNodeCollection tree_nodes)
        {
            this.tree_nodes = tree_nodes;
        }

        /// <summary>
        /// Indicates that nodes collection has been changed
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnListChanged(ListChangedEventArgs e)
        {
            if (ListChangedHandlers != null)
            {
                ListChangedHandlers(this, e);
            }
        }

        public event EventHandler BeginTransaction;
        protected virtual void OnBeginTransaction()
        {
            if (BeginTransaction != null)
            {
                BeginTransaction(this, new EventArgs());
            }
        }

        public event EventHandler EndTransaction;
        protected virtual void OnEndTransaction()
        {
            if (EndTransaction != null)
            {
                EndTransaction(this, new EventArgs());
            }
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property descriptor is looked up by name with case-sensitive matching, so it is
            // null when no property of that name is found.
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, IndexOf(sender),
                TypeDescriptor.GetProperties(sender).Find(e.PropertyName, false)));
        }

        /// <summary>
        /// Turns a public index into a storage index by skipping the hidden node. With
        /// pending_remove_at 2, index 1 stays 1 and index 2 maps to 3.
        /// </summary>
        protected int GetBaseIndex(int this_index)
        {
            if (pending_remove_at != -1 && this_index >= pending_remove_at)
            {
                return this_index + 1;
            }
            return this_index;
        }

        /// <summary>
        /// The inverse of GetBaseIndex. The hidden node itself maps to -1, and later nodes move
        /// down one; with pending_remove_at 2, base index 3 maps to 2.
        /// </summary>
        protected int GetThisIndex(int base_index)
        {
            if (base_index == pending_remove_at)
            {
                return -1;
            }
            if (pending_remove_at != -1 && base_index > pending_remove_at)
            {
                return base_index - 1;
            }
            return base_index;
        }

        /// <summary>
        /// While a removal is pending the count is one less than storage; for example, 5 stored
        /// nodes report 4.
        /// </summary>
        protected int GetCount()
        {
            if (pending_remove_at != -1)
            {
                return tree_nodes.Count - 1;
            }
            return tree_nodes.Count;
        }

        #region ITreeNodesCollection Members

        public bool TryGetValue(int index, out ITreeNode value)
        {
            if (index < 0 || index >= GetCount())
            {
                value = null;
                return false;
            }
            // An entry that is not an ITreeNode still returns true, with value set to null.
            value = tree_nodes[GetBaseIndex(index)] as ITreeNode;
            return true;
        }

        public ITreeNode this[int index]
        {
            get
            {
                return tree_nodes[GetBaseIndex(index)] as ITreeNode;
            }
            set
            {
                int real_index = GetBaseIndex(index);
                if (ListChangedHandlers != null)
                {
                    // The old node is unsubscribed before it is replaced, and the new node, read
                    // back through the same index, is subscribed after.
                    this[index].PropertyChanged -= Item_PropertyChanged;
                }
                tree_nodes[real_index] = value.AsTreeNode();
                if (ListChangedHandlers != null)
                {
                    this[index].PropertyChanged += Item_PropertyChanged;
                }
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
            }
        }

        public int Add(TreeNodeEx value)
        {
            // TreeNodeCollection.Add returns a storage index, which is converted to a public index
            // before it is used or returned.
            int index = GetThisIndex(tree_nodes.Add(value));
            if (ListChangedHandlers != null)
            {
                this[index].PropertyChanged += Item_PropertyChanged;
            }
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
            return index;
        }

        public void AddRange(TreeNodeEx[] values)
        {
            // The BeginTransaction/EndTransaction pair is raised only for two or more values; an
            // empty or one-item array raises none.
            if (values.Length > 1)
            {
                OnBeginTransaction();
            }
            foreach (TreeNodeEx value in values)
            {
                Add(value);
            }
            if (values.Length > 1)
            {
                OnEndTransaction();
            }
        }

        public bool Contains(TreeNodeEx value)
        {
            // Checks storage directly, so a node hidden by a pending removal still counts as
            // contained.
            return tree_nodes.Contains(value);
        }

        public int IndexOf(TreeNodeEx value)
        {
            return GetThisIndex(tree_nodes.IndexOf(value));
        }

        public void Insert(int index, TreeNodeEx value)
        {
            tree_nodes.Insert(GetBaseIndex(index), value);
            if (ListChangedHandlers != null)
            {
                this[index].PropertyChanged += Item_PropertyChanged;
            }
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        public void Remove(TreeNodeEx value)
        {
            if (!AllowRemove)
            {
                throw new NotSupportedException();
            }
            // No removal can be pending once AllowRemove has passed, so this storage index equals
            // the public index RemoveAt expects. A value that is not found is ignored.
            int index = tree_nodes.IndexOf(value);
            if (index != -1)
            {
                RemoveAt(index);
            }
        }

        public bool IsEmpty
        {
            get
            {
                return Count == 0;
            }
        }

        public TreeNodeEx[] ToArray()
        {
            TreeNodeEx[] result = new TreeNodeEx[Count];
            for (int i = 0; i < Count; i++)
            {
                // Entries that are not TreeNodeEx come out as null.
                result[i] = this[i] as TreeNodeEx;
            }
            return result;
        }

        #endregion

        #region INodesCollection Members

        WhizzEdit.Data.INode WhizzEdit.Data.Collections.INodesCollection.this[int index]
        {
            get
            {
                return this[index] as WhizzEdit.Data.INode;
            }
            set
            {
                // The incoming INode is wrapped with TreeNodeEx.CreateFrom before it is stored
                // through the typed indexer.
                this[index] = TreeNodeEx.CreateFrom(value);
            }
        }

        public bool Contains(Node item)
        {
            // Matches by reference against each tree node's Tag, not by equality of the wrapper.
            foreach (TreeNodeEx node in this)
            {
                if (object.ReferenceEquals(node.Tag, item))
                {
                    return true;
                }
            }
            return false;
        }

        Node[] WhizzEdit.Data.Collections.INodesCollection.ToArray()
        {
            Node[] results = new Node[Count];
            for (int i = 0; i < Count; i++)
            {
                results[i] = this[i].AsNode();
            }
            return results;
        }

        #endregion

        #region ICollection Members

        void ICollection.CopyTo(Array array, int index)
        {
            for (int i = 0; i < Count; i++)
            {
                // Writes Count items starting at index; the target array must have room for them
                // and accept their type.
                array.SetValue(this[i], index + i);
            }
        }

        public int Count
        {
            get { return GetCount(); }
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                return (tree_nodes as ICollection).IsSynchronized;
            }
        }

        object ICollection.SyncRoot
        {
            get
            {
                return (tree_nodes as ICollection).SyncRoot;
            }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return new TreeNodesCollectionEnumeratorUsingIndex(this);
        }

        #endregion

        #region IBindingList Members

        void IBindingList.AddIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        object IBindingList.AddNew()
        {
            throw new NotSupportedException();
        }

        public bool AllowEdit
        {
            get
            {
                return true;
            }
        }

        public bool AllowNew
        {
            get
            {
                return false;
            }
        }

        public bool AllowRemove
        {
            get
            {
                // Removal is refused while a previous removal's ItemDeleted notification is still
                // being raised.
                return pending_remove_at == -1;
            }
        }

        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new NotSupportedException();
        }

        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        bool IBindingList.IsSorted
        {
            get
            {
                return false;
            }
        }

        public event ListChangedEventHandler ListChanged
        {
            add
            {
                // Only the first handler subscribes the nodes, so each node is subscribed at most
                // once however many handlers attach.
                if (ListChangedHandlers == null)
                {
                    foreach (ITreeNode node in this)
                    {
                        node.PropertyChanged += Item_PropertyChanged;
                    }
                }
                ListChangedHandlers += value;
            }
            remove
            {
                // The delegate is removed before the null check, so the nodes are unsubscribed
                // when the last handler leaves.
                ListChangedHandlers -= value;
                if (ListChangedHandlers == null)
                {
                    foreach (ITreeNode node in this)
                    {
                        node.PropertyChanged -= Item_PropertyChanged;
                    }
                }
            }
        }

        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        void IBindingList.RemoveSort()
        {
            throw new NotSupportedException();
        }

        ListSortDirection IBindingList.SortDirection
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        PropertyDescriptor IBindingList.SortProperty
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public bool SupportsChangeNotification
        {
            get
            {
                return true;
            }
        }

        public bool SupportsSearching
        {
            get
            {
                return false;
            }
        }

        public bool SupportsSorting
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region IList Members

        int IList.Add(object value)
        {
            return Add(value as TreeNodeEx);
        }

        public void Clear()
        {
            // PreReset is an extended list-change value cast into ListChangedType, raised before
            // anything is cleared so listeners can still read the nodes.
            OnListChanged(new ListChangedEventArgs((ListChangedType)ListChangedTypeEx.PreReset, -1));
            // Clearing the pending index first makes enumeration cover every stored node when they
            // are unsubscribed.
            pending_remove_at = -1;
            if (ListChangedHandlers != null)
            {
                foreach (ITreeNode node in this)
                {
                    node.PropertyChanged -= Item_PropertyChanged;
                }
            }
            tree_nodes.Clear();
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        bool IList.Contains(object value)
        {
            return (tree_nodes as IList).Contains(value);
        }

        public int IndexOf(object value)
        {
            return GetThisIndex((tree_nodes as IList).IndexOf(value));
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, value as TreeNodeEx);
        }

        public bool IsFixedSize
        {
            get
            {
                return (tree_nodes as IList).IsFixedSize;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return (tree_nodes as IList).IsReadOnly;
            }
        }

        void IList.Remove(object value)
        {
            if (!AllowRemove)
            {
                throw new NotSupportedException();
            }
            int index = (tree_nodes as IList).IndexOf(value);
            if (index != -1)
            {
                RemoveAt(index);
            }
        }

        public void RemoveAt(int index)
        {
            // Blocks a second RemoveAt from inside an ItemDeleted handler.
            if (pending_remove_at != -1)
            {
                throw new NotSupportedException();
            }
            if (ListChangedHandlers != null)
            {
                this[index].PropertyChanged -= Item_PropertyChanged;
            }
            // While ItemDeleted is raised, listeners see the reduced count and shifted indices,
            // and GetDeletedNode returns the node, which is still in storage. The index is reset
            // before the node is physically removed.
            pending_remove_at = index;
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
            pending_remove_at = -1;
            (tree_nodes as IList).RemoveAt(index);
        }

        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = value as ITreeNode;
            }
        }

        public bool RaisesItemChangedEvents
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Only valid inside an ItemDeleted handler raised by RemoveAt; at any other time it throws
        /// NotSupportedException.
        /// </summary>
        public ITreeNode GetDeletedNode()
        {
            if (pending_remove_at == -1)
            {
                throw new NotSupportedException();
            }
            return tree_nodes[pending_remove_at] as ITreeNode;
        }
    }
}
