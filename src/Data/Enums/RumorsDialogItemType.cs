/*
 * Item slots in a rumors dialog, used as the Type of INodeRumorsDialogItem, with Unknown at 0.
 */
namespace WhizzEdit.Data.Enums
{
	public enum RumorsDialogItemType
	{
		Unknown = 0,
		Greetings = 1,
		QuestionA = 2,
		QuestionB = 3,
		QuestionC = 4,
		QuestionX1 = 5,
		QuestionX2 = 6,
		Shop = 7,
		Bye = 8,
		RumorA = 9,
		RumorB = 10,
		RumorC = 11,
		RumorX1 = 12,
		RumorX2 = 13
	}
}
