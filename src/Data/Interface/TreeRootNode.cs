/*
 * Acts as both the tree view control and the root ITreeNode of an editable node tree. Setting Data
 * stores the root Node in Tag and rebuilds the child TreeNodeEx items from its Nodes, while AsNode
 * writes the live child collection back into that Node before handing it out. Node drags travel as
 * a DataObject under WHIZZ_EDIT_NODE_DATA_TYPE: OnItemDrag starts the drag, OnDragOver picks and
 * draws a drop marker in drop_target, and OnDragDrop inserts a new or cloned TreeNodeEx. For a
 * Move, the source is removed only after DoDragDrop returns. Label edits go through
 * TreeNodeEx.Label, not the raw node Text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WhizzEdit.Components;
using System.ComponentModel;
using WhizzEdit.Controls;
using System.Drawing;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Interface.Collections;

namespace WhizzEdit.Data.Interface
{
	class TreeRootNode : TreeViewEx, ITreeNode
	{
		/// <summary>
		/// Where a dragged node lands: inside node when drop_into is true, otherwise just before
		/// node under node's parent; a null node means the tree itself.
		/// </summary>
		protected struct DropTarget
		{
			public TreeNodeEx node;

			public bool drop_into;
		}

		public TranslatesMap translates_map = new TranslatesMap(true);

		protected const string WHIZZ_EDIT_NODE_DATA_TYPE = "WhizzEdit::Node";

		private TreeNodesCollection tree_nodes;

		private DropTarget drop_target;

		public TreeRootNode()
		{
			// Wraps the control's own Nodes, so TreeNodes and the visible tree are one list.
			tree_nodes = new TreeNodesCollection(Nodes);
		}

		public TranslatesMap TranslatesMap { get { return translates_map; } set { translates_map = value; } }

		public Node Data
		{
			protected get
			{
				return Tag as Node;
			}

			set
			{
				Tag = value;
				// Assigning Data replaces every child tree node with fresh ones built from the new
				// Node's children.
				SyncAll();
			}
		}

		/// <summary>
		/// The setter copies the given nodes in after clearing, rather than keeping the passed
		/// collection.
		/// </summary>
		public ITreeNodesCollection TreeNodes { get { return tree_nodes; } set { TreeNodes.Clear(); TreeNodes.AddRange(value.ToArray()); } }

		public ITreeNodesCollection GetTreeNodes(Type node_type)
		{
			// The generic type is built by reflection because node_type is known only at run time;
			// the result is constructed over TreeNodes.
			Type seltype = typeof(SelectiveTreeNodesCollection<>).MakeGenericType(new Type[] { node_type });
			return Activator.CreateInstance(seltype, TreeNodes) as ITreeNodesCollection;
		}

		public Node AsNode()
		{
			// Pushes the current tree children into the data Node, so edits made in the tree
			// appear in the returned Node.
			this.Data.Nodes = tree_nodes;
			return this.Data;
		}

		/// <summary>
		/// The root has no TreeNodeEx of its own, so this and the ITreeNode identity members below
		/// return null or refuse to be set.
		/// </summary>
		public TreeNodeEx AsTreeNode() { return null; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITreeNode Root
		{
			get
			{
				return null;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITreeNode Parent
		{
			get
			{
				return null;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		protected void SyncAll()
		{
			SyncNodes();
		}

		protected void SyncNodes()
		{
			TreeNodes.Clear();
			TreeNodes.AddRange(Array.ConvertAll<Node, TreeNodeEx>(this.Data.Nodes.ToArray(), TreeNodeEx.CreateFrom));
		}

		#region ITreeNode members

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ID
		{
			get
			{
				return null;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string IID
		{
			get
			{
				return null;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public string Label
		{
			get
			{
				// The root's label is the control's Name, not any node text.
				return Name;
			}
			set
			{
				Name = value;
			}
		}

		public string DisplayName
		{
			get
			{
				// Falls back to ID, which is null for the root, so an unnamed root has a null
				// DisplayName.
				return Label == null ? ID : Label;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				throw new NotSupportedException();
			}
			remove
			{
				throw new NotSupportedException();
			}
		}

		public INodeRef Ref
		{
			get
			{
				// A reference with no target, because the root node has no ID.
				return new NodeRefByNode<INode>(null);
			}
		}

		string ITreeNode.Name
		{
			get
			{
				return Name;
			}
			set
			{
				Name = value;
			}
		}

		#endregion
		#region TreeViewEx Events Handlers

		public override void BeginEditSelectedNode()
		{
			if (this.SelectedNode == null) return;
			// Puts the raw Label into Text before editing, so the editor starts from the stored
			// label and not from the shown DisplayName.
			SelectedNode.Text = (SelectedNode as TreeNodeEx).Label;
			base.BeginEditSelectedNode();
		}

		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnAfterLabelEdit(e);
			// A cancelled or unchanged edit restores the shown text to DisplayName.
			if (e.Node == null || e.Label == null || e.CancelEdit)
			{
				e.Node.Text = (e.Node as TreeNodeEx).DisplayName;
				return;
			}
			string label = e.Label;
			// An empty label is stored as null, so DisplayName falls back to the node's ID.
			if (label == String.Empty)
				label = null;
			(e.Node as TreeNodeEx).Label = label;
			// The new label has already gone through TreeNodeEx.Label, so the edit is cancelled to
			// stop TreeView from setting e.Label as the text itself.
			e.CancelEdit = true;
		}

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);

			if (WhizzEdit.Components.Panels.TreeViewPanel.TRANSLATOR) return;
			//the operation is DRAG
			if (e.Button != MouseButtons.Left) return;
			//are you selecting a node???
			ITreeNode node = SelectedNode as ITreeNode;
			if (node == null) return;
			//Is the node edittable???
			if ((node as TreeNodeEx).ReadOnly) return;
			SelectedNode.Collapse();
			// DoDragDrop blocks until the drop ends; on Move, OnDragDrop has already inserted a
			// new TreeNodeEx, so the original is removed afterwards.
			if (DoDragDrop(new DataObject(WHIZZ_EDIT_NODE_DATA_TYPE, node.AsNode()), DragDropEffects.Move | DragDropEffects.Copy) == DragDropEffects.Move)
			{
				if (SelectedNode == node)
				{
					//unselect
					SelectedNode = null;
					// Raised with a null node so selection listeners see that nothing is selected
					// any more.
					OnAfterSelect(new TreeViewEventArgs(null));
				}
				node.Parent.TreeNodes.Remove(node);
			}
		}

		/// <summary>
		/// Draws straight onto the control; calling it with BackColor erases the marker last drawn
		/// with ForeColor, so callers erase before changing drop_target.
		/// </summary>
		private void DrawDropTarget(Color color)
		{
			if (drop_target.node == null) return;
			using (Pen pen = new Pen(color))
			{
				if (drop_target.drop_into)
				{
					Rectangle rect = drop_target.node.Bounds;
					// Drop-into marker: a rectangle around the target's label, moved one pixel
					// left.
					rect = new Rectangle(rect.Left - 1, rect.Top, rect.Width, rect.Height);
					using (Graphics g = CreateGraphics())
					{
						g.DrawRectangle(pen, rect);
					}
				}
				else
				{
					pen.StartCap = System.Drawing.Drawing2D.LineCap.SquareAnchor;
					pen.EndCap = System.Drawing.Drawing2D.LineCap.SquareAnchor;

					// Insert-before marker: a horizontal line along the target's top edge, from
					// its left to 4 pixels short of the client's right edge.
					int x0 = drop_target.node.Bounds.Left - 1;
					int x1 = this.ClientRectangle.Right - 4;
					int y = drop_target.node.Bounds.Top;
					using (Graphics g = CreateGraphics())
					{
						g.DrawLine(pen, new Point(x0, y), new Point(x1, y));
					}
				}
			}
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			if (!e.Data.GetDataPresent(WHIZZ_EDIT_NODE_DATA_TYPE))
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			// Hit-tests 2 pixels above and 3 pixels below the cursor. If they hit different nodes,
			// the cursor is near a row boundary and the drop goes before the lower node; if both
			// hit one node, the drop goes into it. With no node below, the target is the tree
			// itself.
			TreeViewHitTestInfo here = HitTest(PointToClient(new Point(e.X, e.Y - 2)));
			TreeViewHitTestInfo next = HitTest(PointToClient(new Point(e.X, e.Y + 3)));
			if (next.Node != null)
			{
				if (here.Node != next.Node)
				{
					DrawDropTarget(BackColor);
					drop_target.node = next.Node as TreeNodeEx;
					drop_target.drop_into = false;
					DrawDropTarget(ForeColor);
				}
				else
				{
					DrawDropTarget(BackColor);
					drop_target.node = next.Node as TreeNodeEx;
					drop_target.drop_into = true;
					DrawDropTarget(ForeColor);
				}
			}
			else
			{
				DrawDropTarget(BackColor);
				drop_target.node = null;
				drop_target.drop_into = true;
			}
			Node node = e.Data.GetData(WHIZZ_EDIT_NODE_DATA_TYPE) as Node;
			// Read-only targets and dropping a node onto its own data are refused.
			if (drop_target.node != null && drop_target.node.ReadOnly)
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			if (drop_target.node != null && node == drop_target.node.AsNode())
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			// KeyState 9 is the left mouse button (1) plus Ctrl (8) with no other key, which gives
			// Copy; anything else gives Move.
			if (e.KeyState == 9)
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.Move;
		}

		protected override void OnDragLeave(EventArgs e)
		{
			DrawDropTarget(BackColor);
			base.OnDragLeave(e);
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			DrawDropTarget(BackColor);
			base.OnDragDrop(e);
			if (e.Effect == DragDropEffects.None) return;
			Node node = e.Data.GetData(WHIZZ_EDIT_NODE_DATA_TYPE) as Node;
			ITreeNode parent = drop_target.node;
			int index = -1;
			// For an insert-before, the index is the target's position among its siblings, and the
			// new node goes under the target's parent. Dropping into keeps index -1.
			if (!drop_target.drop_into)
			{
				index = parent.Parent.TreeNodes.IndexOf(parent);
				parent = parent.Parent;
			}
			// With no target, or a target whose parent is null, the node lands at the tree's root.
			if (parent == null) parent = this;
			if (e.Effect == DragDropEffects.Copy)
			{
				// A Copy inserts a clone, leaving the dragged Node untouched.
				node = node.Clone() as Node;
			}
			TreeNodeEx tn = TreeNodeEx.CreateFrom(node);
			// The new node is expanded-visible when its parent is the tree itself or an already
			// expanded node.
			tn.SetParent(parent, index, parent is TreeViewEx || (parent as TreeNodeEx).IsExpanded);
		}
		#endregion
	}
}
