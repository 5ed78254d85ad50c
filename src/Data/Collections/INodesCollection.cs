/*
 * Declares a non-generic node collection that adds typed indexing, a membership test, an array
 * copy and an emptiness check.
 */
using System.Collections.Generic;

namespace WhizzEdit.Data.Collections
{
	public interface INodesCollection : System.Collections.ICollection
	{
		INode this[int index] { get; set; }

		bool Contains(Node item);

		Node[] ToArray();

		bool IsEmpty { get; }
	}
}
