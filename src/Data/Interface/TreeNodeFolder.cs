using WhizzEdit.Data.Interface.Collections;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Interface
{
    /// <summary>
    /// Designates a folder (a collection of tree nodes).
    /// </summary>
    public class TreeNodeFolder : TreeNodeEx, INodeFolder
    {
        /// <summary>
        /// Builds a fresh folder node from the name alone.
        /// </summary>
        internal TreeNodeFolder(string name)
            : this(new NodeFolder(name))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeNodeFolder"/> class with the specified data node.
        /// </summary>
        public TreeNodeFolder(Node node)
            : base(node)
        {
        }
    }
}
