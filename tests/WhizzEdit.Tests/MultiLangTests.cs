/*
 * Tests the multi-language form against .txu files written with TreeViewPanel.WriteTranslates.
 * Each test builds object texts in a fresh index folder, writes the language files, and opens the
 * form with chosen languages. It then reads the grid columns and the item set. An edit is saved
 * and read back with ReadTranslates and by reopening the form.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WhizzEdit.Components.Panels;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;
using WhizzEdit.MultiLang;
using Xunit;

namespace WhizzEdit.Tests
{
	public class MultiLangTests
	{
		/// <summary>
		/// Object texts under Objects, the index named game.idx in a fresh folder.
		/// </summary>
		static TreeNodeText[] MakeIndex(TreeViewPanel panel, params string[] texts)
		{
			// A random folder name keeps each call's index apart from other runs.
			string dir = Path.Combine(Path.GetTempPath(), "mlang-" + Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			panel.IndexFileName = Path.Combine(dir, "game.idx");
			ITreeNode objects = panel.IndexTreeView.tree.TreeNodes.Cast<ITreeNode>().First(n => n.Name == "Objects");
			// The select index gives OBJ_0, OBJ_1 and so on, in the order the texts were passed.
			return texts.Select((text, i) =>
			{
				NodeObject data = new NodeObject { IID = "OBJ_" + i, Translate = new TextValue(null, text, null, null) };
				TreeNodeEx node = TreeNodeEx.CreateFrom(data);
				node.SetParent(objects, -1, false);
				return (TreeNodeText)node;
			}).ToArray();
		}

		static void WriteTxu(string file, params Translate[] translates)
		{
			// FileMode.Create replaces any file of the same name, and a relative name puts the
			// file in the current working directory.
			using (FileStream s = new FileStream(file, FileMode.Create, FileAccess.Write))
				TreeViewPanel.WriteTranslates(s, new RootTranslates { translates = translates });
		}

		static Translate T(string id, string base_text, string text)
		{
			return new Translate(id) { BaseText = base_text, Text = text };
		}

		static MultiLangForm Open(TreeViewPanel panel, params MultiLangType[] langs)
		{
			MultiLangForm form = new MultiLangForm(panel);
			// languages is indexed by the enum's numeric value, and the flags must be set before
			// LoadTexts reads them.
			foreach (MultiLangType lang in langs) form.languages[(int)lang] = true;
			form.LoadTexts();
			return form;
		}

		[Fact]
		public void ChosenLanguagesSideBySideAndAnEditIsSavedToItsFileOnly()
		{
			using (MainForm main = App.Start(true, false, "ann"))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(main);
				TreeNodeText[] nodes = MakeIndex(panel, "Sword", "Shield");
				WriteTxu("game-ger.txu", T(nodes[0].ID, "Sword", "Schwert"), T(nodes[1].ID, "Shield", "Schild"));
				WriteTxu("game-pol.txu", T(nodes[0].ID, "Sword", "Miecz"));
				// Kept to prove that saving leaves the Polish file exactly as it was.
				string pol_before = File.ReadAllText("game-pol.txu");

				// English is chosen too, but has no file beside the index.
				using (MultiLangForm form = Open(panel, MultiLangType.ELangEng, MultiLangType.ELangGer, MultiLangType.ELangPol))
				{
					DataGridView grid = App.Find<DataGridView>(form);
					Assert.Equal(new[] { "ID", "Original", "German", "Polish" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
					// Shield has no Polish entry, so its Polish part is empty.
					Assert.Equal(new[] { "Sword|Schwert|Miecz", "Shield|Schild|" }, form.set.items.Select(i => i.Text + "|" + i.German + "|" + i.Polish));

					// Changing one German text marks the set as changed, and saving clears that
					// state.
					form.set[nodes[1].ID].German = "Schutzschild";
					Assert.True(form.set.CheckChanges());
					form.SaveTexts();
					Assert.False(form.set.CheckChanges());
				}

				using (FileStream s = File.OpenRead("game-ger.txu"))
				{
					Translate saved = TreeViewPanel.ReadTranslates(s).translates.Single(t => t.ID == nodes[1].ID);
					Assert.Equal("Schutzschild", saved.Text);
					// BaseText still holds the English text the translation was made from.
					Assert.Equal("Shield", saved.BaseText);
				}
				Assert.Equal(pol_before, File.ReadAllText("game-pol.txu"));
				using (MultiLangForm form = Open(panel, MultiLangType.ELangGer))
					Assert.Equal(new[] { "Schwert", "Schutzschild" }, form.set.items.Select(i => i.German));
			}
		}

		[Fact]
		public void TranslatorsCurrentLanguageStaysOutOfTheOriginal()
		{
			using (MainForm main = App.Start(false, true))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(main);
				TreeNodeText[] nodes = MakeIndex(panel, "Sword");
				WriteTxu("game-ger.txu", T(nodes[0].ID, "Sword", "Schwert"));
				// "Current:" German, read through the program's own .txu load.
				panel.LangSelectCurrent.IndexFileName = panel.IndexFileName;
				// The node's text then holds the original and the German text joined by U+E000.
				App.Find<ComboBox>(panel.LangSelectCurrent).SelectedIndex = 1;
				Assert.Equal("Sword\uE000Schwert", nodes[0].Translate.Text);

				// The form must still show Sword alone as the Original, not the joined text.
				using (MultiLangForm form = Open(panel, MultiLangType.ELangGer))
					Assert.Equal("Sword|Schwert", form.set.items.Select(i => i.Text + "|" + i.German).Single());
			}
		}
	}
}
