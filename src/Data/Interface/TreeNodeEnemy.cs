/*
 * An enemy tree node whose one grid interface, IGridNodeSimple<INodeEnemy>, serves as both the
 * default and the whole supported list.
 */
using System;

namespace WhizzEdit.Data.Interface
{
    public class TreeNodeEnemy : TreeNodeEx, INodeEnemy, IGridNodeSimple<INodeEnemy>
    {
        public TreeNodeEnemy(Node node)
            : base(node)
        {
        }

        #region IGridNode Members
        /// <summary>
        /// Shared by all instances. SupportedGridInterfaces returns this same array, and entry 0 is
        /// the default.
        /// </summary>
        private static System.Type[] grid_interfaces = { typeof(IGridNodeSimple<INodeEnemy>) };

        public System.Type DefaultGridInterface
        {
            get
            {
                return grid_interfaces[0];
            }
        }

        public System.Type[] SupportedGridInterfaces
        {
            get
            {
                return grid_interfaces;
            }
        }
        #endregion
    }
}
