/*
 * A node holding two lector references, LectorStartEnd and LectorAnswer.
 */
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	public interface INodeRandomTalk : INode
	{
		INodeRef<INodeLector> LectorStartEnd { get; set; }

		INodeRef<INodeLector> LectorAnswer { get; set; }
	}
}
