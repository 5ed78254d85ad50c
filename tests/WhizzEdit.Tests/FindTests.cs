using System;
using System.Linq;
using System.Windows.Forms;
using WhizzEdit.Components.Views;
using WhizzEdit.Data;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;
using WhizzEdit.Forms;
using Xunit;

namespace WhizzEdit.Tests
{
	/// <summary>
	/// Find, replace, go to and state replace through the keys of the tree and the grid, on a shown
	/// window holding Q_RING's dialog and the characters Mara and Tom.
	/// </summary>
	public class FindTests
	{
		static T Get<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Works the next dialog of type T that opens while the key is handled; the work closes it.
		/// </summary>
		static void Press<T>(Control control, Keys keys, Action<T> work) where T : Form
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
				if (dialog == null) return;
				timer.Dispose();
				work(dialog);
			};
			timer.Start();
			App.Press(control, keys);
		}

		static MainForm Start(out IndexTreeView view)
		{
			MainForm form = App.Start(true, false);
			view = QuestIndex.Fill(form, QuestIndex.Quest("Q_RING", "Lost Ring", QuestIndex.RingLines()));
			(view.tree.TreeNodes[2].TreeNodes[0] as INodeText).Translate = new TextValue(null, "Mara keeps the ring.", null, null);
			(view.tree.TreeNodes[2].TreeNodes[1] as INodeText).Translate = new TextValue(null, "Tom has no ring.", null, null);
			form.Show();
			return form;
		}

		static ITreeNode Line(IndexTreeView view, int index)
		{
			return view.tree.TreeNodes[0].TreeNodes[0].TreeNodes[0].TreeNodes[index] as ITreeNode;
		}

		/// <summary>
		/// The tree with the node selected, as after a click on it.
		/// </summary>
		static TreeView Tree(IndexTreeView view, ITreeNode node)
		{
			view.tree.Focus();
			view.SelectedNode = node;
			return view.tree;
		}

		/// <summary>
		/// The grid showing the node's list, as after a click on the node and then into the grid.
		/// </summary>
		static DataGridView Grid(MainForm form, IndexTreeView view, ITreeNode node)
		{
			Tree(view, node);
			DataGridView grid = App.Find<DataGridView>(form);
			grid.Focus();
			return grid;
		}

		static void Find(FindReplaceForm dialog, string text, params string[] buttons)
		{
			Get<TextBox>(dialog, "textBoxFind").Text = text;
			foreach (string button in buttons)
				Get<Button>(dialog, button).PerformClick();
		}

		[Fact]
		public void CtrlFFindsEachTextHoldingTheWordInTurn()
		{
			using (MainForm form = Start(out IndexTreeView view))
			{
				DataGridView grid = Grid(form, view, view.tree.TreeNodes[2].TreeNodes[0] as ITreeNode);
				string[] found = new string[3];
				Press<FindReplaceForm>(grid, Keys.Control | Keys.F, dialog =>
				{
					Find(dialog, "ring");
					for (int i = 0; i < 3; i++)
					{
						Get<Button>(dialog, "buttonFindNext").PerformClick();
						found[i] = view.SelectedNode.ID + " " + grid.CurrentRow.Index;
					}
					dialog.Close();
				});
				Assert.Equal(new[] { "DQ_RING_0.FT_0 0", "DQ_RING_0.QNT_0 1", "DQ_RING_0.QT_0 2" }, found);
			}
		}

		[Fact]
		public void SearchFindingNothingSaysSoAndButtonsWaitForText()
		{
			using (MainForm form = Start(out IndexTreeView view))
			{
				ITreeNode mara = view.tree.TreeNodes[2].TreeNodes[0] as ITreeNode;
				bool any_before = true, replace_on_enter = true, replace_after = true;
				Press<FindReplaceForm>(Grid(form, view, mara), Keys.Control | Keys.H, dialog =>
				{
					any_before = new[] { "buttonFindNext", "buttonReplace", "buttonReplaceAll" }.Any(b => Get<Button>(dialog, b).Enabled);
					// Enter in the empty Find box searches for nothing, as Find Next would.
					App.Press(Get<TextBox>(dialog, "textBoxFind"), Keys.Return);
					replace_on_enter = Get<Button>(dialog, "buttonReplace").Enabled;
					Find(dialog, "dragon", "buttonFindNext");
					replace_after = Get<Button>(dialog, "buttonReplace").Enabled;
					dialog.Close();
				});
				Assert.Equal(new[] { "No more found." }, App.Messages);
				Assert.False(any_before);
				Assert.False(replace_on_enter);
				Assert.False(replace_after);
				Assert.Equal(mara, view.SelectedNode);
			}
		}

		[Fact]
		public void CtrlHReplacesTheMatchThenAll()
		{
			using (MainForm form = Start(out IndexTreeView view))
			{
				Press<FindReplaceForm>(Grid(form, view, Line(view, 0)), Keys.Control | Keys.H, dialog =>
				{
					Get<TextBox>(dialog, "textBoxReplace").Text = "band";
					Find(dialog, "ring", "buttonFindNext", "buttonReplace");
					dialog.Close();
				});
				Assert.Equal("Stranger, I lost my band by the old well.", (Line(view, 0) as INodeText).Translate.Text);
				Assert.Equal(Line(view, 1), view.SelectedNode);
				Press<FindReplaceForm>(App.Find<DataGridView>(form), Keys.Control | Keys.H, dialog =>
				{
					Get<TextBox>(dialog, "textBoxReplace").Text = "band";
					Find(dialog, "ring", "buttonReplaceAll");
					dialog.Close();
				});
				Assert.Equal(new[] { "7 replaced." }, App.Messages);
				Assert.Equal("Tom has no band.", (view.tree.TreeNodes[2].TreeNodes[1] as INodeText).Translate.Text);
				Assert.Equal("My band! Thank you.", (Line(view, 11) as INodeText).Translate.Text);
			}
		}

		/// <summary>
		/// Mono's grid begins an edit of the current cell on Ctrl+H and its editor takes the key as
		/// a backspace over the selected text.
		/// </summary>
		[Fact]
		public void CtrlHLeavesTheCellItsKeyStartedToEdit()
		{
			using (MainForm form = Start(out IndexTreeView view))
			{
				INodeText mara = view.tree.TreeNodes[2].TreeNodes[0] as INodeText;
				DataGridView grid = Grid(form, view, mara as ITreeNode);
				grid.CurrentCell = grid.CurrentRow.Cells["Translate"];
				grid.BeginEdit(true);
				Press<FindReplaceForm>(grid, Keys.Control | Keys.H, dialog => dialog.Close());
				// The key's character comes after its KeyDown, and the edit it would erase in is over.
				Assert.False(grid.IsCurrentCellInEditMode);
				Assert.Equal("Mara keeps the ring.", mara.Translate.Text);
			}
		}

		[Fact]
		public void CtrlGInTreeJumpsToNodeById()
		{
			using (MainForm form = Start(out IndexTreeView view))
			{
				Press<GoToForm>(Tree(view, Line(view, 3)), Keys.Control | Keys.G, dialog =>
				{
					Get<TextBox>(dialog, "textBoxID").Text = "NPC_2";
					Get<Button>(dialog, "buttonOK").PerformClick();
				});
				Assert.Equal("NPC_2", view.SelectedNode.ID);
			}
		}

		/// <summary>
		/// From a grid of dialog lines to a character: the grid changes its list under the focus.
		/// </summary>
		[Fact]
		public void CtrlGInGridJumpsToNodeOfAnotherList()
		{
			using (MainForm form = Start(out IndexTreeView view))
			{
				DataGridView grid = Grid(form, view, Line(view, 3));
				Press<GoToForm>(grid, Keys.Control | Keys.G, dialog =>
				{
					Get<TextBox>(dialog, "textBoxID").Text = "NPC_2";
					Get<Button>(dialog, "buttonOK").PerformClick();
				});
				Assert.Equal("NPC_2", view.SelectedNode.ID);
				Assert.Equal(view.SelectedNode, grid.CurrentRow.DataBoundItem);
			}
		}

		[Fact]
		public void GoToUnknownIdWarnsAndStaysOpen()
		{
			using (MainForm form = Start(out IndexTreeView view))
			{
				DialogResult result = DialogResult.OK;
				Press<GoToForm>(Tree(view, Line(view, 3)), Keys.Control | Keys.G, dialog =>
				{
					Get<TextBox>(dialog, "textBoxID").Text = "NPC_9";
					Get<Button>(dialog, "buttonOK").PerformClick();
					result = dialog.DialogResult;
					Get<Button>(dialog, "buttonCancel").PerformClick();
				});
				Assert.Equal(new[] { "ID NPC_9 not found." }, App.Messages);
				Assert.Equal(DialogResult.None, result);
				Assert.Equal(Line(view, 3), view.SelectedNode);
			}
		}

		[Fact]
		public void F6ReplacesOneStateWithAnotherAcrossTheBranch()
		{
			using (MainForm form = Start(out IndexTreeView view))
			{
				Press<FindReplaceStateForm>(Tree(view, Line(view, 0).Parent), Keys.F6, dialog =>
				{
					Get<ComboBox>(dialog, "enumComboBoxFind").SelectedValue = TextState.Empty;
					Get<ComboBox>(dialog, "enumComboBoxReplace").SelectedValue = TextState.Draft;
					Get<Button>(dialog, "buttonReplaceAll").PerformClick();
				});
				Assert.All(Line(view, 0).Parent.TreeNodes.Cast<TreeNodeText>(), line => Assert.Equal(TextState.Draft, line.TextState));
				Assert.Equal(TextState.Empty, (view.tree.TreeNodes[2].TreeNodes[0] as TreeNodeText).TextState);
			}
		}

		/// <summary>
		/// F4 and F5 in the list of enemies, whose rows hold no texts, leave the caret where it was.
		/// </summary>
		[Fact]
		public void F4AndF5InListWithoutTextsFindNothing()
		{
			using (MainForm form = Start(out IndexTreeView view))
			{
				ITreeNode animal = view.tree.TreeNodes[5].TreeNodes[0] as ITreeNode;
				DataGridView grid = Grid(form, view, animal);
				App.Press(grid, Keys.F4);
				Assert.Same(animal, grid.CurrentRow.DataBoundItem);
				App.Press(grid, Keys.F5);
				Assert.Same(animal, grid.CurrentRow.DataBoundItem);
			}
		}

		/// <summary>
		/// Word counts of all lines and of the NPC's lines only (the ones recorded); then characters
		/// and letters or digits.
		/// </summary>
		[Fact]
		public void F5AndF7ShowCountsOfTheBranchInItsName()
		{
			using (MainForm form = Start(out IndexTreeView view))
			{
				TreeNode quest = view.tree.TreeNodes[0].TreeNodes[0] as TreeNode;
				App.Press(Tree(view, quest as ITreeNode), Keys.F5);
				Assert.Equal("RING: Lost Ring; WC=75; RWC=52", quest.Text);
				App.Press(view.tree, Keys.F7);
				Assert.Equal("RING: Lost Ring; WC=75; RWC=52; CC=354; ANC=274", quest.Text);
			}
		}
	}
}
