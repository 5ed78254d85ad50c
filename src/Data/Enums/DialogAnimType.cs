/*
 * Lists dialog animation kinds numbered 0 to 17, with Undefined at -1 outside that range.
 * IGridNodeDialogText offers them in its Anim combo-box column.
 */
namespace WhizzEdit.Data.Enums
{
	public enum DialogAnimType
	{
		Undefined = -1,
		Normal = 0,
		Sad = 1,
		Suprised = 2,
		Aggressive = 3,
		Conspiration = 4,
		Fear = 5,
		Laughing = 6,
		Yes = 7,
		No = 8,
		TargetIndication = 9,
		ExplanationCalm = 10,
		ExplanationExcited = 11,
		RejectionWithdrawal = 12,
		Disbelief = 13,
		EndOfQuestion = 14,
		NotImportant = 15,
		Shrug = 16,
		Curiosity = 17
	}
}
