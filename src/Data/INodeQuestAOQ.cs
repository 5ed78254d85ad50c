/*
 * A quest item whose Type is a QuestActivationType, pairing a QuestActionTime with a reference to
 * a quest.
 */
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	public interface INodeQuestAOQ : INodeQuestItem, ISubTyped<QuestActivationType, INodeQuestAOQ>
	{
		QuestActionTime Time { get; set; }

		INodeRef<INodeQuest> Quest { get; set; }
	}
}
