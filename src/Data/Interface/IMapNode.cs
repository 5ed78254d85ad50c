/*
 * Contract for something placed on a map: an image, a point position and a display name.
 */
using System.Drawing;

namespace WhizzEdit.Data.Interface
{
    internal interface IMapNode
    {
        Image Image { get; }

        Point MapLocation { get; }

        string DisplayName { get; }
    }
}
