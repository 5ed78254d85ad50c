/*
 * Tree node wrapper for lector data that passes GameID reads and writes through to the wrapped
 * data object. It offers IGridNodeLector as its default and only grid interface.
 */
using System;

using WhizzEdit.Data;

namespace WhizzEdit.Data.Interface {
	public class TreeNodeLector : TreeNodeEx, INodeLector, IGridNodeLector {
		
		private static Type[] grid_interfaces = new Type[] {typeof(IGridNodeLector)};
		
		public TreeNodeLector(WhizzEdit.Data.Node node) : 
				base(node) {
		}
		
		/// <summary>
		/// Puts the game ID in front of the base name; for example, GameID 7 gives "7: " followed
		/// by the base display name.
		/// </summary>
		public override String DisplayName {
			get {
				return this.GameID.ToString() + ": " + base.DisplayName;
			}
		}
		
		public Int32 GameID {
			get {
				return (this.Data as INodeLector).GameID;
			}
			set {
				(this.Data as INodeLector).GameID = value;
			}
		}
		
		public Type DefaultGridInterface {
			get {
				return TreeNodeLector.grid_interfaces[0];
			}
		}
		
		public Type[] SupportedGridInterfaces {
			get {
				return TreeNodeLector.grid_interfaces;
			}
		}
	}
}
