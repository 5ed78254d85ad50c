/*
 * Values of INodeQuest.QuestState, rising from New at 0 to Master at 4.
 */
namespace WhizzEdit.Data.Enums
{
	public enum QuestState
	{
		New = 0,
		Draft = 1,
		Finished = 2,
		Tested = 3,
		Master = 4
	}
}
