/*
 * Tree node wrapper for private folder data that exposes the wrapped data's Owner as read-only.
 */
using System;

using WhizzEdit.Data;

namespace WhizzEdit.Data.Interface {
	public class TreeNodePrivateFolder : TreeNodeEx, INodePrivateFolder {
		
		public TreeNodePrivateFolder(WhizzEdit.Data.Node node) : 
				base(node) {
		}
		
		public String Owner {
			get {
				return (this.Data as INodePrivateFolder).Owner;
			}
		}
	}
}
