/*
 * A tree node whose Flags pass through to its underlying data, cast to INodeParty. It reports
 * IGridNodeParty as its only grid interface and its default.
 */
using System;
using System.Windows.Forms;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Interface.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface {
	public class TreeNodeParty : TreeNodeEx, INodeParty, IGridNodeParty {
		/// <summary>
		/// One shared array is returned by SupportedGridInterfaces, and its single entry is the
		/// default.
		/// </summary>
		private static Type[] grid_interfaces = new Type[] { typeof(IGridNodeParty) };

		public TreeNodeParty(Node node)
			: base(node) {
		}

		#region INodeParty Members

		public int Flags {
			get {
				// If Data is not an INodeParty, the cast gives null and the access throws.
				return (Data as INodeParty).Flags;
			}
			set {
				(Data as INodeParty).Flags = value;
			}
		}

		#endregion
		#region IGridNode Members

		public Type DefaultGridInterface {
			get { return grid_interfaces[0]; }
		}

		public Type[] SupportedGridInterfaces {
			get { return grid_interfaces; }
		}

		#endregion

	}
}
