/*
 * Defines the quest dialog conditions twice: first as a bit-flag set, then as an enum of input
 * cases. Each input case combines those flags with a case number held in its top byte.
 */
using System;

namespace WhizzEdit.Data.Enums
{
	[Flags]
	public enum QuestDialogEventFlags
	{
		eFirstTime         = 0x00000001,
		eQuestNotTaken     = 0x00000002,
		eQuestTaken        = 0x00000004,
		eQuestClosed       = 0x00000008,
		eQuestFailed       = 0x00000010,
		eLowReputation     = 0x00000020,
		eQuestNotSolved    = 0x00000100,
		eQuestSolved       = 0x00000200,
		eFightNow          = 0x00010000,
		eQuestTakeNow      = 0x00020000,
		eQuestCloseNow     = 0x00040000
	}

	/// <summary>
	/// This enum has no Flags attribute. Each value's low bits are QuestDialogEventFlags and its
	/// top byte counts 1 to 9. For example, Quest_Taken_Solved 0x06000204 is case 6 with
	/// eQuestSolved 0x200 and eQuestTaken 0x4.
	/// </summary>
	public enum QuestDialogEventInputFlags
	{
		First_Time_Not_Solved =       0x01000101,
		First_Time_Solved =           0x02000201,
		Quest_Not_Taken_Not_Solved =  0x03000102,
		Quest_Not_Taken_Solved =      0x04000202,
		Quest_Taken_Not_Solved =      0x05000104,
		Quest_Taken_Solved =          0x06000204,
		Quest_Closed =                0x07000008,
		Quest_Failed =                0x08000010,
		Low_Reputation =              0x09000020,
	}
}
