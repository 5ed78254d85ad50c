/*
 * Comparison choices for plain enum filters, and for flags enums, which can also be tested against
 * a mask.
 */
using System.Reflection.Emit;

namespace FilterBuilder
{
	public enum EnumDataFilterType
	{
		Equals,
		NotEquals,
		IsHigherThen,
		IsLowerThen
	}

	public enum FlagsEnumDataFilterType
	{
		Equals,
		NotEquals,
		MatchMask,
		NotMatchMask
	}
}
