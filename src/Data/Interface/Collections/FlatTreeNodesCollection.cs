/*
 * Presents a tree of node collections as one flat list in depth-first order, where each base node
 * is followed by every node of its own flattened child list. Each child list is wrapped in a
 * nested instance of this class, created lazily from left to right as reads walk past it, and a
 * count of -1 means the total is not known yet. Change and transaction events from the base list
 * and from the wrappers are translated to flat rows and raised again. When a node is added or
 * removed, each of its child rows is reported one by one. Reads, counts and events all rely on
 * flat_collections lining up index for index with the base nodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface.Collections;

namespace WhizzEdit.Data.Interface.Collections
{
	internal class FlatTreeNodesCollection : ITreeNodesCollection, IRaiseItemChangedEvents
														  , IRaiseTransactionsEvents
	{
		#region Fields

		/// <summary>
		/// The wrapper for the children of base node i sits at index i. Until a full walk, only a
		/// prefix of the base nodes may be wrapped.
		/// </summary>
		private List<FlatTreeNodesCollection> flat_collections = new List<FlatTreeNodesCollection>();
		private ITreeNodesCollection          base_collection;
		/// <summary>
		/// The child whose transaction is running, with its starting row in
		/// transaction_this_index_base, so its event indexes are translated without summing the
		/// earlier children again.
		/// </summary>
		private FlatTreeNodesCollection       transaction_flat_collection;
		private int                           transaction_this_index_base;

		/// <summary>
		/// Total flat count, or -1 when unknown. It is only set after a walk has wrapped every base
		/// node, which is why TryGetValue then walks just flat_collections.Count.
		/// </summary>
		private int count = -1;

		/// <summary>
		/// Base index of a node the base list has already dropped while its rows are still being
		/// reported as deleted; -1 when there is none.
		/// </summary>
		private int pending_remove_at      = -1;
		/// <summary>
		/// Base index of a child collection detached by the pre-reset notice (PreReset) and waiting
		/// to be rebuilt when the matching Reset arrives.
		/// </summary>
		private int pre_reset_base_index   = -1;
		/// <summary>
		/// Nesting depth of transactions, so that only the outermost begin and end are raised.
		/// </summary>
		private int this_transaction_counter;
		/// <summary>
		/// Wrapper detached by a child's pre-reset notice; it stays hooked so that the child's
		/// Reset still arrives here.
		/// </summary>
		private FlatTreeNodesCollection pre_reset_ftnc;

		#endregion
		#region Constructor

		public FlatTreeNodesCollection(ITreeNodesCollection root_collection)
		{
			this.base_collection = root_collection;
		}

		#endregion
		#region Index Mapping

		/// <summary>
		/// Wraps the children of base node base_index and inserts the wrapper there; an index past
		/// the wrapped prefix returns null. With subscribers, ItemAdded is raised for the base
		/// node's row, then for each child row in order, while the wrapper's count grows from 0 so
		/// that listeners reading during the events see only rows already reported. Example:
		/// inserting at base index 1 after a child of 2 nodes, with 3 children of its own, raises
		/// ItemAdded at 3, 4, 5 and 6.
		/// </summary>
		private FlatTreeNodesCollection AddFlatTreeNodesCollection(int base_index, bool add_handlers)
		{
			if (base_index > this.flat_collections.Count) return null;
			
			FlatTreeNodesCollection fc = new FlatTreeNodesCollection(this.base_collection[base_index].TreeNodes);
			this.flat_collections.Insert(base_index, fc);

			if (this.ListChangedHandlers != null)
			{
				int this_index = this.GetThisIndex(base_index);

				// Appending past the last wrapper while the total is unknown raises nothing,
				// because those rows have not been counted yet; lazy walks take this path.
				if ((this.count != -1) || (base_index < (this.flat_collections.Count - 1)))
				{
					int ffc_count = fc.Count;
					if (ffc_count > 0) this.OnBeginTransaction();

					// Zeroed before the events; the loop brings it back to the child's real count.
					fc.count = 0;
					this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, this_index));
					
					while (fc.count < ffc_count)
					{
						fc.count += 1;
						this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, this_index + 1 + fc.count - 1));
					}

          if (ffc_count > 0) this.OnEndTransaction();
        }

        if (add_handlers)
        {
          // Child events are relayed only once hooked here; every caller shown passes true.
          fc.ListChanged += new ListChangedEventHandler(this.BaseListChanged);
          fc.BeginTransaction += new EventHandler(this.BaseBeginTransaction);
          fc.EndTransaction += new EventHandler(this.BaseEndTransaction);
        }
			}
			else
			{
				// Without subscribers nothing is raised, and a known total just grows by the node
				// plus its children.
				if (this.count != -1) this.count += fc.Count + 1;
			}

			return fc;
		}

		/// <summary>
		/// Removes the wrapper at base_index and returns it, or null if none is there. With
		/// subscribers, the child rows are reported deleted from last to first while the wrapper's
		/// count shrinks, then the base node's row; example: a wrapper at base 1 after a child of 2
		/// nodes, holding 3 children, raises deletes at 6, 5, 4, then 3. remove_handlers false
		/// keeps the wrapper hooked, which the pre-reset path needs.
		/// </summary>
		private FlatTreeNodesCollection RemoveFlatTreeNodesCollection(int base_index, bool remove_handlers)
		{
			if (base_index >= this.flat_collections.Count) return null;
			
			FlatTreeNodesCollection fc = this.flat_collections[base_index];

			if (this.ListChangedHandlers != null)
			{
				int ffc_count = fc.Count;
				// Set before any event so that listeners reading during the deletes still find the
				// node being removed at its old place. After a pre-reset notice (no handlers to
				// remove) the node is still in the base, where reads find it as they are.
				if (remove_handlers) pending_remove_at = base_index;
				if (ffc_count > 0) this.OnBeginTransaction();
				
				int this_index = this.GetThisIndex(base_index);

				if (remove_handlers)
				{
					fc.ListChanged -= new ListChangedEventHandler(this.BaseListChanged);
					fc.BeginTransaction -= new EventHandler(this.BaseBeginTransaction);
					fc.EndTransaction -= new EventHandler(this.BaseEndTransaction);
				}
				
				while (fc.count > 0)
				{
					fc.count -= 1;
					this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, this_index + 1 + fc.count));
				}
				
				// Cleared together with RemoveAt: from here the wrappers line up with the base
				// list again, so reads need no shift.
				this.pending_remove_at = -1;
				this.flat_collections.RemoveAt(base_index);
				this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, this_index));
				
				// Restored so that the returned wrapper still reports its real size.
				fc.count = ffc_count;

				if (ffc_count > 0) this.OnEndTransaction();
			}
			else
			{
				if (this.count != -1)
				{
					this.count -= (fc.Count + 1);
					this.flat_collections.RemoveAt(base_index);
				}
			}
			
			return fc;
		}

		/// <summary>
		/// Same row deletions as removal with unhooking, but no deleted node is exposed to readers
		/// and nothing is returned.
		/// </summary>
		private void ResetFlatTreeNodesCollection(int base_index)
		{
			if (base_index >= this.flat_collections.Count) return;
			
			FlatTreeNodesCollection fc = this.flat_collections[base_index];

			if (this.ListChangedHandlers != null)
			{
				int ffc_count = fc.Count;
				if (ffc_count > 0) this.OnBeginTransaction();

				int this_index = this.GetThisIndex(base_index);
				
				fc.ListChanged -= new ListChangedEventHandler(this.BaseListChanged);
				fc.BeginTransaction -= new EventHandler(this.BaseBeginTransaction);
				fc.EndTransaction -= new EventHandler(this.BaseEndTransaction);
				
				while (fc.count > 0)
				{
					fc.count -= 1;
					this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, this_index + 1 + fc.count));
				}
        this.flat_collections.RemoveAt(base_index);
				this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, this_index));
				
				fc.count = ffc_count;

				if (ffc_count > 0) this.OnEndTransaction();
			}
			else
			{
				if (this.count != -1)
				{
					this.count -= (fc.Count + 1);
					this.flat_collections.RemoveAt(base_index);
				}
			}
		}

		#endregion
		#region Must Override

		/// <summary>
		/// Walks the rows as TryGetValue does and assigns the base node at the matching row, or
		/// recurses into the child whose range holds it. Example: with child counts 2 and 0, index
		/// 3 sets base node 1 and index 1 sets row 0 of child 0. A miss stores the walked total as
		/// the count and returns false.
		/// </summary>
		public bool TrySetValue(int this_index, ITreeNode value)
		{
			int sum = 0;
			
			for (int index = 0; index < this.base_collection.Count; index++)
			{
				if ((this_index - sum) == 0)
				{
					this.base_collection[index] = value;
					return true;
				}
				else
				{
					sum++;
					if (index == this.flat_collections.Count) this.AddFlatTreeNodesCollection(index, true);
					if (this.flat_collections[index].TrySetValue(this_index - sum, value)) return true;
					sum += this.flat_collections[index].Count;
				}
			}
			
			this.count = sum;
			return false;
		}
		
		#endregion
		#region Event Handlers

		/// <summary>
		/// Keeps a known total in step with each add or delete and drops the position cache, since
		/// any structural change shifts rows; Reset makes the total unknown. A null argument, as
		/// ConvertEventArgs returns for a child that is no longer wrapped, is ignored.
		/// </summary>
		protected virtual void OnListChanged(ListChangedEventArgs e)
		{
			if (e == null) return;
			
			switch (e.ListChangedType)
			{
				case ListChangedType.ItemAdded:
					this.ClearCache();
					if (this.count != -1) this.count++;
					break;
				case ListChangedType.ItemDeleted:
					this.ClearCache();
					if (this.count != -1) this.count--;
					break;
				case ListChangedType.Reset:
					this.ClearCache();
					this.count = -1;
					break;
			}
			
			if (this.ListChangedHandlers != null) this.ListChangedHandlers(this, e);
		}

		/// <summary>
		/// Counts nesting, so that only the outermost begin is raised, however many children start
		/// transactions inside it.
		/// </summary>
		protected virtual void OnBeginTransaction()
		{
			this.this_transaction_counter += 1;
			if (this.BeginTransactionHandlers != null) if (this.this_transaction_counter == 1) this.BeginTransactionHandlers(this, new EventArgs());
		}

		/// <summary>
		/// The matching end is raised only when the nesting count gets back to zero.
		/// </summary>
		protected virtual void OnEndTransaction()
		{
			this.this_transaction_counter -= 1;
			if (this.EndTransactionHandlers != null) if (this.this_transaction_counter == 0) this.EndTransactionHandlers(this, new EventArgs());
		}
		
		#endregion
		#region Helper Methods

		/// <summary>
		/// Translates a child's event index into this list's row; null when the sender is no longer
		/// wrapped here.
		/// </summary>
		private ListChangedEventArgs ConvertEventArgs(FlatTreeNodesCollection flat_collection, ListChangedEventArgs e)
		{
			int this_index = this.GetThisIndex(flat_collection, e.NewIndex);
			if (this_index == -1) return null;
		
			return new ListChangedEventArgs(e.ListChangedType, this_index, e.PropertyDescriptor);
		}

		/// <summary>
		/// A sender that is not a wrapper is the base list, whose indexes are base node indexes; a
		/// wrapper's indexes are positions inside that child.
		/// </summary>
		private void BaseListChanged(object sender, ListChangedEventArgs e)
		{
			FlatTreeNodesCollection fc = sender as FlatTreeNodesCollection;

			switch (e.ListChangedType)
			{
				case ( ListChangedType.ItemAdded ):
					if (fc == null)
					{
						// The new base node is wrapped at once, which also announces its row and
						// its children's rows.
						AddFlatTreeNodesCollection(e.NewIndex, true);
					}
					else
					{
						OnListChanged(ConvertEventArgs(fc, e));
					}
					break;

				case ( ListChangedType.ItemDeleted ):
					if (fc == null)
					{
						// Reports the node's rows as deleted while GetDeletedNode still serves
						// reads of the removed node.
						RemoveFlatTreeNodesCollection(e.NewIndex, true);
					}
					else
					{
						OnListChanged(ConvertEventArgs(fc, e));
					}
					break;

				case ( ListChangedType.ItemMoved ):
					break;

				case ( ListChangedType.ItemChanged ):
				case ( ListChangedType.PropertyDescriptorAdded ):
				case ( ListChangedType.PropertyDescriptorChanged ):
				case ( ListChangedType.PropertyDescriptorDeleted ):
					// For base-list senders, the index is taken as a base node index and mapped to
					// that node's row.
					OnListChanged(ConvertEventArgs(fc, e));
					break;
				
				case ( ListChangedType.Reset ):
					if (fc == null)
					{
						// A base reset drops every wrapper and the total, so later reads rebuild
						// them from the new contents.
						ResetIndexMaping();
						OnListChanged(e);
					}
					else
					{
						// A child's Reset rebuilds its rows only if its PreReset was seen;
						// otherwise nothing changes here.
						if (this.pre_reset_base_index != -1)
						{
							if (this.pre_reset_ftnc != null)
							{
								if (this.ListChangedHandlers != null)
								{
									// The old wrapper was left hooked by the pre-reset removal and
									// is unhooked before a fresh wrapper is built for the same
									// base node.
									this.pre_reset_ftnc.ListChanged -= new ListChangedEventHandler(this.BaseListChanged);
									this.pre_reset_ftnc.BeginTransaction -= new EventHandler(this.BaseBeginTransaction);
									this.pre_reset_ftnc.EndTransaction -= new EventHandler(this.BaseEndTransaction);
								}
								this.pre_reset_ftnc = null;
							}
							this.AddFlatTreeNodesCollection(this.pre_reset_base_index, true);
							this.pre_reset_base_index = -1;
						}
					}
					break;

				// From a child, the rows are removed before its contents change, and its base
				// index is kept for the coming Reset; any further PreReset before that Reset is
				// ignored.
				case ( (ListChangedType)ListChangedTypeEx.PreReset ):
					if (fc == null)
					{
						this.OnListChanged(e);
					}
					else
					{
						if (this.pre_reset_base_index == -1)
						{
							this.pre_reset_base_index = this.GetBaseIndex(fc);
							this.pre_reset_ftnc = this.RemoveFlatTreeNodesCollection(this.pre_reset_base_index, false);
						}
					}
					break;
			}
		}

		/// <summary>
		/// Records which child started the transaction and its starting row, which GetThisIndex
		/// uses for that child's events until the transaction ends.
		/// </summary>
		private void BaseBeginTransaction(object sender, EventArgs e)
		{
			this.transaction_flat_collection = sender as FlatTreeNodesCollection;
			if (this.transaction_flat_collection != null)
			{
				this.transaction_this_index_base = this.GetThisIndex(this.GetBaseIndex(this.transaction_flat_collection));
			}

			this.OnBeginTransaction();
		}

		/// <summary>
		/// Any end clears the recorded child, so later translations sum the offsets again.
		/// </summary>
		private void BaseEndTransaction(object sender, EventArgs e)
		{
			this.transaction_flat_collection = null;

			this.OnEndTransaction();
		}

		private void ResetIndexMaping()
		{
			// The dropped children are unhooked, so they let go of their base lists as well.
			foreach (FlatTreeNodesCollection fc in this.flat_collections)
			{
				fc.ListChanged -= new ListChangedEventHandler(this.BaseListChanged);
				fc.BeginTransaction -= new EventHandler(this.BaseBeginTransaction);
				fc.EndTransaction -= new EventHandler(this.BaseEndTransaction);
			}
			this.flat_collections.Clear();
			this.count = -1;
		}

		/// <summary>
		/// -1 when the wrapper is not in the list.
		/// </summary>
		protected int GetBaseIndex(FlatTreeNodesCollection flat_collection)
		{
			return this.flat_collections.IndexOf(flat_collection);
		}

		/// <summary>
		/// Row of base node base_index: each earlier base node takes one row plus its child's
		/// count. Example: with child counts 2, 0 and 3, base node 2 is at row (2+1)+(0+1) = 4.
		/// base_index equal to the wrapper count is allowed; beyond it gives -1.
		/// </summary>
		protected int GetThisIndex(int base_index)
		{
			if (base_index > this.flat_collections.Count) return -1;

			int sum = 0;
			for (int i = 0; i < base_index; i++)
				sum += this.flat_collections[i].Count + 1;

			return sum;
		}
		/// <summary>
		/// Row of item flat_index inside a child: the child's base row, plus one for the base node,
		/// plus the index. Example: item 1 under base node 2 above is at row 4+1+1 = 6. A null
		/// child means flat_index is already a base index.
		/// </summary>
		protected int GetThisIndex(FlatTreeNodesCollection flat_collection, int flat_index)
		{
			if (flat_collection == null) return this.GetThisIndex(flat_index);

			if (flat_collection == this.transaction_flat_collection) return this.transaction_this_index_base + 1 + flat_index;

			int base_index = this.GetBaseIndex(flat_collection);
			if (base_index == -1) return -1;

			return this.GetThisIndex(base_index) + 1 + flat_index;
		}
		
		#endregion
		#region Count

		/// <summary>
		/// An unknown total is filled in by a read at int.MaxValue, which misses after walking
		/// every base node, wrapping every child and storing the sum.
		/// </summary>
		protected int GetCount()
		{
			if (this.count == -1)
			{
				ITreeNode dummy;
				this.TryGetValue(int.MaxValue, out dummy);
			}
			return this.count;
		}

		#endregion
		#region Cache Operations

		/// <summary>
		/// Position cache holding a base node index and an index within its child, where -1 means
		/// the base node itself, so stepping one row avoids summing child counts again.
		/// </summary>
		int cache_this_index;
		int cache_flat_collection;
		int cache_flat_index = -1;

		/// <summary>
		/// Points the cache at row 0, the first base node.
		/// </summary>
		protected void ClearCache()
		{
			this.cache_this_index = 0;
			this.cache_flat_collection = 0;
			this.cache_flat_index = -1;
		}

		/// <summary>
		/// Normalises the cached pair, then reads it. An index below -1 moves back into the
		/// previous child: with a previous child of 3 nodes, -2 becomes 3 - 2 + 1 = 2, that child's
		/// last node. Stepping before base node 0 clears the cache and fails.
		/// </summary>
		protected bool TryGetCachedValue(out ITreeNode value)
		{
			if (this.cache_flat_index < -1)
			{
				this.cache_flat_collection--;
				if (this.cache_flat_collection == -1)
				{
					this.ClearCache();
					value = null;
					return false;
				}
				
				FlatTreeNodesCollection prev_flat_collection = this.flat_collections[this.cache_flat_collection];
				this.cache_flat_index = prev_flat_collection.Count + this.cache_flat_index + 1;
				
				return this.TryGetCachedValue(out value);
			}
			
			// Past the last base node there is nothing left to read.
			if ((this.cache_flat_collection < 0) || (this.cache_flat_collection >= this.base_collection.Count))
			{
				value = null;
				return false;
			}
			
			if (this.cache_flat_index == -1)
			{
				value = this.base_collection[this.cache_flat_collection];
				return true;
			}

			// Children are wrapped lazily here as well, in base order.
			if (this.cache_flat_collection == this.flat_collections.Count)
				this.AddFlatTreeNodesCollection(this.cache_flat_collection, true);

			FlatTreeNodesCollection flat_collection = this.flat_collections[this.cache_flat_collection];
			
			if (flat_collection.TryGetValue(this.cache_flat_index, out value)) return true;
			
			// A read past this child's end moves on to the next base node: index 3 in a child of 3
			// nodes becomes -1, the next base node itself.
			this.cache_flat_index = -1 + (this.cache_flat_index - flat_collection.Count);
			this.cache_flat_collection++;
			
			return this.TryGetCachedValue(out value);
		}

		/// <summary>
		/// Steps one row forward; crossing into the next base node is resolved by the normalising
		/// read.
		/// </summary>
		protected bool TryGetNextCachedValue(out ITreeNode value)
		{
			this.cache_this_index++;
			this.cache_flat_index++;

			return this.TryGetCachedValue(out value);
		}
		
		/// <summary>
		/// Steps one row back; moving off a base node into the previous child's last node is
		/// resolved by the normalising read.
		/// </summary>
		protected bool TryGetPrevCachedValue(out ITreeNode value)
		{
			this.cache_this_index--;
			this.cache_flat_index--;

			return this.TryGetCachedValue(out value);
		}

		#endregion

		#region ITreeNodesCollection Members

		/// <summary>
		/// Finds a row by walking the base nodes: at each one the row is either the node itself or
		/// lies in its child's range, and otherwise the node and the child's count are added to
		/// sum. Example: with child counts 2 and 0, row 3 is base node 1 and row 2 is item 1 of
		/// child 0. While pending_remove_at is set the base list is one shorter than the wrapper
		/// list, so the walk takes an extra step, serves the removed node from GetDeletedNode and
		/// shifts later base reads down by one.
		/// </summary>
		public bool TryGetValue(int this_index, out ITreeNode value)
		{
			if (this_index<0) { value = null;	return false; }
			// A known total lets out-of-range rows be rejected without walking.
			if (this.count!=-1) if (this_index>=this.count) { value = null; return false; }

			int sum = 0;
			int walk_count;

			if (this.count != -1)
			{
				// With a known total every base node already has a wrapper, so the wrapper list
				// gives the length.
				walk_count = this.flat_collections.Count;
			}
			else
			{
				walk_count = this.base_collection.Count;
				if (this.pending_remove_at != -1) walk_count++;
			}

			for (int index = 0; index < walk_count; index++)
			{
				if ((this_index - sum) == 0)
				{
					if (this.pending_remove_at == index)
					{
						value = this.base_collection.GetDeletedNode();
					}
					else
					{
						if ((this.pending_remove_at != -1) && (index > this.pending_remove_at))
						{
							value = this.base_collection[index - 1];
						}
						else
						{
							value = this.base_collection[index];
						}
					}
					return true;
				}
				
				sum++;

				// Reaching the first unwrapped child wraps it, which keeps the wrapper list a
				// prefix of the base nodes.
				if (index == this.flat_collections.Count) this.AddFlatTreeNodesCollection(index, true);
				if (this.flat_collections[index].TryGetValue(this_index - sum, out value)) return true;

				sum += this.flat_collections[index].Count;
			}

			value = null;

			// A walk that missed has counted every row, so an unknown total is stored here.
			if (this.count == -1) this.count = sum;
			else return true;

			return false;
		}
		/// <summary>
		/// Reads and writes throw IndexOutOfRangeException when the row is not found.
		/// </summary>
		public ITreeNode this[int index]
		{
			get
			{
				ITreeNode value;
				if (this.TryGetValue(index, out value)) return value;
				else throw new IndexOutOfRangeException();
			}
			set
			{
				if (!this.TrySetValue(index, value)) throw new IndexOutOfRangeException();
			}
		}

		public int Add(TreeNodeEx value)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void AddRange(TreeNodeEx[] values)
		{
			foreach (TreeNodeEx value in values) this.Add(value);
		}

		/// <summary>
		/// Checks the base list first, then searches each child's flattened list in turn.
		/// </summary>
		public bool Contains(TreeNodeEx value)
		{
			if (this.base_collection.Contains(value)) return true;
      
			for (int index = 0; index < this.base_collection.Count; index++)
			{
				// Wrapped as on the read path, so the child's later changes are passed on.
				if (index == this.flat_collections.Count) this.AddFlatTreeNodesCollection(index, true);
				if (this.flat_collections[index].Contains(value)) return true;
			}
			return false;
		}

		public int IndexOf(TreeNodeEx value)
		{
			// Linear scan by reference; reading Count first walks the whole tree if the total is
			// unknown.
			for (int index=0; index<this.Count; index++) if ((object)this[index] == (object)value) return index;
			return -1;
		}

		public void Insert(int index, TreeNodeEx value)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void Remove(TreeNodeEx value)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool IsEmpty
		{
			// An empty base list means no rows at all, since every row is a base node or lies
			// below one.
			get { return this.base_collection.IsEmpty; }
		}

		public TreeNodeEx[] ToArray()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void CopyTo(Array array, int index)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public int Count
		{
			get { return this.GetCount(); }
		}
		
		public bool IsSynchronized
		{
			get { return this.base_collection.IsSynchronized; }
		}
		
		public object SyncRoot
		{
			get { return this.base_collection.SyncRoot; }
		}
		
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
			return this.base_collection.AddNew();
		}

		public bool AllowEdit
		{
			get { return this.base_collection.AllowEdit; }
		}

		public bool AllowNew
		{
			get { return false; }
		}

		public bool AllowRemove
		{
			get { return false; }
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
			get { return false; }
		}

		event ListChangedEventHandler ListChangedHandlers;

		/// <summary>
		/// The first subscriber hooks the base list and every existing wrapper, and the last one to
		/// leave unhooks them, so changes reach this list only while it has subscribers. Hooking a
		/// wrapper in turn hooks that wrapper's own base list.
		/// </summary>
		public event ListChangedEventHandler ListChanged
		{
			add
			{
				if (this.ListChangedHandlers == null)
				{
					this.base_collection.ListChanged += new ListChangedEventHandler(this.BaseListChanged);
					// Transaction events are relayed only from base lists that raise them.
					if (this.base_collection is IRaiseTransactionsEvents)
					{
						(this.base_collection as IRaiseTransactionsEvents).BeginTransaction += new EventHandler(this.BaseBeginTransaction);
						(this.base_collection as IRaiseTransactionsEvents).EndTransaction += new EventHandler(this.BaseEndTransaction);
					}

					foreach (FlatTreeNodesCollection fc in this.flat_collections)
					{
						fc.ListChanged += new ListChangedEventHandler(this.BaseListChanged);
						fc.BeginTransaction += new EventHandler(this.BaseBeginTransaction);
						fc.EndTransaction += new EventHandler(this.BaseEndTransaction);
					}
				}

				this.ListChangedHandlers += value;
			}
			remove
			{
				this.ListChangedHandlers -= value;
				
				if (this.ListChangedHandlers == null)
				{
					this.base_collection.ListChanged -= new ListChangedEventHandler(this.BaseListChanged);
					if (this.base_collection is IRaiseTransactionsEvents)
					{
						(this.base_collection as IRaiseTransactionsEvents).BeginTransaction -= new EventHandler(this.BaseBeginTransaction);
						(this.base_collection as IRaiseTransactionsEvents).EndTransaction -= new EventHandler(this.BaseEndTransaction);
					}

					foreach (FlatTreeNodesCollection fc in this.flat_collections)
					{
						fc.ListChanged -= new ListChangedEventHandler(this.BaseListChanged);
						fc.BeginTransaction -= new EventHandler(this.BaseBeginTransaction);
						fc.EndTransaction -= new EventHandler(this.BaseEndTransaction);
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
			get { return this.base_collection.SortDirection; }
		}

		PropertyDescriptor IBindingList.SortProperty
		{
			get { return this.base_collection.SortProperty; }
		}

		public bool SupportsChangeNotification
		{
			get { return this.base_collection.SupportsChangeNotification; }
		}

		public bool SupportsSearching
		{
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
			throw new Exception("The method or operation is not implemented.");
		}

		public void Clear()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool Contains(object value)
		{
			return this.Contains(value as TreeNodeEx);
		}

		public int IndexOf(object value)
		{
			TreeNodeEx tn = value as TreeNodeEx; if (tn == null) return -1;
			return this.IndexOf(tn);
		}

		public void Insert(int index, object value)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool IsFixedSize
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		public bool IsReadOnly
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		public void Remove(object value)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void RemoveAt(int index)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		object IList.this[int index]
		{
			get { throw new Exception("The method or operation is not implemented."); }
			set { throw new Exception("The method or operation is not implemented."); }
		}

		#endregion
		#region IRaiseItemChangedEvents Members

		public bool RaisesItemChangedEvents
		{
			get { return this.base_collection.RaisesItemChangedEvents; }
		}

		#endregion
		#region IRaiseTransactionsEvents Members

		event EventHandler BeginTransactionHandlers;

		public event EventHandler BeginTransaction
		{
			add { this.BeginTransactionHandlers += value; }
			remove { this.BeginTransactionHandlers -= value; }
		}

		event EventHandler EndTransactionHandlers;

		public event EventHandler EndTransaction
		{
			add { this.EndTransactionHandlers += value; }
			remove { this.EndTransactionHandlers -= value; }
		}

		#endregion
		#region ITreeNodesCollection Members

		public ITreeNode GetDeletedNode()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
