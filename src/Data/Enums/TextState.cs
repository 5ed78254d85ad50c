/*
 * Text states with None at -1, outside the range from Empty at 0 to Done at 4.
 */
namespace WhizzEdit.Data.Enums
{
	public enum TextState
	{
		None = -1,
		Empty = 0,
		Updated = 1,
		DraftRP = 2,
		Draft = 3,
		Done = 4
	}
}
