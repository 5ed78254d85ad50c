/*
 * Type of a quest dialog: FULL at 0, or UNTIL_CLOSED, UNTIL_SOLVED or UNTIL_TAKEN.
 */
namespace WhizzEdit.Data.Enums
{
	public enum QuestDialogType
	{
		FULL = 0,
		UNTIL_CLOSED = 1,
		UNTIL_SOLVED = 2,
		UNTIL_TAKEN = 3
	}
}
