/*
 * A quest node that is parent-dependent and translatable. It adds an activation value, group and
 * guild references, a minimum reputation, quest-log and can-fail switches, notes and a QuestState.
 */
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	public interface INodeQuest : INodeParentDependent, INodeText
	{
		int Activation { get; set; }

		INodeRef<INodeGroup> Group { get; set; }

		INodeRef<INodeGuild> Guild { get; set; }

		int MinReputation { get; set; }

		bool AddToQuestLog { get; set; }

		bool CanBeFailed { get; set; }

		string Notes { get; set; }

		QuestState QuestState { get; set; }
	}
}
