using System.Reflection.Emit;

namespace FilterBuilder
{
	/// <summary>
	/// Types of filters...
	/// </summary>
	public enum StringDataFilterType
	{
		/// <summary>
		/// Text comparisons; MatchRegex takes the filter value as a regular expression.
		/// </summary>
		Contains,
		NotContains,
		Equals,
		NotEquals,
		BeginsWith,
		EndsWith,
		MatchRegex
	}

}
