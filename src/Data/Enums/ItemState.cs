/*
 * Item states where Error, Warning and Unknown are negative, below New at zero, and the other
 * states are positive.
 */
namespace WhizzEdit.Data.Enums
{
	public enum ItemState
	{
		Error = -3,
		Warning = -2,
		Unknown = -1,
		New = 0,
		Updated = 1,
		Unchecked = 2,
		Checked = 3,
		Locked = 4
	}
}
