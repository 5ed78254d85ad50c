/*
 * Tests translation work end to end through real files in a temporary directory. MakeIndex uses a
 * master window to save an index of OBJ_ objects. WriteTxu and ReadTxu handle language files
 * directly through TreeViewPanel's serializers, and Load opens the index in a translator or client
 * window and picks the files. Each test edits through the grid or tree and checks the status bar
 * and source panel. It then reads the files back after the form is disposed, so the disk shows
 * what closing, saving or switching wrote.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WhizzEdit.Components.Panels;
using WhizzEdit.Components.Views;
using WhizzEdit.Controls;
using WhizzEdit.Data;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;
using Xunit;

namespace WhizzEdit.Tests
{
	public class TranslateTests
	{
		/// <summary>
		/// A master's index of object texts OBJ_0, OBJ_1, ... (a null text makes an object without
		/// one); with a user, that user's private folder too.
		/// </summary>
		static void MakeIndex(string file, string user, params string[] texts)
		{
			// The master window only builds and saves the index and is disposed before a test
			// loads it again.
			using (MainForm form = App.Start(true, false, user))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				IndexTreeView view = panel.IndexTreeView;
				ITreeNode objects = view.tree.TreeNodes.Cast<ITreeNode>().First(n => n.Name == "Objects");
				for (int i = 0; i < texts.Length; i++)
				{
					ITreeNode node = view.InsertNewNode(objects, -1, typeof(NodeObject));
					(node as INodeObject).IID = "OBJ_" + i;
					if (texts[i] != null) (node as INodeText).Translate = new TextValue(null, texts[i], null, null);
				}
				if (user != null) App.Press(view.tree, Keys.F12);
				panel.IndexFileName = file;
				// The toolbar handler is called directly; null sender and arguments are enough for
				// it here.
				panel.toolbar_IndexFileSave(null, null);
			}
		}

		static Translate T(string id, string base_text, string text, TextState state = TextState.Draft)
		{
			return new Translate(id) { BaseText = base_text, Text = text, TextState = state };
		}

		/// <summary>
		/// A language file as toolbar_IndexFileSave writes it.
		/// </summary>
		static void WriteTxu(string file, params Translate[] translates)
		{
			// FileMode.Create truncates an existing file. With no translates it still writes a
			// root with an empty list, which loads as a language with nothing translated.
			using (FileStream s = new FileStream(file, FileMode.Create, FileAccess.Write))
				TreeViewPanel.WriteTranslates(s, new RootTranslates { translates = translates });
		}

		static Translate[] ReadTxu(string file)
		{
			using (FileStream s = File.OpenRead(file))
				return TreeViewPanel.ReadTranslates(s).Translates.ToArray().OrderBy(t => t.ID).ToArray();
		}

		/// <summary>
		/// Loads the index and picks the named files in "Current:" and "Source:"; the form is shown,
		/// as the tree reports a selection only then.
		/// </summary>
		static TreeViewPanel Load(MainForm form, string index, string current, string source = null)
		{
			form.Show();
			TreeViewPanel panel = App.Find<TreeViewPanel>(form);
			panel.IndexFileName = index;
			panel.toolbar_IndexFileLoad(null, null);
			// Language files are picked by bare file name from the combo box, so they lie beside
			// the index.
			App.Find<ComboBox>(panel.LangSelectCurrent).SelectedItem = current;
			if (source != null) App.Find<ComboBox>(App.Find<SourceDataPanel>(form).LangSelect).SelectedItem = source;
			return panel;
		}

		/// <summary>
		/// Types a value into a grid cell's own editor, as a user does.
		/// </summary>
		static void Type(DataGridView grid, int row, string column, string text)
		{
			grid.CurrentCell = grid.Rows[row].Cells[column];
			// BeginEdit and EndEdit return false when the cell or the value is refused, so a
			// refused typed value fails the test here.
			Assert.True(grid.BeginEdit(true));
			grid.EditingControl.Text = text;
			Assert.True(grid.EndEdit());
		}

		static TreeNodeText Text(TreeViewPanel panel, int i)
		{
			// Single throws unless exactly one text node carries OBJ_i.
			return panel.IndexTreeView.GetTypedTreeNodes(typeof(TreeNodeText)).Cast<TreeNodeText>().Single(n => n.ID == "OBJ_" + i);
		}

		/// <summary>
		/// Selects the node in the tree and returns what the source panel shows for it.
		/// </summary>
		static string Source(MainForm form, TreeViewPanel panel, int i)
		{
			panel.IndexTreeView.SelectedNode = Text(panel, i);
			return App.Find<TextBox>(App.Find<SourceTextView>(form)).Text;
		}

		static string Status(MainForm form)
		{
			return App.Find<WhizzStatusStrip>(form).Items[0].Text.Trim();
		}

		[Fact]
		public void TranslationTypedInGridIsInLanguageFileAndBackAfterLoad()
		{
			string dir = App.TempDir();
			string index = Path.Combine(dir, "game.idx");
			MakeIndex(index, null, "Miecz", "Tarcza");
			WriteTxu(Path.Combine(dir, "game-de.txu"));
			WriteTxu(Path.Combine(dir, "game-en.txu"), T("OBJ_0", "Miecz", "Sword"), T("OBJ_1", "Tarcza", "Shield"));
			using (MainForm form = App.Start(false, true))
			{
				TreeViewPanel panel = Load(form, index, "game-de.txu", "game-en.txu");
				DataGridView grid = App.Find<DataGridViewEx>(form);
				Type(grid, 0, "Translate", "Schwert");
				// Typing "OK" in State stores TextState.Done, as the saved file shows below.
				Type(grid, 0, "State", "OK");
				// The source panel shows game-en's translation "Shield" for OBJ_1, not the index
				// text "Tarcza".
				Assert.Equal("Shield", Source(form, panel, 1));
				// OBJ_1 is still untranslated in game-de, and OBJ_0 now counts as OK.
				Assert.Equal("Not translated: 1    Source updated: 0    RP Draft: 0    Draft: 0    OK: 1", Status(form));

				// App.Answer is the reply to the save prompt on close; Yes makes the window write
				// game-de.txu.
				App.Answer = DialogResult.Yes;
				form.Close();
				Assert.Equal("Save changes to " + Path.Combine(dir, "game-de.txu") + " file?", App.Messages.Last());
			}
			// Only OBJ_0 is written because the untranslated OBJ_1 has no entry. BaseText records
			// the index text the translation was made from.
			Translate saved = ReadTxu(Path.Combine(dir, "game-de.txu")).Single();
			Assert.Equal(new object[] { "OBJ_0", "Miecz", "Schwert", TextState.Done }, new object[] { saved.ID, saved.BaseText, saved.Text, saved.TextState });

			using (MainForm form = App.Start(false, true))
			{
				TreeViewPanel panel = Load(form, index, "game-de.txu");
				// In memory a loaded translation joins base text and translation around U+E000;
				// the grid shows only the part after it.
				Assert.Equal("Miecz\uE000Schwert", Text(panel, 0).Translate.Text);
				Assert.Equal("Schwert", App.Find<DataGridViewEx>(form).Rows[0].Cells["Translate"].FormattedValue);
				Assert.Equal(TextState.Done, Text(panel, 0).TextState);
				Assert.Equal("Not translated: 1    Source updated: 0    RP Draft: 0    Draft: 0    OK: 1", Status(form));
			}
		}

		/// <summary>
		/// OBJ_1 has no text, so nothing to translate; OBJ_2 is "Not translated".
		/// </summary>
		[Fact]
		public void NotTranslatedButtonLandsOnNotTranslatedRow()
		{
			string dir = App.TempDir();
			string index = Path.Combine(dir, "game.idx");
			MakeIndex(index, null, "Miecz", null, "Tarcza");
			WriteTxu(Path.Combine(dir, "game-de.txu"), T("OBJ_0", "Miecz", "Schwert", TextState.Done));
			using (MainForm form = App.Start(false, true))
			{
				Load(form, index, "game-de.txu");
				DataGridView grid = App.Find<DataGridViewEx>(form);
				grid.CurrentCell = grid.Rows[0].Cells["Translate"];
				App.Find<ToolStrip>(App.Find<Components.Toolbars.CurrentDataToolbar>(form)).Items["toolStripButtonSearchNotTranslated"].PerformClick();
				// Starting from row 0, the search skips OBJ_1, which has no text, and stops on
				// OBJ_2.
				Assert.Equal("OBJ_2", (grid.CurrentRow.DataBoundItem as INode).ID);
				Assert.Equal("Not translated", grid.CurrentRow.Cells["State"].FormattedValue);
			}
		}

		/// <summary>
		/// OBJ_1's source changed since it was translated; OBJ_2 has no text and OBJ_9 no node.
		/// </summary>
		[Fact]
		public void LanguageFileIsCheckedAgainstIndexTexts()
		{
			string dir = App.TempDir();
			string index = Path.Combine(dir, "game.idx");
			string de = Path.Combine(dir, "game-de.txu");
			MakeIndex(index, null, "Miecz", "Tarcza duza", null);
			WriteTxu(de, T("OBJ_0", "Miecz", "Schwert", TextState.Done), T("OBJ_1", "Tarcza", "Schild", TextState.Done),
				T("OBJ_2", "Helm", "Helm"), T("OBJ_9", "Luk", "Bogen"));
			using (MainForm form = App.Start(false, true))
			{
				TreeViewPanel panel = Load(form, index, "game-de.txu");
				// The stored BaseText "Tarcza" differs from the index's "Tarcza duza", so OBJ_1's
				// Done becomes Updated.
				Assert.Equal(TextState.Updated, Text(panel, 1).TextState);
				// OBJ_2, with no index text, and OBJ_9, with no node, count under no heading, so
				// nothing is Not translated.
				Assert.Equal("Not translated: 0    Source updated: 1    RP Draft: 0    Draft: 0    OK: 1", Status(form));
				Assert.Equal("Miecz", Source(form, panel, 0));
				Assert.Equal("NEW SOURCE:\r\nTarcza duza\r\n\r\nOLD SOURCE:\r\nTarcza", Source(form, panel, 1));
				panel.toolbar_IndexFileSave(null, null);
			}
			// Saving dropped OBJ_2 and OBJ_9 and kept OBJ_1's Updated state.
			Assert.Equal(new[] { "OBJ_0 Done", "OBJ_1 Updated" }, ReadTxu(de).Select(t => t.ID + " " + t.TextState));
		}

		/// <summary>
		/// Loading b.idx after a.idx: the change of language picker saves a's language, but
		/// nothing of a's goes under b's names.
		/// </summary>
		[Fact]
		public void ClientLoadingSecondIndexKeepsFirstIndexFilesApart()
		{
			string dir = App.TempDir();
			MakeIndex(Path.Combine(dir, "a.idx"), "ann", "Miecz");
			MakeIndex(Path.Combine(dir, "b.idx"), "ann", "Tarcza");
			WriteTxu(Path.Combine(dir, "a-de.txu"));
			WriteTxu(Path.Combine(dir, "b-de.txu"), T("OBJ_0", "Tarcza", "Schild"));
			using (MainForm form = App.Start(false, false, "ann"))
			{
				TreeViewPanel panel = Load(form, Path.Combine(dir, "a.idx"), "a-de.txu");
				// As the grid's text editor commits a typed translation.
				Text(panel, 0).Translate = new TextValue(null, "Miecz\uE000Schwert", null, null);
				IndexTreeView view = panel.IndexTreeView;
				// A private node in a's tree, which must not reach b.
				view.InsertNewNode(view.tree.TreeNodes.OfType<TreeNodePrivateFolder>().Single(), -1, typeof(NodeObject));

				// Switching the language picker saves a-de.txu with "Schwert" before b's files
				// load.
				Load(form, Path.Combine(dir, "b.idx"), "b-de.txu");
				// b starts with an empty private folder: a's node was neither kept in the tree nor
				// saved under b.
				Assert.Empty(view.tree.TreeNodes.OfType<TreeNodePrivateFolder>().Single().TreeNodes);
				Assert.Equal("Tarcza\uE000Schild", Text(panel, 0).Translate.Text);
			}
			// Read after disposal: a's translation went only to a's language file, and b's file
			// kept its own.
			Assert.Equal("Schwert", ReadTxu(Path.Combine(dir, "a-de.txu")).Single().Text);
			Assert.Equal("Schild", ReadTxu(Path.Combine(dir, "b-de.txu")).Single().Text);
			using (MainForm form = App.Start(false, false, "ann"))
				Assert.Empty(Load(form, Path.Combine(dir, "b.idx"), "b.idx").IndexTreeView.tree.TreeNodes.OfType<TreeNodePrivateFolder>().Single().TreeNodes);
		}
	}
}
