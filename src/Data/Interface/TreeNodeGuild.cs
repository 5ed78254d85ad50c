using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
    /// <summary>
    /// Represents a guild on the list.
    /// </summary>
    public class TreeNodeGuild : TreeNodeText, INodeGuild, IGridNodeSimpleText<INodeGuild>
    {
        public TreeNodeGuild(Node node)
            : base(node)
        {
        }

        /// <summary>
        /// The first entry is the default grid interface; order matters.
        /// </summary>
        private static System.Type[] grid_interfaces = new System.Type[]
        {
            typeof(IGridNodeSimpleText<INodeGuild>), typeof(IGridNodeSimpleText<INodeText>),
        };
        /// <summary>
        /// Gets the default interface used to display data.
        /// </summary>
        /// <value>A <see cref="Type"/> instance that specifies the interface type.</value>
        public System.Type DefaultGridInterface
        {
            get { return grid_interfaces[0]; }
        }
        /// <summary>
        /// Gets the list of grid interfaces.
        /// </summary>
        /// <value>A array of <see cref="Type"/> objects.</value>
        public System.Type[] SupportedGridInterfaces
        {
            get { return grid_interfaces; }
        }
    }
}
