/*
 * Values of INodeQuestGiver.TypeEx, a second choice beside its Type, with BACK_TO_GIVER at 0.
 */
namespace WhizzEdit.Data.Enums
{
	public enum QuestGiverTypeEx
	{
		BACK_TO_GIVER = 0,
		BACK_TO_GIVER_MAP_SIGN = 1,
		AUTO_CLOSE_ON_SOLVE = 2
	}
}
