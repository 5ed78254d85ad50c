/*
 * A single extra list-change kind, PreReset, with the value 0x100.
 */
namespace WhizzEdit.Data.Enums
{
	public enum ListChangedTypeEx
	{
		PreReset = 0x100
	}
}
