/*
 * Wraps a Node array as an INodesCollection and treats a null array like an empty one, so counts,
 * emptiness checks, copying and enumeration give zero items instead of touching the array.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace WhizzEdit.Data.Collections
{
	public class NodesCollection : INodesCollection
	{
		public NodesCollection(Node[] nodes) { this.nodes = nodes; }
		public static INodesCollection Empty { get { return empty_nodes_collection; } }
		public INode this[int index] { get { return nodes[index]; } set { nodes[index] = value.AsNode(); } }
		public bool Contains(Node item) { return nodes != null && Array.IndexOf(nodes, item) != -1; }
		public bool IsEmpty { get { return nodes == null || nodes.Length == 0; } }
		/// <summary>
		/// Returns a copy, so callers can't replace entries in the wrapped array; a null array
		/// gives a new empty array.
		/// </summary>
		public Node[] ToArray() { return nodes == null ? new Node[0] : nodes.Clone() as Node[]; }
		void ICollection.CopyTo(Array array, int index) { if( nodes != null ) nodes.CopyTo(array, index); }
		public int Count { get { return nodes == null ? 0 : nodes.Length; } }
		bool ICollection.IsSynchronized { get { return nodes == null ? false : nodes.IsSynchronized; } }
		object ICollection.SyncRoot { get { return nodes == null ? null : nodes.SyncRoot; } }
		public IEnumerator GetEnumerator() { return nodes == null ? new Misc.EmptyEnumerator() : nodes.GetEnumerator(); }
		#region Members
		private Node[] nodes;
		/// <summary>
		/// A single shared instance over a null array serves as Empty.
		/// </summary>
		private static NodesCollection empty_nodes_collection = new NodesCollection(null);
		#endregion
	}
}
