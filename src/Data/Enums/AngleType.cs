/*
 * Eight compass directions whose values step by 32, from N at 0 to NW at 224.
 */
namespace WhizzEdit.Data.Enums
{
	public enum AngleType
	{
		N = 0,
		NE = 32,
		E = 64,
		SE = 96,
		S = 128,
		SW = 160,
		W = 192,
		NW = 224
	}
}
