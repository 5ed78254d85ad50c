using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;

namespace WhizzEdit.Data.Interface.Collections {
	/// <summary>
	/// Presents a live, filtered view of an ITreeNodesCollection that holds only nodes assignable
	/// to node_type which also pass filter; reads and writes go through to the base collection.
	/// View positions are translated by this_index_to_base_index, a map built lazily from the
	/// front, and the view size is cached in count. While ListChanged has subscribers, base changes
	/// are turned into view indices and the map is patched in place. With no subscribers,
	/// BaseListChangedUnhandled discards the map on the next base change.
	/// </summary>
	class SelectiveTreeNodesCollection<TNode> : ITreeNodesCollection, IBindingList, IRaiseItemChangedEvents, ITypedList
		where TNode : class {

		/// <summary>
		/// Holds ascending base indices of included nodes: entry i is the base position of view
		/// item i. It covers only a prefix of the view until GetCount fills it.
		/// </summary>
		private List<int> this_index_to_base_index = new List<int>();

		protected int GetBaseIndex(int this_index) {
			// With no ListChanged subscriber, the first lookup hooks BaseListChangedUnhandled, so
			// a later base change invalidates the map built here.
			if (base_list_changed_unhandled) {
				base_collection.ListChanged += new ListChangedEventHandler(BaseListChangedUnhandled);
				base_list_changed_unhandled = false;
			}

			// Extends the map one entry at a time, scanning the base from just after the last
			// mapped position and skipping excluded nodes. Example: base [A, x, B] with x excluded
			// and map [0]. Asking for view index 1 tries j=1 (x, skipped) and then j=2 (B), giving
			// [0, 2].
			while (this_index >= this_index_to_base_index.Count) {
				int i = this_index_to_base_index.Count;
				int j;
				if (i == 0) {
					j = 0;
				} else {
					j = this_index_to_base_index[i - 1] + 1;
				}
				ITreeNode node;
				while (base_collection.TryGetValue(j, out node) && !IncludeNode(node)) {
					j++;
				}
				// The scan stops when TryGetValue fails or a node is included; a null node here
				// ends the lookup with -1.
				if (node != null) {
					this_index_to_base_index.Add(j);
				} else {
					return -1;
				}
			}
			return this_index_to_base_index[this_index];
		}

		protected int GetThisIndex(int base_index) {
			// When count equals the map length, the map is complete. Otherwise it is extended
			// until its last entry reaches base_index or the base runs out.
			if (count != this_index_to_base_index.Count) {
				while (this_index_to_base_index.Count == 0 || this_index_to_base_index[this_index_to_base_index.Count-1] < base_index) {
					if (GetBaseIndex(this_index_to_base_index.Count) == -1) {
						break;
					}
				}
			}
			// Binary search works because the map is ascending; a base index not in the view gives
			// -1.
			int this_index = this_index_to_base_index.BinarySearch(base_index);
			if (this_index < 0) {
				return -1;
			} else {
				return this_index;
			}
		}

		protected int GetCount() {
			if (count == -1) {
				// No node sits at base position Count, so this extends the map over the whole
				// base.
				GetThisIndex(base_collection.Count);
				count = this_index_to_base_index.Count;
			}
			return count;
		}

		private static bool AlwaysTruePredicate(TNode node) {
			return true;
		}

		private bool IncludeNode(object node) {
			return node_type.IsAssignableFrom(node.GetType()) && filter(node as TNode);
		}

		private Type node_type = typeof(TNode);
		/// <summary>
		/// The default filter accepts every node, leaving node_type as the only restriction.
		/// </summary>
		private Predicate<TNode> filter = AlwaysTruePredicate;
		private int count = -1;
		/// <summary>
		/// GetBaseIndex hooks BaseListChangedUnhandled when this is true and then clears it;
		/// BaseListChangedUnhandled sets it again after unhooking itself.
		/// </summary>
		private bool base_list_changed_unhandled = true;
		private ITreeNodesCollection base_collection;

		public SelectiveTreeNodesCollection(ITreeNodesCollection base_collection) {
			this.base_collection = base_collection;
		}

		public SelectiveTreeNodesCollection(ITreeNodesCollection base_collection, Type node_type) {
			this.node_type = node_type;
			this.base_collection = base_collection;
		}

		public SelectiveTreeNodesCollection(ITreeNodesCollection base_collection, Predicate<TNode> filter) {
			this.filter = filter;
			this.base_collection = base_collection;
		}

		#region events

		private bool transaction = false;
		private ListChangedEventHandler ListChangedHandlers;

		protected virtual void OnListChanged(ListChangedEventArgs e) {
			// Null arguments come from changes outside the view and are dropped without touching
			// the count.
			if (e == null) {
				return;
			}
			// A known count follows single adds and deletes; a reset makes it unknown so GetCount
			// recomputes it.
			switch (e.ListChangedType) {
				case ListChangedType.ItemAdded:
					if (count != -1) {
						count++;
					}
					break;
				case ListChangedType.ItemDeleted:
					if (count != -1) {
						count--;
					}
					break;
				case ListChangedType.Reset:
					count = -1;
					break;
			}
			if (ListChangedHandlers != null) {
				ListChangedHandlers(this, e);
			}
		}

		private ListChangedEventArgs ConvertEventArgs(ListChangedEventArgs e) {
			// Yields null when the changed base item is not in the view.
			int this_index = GetThisIndex(e.NewIndex);
			if (this_index == -1) {
				return null;
			}
			return new ListChangedEventArgs(e.ListChangedType, this_index, e.PropertyDescriptor);
		}

		private void BaseListChanged(object sender, ListChangedEventArgs e) {
			if (transaction) {
				return;
			}
			switch (e.ListChangedType) {
				case ListChangedType.ItemAdded:
					// The map is patched first, so the new base index is already present for
					// ConvertEventArgs.
					UpdateIndexMaping(e.NewIndex, true);
					OnListChanged(ConvertEventArgs(e));
					break;
				case ListChangedType.ItemChanged:
					OnListChanged(ConvertEventArgs(e));
					break;
				// The base index is converted while the deleted entry is still in the map; after
				// UpdateIndexMaping removes it, the lookup would fail. Only an index already in the
				// map is converted: the base no longer holds the node, so extending the map there
				// would find the next node instead.
				case ListChangedType.ItemDeleted:
					ListChangedEventArgs list_changed_event_args = this_index_to_base_index.Contains(e.NewIndex) ? ConvertEventArgs(e) : null;
					UpdateIndexMaping(e.NewIndex, false);
					OnListChanged(list_changed_event_args);
					break;
				case ListChangedType.ItemMoved:
					break;
				case ListChangedType.PropertyDescriptorAdded:
					OnListChanged(ConvertEventArgs(e));
					break;
				case ListChangedType.PropertyDescriptorChanged:
					OnListChanged(ConvertEventArgs(e));
					break;
				case ListChangedType.PropertyDescriptorDeleted:
					OnListChanged(ConvertEventArgs(e));
					break;
				case ListChangedType.Reset:
					// Every cached index may be stale after a reset, so the map is rebuilt lazily.
					ResetIndexMaping();
					OnListChanged(e);
					break;
				default:
					break;
			}
		}

		private void BaseBeginTransaction(object sender, EventArgs e) {
		}

		private void BaseEndTransaction(object sender, EventArgs e) {
		}

		private void BaseListChangedUnhandled(object sender, ListChangedEventArgs e) {
			// Runs on the first base change after a lookup: it drops the map, unhooks itself and
			// sets the flag so the next GetBaseIndex hooks it again.
			ResetIndexMaping();
			base_collection.ListChanged -= new ListChangedEventHandler(BaseListChangedUnhandled);
			base_list_changed_unhandled = true;
		}

		private void ResetIndexMaping() {
			this_index_to_base_index.Clear();
			count = -1;
		}

		private void UpdateIndexMaping(int base_index, bool add) {
			// Finds the first entry at or after base_index, then shifts all later entries by one
			// to match the base. Add example: map [0, 2, 5] and an included node added at base 2
			// gives [0, 2, 3, 6]. Delete example: deleting base 2 from [0, 2, 5] gives [0, 4].
			int this_index = 0;
			while (this_index < this_index_to_base_index.Count) {
				if (this_index_to_base_index[this_index] >= base_index) {
					break;
				}
				this_index++;
			}
			if (!add && this_index < this_index_to_base_index.Count && this_index_to_base_index[this_index] == base_index) {
				this_index_to_base_index.RemoveAt(this_index);
			}
			// An added node is inserted only inside the mapped part, or when the map is complete
			// (its length equals count). Beyond a partial map it is left for GetBaseIndex to find
			// later.
			if (add && (this_index < this_index_to_base_index.Count || this_index == count) && IncludeNode(base_collection[base_index])) {
				this_index_to_base_index.Insert(this_index, base_index);
				this_index++;
			}
			while (this_index < this_index_to_base_index.Count) {
				if (add) {
					this_index_to_base_index[this_index]++;
				} else {
					this_index_to_base_index[this_index]--;
				}
				this_index++;
			}
		}

		#endregion

		#region abstraction of the base collection

		public TNode this[int index] {
			get {
				return base_collection[GetBaseIndex(index)] as TNode;
			}
			set {
				base_collection[GetBaseIndex(index)] = value as ITreeNode;
			}
		}

		public bool TryGetValue(int index, out ITreeNode value)
		{
			return base_collection.TryGetValue(GetBaseIndex(index), out value);
		}

		ITreeNode ITreeNodesCollection.this[int index] { get { return this[index] as ITreeNode; } set { this[index] = value as TNode; } }

		/// <summary>
		/// Returns the new node's view index, or -1 when the node is excluded from the view.
		/// </summary>
		public int Add(TreeNodeEx value) {
			return GetThisIndex(base_collection.Add(value));
		}

		public void AddRange(TreeNodeEx[] values) {
			foreach (TreeNodeEx value in values) {
				Add(value);
			}
		}

		public bool Contains(TreeNodeEx value) {
			return IncludeNode(value) && base_collection.Contains(value);
		}

		public int IndexOf(TreeNodeEx value) {
			return GetThisIndex(base_collection.IndexOf(value));
		}

		public void Insert(int index, TreeNodeEx value) {
			// Inserting at the view's end appends to the base; otherwise the node goes just before
			// the base position of the current view item at index.
			base_collection.Insert(index == Count ? base_collection.Count : GetBaseIndex(index), value);
		}

		public void Remove(TreeNodeEx value) {
			// Only included nodes are removed, so the view cannot remove nodes it does not show.
			if (IncludeNode(value)) {
				base_collection.Remove(value);
			}
		}

		public bool IsEmpty {
			get {
				return Count == 0;
			}
		}

		public TreeNodeEx[] ToArray() {
			TreeNodeEx[] core_nodes = new TreeNodeEx[Count];
			for (int n = 0; n < Count; n++) {
				core_nodes[n] = this[n] as TreeNodeEx;
			}
			return core_nodes;
		}

		public void CopyTo(Array array, int index) {
			for (int n = 0; n < Count; n++) {
				array.SetValue(this[n], index + n);
			}
		}

		public int Count {
			get {
				return GetCount();
			}
		}

		public bool IsSynchronized {
			get {
				return base_collection.IsSynchronized;
			}
		}

		public object SyncRoot {
			get {
				return base_collection.SyncRoot;
			}
		}

		public IEnumerator GetEnumerator() {
			return new TreeNodesCollectionEnumeratorUsingIndex(this);
		}

		#endregion

		#region binding

		void IBindingList.AddIndex(PropertyDescriptor property) {
			throw new NotSupportedException();
		}

		object IBindingList.AddNew() {
			return base_collection.AddNew();
		}

		public bool AllowEdit {
			get {
				return base_collection.AllowEdit;
			}
		}

		public bool AllowNew {
			get {
				return base_collection.AllowNew;
			}
		}

		public bool AllowRemove {
			get {
				return base_collection.AllowRemove;
			}
		}

		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) {
			throw new NotSupportedException();
		}

