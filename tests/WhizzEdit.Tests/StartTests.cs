/*
 * Starts the editor in each mode and checks what it shows first. A master started with a user name
 * puts that name in its title and shows ten top-level tree folders in this order. A translator's
 * title carries the version instead.
 */
using System.Linq;
using System.Windows.Forms;
using WhizzEdit.Components.Panels;
using WhizzEdit.Controls;
using Xunit;

namespace WhizzEdit.Tests
{
	public class StartTests
	{
		[Fact]
		public void MasterStartsWithTitleAndDefaultTree()
		{
			using (MainForm form = App.Start(true, false, "ann"))
			{
				Assert.Equal("WhizzEdit - Master for ann", form.Text);
				TreeView tree = App.Find<TreeView>(App.Find<TreeViewPanel>(form));
				string[] names = tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
				Assert.Equal(new[] { "Quests", "Locations", "Characters", "Objects", "Effects", "Enemies", "Parties", "Guilds", "Lectors", "Map Signs" }, names);
			}
		}

		[Fact]
		public void TranslatorTitleNamesVersion()
		{
			using (MainForm form = App.Start(false, true))
				Assert.Equal("WhizzEdit 1.95 - Translator", form.Text);
		}
	}
}
