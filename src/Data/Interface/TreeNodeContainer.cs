/*
 * Presents a container node in the tree and grid by passing its Marker, Sector, RandomStuff and
 * Objects reads and writes straight to the INodeContainer held in Data. These setters raise no
 * property-change notification and do not resync the name. The node offers a single grid
 * interface, IGridNodeContainer, which is also its default.
 */
using System;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Interface
{
    public class TreeNodeContainer : TreeNodeEx, INodeContainer, IGridNodeContainer
    {
        public TreeNodeContainer(Node node) : base(node) { }

        #region INodeContainer Members

        public string Marker
        {
            get
            {
                return (Data as INodeContainer).Marker;
            }
            set
            {
                (Data as INodeContainer).Marker = value;
            }
        }

        public string Sector
        {
            get
            {
                return (Data as INodeContainer).Sector;
            }
            set
            {
                (Data as INodeContainer).Sector = value;
            }
        }

        public bool RandomStuff
        {
            get
            {
                return (Data as INodeContainer).RandomStuff;
            }
            set
            {
                (Data as INodeContainer).RandomStuff = value;
            }
        }

        public WhizzEdit.Data.Types.INodeRef<INodeObject>[] Objects
        {
            get
            {
                return (Data as INodeContainer).Objects;
            }
            set
            {
                (Data as INodeContainer).Objects = value;
            }
        }

        #endregion

        /// <summary>
        /// The default grid interface is the first entry, so the order of this array matters.
        /// </summary>
        private static Type[] grid_interfaces = new Type[] 
        {
            typeof(IGridNodeContainer),
        };

        public Type DefaultGridInterface { get { return grid_interfaces[0]; } }

        public Type[] SupportedGridInterfaces { get { return grid_interfaces; } }
    }
}
