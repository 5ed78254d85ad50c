/*
 * Event handlers and searches for a grid that shows a list of nodes through bindingSource and
 * keeps in step with IndexTreeView's selection. Editing is allowed or refused per row, based on
 * the TRANSLATOR flag, the node's read-only state and its translate text; values the grid cannot
 * show are reset, and others are reported. Row headers are tinted red for search hits and blue for
 * rows the DataFilter accepts, and data cells take colours and fonts from the node kind and its
 * TextState. Keys open the find and go-to dialogs, repeat searches, and insert, reorder or
 * reparent nodes through IndexTreeView. The searches share search_text and search_id, which Search
 * sets and GetMarkColor reads while painting, and each search starts from the row under the caret.
 */
namespace WhizzEdit.Components.Views.Data
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	partial class CommonDataView
	{
		/// <summary>
		/// In translator mode a row can be edited only when its translate text is neither a link
		/// nor empty; otherwise a row whose node is ReadOnly is refused. Setting Cancel keeps the
		/// editor from opening. Rows at or past bindingSource.Count, such as the new-row
		/// placeholder, are not checked.
		/// </summary>
		private void dataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (WhizzEdit.Components.Panels.TreeViewPanel.TRANSLATOR)
			{
				if (e.ColumnIndex < 0 || e.ColumnIndex > this.dataGridView.Columns.Count) { return; }
				if (e.RowIndex >= 0 && e.RowIndex < this.bindingSource.Count)
				{
					WhizzEdit.Data.INodeText text = this.bindingSource[e.RowIndex] as WhizzEdit.Data.INodeText;
					WhizzEdit.Data.Types.TextValue translate_text = text.Translate;
					if(translate_text.IsLink || String.IsNullOrEmpty(text.Translate.Text))
					{
						e.Cancel = true;
					}
				}
			} 
			else
			{
				if (e.ColumnIndex < 0 || e.ColumnIndex > this.dataGridView.Columns.Count) { return; }
				if (e.RowIndex >= 0 && e.RowIndex < this.bindingSource.Count)
				{
					WhizzEdit.Data.Interface.TreeNodeEx node = this.bindingSource[e.RowIndex] as WhizzEdit.Data.Interface.TreeNodeEx;
					if(node.ReadOnly)
					{
						e.Cancel = true;
					}
				}
			}
		}

		/// <summary>
		/// Static, so the grid is read from sender. When a combo box cell fails to display or
		/// format, for example because its value matches none of its items, the cell takes the
		/// ValueMember property of its first item, read by reflection. An empty item list leaves
		/// the cell as it is.
		/// </summary>
		static void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			if ((e.Context & DataGridViewDataErrorContexts.Display) != 0)
			{
				if (((DataGridView)sender).Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
				{
					DataGridViewComboBoxCell cell = ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
					if (cell.Items.Count > 0)
					{
						cell.Value = cell.Items[0].GetType().GetProperty(cell.ValueMember).GetValue(cell.Items[0], /*parameters*/null);
					}
				}
			}
			else if ((e.Context & DataGridViewDataErrorContexts.Formatting) != 0)
			{
				if (((DataGridView)sender).Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
				{
					DataGridViewComboBoxCell cell = ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
					if (cell.Items.Count > 0)
					{
						cell.Value = cell.Items[0].GetType().GetProperty(cell.ValueMember).GetValue(cell.Items[0], /*parameters*/null);
					}
				}
			}
			else
			{
				// A value the node refuses is reported, and the cell keeps its old value.
				MessageBox.Show(e.Exception.Message, "WhizzEdit");
				((DataGridView)sender).CancelEdit();
			}
		}

		/// <summary>
		/// Only a change made while the grid has focus is pushed to the tree. Moves made in code,
		/// such as those from IndexTreeView_SelectedNodeChanged, are not sent back to the tree they
		/// came from.
		/// </summary>
		private void bindingSource_CurrentChanged(object sender, EventArgs e)
		{
			if (this.dataGridView.Focused)
			{
				this.IndexTreeView.SelectedNode = bindingSource.Current as WhizzEdit.Data.Interface.ITreeNode;
			}
		}

		/// <summary>
		/// Scrolls so the current row is the first one displayed; with no current row, nothing
		/// happens.
		/// </summary>
		public void ShowCurrentLine()
		{
			if (this.dataGridView.CurrentRow != null)
			{
				this.dataGridView.FirstDisplayedScrollingRowIndex = this.dataGridView.CurrentRow.Index;
				// When a "Translate" column exists, the caret moves onto that cell of the current
				// row.
				if (dataGridView.Columns.Contains("Translate"))
				{
					this.dataGridView.CurrentCell = this.dataGridView.CurrentRow.Cells["Translate"];
				}
			}
		}

		private void dataGridView_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+F and Ctrl+H open the same modal find/replace dialog, given this view and the
			// tree. The key is not marked handled, so it still goes through the checks below.
			if (e.KeyData == (Keys.F | Keys.Control) ||
				e.KeyData == (Keys.H | Keys.Control))
			{
				// Mono's grid starts editing the current cell on Ctrl+letter and hands the key to
				// the editor, where Ctrl+H erases the text: that edit is dropped.
				this.dataGridView.CancelEdit();
				using Forms.FindReplaceForm ff = new Forms.FindReplaceForm();
				ff.DataView = this;
				ff.IndexTreeView = this.IndexTreeView;
				ff.ShowDialog();
			}

			// Ctrl+G asks for a node. On OK the tree selects it and the grid is moved straight to
			// it through IndexTreeView_SelectedNodeChanged. Whether or not the dialog was
			// confirmed, the key is marked handled and no later check runs.
			if (e.KeyData == (Keys.G | Keys.Control))
			{
				this.dataGridView.CancelEdit();
				using Forms.GoToForm gf = new Forms.GoToForm();
				gf.IndexTreeView = this.IndexTreeView;
				if (gf.ShowDialog() == DialogResult.OK)
				{
					// The tree takes the focus first, so the grid's move to the first row of a new
					// list is not sent back to the tree.
					this.IndexTreeView.Focus();
					this.IndexTreeView.SelectedNode = gf.GoToNode;
					IndexTreeView_SelectedNodeChanged(/*sender*/null, /*e*/null);
				}
				e.Handled = true;
				return;
			}

			// F3 repeats the last Search with its raw pattern from search_p, so a "column:text"
			// pattern keeps its column.
			if (e.KeyCode == Keys.F3)
			{
				this.Search(search_p);
			}

			if (e.KeyCode == Keys.F4)
			{
				this.SearchNotTranslated();
			}

			if (e.KeyCode == Keys.F5)
			{
				this.SearchUpdated();
			}

			// With no current row (an empty list, or a search that found nothing), node is null.
			WhizzEdit.Data.Interface.ITreeNode node = 
				this.dataGridView.CurrentRow?.DataBoundItem as WhizzEdit.Data.Interface.ITreeNode;

			// In translator or super-client mode, F12 on a text node runs AutoFixTags and stops.
			// Translator mode also stops here for every other key, so it never reaches the
			// reparenting, insert and move keys below.
			if (WhizzEdit.Components.Panels.TreeViewPanel.TRANSLATOR ||
				WhizzEdit.Components.Panels.TreeViewPanel.SUPER_CLIENT)
			{
				if (e.KeyCode == Keys.F12 && node is WhizzEdit.Data.Interface.TreeNodeText)
				{
					(node as WhizzEdit.Data.Interface.TreeNodeText).AutoFixTags();
					return;
				}
				if (WhizzEdit.Components.Panels.TreeViewPanel.TRANSLATOR) { return; }
			}

			if (e.Modifiers == Keys.Alt)
			{
				// Alt+digit selects one of ten send_to_node slots. Keys.D0 is 48, so Alt+3 gives
				// 51 - 48 = 3, and other keys fall outside 0..9. A slot is used only while its
				// node still belongs to this tree.
				int i = e.KeyValue - (int)Keys.D0;
				if (i >= 0 && i <= 9 && this.IndexTreeView.send_to_node[i] != null &&
					((TreeNode)this.IndexTreeView.send_to_node[i]).TreeView == this.IndexTreeView.tree)
				{
					// The selected nodes are all gathered before any is moved, so no SetParent
					// runs while SelectedRows is being enumerated. Rows whose item is not a
					// TreeNodeEx are skipped, and each node goes to the end of the target (-1).
					System.Collections.Generic.List<WhizzEdit.Data.Interface.TreeNodeEx> list =
						new System.Collections.Generic.List<WhizzEdit.Data.Interface.TreeNodeEx>();
					foreach (DataGridViewRow v in this.dataGridView.SelectedRows)
					{
						WhizzEdit.Data.Interface.TreeNodeEx node_ex = v.DataBoundItem as WhizzEdit.Data.Interface.TreeNodeEx;
						if (node_ex != null)
						{
							list.Add(node_ex);
						}
					}
					foreach(WhizzEdit.Data.Interface.TreeNodeEx ex in list)
					{
						ex.SetParent(this.IndexTreeView.send_to_node[i], -1, false);
					}
				}
			}
			switch (e.KeyData)
			{
				// Insert adds a new node of the current node's type at the end of its parent. node
				// becomes the new node, so the check at the end moves the caret onto it.
				case Keys.Insert:
					if (node != null)
					{
						node = this.IndexTreeView.InsertNewNode(node.Parent, -1, node.AsNode().GetType());
						e.Handled = true;
					}
					break;
				// Ctrl+Insert places the new node at the current node's index among its siblings.
				// The returned node is discarded, so the check at the end keeps the caret on the
				// current node.
				case Keys.Insert | Keys.Control:
					if (node != null)
					{
						this.IndexTreeView.InsertNewNode(node.Parent, ((IList)node.Parent.TreeNodes).IndexOf(node), node.AsNode().GetType());
						e.Handled = true;
					}
					break;
				// Ctrl+Up moves the node one place earlier: index 2 goes to 1, and at index 0
				// nothing moves and the key is left unhandled.
				case Keys.Up | Keys.Control:
					if (node != null)
					{
						WhizzEdit.Data.Interface.TreeNodeEx node_ex = node as WhizzEdit.Data.Interface.TreeNodeEx;
						int index = node_ex.Parent.TreeNodes.IndexOf(node_ex) - 1;
						if (index >= 0)
						{
							node_ex.SetParent(node_ex.Parent, index, true);
							e.Handled = true;
						}
					}
					break;
				// Ctrl+Down moves the node one place later: index 2 of 5 goes to 3, while the last
				// node (index 4) gives 5, which is not below the count of 5, so it stays.
				case Keys.Down | Keys.Control:
					if (node != null)
					{
						WhizzEdit.Data.Interface.TreeNodeEx node_ex = node as WhizzEdit.Data.Interface.TreeNodeEx;
						int index = node_ex.Parent.TreeNodes.IndexOf(node_ex) + 1;
						if (index < node_ex.Parent.TreeNodes.Count)
						{
							node_ex.SetParent(node_ex.Parent, index, true);
							e.Handled = true;
						}
					}
					break;
			}

			// When node no longer matches the item under the caret, such as after Insert or a move
			// that shifted the list, the binding position is set to node so the caret follows it.
			if (node != this.dataGridView.CurrentRow?.DataBoundItem)
			{
				bindingSource.Position = bindingSource.IndexOf(node);
			}
		}

		/// <summary>
		/// Row headers (column index below 0) always take GetMarkColor, whatever UseColors says.
		/// Data cells are tinted only when UseColors is on, by the Type of a quest dialog or rumors
		/// dialog text node. An empty colour keeps the style's own.
		/// </summary>
		private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.ColumnIndex < 0)
			{
				Color mc = GetMarkColor(e.RowIndex);
				if (!mc.IsEmpty)
				{
					e.CellStyle.BackColor = mc;
				}
				return;
			}

			if (!this.UseColors) { return; }

			if (e.RowIndex >= 0 && e.RowIndex < this.bindingSource.Count)
			{
				WhizzEdit.Data.INodeQuestDialogText node_qdtext =
					this.bindingSource[e.RowIndex] as WhizzEdit.Data.INodeQuestDialogText;
				if (node_qdtext != null)
				{
					Color back_color = Misc.GetColorFor(node_qdtext.Type);
					if (!back_color.IsEmpty)
					{
						e.CellStyle.BackColor = back_color;
					}
					return;
				}

				WhizzEdit.Data.INodeRumorsDialogText node_rdtext =
					this.bindingSource[e.RowIndex] as WhizzEdit.Data.INodeRumorsDialogText;
				if (node_rdtext != null)
				{
					Color back_color = Misc.GetColorFor(node_rdtext.Type);
					if (!back_color.IsEmpty)
					{
						e.CellStyle.BackColor = back_color;
					}
					return;
				}
			}
		}

		/// <summary>
		/// Set by Search: the text being sought, and the name of the column to search, or null to
		/// search the translate text.
		/// </summary>
		private string search_text;
		private string search_id;
		/// <summary>
		/// Red marks a search hit and wins over blue, which marks a TreeNodeText that the
		/// DataFilter accepts; otherwise the result is Color.Empty. Matching is a case-insensitive
		/// substring test, so "OK" matches "Look". Without a search_id, only the translate text of
		/// INodeText rows is tested. With one, the formatted value of that column is tested, and
		/// nothing matches if the grid has no such column.
		/// </summary>
		private Color GetMarkColor(int row_index)
		{
			if (this.search_text != null)
			{
				if (this.search_id == null && row_index >= 0 && row_index < this.bindingSource.Count)
				{
					WhizzEdit.Data.INodeText node_text = this.bindingSource[row_index] as WhizzEdit.Data.INodeText;
					if (node_text != null)
					{
						WhizzEdit.Data.Types.TextValue translate_text = node_text.Translate;
						if (translate_text.Text != null)
						{
							if (node_text.Translate.Text.ToLower().Contains(search_text.ToLower()))
								return Color.Red;
						}
					}
				}
				if (this.search_id != null && this.dataGridView.Columns.Contains(this.search_id) &&
					row_index >= 0 && row_index < this.bindingSource.Count)
				{
					string cell_text = this.dataGridView[this.search_id, row_index].FormattedValue.ToString();
					if (cell_text != null && cell_text.ToLower().Contains(this.search_text.ToLower()))
						return Color.Red;
				}
			}

			if (row_index >= 0 && row_index < this.bindingSource.Count)
			{
				WhizzEdit.Data.Interface.TreeNodeText node_dtext =
					this.bindingSource[row_index] as WhizzEdit.Data.Interface.TreeNodeText;
				if (node_dtext != null && this.DataFilter != null && this.DataFilter(node_dtext))
				{
					return Color.Blue;
				}
			}
			return Color.Empty;
		}

		/// <summary>
		/// Made from the first cell font it meets and then reused for every later bold cell,
		/// whatever font those cells have.
		/// </summary>
		private Font bold_font;
		/// <summary>
		/// TextValue columns are shown bold for dialog lines whose Lector ID is "LECTOR_HERO".
		/// TextState columns are coloured by state: Updated and DraftRP red, Draft green, Done bold
		/// green, and None and Empty keep their style.
		/// </summary>
		private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.ColumnIndex > this.dataGridView.Columns.Count) { return; }

			if (this.dataGridView.Columns[e.ColumnIndex].ValueType == typeof(WhizzEdit.Data.Types.TextValue))
			{
				if (e.RowIndex >= 0 && e.RowIndex < this.bindingSource.Count)
				{
					WhizzEdit.Data.INodeDialogText node_dtext = this.bindingSource[e.RowIndex] as WhizzEdit.Data.INodeDialogText;
					if (node_dtext != null)
					{
						if (node_dtext.Lector.ID == "LECTOR_HERO")
						{
							e.CellStyle.Font = this.bold_font ??= new Font(e.CellStyle.Font, FontStyle.Bold);
						}
					}
				}
			}
			else if (this.dataGridView.Columns[e.ColumnIndex].ValueType == typeof(WhizzEdit.Data.Enums.TextState))
			{
				if (e.RowIndex >= 0 && e.RowIndex < this.bindingSource.Count)
				{
					WhizzEdit.Data.Interface.TreeNodeText node_dtext = this.bindingSource[e.RowIndex] as WhizzEdit.Data.Interface.TreeNodeText;
					if (node_dtext != null)
					{
						switch (node_dtext.TextState)
						{
							case WhizzEdit.Data.Enums.TextState.None: break;
							case WhizzEdit.Data.Enums.TextState.Empty: break;
							case WhizzEdit.Data.Enums.TextState.Updated:
								e.CellStyle.ForeColor = Color.Red;
								break;
							case WhizzEdit.Data.Enums.TextState.DraftRP:
								e.CellStyle.ForeColor = Color.Red;
								break;
							case WhizzEdit.Data.Enums.TextState.Draft:
								e.CellStyle.ForeColor = Color.Green;
								break;
							case WhizzEdit.Data.Enums.TextState.Done:
								e.CellStyle.Font = this.bold_font ??= new Font(e.CellStyle.Font, FontStyle.Bold);
								e.CellStyle.ForeColor = Color.Green;
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// The last pattern passed to Search, kept unchanged so F3 can run it again.
		/// </summary>
		private string search_p;
		/// <summary>
		/// The pattern is either "column:text" or plain text. "CS:hello" searches the CreateString
		/// column for "hello", "a:b:c" searches column "a" for "b:c", and ":hello" has an empty
		/// column part, so the whole string is sought in the translate text. An empty or null
		/// pattern clears the search and only repaints, which drops the red marks.
		/// </summary>
		internal void Search(string p)
		{
			this.search_p = p;
			if (p == String.Empty) { p = null; }

			if (p != null)
			{
				string[] tt = p.Split(new[] { ':' }, 2);
				if (tt.Length == 2 && !String.IsNullOrEmpty(tt[0]))
				{
					this.search_id = tt[0];
					this.search_text = tt[1];
				}
				else
				{
					search_text = p;
					search_id = null;
				}
			}
			else
			{
				search_text = p;
				search_id = null;
			}

			// "CS" is the one short name expanded to a full column name; any other name is used as
			// given.
			switch (search_id)
			{
				case "CS":						search_id = "CreateString";				break;
				default:										break;
			}

			if (search_text == null)
			{
				Invalidate(true);
				return;
			}

			// The search starts at the caret's row, or at the next row when the caret already sits
			// in the column being searched, so pressing F3 again moves past the hit it is on.
			int index = 0;
			if (this.dataGridView.CurrentCell != null)
			{
				index = this.dataGridView.CurrentCell.RowIndex;
				if (this.search_id == null && dataGridView.CurrentCell.OwningColumn.Name == "Translate")
				{
					++index;
				}
				if (this.search_id != null && this.dataGridView.CurrentCell.OwningColumn.Name == search_id)
				{
					++index;
				}
			}

			for (int i = index; i < this.bindingSource.Count; i++)
			{
				if (this.search_id == null)
				{
					WhizzEdit.Data.INodeText node_text = this.bindingSource[i] as WhizzEdit.Data.INodeText;
					if (node_text != null)
					{
						WhizzEdit.Data.Types.TextValue translate_text = node_text.Translate;
						if (translate_text.Text != null)
						{
							// The translate text is split at NUL characters; when there is more
							// than one part, the second one is tested, so "abc\0def" tests "def".
							string[] t_parts = node_text.Translate.Text.Replace('\0', '\uE000').Split(new[] { '\uE000' });
							if (t_parts.Length > 1)
							{
								t_parts[0] = t_parts[1]; // parse comment
							}
							if (t_parts[0].ToLower().Contains(search_text.ToLower()))
							{
								// On a hit the caret moves to the row's Translate cell, the tree
								// follows bindingSource.Current, and the row is scrolled to the
								// top.
								dataGridView.CurrentCell = dataGridView.Rows[i].Cells["Translate"];
								this.IndexTreeView.SelectedNode = bindingSource.Current as WhizzEdit.Data.Interface.ITreeNode;
								Invalidate(true);
								dataGridView.FirstDisplayedScrollingRowIndex = i;
								return;
							}
						}
					}
				}

				if (this.search_id != null && this.dataGridView.Columns.Contains(this.search_id))
				{
					string cell_text = this.dataGridView[this.search_id, i].FormattedValue.ToString();
					if (cell_text != null && cell_text.ToLower().Contains(this.search_text.ToLower()))
					{
						this.dataGridView.CurrentCell = this.dataGridView.Rows[i].Cells[search_id];
						this.IndexTreeView.SelectedNode = bindingSource.Current as WhizzEdit.Data.Interface.ITreeNode;
						Invalidate(true);
						this.dataGridView.FirstDisplayedScrollingRowIndex = i;
						return;
					}
				}
			}

			// With no hit the caret is cleared, so the next search starts from row 0.
			if (this.dataGridView.Rows.Count > 0)
			{
				this.dataGridView.CurrentCell = null;
			}

			Invalidate(true);
		}

		/// <summary>
		/// Finds the next row whose TextState is Empty. Like Search, it starts one row after the
		/// caret when the caret is on the Translate column.
		/// </summary>
		internal void SearchNotTranslated()
		{
			int index = 0;
			if (this.dataGridView.CurrentCell != null)
			{
				index = this.dataGridView.CurrentCell.RowIndex;
				if (this.dataGridView.CurrentCell.OwningColumn.Name == "Translate")
				{
					++index;
				}
			}

			for (int i = index; i < this.bindingSource.Count; i++)
			{
				WhizzEdit.Data.Interface.TreeNodeText node_dtext =
					this.bindingSource[i] as WhizzEdit.Data.Interface.TreeNodeText;

				// Items that are not a TreeNodeText are skipped. A row counts as untranslated when
				// its TextState is Empty ("Not translated").
				if (node_dtext != null && node_dtext.TextState == WhizzEdit.Data.Enums.TextState.Empty)
				{
					this.dataGridView.CurrentCell = this.dataGridView.Rows[i].Cells["Translate"];
					this.IndexTreeView.SelectedNode = bindingSource.Current as WhizzEdit.Data.Interface.ITreeNode;
					Invalidate(true);
					this.dataGridView.FirstDisplayedScrollingRowIndex = i;
					return;
				}
			}

			// With no further match, the caret goes back to row 0, so the next press wraps around;
			// a list without a Translate column keeps the caret where it is.
			if (this.dataGridView.Rows.Count > 0 && this.dataGridView.Columns.Contains("Translate"))
			{
				this.dataGridView.CurrentCell = this.dataGridView.Rows[0].Cells["Translate"];
				this.IndexTreeView.SelectedNode = bindingSource.Current as WhizzEdit.Data.Interface.ITreeNode;
			}

			Invalidate(true);
		}

		/// <summary>
		/// Finds the next TreeNodeText that is not a link and whose TextState is Updated, starting
		/// from the same row SearchNotTranslated would.
		/// </summary>
		internal void SearchUpdated()
		{
			int index = 0;
			if (this.dataGridView.CurrentCell != null)
			{
				index = this.dataGridView.CurrentCell.RowIndex;
				if (this.dataGridView.CurrentCell.OwningColumn.Name == "Translate")
				{
					++index;
				}
			}

			for (int i = index; i < this.bindingSource.Count; i++)
			{
				WhizzEdit.Data.Interface.TreeNodeText node_dtext =
					this.bindingSource[i] as WhizzEdit.Data.Interface.TreeNodeText;

				if (node_dtext != null)
				{
					if (!node_dtext.Translate.IsLink)
					{
						this.IndexTreeView.tree.translates_map.GetText(node_dtext.ID);
						if (node_dtext.TextState == WhizzEdit.Data.Enums.TextState.Updated)
						{
							this.dataGridView.CurrentCell = this.dataGridView.Rows[i].Cells["Translate"];
							this.IndexTreeView.SelectedNode = bindingSource.Current as WhizzEdit.Data.Interface.ITreeNode;
							Invalidate(true);
							this.dataGridView.FirstDisplayedScrollingRowIndex = i;
							return;
						}
					}
				}
			}

			// With no match the caret returns to the Translate cell of row 0, so the next F5
			// starts over from the top.
			if (this.dataGridView.Rows.Count > 0 && this.dataGridView.Columns.Contains("Translate"))
			{
				this.dataGridView.CurrentCell = this.dataGridView.Rows[0].Cells["Translate"];
				this.IndexTreeView.SelectedNode = bindingSource.Current as WhizzEdit.Data.Interface.ITreeNode;
			}

			Invalidate(true);
		}
	}
}
