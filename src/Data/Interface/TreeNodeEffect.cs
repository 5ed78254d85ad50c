/*
 * Tree node wrapper for effect data that reports one grid interface, IGridNodeSimple<INodeEffect>,
 * as both its default and its only supported grid view.
 */
using System;

using WhizzEdit.Data;

namespace WhizzEdit.Data.Interface {
	public class TreeNodeEffect : TreeNodeEx, INodeEffect, IGridNodeSimple<INodeEffect> {
		
		private static Type[] grid_interfaces = new Type[] {typeof(IGridNodeSimple<INodeEffect>)};
		
		public TreeNodeEffect(WhizzEdit.Data.Node node) : 
				base(node) {
		}
		
		public Type DefaultGridInterface {
			get {
				return TreeNodeEffect.grid_interfaces[0];
			}
		}
		
		public Type[] SupportedGridInterfaces {
			get {
				return TreeNodeEffect.grid_interfaces;
			}
		}
	}
}
