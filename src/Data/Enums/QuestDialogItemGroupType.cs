/*
 * Dialog item groups whose names match the prefixes of QuestDialogItemType members.
 */
namespace WhizzEdit.Data.Enums
{
	public enum QuestDialogItemGroupType
	{
		Unknown = 0,
		Greetings = 1,
		QuestTake = 2,
		QuestSolve = 3,
		Main = 4
	}
}
