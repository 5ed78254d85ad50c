/*
 * Quantity presets with CUSTOM at 0, used through CustomizableValue by quest actions and rewards.
 */
namespace WhizzEdit.Data.Enums
{
	public enum QuantityType
	{
		CUSTOM = 0,
		SMALL = 1,
		MEDIUM = 2,
		HIGH = 3
	}
}
