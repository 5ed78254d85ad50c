/*
 * Values of INodeQuestGiver.RemoveTime: NONE at 0, then TAKE, SOLVE and CLOSE.
 */
namespace WhizzEdit.Data.Enums
{
	public enum QuestGiverRemoveTime
	{
		NONE = 0,
		TAKE = 1,
		SOLVE = 2,
		CLOSE = 3
	}
}
