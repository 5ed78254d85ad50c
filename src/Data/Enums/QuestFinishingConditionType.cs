/*
 * Finishing-condition kinds numbered 0 to 14 with NONE first, used as the Type of INodeQuestFC
 * through ISubTyped.
 */
namespace WhizzEdit.Data.Enums
{
	public enum QuestFinishingConditionType
	{
		NONE = 0,
		GO = 1,
		GO_AWAY = 2,
		OPEN = 3,
		FIND_PLACE = 4,
		FIND_LOCATION = 5,
		CLEAR_AREA = 6,
		FIND_OBJECT = 7,
		BRING_OBJECT = 8,
		BRING_GOLD = 9,
		DELIVER_OBJECT = 10,
		TALK = 11,
		FIND_TALK = 12,
		KILL = 13,
		FIND_KILL = 14
	}
}
