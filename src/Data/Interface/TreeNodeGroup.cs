/*
 * A tree node that also serves as a grid row and offers two simple-text grid views. The first
 * entry of the shared interface array is reported as the default view. Through the INodeText view,
 * the ID is read-only.
 */
using System;
using WhizzEdit.Data;

namespace WhizzEdit.Data.Interface
{
    public class TreeNodeGroup : TreeNodeText, INodeGroup, IGridNodeSimpleText<INodeGroup>, IGridNodeSimpleText<INodeText>, IGridNode
    {
        public TreeNodeGroup(Node node)
            : base(node)
        {

        }

        /// <summary>
        /// Static, and the same array instance is returned by SupportedGridInterfaces; its first
        /// entry is the default, so order matters.
        /// </summary>
        private static Type[] grid_interfaces = new Type[] { typeof(IGridNodeSimpleText<INodeGroup>), typeof(IGridNodeSimpleText<INodeText>) };

        public Type DefaultGridInterface
        {
            get
            {
                return grid_interfaces[0];
            }
        }

        public Type[] SupportedGridInterfaces
        {
            get
            {
                return grid_interfaces;
            }
        }

        #region IGridNodeSimpleText<INodeText> Members

        /// <summary>
        /// Reads the wrapped node's ID, and assigning through this view throws
        /// NotSupportedException.
        /// </summary>
        string IGridNodeSimpleText<INodeText>.IID
        {
            get
            {
                return Data.ID;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion
    }
}
