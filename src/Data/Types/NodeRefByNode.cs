/*
 * Node reference that holds the target node itself and reads its ID from that node. Equality and
 * hashing use only the ID, so it equals any INodeRef with the same ID.
 */
using System;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Collections;

namespace WhizzEdit.Data.Types
{
	internal struct NodeRefByNode<TTarget> : INodeRef<TTarget>
		where TTarget : INode
	{
		TTarget node;

		public NodeRefByNode(TTarget node)
		{
			this.node = node;
		}

		#region INodeRef<TTarget> Members

		public override string ToString()
		{
			return ID;
		}

		public TTarget Target
		{
			get { return node; }
		}

		public string ID
		{
			get { return Target == null ? null : Target.ID; }
		}

		#endregion

		#region INodeRef Members

		INode INodeRef.Target
		{
			get { return node; }
		}

		#endregion

		public override bool Equals(object obj)
		{
			INodeRef node_ref = obj as INodeRef;
			if (node_ref == null)
				return false;
			// Two references with null IDs count as equal, and a null ID hashes to 0.
			if (ID == null)
				return node_ref.ID == null;
			return ID.Equals(node_ref.ID);
		}

		public override int GetHashCode()
		{
			if (ID == null)
				return 0;
			return ID.GetHashCode();
		}
	}
}
