using System;
using System.IO;
using System.Linq;
using WhizzEdit.Components.Panels;
using WhizzEdit.Components.Views;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;
using Xunit;

namespace WhizzEdit.Tests
{
	public class IndexTests
	{
		static ITreeNode Folder(IndexTreeView view, string name)
		{
			return view.tree.TreeNodes.Cast<ITreeNode>().First(n => (n as INode).Name == name);
		}

		static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "whizz-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void MasterSavesAndLoadsIndex()
		{
			string dir = TempDir();
			using (MainForm form = App.Start(true, false))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				IndexTreeView view = panel.IndexTreeView;
				ITreeNode character = view.InsertNewNode(Folder(view, "Characters"), -1, typeof(NodeCharacter));
				(character as INodeCharacter).Sector = "C5";
				(character as INodeCharacter).Translate = new Data.Types.TextValue(null, "Bob", null, null);
				ITreeNode quest = view.InsertNewNode(Folder(view, "Quests"), -1, typeof(NodeQuest));
				ITreeNode talk = view.InsertNewNode(Folder(view, "Quests"), -1, typeof(NodeRandomTalk));
				ITreeNode line = view.InsertNewNode(talk, -1, typeof(NodeRandomTalkText));
				(line as INodeText).Translate = new Data.Types.TextValue(null, "Hello there", null, null);
				view.InsertNewNode(Folder(view, "Locations"), -1, typeof(NodeLocation));

				panel.IndexFileName = Path.Combine(dir, "game.idx");
				panel.toolbar_IndexFileSave(null, null);
			}
			using (MainForm form = App.Start(true, false))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				panel.IndexFileName = Path.Combine(dir, "game.idx");
				panel.toolbar_IndexFileLoad(null, null);
				IndexTreeView view = panel.IndexTreeView;
				INodeCharacter character = Folder(view, "Characters").TreeNodes[0] as INodeCharacter;
				Assert.Equal("NPC_1", character.ID);
				Assert.Equal("C5", character.Sector);
				Assert.Equal("Bob", character.Translate.Text);
				ITreeNode quests = Folder(view, "Quests");
				Assert.IsAssignableFrom<INodeQuest>(quests.TreeNodes[0]);
				Assert.Equal("Hello there", (quests.TreeNodes[1].TreeNodes[0] as INodeText).Translate.Text);
				Assert.IsAssignableFrom<INodeLocation>(Folder(view, "Locations").TreeNodes[0]);
			}
		}
	}
}
