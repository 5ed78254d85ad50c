/*
 * Zoom levels with DEFAULT at 0, followed by CLOSE, MEDIUM and FAR.
 */
namespace WhizzEdit.Data.Enums
{
	public enum ZoomType
	{
		DEFAULT = 0,
		CLOSE = 1,
		MEDIUM = 2,
		FAR = 3
	}
}