		int IBindingList.Find(PropertyDescriptor property, object key) {
			throw new NotSupportedException();
		}

		bool IBindingList.IsSorted {
			get {
				return base_collection.IsSorted;
			}
		}

		public event ListChangedEventHandler ListChanged {
			add {
				// The first subscriber swaps BaseListChangedUnhandled for BaseListChanged on the
				// base and clears the flag, so GetBaseIndex does not hook the unhandled handler
				// again. Removing a handler that is not attached has no effect.
				if (ListChangedHandlers == null) {
					base_collection.ListChanged -= BaseListChangedUnhandled;
					base_collection.ListChanged += BaseListChanged;
					if (base_collection is IRaiseTransactionsEvents) {
						(base_collection as IRaiseTransactionsEvents).BeginTransaction += BaseBeginTransaction;
						(base_collection as IRaiseTransactionsEvents).EndTransaction += BaseEndTransaction;
					}
					base_list_changed_unhandled = false;
				}
				ListChangedHandlers += value;
			}
			remove {
				ListChangedHandlers -= value;
				// When the last subscriber leaves, base changes go back to invalidating the map
				// instead of patching it.
				if (ListChangedHandlers == null) {
					base_collection.ListChanged -= BaseListChanged;
					base_collection.ListChanged += BaseListChangedUnhandled;
					if (base_collection is IRaiseTransactionsEvents) {
						(base_collection as IRaiseTransactionsEvents).BeginTransaction -= BaseBeginTransaction;
						(base_collection as IRaiseTransactionsEvents).EndTransaction -= BaseEndTransaction;
					}
				}
			}
		}

