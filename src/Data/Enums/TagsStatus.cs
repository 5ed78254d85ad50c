/*
 * Status values None to OK at 0 to 3, plus TAG at 0x04, one bit above them.
 */
namespace WhizzEdit.Data.Enums
{
	public enum TagsStatus
	{
		None = 0x00,
		Error = 0x01,
		Diff = 0x02,
		OK = 0x03,

		TAG = 0x04
	}
}
