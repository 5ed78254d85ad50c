/*
 * An equality-comparable node reference that holds only an ID string and never resolves to its
 * target. Static helpers convert whole arrays between IDs and references.
 */
using System;

namespace WhizzEdit.Data.Types
{
	internal struct NodeRefByID<TTarget> : INodeRef<TTarget> where TTarget : INode
	{
		private string id;
		public NodeRefByID(string id)
		{
			// An empty ID is kept as null, so "" and null references compare equal and both hash
			// to 0.
			if (id == string.Empty) this.id = null; else this.id = id;
		}

		public override string ToString()
		{
			return ID == null ? string.Empty : ID;
		}

		public TTarget Target { get { throw new NotSupportedException(); } }

		public string ID { get { return id; } }

		INode INodeRef.Target { get { throw new NotSupportedException(); } }

		public override bool Equals(object obj)
		{
			INodeRef o = obj as INodeRef;
			if (o == null) return false;
			else if (ID == null) return o.ID == null; else return ID.Equals(o.ID);
		}


		public override int GetHashCode()
		{
			if (ID == null) return 0; else return ID.GetHashCode();
		}




		/// <summary>
		/// Converter delegates are created once per closed generic type and reused by the array
		/// helpers.
		/// </summary>
		static System.Converter<string, INodeRef<TTarget>> FromID_Converter = delegate(string id)
		{
			return new NodeRefByID<TTarget>(id);
		};

		static System.Converter<INodeRef<TTarget>, string> ToID_Converter = delegate(INodeRef<TTarget> node_ref)
		{
			return node_ref.ID;
		};

		public static INodeRef<TTarget>[] FromIDsArray(string[] ids, bool allow_null)
		{
			// A null or empty input gives null when allow_null is set, otherwise an empty array;
			// ToIDsArray follows the same rule.
			if (ids == null || ids.Length == 0)
			{
				if (allow_null) return null;
				else return new INodeRef<TTarget>[0];
			}
			return Array.ConvertAll<string, INodeRef<TTarget>>(ids, FromID_Converter);
		}

		public static string[] ToIDsArray(INodeRef<TTarget>[] node_refs, bool allow_null)
		{
			if (node_refs == null || node_refs.Length == 0)
			{
				if (allow_null) return null;
				else return new string[0];
			}
			return Array.ConvertAll<INodeRef<TTarget>, string>(node_refs, ToID_Converter);
		}
	}
}