		void IBindingList.RemoveIndex(PropertyDescriptor property) {
			throw new NotSupportedException();
		}

		void IBindingList.RemoveSort() {
			throw new NotSupportedException();
		}

		ListSortDirection IBindingList.SortDirection {
			get {
				return base_collection.SortDirection;
			}
		}

		PropertyDescriptor IBindingList.SortProperty {
			get {
				return base_collection.SortProperty;
			}
		}

		public bool SupportsChangeNotification {
			get {
				return base_collection.SupportsChangeNotification;
			}
		}

		public bool SupportsSearching {
			get {
				// Searching and sorting are reported as off, matching Find and ApplySort, which
				// throw.
				return false;
			}
		}

		public bool SupportsSorting {
			get {
				return false;
			}
		}

		#endregion

		#region implementation of IList

		public int Add(object value) {
			return GetThisIndex((base_collection as IList).Add(value));
		}

		public void Clear() {
			base_collection.Clear();
		}

		public bool Contains(object value) {
			return IncludeNode(value) && (base_collection as IList).Contains(value);
		}

		public int IndexOf(object value) {
			return GetThisIndex((base_collection as IList).IndexOf(value));
		}

		public void Insert(int index, object value) {
			(base_collection as IList).Insert(index == Count ? base_collection.Count : GetBaseIndex(index), value);
		}

