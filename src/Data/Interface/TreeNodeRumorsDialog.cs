/*
 * Tree wrapper for a rumors-dialog node. The lector properties pass straight through to Data cast
 * to INodeRumorsDialog, and the grid members list the grid interfaces this node can be shown
 * through.
 */
using System;

using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{

	public class TreeNodeRumorsDialog : TreeNodeEx, INodeRumorsDialog, IGridNodeRumorsDialog, IGridNodeSimple<INodeDialog>
	{

        #region Constructors (1)

        public TreeNodeRumorsDialog(Node node) : base(node)
        {
        }

        #endregion Constructors

        #region Properties (3)

        public INodeRef<INodeLector> LectorPlayer
        {
            get { return (this.Data as INodeRumorsDialog).LectorPlayer; }
        }

        /// <summary>
        /// Unlike LectorPlayer, the NPC lector can also be set through this wrapper.
        /// </summary>
        public INodeRef<INodeLector> LectorNPC
        {
            get { return (this.Data as INodeRumorsDialog).LectorNPC; }
			set { (this.Data as INodeRumorsDialog).LectorNPC = value; }
        }

        #endregion

        #region IGridNode Members (2)

        #region Swapped

        public System.Type DefaultGridInterface
        {
            get { return grid_interfaces[0]; }
        }

        public System.Type[] SupportedGridInterfaces
        {
            get { return grid_interfaces; }
        }

        /// <summary>
        /// Order matters: DefaultGridInterface returns the first entry.
        /// </summary>
        private static System.Type[] grid_interfaces = {
				typeof(IGridNodeRumorsDialog),
				typeof(IGridNodeSimple<INodeDialog>)
			};

        #endregion

        #endregion IGridNode Members

	}

}
