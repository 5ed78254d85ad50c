/*
 * Comparison choices for integer filters: equality, inequality, greater or less.
 */
using System.Reflection.Emit;

namespace FilterBuilder
{
	public enum IntDataFilterType
	{
		Equals,
		NotEquals,
		IsGreaterThen,
		IsLessThen
	}
}