		public bool IsFixedSize {
			get {
				return base_collection.IsFixedSize;
			}
		}

		public bool IsReadOnly {
			get {
				return base_collection.IsReadOnly;
			}
		}

		public void Remove(object value) {
			if (IncludeNode(value)) {
				(base_collection as IList).Remove(value);
			}
		}

		public void RemoveAt(int index) {
			base_collection.RemoveAt(GetBaseIndex(index));
		}

		object IList.this[int index] { get { return this[index]; } set { this[index] = value as TNode; } }

		#endregion

		#region implementation of IRaiseItemChangedEvents

		public bool RaisesItemChangedEvents {
			get {
				return base_collection.RaisesItemChangedEvents;
			}
		}

		public ITreeNode GetDeletedNode() {
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region implementation of ITypedList

		/// <summary>
		/// Binds the items as TNode; without this, Mono binds them as the type of the first item,
		/// and columns made while the list was empty read the properties at their old positions.
		/// </summary>
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) {
			return TypeDescriptor.GetProperties(typeof(TNode));
		}

		/// <summary>
		/// Names the list after TNode, in line with GetItemProperties.
		/// </summary>
		public string GetListName(PropertyDescriptor[] listAccessors) {
			return typeof(TNode).Name;
		}

		#endregion
	}
}
