/*
 * Ways an array filter combines element matches: all, any, or their negations.
 */
namespace FilterBuilder
{
	public enum DataFilterArrayType
	{
		MatchAll,
		MatchAny,
		NotMatchAll,
		NotMatchAny
	}
}
