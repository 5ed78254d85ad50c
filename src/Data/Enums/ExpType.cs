/*
 * Preset sizes for a quest action's ExpLevel, with CUSTOM at 0 beside SMALL, MEDIUM and HIGH.
 */
namespace WhizzEdit.Data.Enums
{
	public enum ExpType
	{
		CUSTOM = 0,
		SMALL = 1,
		MEDIUM = 2,
		HIGH = 3
	}
}
