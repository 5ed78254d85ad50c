using System;
using System.Collections.Generic;
using WhizzEdit.Data;
using WhizzEdit.Data.Collections;

namespace WhizzEdit.Data.Types
{
	[Serializable]
	public class NodeRefByID<TTarget> : INodeRef<TTarget>
		where TTarget : INode
	{
		private string id;

		public NodeRefByID(string id)
		{
			this.id = id;
		}

		public static INodeRef<TTarget>[] FromIDsArray(string[] ids, bool throw_if_null)
		{
			if (ids == null || ids.Length == 0)
				return null;
			List<INodeRef<TTarget>> result = new List<INodeRef<TTarget>>();
			foreach (string id in ids)
			{
				if (id == null)
				{
					if (throw_if_null)
						throw new FormatException();
					else
						continue;
				}
				result.Add(new NodeRefByID<TTarget>(id));
			}
			if (result.Count > 0)
				return result.ToArray();
			else
				return null;
		}

		public static string[] ToIDsArray(INodeRef<TTarget>[] refs, bool throw_if_null)
		{
			if (refs == null || refs.Length == 0)
				return null;
			List<String> result = new List<string>();
			foreach (INodeRef<TTarget> node_ref in refs)
			{
				if (node_ref == null)
				{
					if (throw_if_null)
						throw new FormatException();
					else
						continue;
				}
				result.Add(node_ref.ID);
			}
			if (result.Count > 0)
				return result.ToArray();
			else
				return null;
		}

		#region INodeRef<TTarget> Members

		public override string ToString()
		{
			return ID;
		}

		public TTarget Target
		{
			get { return id == null ? default(TTarget) : NodesCollection.Node(id); }
		}

		public string ID
		{
			get { return id; }
		}

		#endregion

		#region INodeRef Members

		INode INodeRef.Target
		{
			get { return Target; }
		}

		#endregion

		public override bool Equals(object obj)
		{
			INodeRef node_ref = obj as INodeRef;
			if (node_ref == null)
				return false;
			if (id == null)
				return node_ref.ID == null;
			return id.Equals(node_ref.ID);
		}

		public override int GetHashCode()
		{
			if (id == null)
				return 0;
			return id.GetHashCode();
		}
	}
}
