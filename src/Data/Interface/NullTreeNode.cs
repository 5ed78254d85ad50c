/*
 * Stands in where a tree node is expected but there is none. Reads give null, an empty string or
 * an empty collection, and every setter throws NotSupportedException, as do TreeNodes and
 * GetTreeNodes. State reports Locked, so the node is presented as not editable. PropertyChanged
 * accepts and drops handlers, so it is never raised.
 */
using System;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface.Collections;

namespace WhizzEdit.Data.Interface {
	public class NullTreeNode : ITreeNode, INode {
		#region ITreeNode Members

		public TranslatesMap TranslatesMap {
			get { return null; }
		}

		/// <summary>
		/// Write-only, and every write throws.
		/// </summary>
		public Node Data {
			set { throw new NotSupportedException(); }
		}

		public ITreeNodesCollection TreeNodes {
			get {
				throw new NotSupportedException();
			}
			set {
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Throws for any node type, including null.
		/// </summary>
		public ITreeNodesCollection GetTreeNodes(Type node_type) {
			throw new NotSupportedException();
		}

		public Node AsNode() {
			return null;
		}

		public TreeNodeEx AsTreeNode() {
			return null;
		}

		#endregion

		#region ITreeNode 

		public ITreeNode Root {
			get { return null; }
		}

		public ITreeNode Parent {
			get { return null; }
			set {
				throw new NotSupportedException();
			}
		}

		public string ID {
			get { return null; }
		}

		public string IID {
			get { return null; }
			set {
				throw new NotSupportedException();
			}
		}

		public string Name {
			get { return String.Empty; }
			set {
				throw new NotSupportedException();
			}
		}

		public string Label {
			get { return String.Empty; }
			set {
				throw new NotSupportedException();
			}
		}

		public string DisplayName {
			get { return String.Empty; }
		}

		public INodeRef Ref {
			// A new reference wrapping null is built on each read, so two reads give two distinct
			// objects.
			get { return new NodeRefByNode<INode>(null); }
		}

		#endregion
		#region INotifyPropertyChanged Members

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
			add {}
      remove {}
		}

		#endregion
		#region INode Members


		public ItemState State {
			get {
				return ItemState.Locked;
			}
			set {
				throw new NotSupportedException();
			}
		}

		public DateTime? TimeStamp {
			get {
				return null;
			}
			set {
				throw new NotSupportedException();
			}
		}

		#endregion
		#region INode Members


		/// <summary>
		/// Gives the shared empty collection rather than null, so callers can enumerate it without
		/// a check.
		/// </summary>
		public INodesCollection Nodes {
			get {
				return NodesCollection.Empty;
			}
			set {
				throw new NotSupportedException();
			}
		}

		#endregion
	}
}
