/*
 * Lector choice for a quest dialog item: Default at 0, then Hero or NPC.
 */
namespace WhizzEdit.Data.Enums
{
	public enum QuestDialogItemLectorType
	{
		Default = 0,
		Hero = 1,
		NPC = 2
	}
}
