/*
 * Finds and replaces text across the TreeNodeText nodes of an index tree view. Find Next scans
 * forward from NodeIndex and selects the first match, and Replace rewrites that match and then
 * searches on. Replace All rewrites every matching node. IndexTreeView must be set before any
 * search, because setting it builds the node list the buttons read.
 */
using System;
using System.Windows.Forms;
using WhizzEdit.Data.Interface;
using WhizzEdit.Components.Views;
using WhizzEdit.Data.Interface.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Forms
{
	public partial class FindReplaceForm : Form
	{
		private IndexTreeView index_tree_view = null;
		public WhizzEdit.Components.Views.Data.CommonDataView DataView;
		private SelectiveTreeNodesCollection<TreeNodeText> nodes = null;
		/// <summary>
		/// Position in nodes of the current match; -1 means none, and the setter enables Replace
		/// only when there is a match.
		/// </summary>
		private int node_index = -1;

		public int NodeIndex { get { return node_index; } set { node_index = value; if (NodeIndex != -1) buttonReplace.Enabled = true; else buttonReplace.Enabled = false; } }

		[System.ComponentModel.DefaultValue(null)]
		public IndexTreeView IndexTreeView
		{
			get
			{
				return index_tree_view;
			}
			set
			{
				index_tree_view = value;
				this.nodes = IndexTreeView.GetTypedTreeNodes(typeof(TreeNodeText)) as SelectiveTreeNodesCollection<TreeNodeText>;
			}
		}

		public FindReplaceForm()
		{
			InitializeComponent();
		}

		private void textBoxFind_TextChanged(object sender, EventArgs e)
		{
			if (String.IsNullOrEmpty(textBoxFind.Text))
			{
				buttonFindNext.Enabled = false;
				buttonReplaceAll.Enabled = false;
			}
			else
			{
				buttonFindNext.Enabled = true;
				buttonReplaceAll.Enabled = true;
			}
			// Changing the search text drops the current match, so the next search starts from the
			// first node.
			NodeIndex = -1;
		}

		private void textBoxReplace_TextChanged(object sender, EventArgs e)
		{
		}

		private string GetRealText(TreeNodeText node)
		{
			// Only nodes with an ID, no link and non-empty data text are searched; TXU_Text takes
			// precedence over the data text when present.
			if (node.ID != null && !node.Translate.IsLink && !String.IsNullOrEmpty(node.DataTranslate.Text))
			{
				if (node.TXU_Text != null)
					return node.TXU_Text;
				else
					return node.DataTranslate.Text;
			}
			else
				return null;
		}

		private void buttonFindNext_Click(object sender, EventArgs e)
		{
			// Scans forward only. When nothing more is found it resets NodeIndex, so the next
			// click starts again at the first node.
			for (int i = NodeIndex + 1; i < nodes.Count; i++)
			{
				if (GetRealText(nodes[i]) != null && GetRealText(nodes[i]).Contains(textBoxFind.Text))
				{
					NodeIndex = i;
					IndexTreeView.SelectedNode = nodes[NodeIndex];
					DataView.ShowCurrentLine();
					return;
				}
			}
			MessageBox.Show("No more found.", "WhizzEdit");
			NodeIndex = -1;
		}

		private void buttonReplace_Click(object sender, EventArgs e)
		{
			// Replaces every occurrence inside the current node, which exists because Replace is
			// enabled only while NodeIndex isn't -1.
			string newText = GetRealText(nodes[NodeIndex]).Replace(textBoxFind.Text, textBoxReplace.Text);

			// In translator or super-client mode, the stored value is the data text, the character
			// U+E000, then the new text.
			if (WhizzEdit.Components.Panels.TreeViewPanel.TRANSLATOR || WhizzEdit.Components.Panels.TreeViewPanel.SUPER_CLIENT)
				nodes[NodeIndex].Translate = new TextValue(null, nodes[NodeIndex].DataTranslate.Text + '\uE000' + newText, null, null);
			else
				nodes[NodeIndex].Translate = new TextValue(null, newText, null, null);

			buttonFindNext_Click(null, null);
		}

		private void buttonReplaceAll_Click(object sender, EventArgs e)
		{
			int counter = 0;
			for (int i = 0; i < nodes.Count; i++)
			{
				if (GetRealText(nodes[i]) != null && GetRealText(nodes[i]).Contains(textBoxFind.Text))
				{
					string newText = GetRealText(nodes[i]).Replace(textBoxFind.Text, textBoxReplace.Text);

					if (WhizzEdit.Components.Panels.TreeViewPanel.TRANSLATOR || WhizzEdit.Components.Panels.TreeViewPanel.SUPER_CLIENT)
						nodes[i].Translate = new TextValue(null, nodes[i].DataTranslate.Text + '\uE000' + newText, null, null);
					else
						nodes[i].Translate = new TextValue(null, newText, null, null);

					// Counts matching nodes, not individual occurrences.
					counter++;
				}
			}
			MessageBox.Show(counter + " replaced.", "WhizzEdit");
		}

		private void textBoxFind_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in the find box acts like Find Next, but only while that button is enabled.
			if (e.KeyData == Keys.Return && buttonFindNext.Enabled)
			{
				buttonFindNext_Click(null, null);
			}
		}
	}
}
