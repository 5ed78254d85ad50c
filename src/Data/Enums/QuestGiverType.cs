/*
 * Quest giver kinds used as the Type of INodeQuestGiver, with NONE at 0.
 */
namespace WhizzEdit.Data.Enums
{
	public enum QuestGiverType
	{
		NONE = 0,
		PASSIVE = 1,
		ACTIVE = 2,
		MARKER = 3
	}
}
