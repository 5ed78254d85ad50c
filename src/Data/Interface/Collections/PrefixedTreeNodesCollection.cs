/*
 * Presents a fixed list of prefix nodes followed by a live base tree-node collection as one
 * bindable list. Index reads below the prefix count come from the prefix list, and higher indexes
 * go to the base shifted down by that count. Writes, inserts and removals go only to the base and
 * are refused inside the prefix range. Base ListChanged events are raised again with their indexes
 * shifted up by the prefix count, and the wrapper subscribes to the base only while it has
 * subscribers of its own. Sorting and searching are refused.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace WhizzEdit.Data.Interface.Collections
{
	/// <summary>
	/// Provides a method for adding some nodes to the beginning of the base collection
	/// </summary>
	internal class PrefixedTreeNodesCollection<TNode> : ITreeNodesCollection, IBindingList, IList, ICollection, IEnumerable, IRaiseItemChangedEvents, ITypedList where TNode : class
	{
		/// <summary>
		/// The prefix nodes are copied into a new ArrayList, so later changes to the passed
		/// collection do not reach this wrapper; the base collection is kept by reference and read
		/// live.
		/// </summary>
		public PrefixedTreeNodesCollection(ITreeNodesCollection base_collection, ICollection prefix_nodes)
		{
			this.base_collection = base_collection;
			this.prefix_nodes = new ArrayList(prefix_nodes);
		}

		#region Index, actual/this and another conversions

		/// <summary>
		/// Converts index in prefixed collection to the appropriate index in the base collection
		/// </summary>
		protected int GetBaseIndex(int this_index)
		{
			// With 2 prefix nodes, index 1 falls in the prefix and gives -1, while index 5 maps to
			// base index 3.
			if (this_index < prefix_nodes.Count)
				return -1;

			return this_index - prefix_nodes.Count;
		}

		/// <summary>
		/// Converts index in base collection to the appropriate index in the prefixed collection
		/// </summary>
		protected int GetThisIndex(int base_index)
		{
			// With 2 prefix nodes, base index 0 becomes 2 and base index 5 becomes 7. A miss of -1
			// stays -1.
			if (base_index == -1)
				return -1;
			return base_index + prefix_nodes.Count;
		}	

		/// <summary>
		/// Returns count of the prefixed collection
		/// </summary>
		protected int GetCount()
		{
			// The prefix count is added on every call, so Count follows the base as it grows or
			// shrinks.
			return base_collection.Count + prefix_nodes.Count;
		}

		#endregion

		#region Event conversion for bindings

		protected virtual void OnListChanged(ListChangedEventArgs e)
		{
			// ConvertEventArgs returns null for events it cannot map, and such events are not
			// raised.
			if (e == null)
				return;

			//Raise ListChanged here (if appropriate):
			if (ListChangedHandlers != null)
				ListChangedHandlers(this, e);
		}

		private ListChangedEventArgs ConvertEventArgs(ListChangedEventArgs e)
		{
			// The base index is shifted by the prefix count; -1 from the base stays -1, and the
			// event is dropped.
			int new_index = GetThisIndex(e.NewIndex);

			if (new_index == -1)
				return null;
			// Moves carry two positions, so OldIndex is shifted as well; every other kind keeps
			// the property descriptor instead.
			if (e.ListChangedType == ListChangedType.ItemMoved)
				return new ListChangedEventArgs(e.ListChangedType, new_index, GetThisIndex(e.OldIndex));
			return new ListChangedEventArgs(e.ListChangedType, new_index, e.PropertyDescriptor);
		}

		private void BaseListChanged(object sender, ListChangedEventArgs e)
		{
			// Reset is passed on without conversion, so its index is never shifted and it is never
			// dropped as a miss.
			if (e.ListChangedType == ListChangedType.Reset)
			{
				OnListChanged(e);
				return;
			}

			OnListChanged(ConvertEventArgs(e));
		}

		#endregion

		#region ITreeNodesCollection Members

		public TNode this[int index]
		{
			get
			{
				var base_index = GetBaseIndex(index);

				// Prefix items are cast with as, so a prefix object that isn't a TNode reads as
				// null rather than throwing.
				if (base_index == -1)
					return prefix_nodes[index] as TNode;

				return base_collection[base_index] as TNode;
			}
			set
			{
				int base_index = GetBaseIndex(index);

				// Only base positions can be replaced; the value is passed on as ITreeNode, so
				// anything that isn't one arrives as null.
				if(base_index == -1)
					throw new NotSupportedException();

				base_collection[GetBaseIndex(index)] = value as ITreeNode;
			}
		}

		public bool TryGetValue(int index, out ITreeNode value)
		{
			// Unlike the indexer, a negative index returns false here instead of reaching the
			// prefix list.
			if (index < 0)
			{
				value = null;
				return false;
			}

			var base_index = GetBaseIndex(index);

			if (base_index == -1)
			{
				value = prefix_nodes[index] as ITreeNode;
				return true;
			}

			// Indexes past the prefix go to the base's own TryGetValue, so its range handling
			// decides the result.
			return base_collection.TryGetValue(base_index, out value);
		}

		#endregion

		#region IList Members

		ITreeNode ITreeNodesCollection.this[int index]
		{
			// Routes the non-generic indexer through the TNode indexer, so the same prefix/base
			// split and setter refusal apply.
			get { return this[index] as ITreeNode; }
			set { this[index] = value as TNode; }
		}

		public int Add(TreeNodeEx value)
		{
			// The base returns the new item's position among its own items; with 2 prefix nodes,
			// base index 4 is returned as 6.
			return GetThisIndex(base_collection.Add(value));
		}

		public void AddRange(TreeNodeEx[] values)
		{
			foreach(var value in values)
				Add(value);
		}

		public bool Contains(TreeNodeEx value)
		{
			// The prefix list is checked first, so a node held by both lists is found there.
			return prefix_nodes.Contains(value) || base_collection.Contains(value);
		}

		public int IndexOf(TreeNodeEx value)
		{
			// A prefix hit is returned unshifted, because prefix positions are the same in both
			// numberings.
			int index = prefix_nodes.IndexOf(value);

			// A miss in both lists yields -1 from the base, which stays -1.
			if (index == -1)
				return GetThisIndex(base_collection.IndexOf(value));

			return index;
		}

		public void Insert(int index, TreeNodeEx value)
		{
			// Inserting at exactly the prefix count maps to base index 0, placing the node right
			// after the prefix nodes; lower indexes are refused.
			int base_index = GetBaseIndex(index);

			if (base_index == -1)
				throw new NotSupportedException();

			base_collection.Insert(base_index, value);
		}

		public void Remove(TreeNodeEx value)
		{
			// Only the base is searched, so a prefix node passed here stays in the prefix list.
			base_collection.Remove(value);
		}

		#endregion

		#region ICollection Members

		public bool IsEmpty
		{
			// True only when both the prefix list and the base are empty.
			get { return Count == 0; }
		}

		public TreeNodeEx[] ToArray()
		{
			// Reads through the indexer, so prefix items come first and items that aren't
			// TreeNodeEx become null entries.
			var result = new TreeNodeEx[Count];
			for (int i = 0; i < Count; i++)
				result[i] = this[i] as TreeNodeEx;
			return result;
		}

		public void CopyTo(System.Array array, int index)
		{
			// Writes Count items from the given offset, prefix items first; the target array needs
			// room for all of them.
			for (int i = 0; i < Count; i++)
				array.SetValue(this[i], index + i);
		}
	
		public int Count
		{
			get { return GetCount(); }
		}

		public bool IsSynchronized
		{
			get { return base_collection.IsSynchronized; }
		}

		public object SyncRoot
		{
			get { return base_collection.SyncRoot; }
		}
	
		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return new PrefixedTreeNodesCollectionEnumerator(base_collection.GetEnumerator(), prefix_nodes.GetEnumerator());
		}

		#endregion
	
		#region IBindingList Members

		void IBindingList.AddIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		object IBindingList.AddNew()
		{
			return base_collection.AddNew();
		}

		public bool AllowEdit
		{
			get { return base_collection.AllowEdit; }
		}

		public bool AllowNew
		{
			get { return base_collection.AllowNew; }
		}

		public bool AllowRemove
		{
			get { return base_collection.AllowRemove; }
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
			get { return base_collection.IsSorted; }
		}

		public event ListChangedEventHandler ListChanged
		{
			add
			{
				// The base's event is hooked only when the first handler arrives, so a wrapper
				// nobody listens to adds no handler to the base.
				if(ListChangedHandlers == null)
					base_collection.ListChanged += BaseListChanged;
				ListChangedHandlers += value;
			}
			remove
			{
				ListChangedHandlers -= value;
				// Unhooks once the last handler is gone, so the base no longer keeps a reference
				// to this wrapper through its event.
				if(ListChangedHandlers == null)
					base_collection.ListChanged -= BaseListChanged;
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
			get { return base_collection.SortDirection; }
		}

		PropertyDescriptor IBindingList.SortProperty
		{
			get { return base_collection.SortProperty; }
		}

		public bool SupportsChangeNotification
		{
			get { return base_collection.SupportsChangeNotification; }
		}

		public bool SupportsSearching
		{
			// Searching and sorting report false, matching Find and ApplySort, which throw.
			get { return false; }
		}

		public bool SupportsSorting
		{
			get { return false; }
		}

		#endregion

		#region IList Members

		public int Add(object value)
		{
			// Goes through the base's IList.Add, so the base decides which objects it accepts; the
			// returned position is shifted by the prefix count.
			return GetThisIndex(((IList)base_collection).Add(value));
		}

		public void Clear()
		{
			// Empties only the base, so the prefix nodes remain and Count afterwards equals the
			// prefix count.
			base_collection.Clear();
		}

		public bool Contains(object value)
		{
			return prefix_nodes.Contains(value) || ((IList)base_collection).Contains(value);
		}

		public int IndexOf(object value)
		{
			int index = prefix_nodes.IndexOf(value);

			if (index == -1)
				return GetThisIndex(((IList)base_collection).IndexOf(value));

			return index;
		}

		public void Insert(int index, object value)
		{
			int base_index = GetBaseIndex(index);

			if(base_index == -1)
				throw new NotSupportedException();

			((IList)base_collection).Insert(base_index, value);
		}

		public bool IsFixedSize
		{
			get { return base_collection.IsFixedSize; }
		}

		public bool IsReadOnly
		{
			get { return base_collection.IsReadOnly; }
		}

		public void Remove(object value)
		{
			((IList)base_collection).Remove(value);
		}

		public void RemoveAt(int index)
		{
			// With 2 prefix nodes, RemoveAt(2) removes base item 0, while RemoveAt(0) or
			// RemoveAt(1) throws.
			int base_index = GetBaseIndex(index);

			if (base_index == -1)
				throw new NotSupportedException();

			base_collection.RemoveAt(base_index);
		}

		object IList.this[int index]
		{
			get { return this[index]; }
			// The value is converted with as TNode, so setting an object of another type passes
			// null to the base.
			set { this[index] = value as TNode; }
		}

		#endregion

		#region IRaiseItemChangedEvents Members

		public bool RaisesItemChangedEvents
		{
			get { return base_collection.RaisesItemChangedEvents; }
		}

		#endregion

		#region ITypedList Members

		/// <summary>
		/// Binds the items as TNode; without this, Mono binds them as the type of the first item
		/// (a prefix node), whose property accessors then fail on the other items.
		/// </summary>
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			return TypeDescriptor.GetProperties(typeof(TNode));
		}

		public string GetListName(PropertyDescriptor[] listAccessors)
		{
			// The list name is the simple name of TNode, the same type whose properties
			// GetItemProperties returns.
			return typeof(TNode).Name;
		}

		#endregion

		#region Fields

		/// <summary>
		/// The instance where some nodes will be added before
		/// </summary>
		private ITreeNodesCollection base_collection;
		/// <summary>
		/// Nodes that will be on the beginning of the base collection
		/// </summary>
		private IList prefix_nodes;

		/// <summary>
		/// Handlers subscribed to the ListChanged event
		/// </summary>
		private ListChangedEventHandler ListChangedHandlers;

		#endregion

		public ITreeNode GetDeletedNode()
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
