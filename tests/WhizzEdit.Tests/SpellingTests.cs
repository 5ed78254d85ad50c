/*
 * Tests spell checking in a quest's description box. A module initializer primes SpellingEngine
 * from a temporary dictionary folder before any test runs. QuestTextBox clicks the spelling menu
 * items, adds a quest and returns its box. Each test then sets text and checks the box's
 * SpellingTag and the engine's suggestions.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WhizzEdit.Components.Panels;
using WhizzEdit.Components.Toolbars;
using WhizzEdit.Components.Views;
using WhizzEdit.Components.Views.Data;
using WhizzEdit.Controls;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;
using Xunit;

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// The compiler recognises this attribute by its full name, so declaring it here lets the
	/// module initializer below work on frameworks that lack the type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	sealed class ModuleInitializerAttribute : Attribute { }
}

namespace WhizzEdit.Tests
{
	public class SpellingTests
	{
		/// <summary>
		/// SpellingEngine reads dict/ from the current directory once per process, so the test
		/// process starts it, before any test, from a folder whose dict/ holds Debian's en_US files.
		/// </summary>
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void StartInFolderWithDictionaries()
		{
			// A fresh GUID-named folder keeps parallel or repeated runs from sharing or
			// overwriting each other's dict/ copies.
			string dir = Path.Combine(Path.GetTempPath(), "whizz-dict-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "dict"));
			foreach (string ext in new[] { ".aff", ".dic" })
				File.Copy("/usr/share/hunspell/en_US" + ext, Path.Combine(dir, "dict", "en_US" + ext));
			string current = Directory.GetCurrentDirectory();
			Directory.SetCurrentDirectory(dir);
			// Forcing the static constructor now, while the temporary folder is current, makes the
			// one-time load see dict/; the old directory is then restored for the tests.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SpellingEngine).TypeHandle);
			Directory.SetCurrentDirectory(current);
		}

		/// <summary>
		/// Clicks the Tools: Spelling items named, in turn, and shows a new quest in the QuestView;
		/// returns its quest-taken description box.
		/// </summary>
		static SpellingTextBoxEx QuestTextBox(MainForm form, params string[] choices)
		{
			TreeViewPanel panel = App.Find<TreeViewPanel>(form);
			// The menu field is private, so reflection reads it from the toolbar inside the panel.
			MenuItem spelling = (MenuItem)typeof(TreeViewToolbar).GetField("menuItemSpelling", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(App.Find<TreeViewToolbar>(panel));
			Assert.Equal(new[] { "Disabled", "English (United States)" }, spelling.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray());
			foreach (string choice in choices)
				spelling.MenuItems.Cast<MenuItem>().Single(m => m.Text == choice).PerformClick();
			IndexTreeView view = panel.IndexTreeView;
			ITreeNode quests = view.tree.TreeNodes.Cast<ITreeNode>().First(n => (n as INode).Name == "Quests");
			view.SelectedNode = view.InsertNewNode(quests, -1, typeof(NodeQuest));
			// The search covers nested controls, and Single requires exactly one box with that
			// name.
			return (SpellingTextBoxEx)App.Find<QuestView>(form).Controls.Find("textBoxQTD", true).Single();
		}

		[Fact]
		public void ChosenDictionaryMarksMisspeltWordAndSuggests()
		{
			using (MainForm form = App.Start(true, false))
			{
				SpellingTextBoxEx box = QuestTextBox(form, "English (United States)");
				Assert.Equal("English (United States)", SpellingEngine.Dictionary);
				box.Text = "This sentense has a mistake";

				Hunspell.SpellingError error = Assert.Single((Hunspell.SpellingError[])box.SpellingTag);
				// "This " takes offsets 0 to 4, so "sentense" starts at 5 and spans 8 characters,
				// ending at 13.
				Assert.Equal(5, error.index);
				Assert.Equal(8, error.length);
				// Offset 9 lies inside the word; the call also selects that word, as the next
				// assertion shows.
				Assert.Contains("sentence", SpellingEngine.GetSugestions(box, 9));
				Assert.Equal("sentense", box.SelectedText);
				// The word's end (the space after it) and correct words offer nothing.
				Assert.Null(SpellingEngine.GetSugestions(box, 13));
				Assert.Null(SpellingEngine.GetSugestions(box, 0));
			}
		}

		[Fact]
		public void DisabledSpellingMarksNothing()
		{
			using (MainForm form = App.Start(true, false))
			{
				// Enabling and then disabling checks that Disabled clears a dictionary that was
				// already set.
				SpellingTextBoxEx box = QuestTextBox(form, "English (United States)", "Disabled");
				Assert.Null(SpellingEngine.Dictionary);
				box.Text = "This sentense has a mistake";

				Assert.Null(box.SpellingTag);
				Assert.Null(SpellingEngine.GetSugestions(box, 9));
			}
		}
	}
}
