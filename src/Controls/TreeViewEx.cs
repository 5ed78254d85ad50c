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

		protected override void OnMouseDown(MouseEventArgs e)
		{
			TreeViewHitTestInfo info = HitTest(e.Location);
			// Right clicks and clicks on a label or image only select the node; clicks elsewhere
			// go to the base handler.
			if (e.Button == MouseButtons.Right || info.Location == TreeViewHitTestLocations.Label || info.Location == TreeViewHitTestLocations.Image)
			{
				SelectedNode = info.Node;
			}
			else
			{
				base.OnMouseDown(e);
			}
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
