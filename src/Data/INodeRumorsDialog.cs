/*
 * A dialog with a read-only player lector and a settable NPC lector.
 */
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	public interface INodeRumorsDialog : INodeDialog
	{
		INodeRef<INodeLector> LectorPlayer { get; }

		INodeRef<INodeLector> LectorNPC { get; set; }
	}
}
