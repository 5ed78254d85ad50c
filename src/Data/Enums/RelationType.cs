/*
 * Values of INodeQuestAction.RelationType: PASSIVE at 0 and AGGRESSIVE at 1.
 */
namespace WhizzEdit.Data.Enums
{
	public enum RelationType
	{
		PASSIVE = 0,
		AGGRESSIVE = 1
	}
}
