/*
 * Drives the master window's current-data toolbar and grid through their buttons, keys and
 * editors, as a user would. Every test builds the same tree with StartWithTexts and reaches
 * controls by type through App.Find or by their designer names, so renaming a button or combo box
 * breaks these lookups. Ids reads back which nodes the grid lists. The characters get NPC_1 and
 * NPC_2 and the object gets ID_1, as the tree assigns them on insertion. Reported errors are read
 * from App.Messages.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WhizzEdit.Components;
using WhizzEdit.Components.Panels;
using WhizzEdit.Components.Toolbars;
using WhizzEdit.Components.Views;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;
using Xunit;

namespace WhizzEdit.Tests
{
	public class ToolbarTests
	{
		/// <summary>
		/// A master's default tree with two characters and an object, Bob selected in the grid.
		/// </summary>
		static MainForm StartWithTexts(out CurrentDataToolbar toolbar, out DataGridView grid)
		{
			MainForm form = App.Start(true, false);
			// Shown before the selection below, since the tree reports a selection to the grid
			// only on a shown form.
			form.Show();
			IndexTreeView view = App.Find<TreeViewPanel>(form).IndexTreeView;
			// First throws if no top-level folder has this name, so these lookups depend on the
			// default tree's folder names.
			ITreeNode characters = view.tree.TreeNodes.Cast<ITreeNode>().First(n => (n as INode).Name == "Characters");
			ITreeNode objects = view.tree.TreeNodes.Cast<ITreeNode>().First(n => (n as INode).Name == "Objects");
			(view.InsertNewNode(characters, -1, typeof(NodeCharacter)) as INodeText).Translate = new TextValue(null, "Bob", null, null);
			(view.InsertNewNode(characters, -1, typeof(NodeCharacter)) as INodeText).Translate = new TextValue(null, "Alice the smith", null, null);
			(view.InsertNewNode(objects, -1, typeof(NodeObject)) as INodeText).Translate = new TextValue(null, "A smith's hammer", null, null);
			// Selecting the first character makes the grid list both characters, with Bob in row 0
			// and Alice in row 1; the tests rely on that row order.
			view.SelectedNode = characters.TreeNodes[0];
			toolbar = App.Find<CurrentDataToolbar>(form);
			grid = App.Find<DataGridView>(App.Find<CurrentDataPanel>(form));
			return form;
		}

		static void Click(CurrentDataToolbar toolbar, string button)
		{
			// The string indexer of a ToolStripItemCollection returns null for an unknown key, so
			// a misspelt button name fails here with a NullReferenceException rather than an
			// assertion.
			App.Find<ToolStrip>(toolbar).Items["toolStripButton" + button].PerformClick();
		}

		static string[] Ids(DataGridView grid)
		{
			return grid.Rows.Cast<DataGridViewRow>().Select(r => (r.DataBoundItem as INode).ID).ToArray();
		}

		[Fact]
		public void ToolbarSearchesSwitchesInterfaceFlatViewAndFilters()
		{
			CurrentDataToolbar toolbar;
			DataGridView grid;
			using (MainForm form = StartWithTexts(out toolbar, out grid))
			{
				Assert.Equal(new[] { "NPC_1", "NPC_2" }, Ids(grid));
				// Upper case on purpose: matching "Alice the smith" shows that search ignores
				// case, and it lands on row 1's Translate cell.
				App.Find<TextBox>(toolbar).Text = "SMITH";
				Click(toolbar, "Search");
				Assert.Equal(1, grid.CurrentCell.RowIndex);
				Assert.Equal("Translate", grid.CurrentCell.OwningColumn.Name);

				// Another interface for the same rows, then the same texts from the whole tree.
				toolbar.GridInterfaceSelectControl.SelectedType = typeof(IGridNodeSimpleText<INodeText>);
				// The simple-text interface adds a State column and drops the character-only
				// Sector column, while keeping the same rows.
				Assert.Contains("State", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
				Assert.DoesNotContain("Sector", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
				toolbar.FlatViewCheckBox.Checked = true;
				// Flat view lists the texts of every folder, so the object ID_1 joins the two
				// characters, after them in tree order.
				Assert.Equal(new[] { "NPC_1", "NPC_2", "ID_1" }, Ids(grid));

				// Filter: the button shows the filter form, whose condition keeps texts with "smith".
				Click(toolbar, "Filter");
				Form filter = toolbar.filter_form;
				Control condition = App.Find<FilterConditionControl>(filter);
				ComboBox field = condition.Controls.OfType<ComboBox>().First(c => c.Name == "comboBox1");
				// comboBox1 picks the field by its display name and comboBox3 holds the value.
				// Bob's row drops out because only the other two texts contain "smith".
				field.SelectedIndex = field.Items.IndexOf("Translate");
				condition.Controls.OfType<ComboBox>().First(c => c.Name == "comboBox3").Text = "smith";
				filter.Controls.OfType<Button>().First(b => b.Name == "buttonApply").PerformClick();
				Assert.Equal(new[] { "NPC_2", "ID_1" }, Ids(grid));

				Click(toolbar, "Colors");
				// After the click, the data view no longer uses colors.
				Assert.False(App.Find<Components.Views.Data.CommonDataView>(form).UseColors);
			}
		}

		[Fact]
		public void RefusedCellValueIsReportedAndLeavesTheNodeAsItWas()
		{
			CurrentDataToolbar toolbar;
			DataGridView grid;
			using (MainForm form = StartWithTexts(out toolbar, out grid))
			{
				INodeCharacter bob = grid.Rows[0].DataBoundItem as INodeCharacter;
				// Set on the node directly so the refused edit has a known value to keep.
				bob.Sector = "C5";
				grid.CurrentCell = grid.Rows[0].Cells["Sector"];
				Assert.True(grid.BeginEdit(true));
				// "Q" is refused with a FormatException. Its message is reported exactly once, the
				// node and the cell keep C5, and the form stays open.
				grid.EditingControl.Text = "Q";
				grid.EndEdit();
				Assert.Equal("C5", bob.Sector);
				Assert.Equal(new FormatException().Message, App.Messages.Single());
				Assert.Equal("C5", grid.Rows[0].Cells["Sector"].FormattedValue);
				Assert.True(form.Visible);
			}
		}

		/// <summary>
		/// A word pasted into the number column leaves that cell, and the paste goes on below.
		/// </summary>
		[Fact]
		public void PastedWordInNumberColumnLeavesTheCellAndPastesTheRest()
		{
			CurrentDataToolbar toolbar;
			DataGridView grid;
			using (MainForm form = StartWithTexts(out toolbar, out grid))
			{
				// Cleared first so only the Rumors cells selected in the loop take the paste.
				grid.ClearSelection();
				foreach (DataGridViewRow row in grid.Rows)
				{
					// Windows types a bound cell by its property; Mono leaves it object.
					row.Cells["Rumors"].ValueType = typeof(int);
					row.Cells["Rumors"].Selected = true;
				}
				// Two lines go into the two selected cells from top to bottom. "many" cannot
				// become an int, so row 0 keeps RumorsDialog 0, and 7 still reaches row 1.
				Clipboard.SetText("many\r\n7");
				App.Press(grid, Keys.Control | Keys.V);
				Assert.Equal(0, (grid.Rows[0].DataBoundItem as INodeCharacter).RumorsDialog);
				Assert.Equal(7, (grid.Rows[1].DataBoundItem as INodeCharacter).RumorsDialog);
			}
		}

		/// <summary>
		/// A field with no comparison, here a check box field, takes no part in the filter; the
		/// condition beside it still filters.
		/// </summary>
		[Fact]
		public void FilterConditionOnFieldWithNoComparisonIsLeftOut()
		{
			CurrentDataToolbar toolbar;
			DataGridView grid;
			using (MainForm form = StartWithTexts(out toolbar, out grid))
			{
				toolbar.GridInterfaceSelectControl.SelectedType = typeof(IGridNodeSimpleText<INodeText>);
				toolbar.FlatViewCheckBox.Checked = true;
				Click(toolbar, "Filter");
				Forms.FilterForm filter = toolbar.filter_form;
				// Appends a character's check-box property to the fields the filter form offers,
				// so the first condition can pick it.
				filter.DataProperties = filter.DataProperties.Concat(new[] { typeof(IGridNodeCharacter).GetProperty("RemoveFromMap") }).ToArray();
				// Ordered by Top so index 0 is the upper condition row, whatever order the
				// Controls collection holds.
				FilterConditionControl[] conditions = filter.Controls.OfType<FilterConditionControl>().OrderBy(c => c.Top).ToArray();
				ComboBox field = conditions[0].Controls.OfType<ComboBox>().First(c => c.Name == "comboBox1");
				field.SelectedIndex = field.Items.IndexOf("Remove from map");
				field = conditions[1].Controls.OfType<ComboBox>().First(c => c.Name == "comboBox1");
				field.SelectedIndex = field.Items.IndexOf("Translate");
				conditions[1].Controls.OfType<ComboBox>().First(c => c.Name == "comboBox3").Text = "smith";
				filter.Controls.OfType<Button>().First(b => b.Name == "buttonApply").PerformClick();
				// Only the Translate condition counted, so the result equals a Translate-only
				// filter.
				Assert.Equal(new[] { "NPC_2", "ID_1" }, Ids(grid));
			}
		}

		[Fact]
		public void GridInterfaceButtonsLieSideBySideInsideTheControl()
		{
			CurrentDataToolbar toolbar;
			DataGridView grid;
			using (MainForm form = StartWithTexts(out toolbar, out grid))
			{
				// Lets pending layout run so the button bounds below are final.
				Application.DoEvents();
				Control control = toolbar.GridInterfaceSelectControl;
				RadioButton[] buttons = control.Controls[0].Controls.OfType<RadioButton>().Where(b => b.Visible).ToArray();
				Assert.Equal(3, buttons.Length);
				for (int i = 0; i < buttons.Length; i++)
				{
					// Mapped through screen coordinates into the control's client space, so
					// nesting inside the child container does not skew the containment check.
					System.Drawing.Rectangle bounds = control.RectangleToClient(buttons[i].RectangleToScreen(buttons[i].ClientRectangle));
					Assert.True(control.ClientRectangle.Contains(bounds), bounds + " outside " + control.ClientRectangle);
					Assert.Equal(buttons[0].Top, buttons[i].Top);
					// Each button starts exactly where the previous one ends: no gap and no
					// overlap.
					if (i > 0) Assert.Equal(buttons[i - 1].Right, buttons[i].Left);
				}
			}
		}

		[Fact]
		public void SearchThatFindsNothingLeavesNoCurrentRow()
		{
			CurrentDataToolbar toolbar;
			DataGridView grid;
			using (MainForm form = StartWithTexts(out toolbar, out grid))
			{
				App.Find<TextBox>(toolbar).Text = "dragon";
				Click(toolbar, "Search");
				// A search with no match leaves no current cell instead of staying on Bob.
				Assert.Null(grid.CurrentCell);
				// A colon after a word that names no column, then F3 with no current row.
				App.Find<TextBox>(toolbar).Text = "Note: smith";
				Click(toolbar, "Search");
				// Although two texts contain "smith", nothing is selected, so the "Note:" text is
				// not searched as plain words.
				Assert.Null(grid.CurrentCell);
				App.Press(grid, Keys.F3);
				// F3 with no current row leaves none and does not throw.
				Assert.Null(grid.CurrentCell);
			}
		}
	}
}
