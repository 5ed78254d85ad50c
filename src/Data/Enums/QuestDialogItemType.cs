/*
 * Quest dialog item slots in blocks whose name prefixes match QuestDialogItemGroupType: Greetings
 * 1 to 9, QuestTake 10 to 13, QuestSolve 14 to 17 and Main 18 to 23. Unknown sits at 0.
 */
namespace WhizzEdit.Data.Enums
{
	public enum QuestDialogItemType
	{
		Unknown = 0,
		Greetings_LowReputation = 1,
		Greetings_FirstTime = 2,
		Greetings_ActiveStartFirstTime = 3,
		Greetings_QuestNotTaken = 4,
		Greetings_QuestTaken = 5,
		Greetings_ActiveEndQuestNotSolved = 6,
		Greetings_ActiveEndQuestSolved = 7,
		Greetings_QuestClosed = 8,
		Greetings_QuestFailed = 9,
		QuestTake_TakeNow = 10,
		QuestTake_No = 11,
		QuestTake_CloseNow = 12,
		QuestTake_FightNow = 13,
		QuestSolve_CloseNow = 14,
		QuestSolve_No = 15,
		QuestSolve_Lie = 16,
		QuestSolve_FightNow = 17,
		Main_Info1 = 18,
		Main_Info2 = 19,
		Main_Info3 = 20,
		Main_Info4 = 21,
		Main_Bye = 22,
		Main_FightNow = 23
	}
}
