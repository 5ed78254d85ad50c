using System.Windows.Forms;

namespace WhizzEdit.Controls
{
	class TreeViewEx : TreeView
	{
		/// <summary>
		/// Label edits are cancelled unless started by BeginEditSelectedNode; the flag covers one
		/// edit.
		/// </summary>
		private bool auto_cancel_edit = true;

		public virtual void BeginEditSelectedNode()
		{
			if (this.SelectedNode == null) return;
			auto_cancel_edit = false;
			this.SelectedNode.BeginEdit();
		}

		/// <summary>
		/// The node selected when a Ctrl+arrow key came, while the base handler has that key.
		/// </summary>
		private TreeNode ctrl_arrow_node;

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Ctrl+arrows move the selected node (the KeyDown handlers); Mono's TreeView first
			// moves the selection as for a plain arrow, which must not happen.
			ctrl_arrow_node = e.Modifiers == Keys.Control && e.KeyCode >= Keys.Left && e.KeyCode <= Keys.Down ? SelectedNode : null;
			base.OnKeyDown(e);
			ctrl_arrow_node = null;
		}

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			if (ctrl_arrow_node != null && e.Node != ctrl_arrow_node) e.Cancel = true;
			else base.OnBeforeSelect(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			TreeViewHitTestInfo info = HitTest(e.Location);
			// Right clicks and clicks on a label or image select the node at once; a click on
			// the selected label starts no edit (OnBeforeLabelEdit). Every click also goes to the
			// base handler, where Mono's TreeView begins a drag.
			if (e.Button == MouseButtons.Right || info.Location == TreeViewHitTestLocations.Label || info.Location == TreeViewHitTestLocations.Image)
			{
				SelectedNode = info.Node;
			}
			base.OnMouseDown(e);
		}

		protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
		{
			if (auto_cancel_edit) e.CancelEdit = true;
			base.OnBeforeLabelEdit(e);
			// Reset after every edit attempt, so the next edit not begun by BeginEditSelectedNode
			// is cancelled again.
			auto_cancel_edit = true;
		}
	}
}
