/*
 * NextType choices for a quest dialog item, from Next at 0 to None at 4.
 */
namespace WhizzEdit.Data.Enums
{
	public enum QuestDialogItemNextType
	{
		Next = 0,
		Split = 1,
		Continue = 2,
		End = 3,
		None = 4
	}
}
