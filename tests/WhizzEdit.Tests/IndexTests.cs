/*
 * Tests saving and loading of the index tree by calling TreeViewPanel's toolbar handlers directly.
 * Most tests build or change nodes in one form, save, and dispose that form. They then start a
 * fresh form and load the same file, so state passes between the steps only through files in a
 * temporary folder. A true first argument to App.Start is the master and false a client, as the
 * summaries below name them; the user name comes last. The key and drag tests show the form and
 * send real input, then read the IDs back from the tree.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WhizzEdit.Components.Panels;
using WhizzEdit.Components.Views;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;
using Xunit;

namespace WhizzEdit.Tests
{
	public class IndexTests
	{
		/// <summary>
		/// Points the panel at an existing file and runs the load handler with null sender and
		/// arguments, so no menu click is needed. The panel is returned so callers can reach the
		/// tree or save again.
		/// </summary>
		static TreeViewPanel Load(MainForm form, string file)
		{
			TreeViewPanel panel = App.Find<TreeViewPanel>(form);
			panel.IndexFileName = file;
			panel.toolbar_IndexFileLoad(null, null);
			return panel;
		}

		[Fact]
		public void MasterSavesAndLoadsIndex()
		{
			string dir = App.TempDir();
			using (MainForm form = App.Start(true, false))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				IndexTreeView view = panel.IndexTreeView;
				// Each node is inserted at -1, the end of its parent's children. The order built
				// here in Quests, quest then random talk, is what the second form checks by
				// position.
				ITreeNode character = view.InsertNewNode(App.Folder(view, "Characters"), -1, typeof(NodeCharacter));
				(character as INodeCharacter).Sector = "C5";
				(character as INodeCharacter).Translate = new Data.Types.TextValue(null, "Bob", null, null);
				ITreeNode quest = view.InsertNewNode(App.Folder(view, "Quests"), -1, typeof(NodeQuest));
				ITreeNode talk = view.InsertNewNode(App.Folder(view, "Quests"), -1, typeof(NodeRandomTalk));
				ITreeNode line = view.InsertNewNode(talk, -1, typeof(NodeRandomTalkText));
				(line as INodeText).Translate = new Data.Types.TextValue(null, "Hello there", null, null);
				view.InsertNewNode(App.Folder(view, "Locations"), -1, typeof(NodeLocation));

				panel.IndexFileName = Path.Combine(dir, "game.idx");
				// The save runs inside the first using, before disposal, so the second form has
				// only the file to go on.
				panel.toolbar_IndexFileSave(null, null);
			}
			using (MainForm form = App.Start(true, false))
			{
				IndexTreeView view = Load(form, Path.Combine(dir, "game.idx")).IndexTreeView;
				INodeCharacter character = App.Folder(view, "Characters").TreeNodes[0] as INodeCharacter;
				// NPC_1 is never set by the test: it is the ID the first inserted character
				// received, and the load must keep it.
				Assert.Equal("NPC_1", character.ID);
				Assert.Equal("C5", character.Sector);
				Assert.Equal("Bob", character.Translate.Text);
				ITreeNode quests = App.Folder(view, "Quests");
				Assert.IsAssignableFrom<INodeQuest>(quests.TreeNodes[0]);
				// TreeNodes[1] is the random talk, and its first child is the text line inserted
				// under it.
				Assert.Equal("Hello there", (quests.TreeNodes[1].TreeNodes[0] as INodeText).Translate.Text);
				Assert.IsAssignableFrom<INodeLocation>(App.Folder(view, "Locations").TreeNodes[0]);
			}
		}
	

		/// <summary>
		/// A master makes ann's private folder and a shared folder; ann fills both as a client.
		/// </summary>
		[Fact]
		public void ClientSavesPrivateAndSharedFoldersBesideIndex()
		{
			string dir = App.TempDir();
			string index = Path.Combine(dir, "game.idx");
			using (MainForm form = App.Start(true, false, "ann"))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				// F12 makes the user's private folder and F11 a shared folder, as the F12 test and
				// the .shf file in the refusal test show. Both folders are saved with the master's
				// index.
				App.Press(panel.IndexTreeView.tree, Keys.F12);
				App.Press(panel.IndexTreeView.tree, Keys.F11);
				panel.IndexFileName = index;
				panel.toolbar_IndexFileSave(null, null);
			}
			// With the working directory moved to the temp root, the .prv and .lock files asserted
			// below can only be found in dir, beside the index.
			Directory.SetCurrentDirectory(Path.GetTempPath());
			using (MainForm form = App.Start(false, false, "ann"))
			{
				TreeViewPanel panel = Load(form, index);
				IndexTreeView view = panel.IndexTreeView;
				TreeNodeSharedFolder shared = view.tree.TreeNodes.OfType<TreeNodeSharedFolder>().Single();
				// The lock file exists straight after the client load, before any edit, and it
				// holds the user name.
				Assert.Equal("ann", File.ReadAllText(Path.Combine(dir, "game-Shared Folder.lock")));
				view.InsertNewNode(view.tree.TreeNodes.OfType<TreeNodePrivateFolder>().Single(), -1, typeof(NodeObject));
				view.InsertNewNode(shared, -1, typeof(NodeGuild));
				// The save comes before F3 on the selected shared folder. The checks after the
				// using expect the private file to be written and the lock file gone once the form
				// is disposed.
				panel.toolbar_IndexFileSave(null, null);
				view.tree.SelectedNode = shared;
				App.Press(view.tree, Keys.F3);
			}
			Assert.True(File.Exists(Path.Combine(dir, "game-ann.prv")));
			Assert.False(File.Exists(Path.Combine(dir, "game-Shared Folder.lock")));
			// A different user loads the same files, sees the nodes ann saved, and finds the
			// shared folder unlocked.
			using (MainForm form = App.Start(false, false, "bob"))
			{
				IndexTreeView view = Load(form, index).IndexTreeView;
				Assert.IsAssignableFrom<INodeObject>(view.tree.TreeNodes.OfType<TreeNodePrivateFolder>().Single().TreeNodes[0]);
				TreeNodeSharedFolder shared = view.tree.TreeNodes.OfType<TreeNodeSharedFolder>().Single();
				Assert.Null(shared.LockedBy);
				Assert.IsAssignableFrom<INodeGuild>(shared.TreeNodes[0]);
			}
		}

		static string[] Ids(ITreeNode folder)
		{
			// Every child is cast to INode, so a child of another type throws instead of being
			// skipped.
			return folder.TreeNodes.Cast<INode>().Select(n => n.ID).ToArray();
		}

		/// <summary>
		/// The shown master's Locations folder with new locations, expanded.
		/// </summary>
		static ITreeNode Locations(MainForm form, int count)
		{
			// The form is shown so the tree has real windows for the mouse and key scripts. New
			// locations get LOC_1, LOC_2 and so on in insert order, and expanding makes them
			// clickable.
			form.Show();
			IndexTreeView view = App.Find<TreeViewPanel>(form).IndexTreeView;
			ITreeNode locations = App.Folder(view, "Locations");
			for (int i = 0; i < count; i++) view.InsertNewNode(locations, -1, typeof(NodeLocation));
			((TreeNode)locations).Expand();
			return locations;
		}

		[Fact]
		public void CtrlArrowsMoveTheSelectedNode()
		{
			using (MainForm form = App.Start(true, false))
			{
				ITreeNode locations = Locations(form, 3);
				TreeNode last = (TreeNode)locations.TreeNodes[2];
				// ctrl+Up swaps LOC_3 with the node above it, giving LOC_1, LOC_3, LOC_2, and the
				// moved node stays selected.
				App.Xdo(App.To(last) + "click 1 sleep 0.2 key ctrl+Up");
				Assert.Equal(new[] { "LOC_1", "LOC_3", "LOC_2" }, Ids(locations));
				Assert.Same(last, last.TreeView.SelectedNode);
				// ctrl+Right then takes the same node out of Locations and keeps it selected,
				// leaving the other two in their order.
				App.Xdo("key ctrl+Right");
				Assert.Equal(new[] { "LOC_1", "LOC_2" }, Ids(locations));
				Assert.Same(last, last.TreeView.SelectedNode);
			}
		}

		[Fact]
		public void NodeDraggedOntoFolderLandsInIt()
		{
			using (MainForm form = App.Start(true, false))
			{
				ITreeNode locations = Locations(form, 2);
				ITreeNode quests = App.Folder(App.Find<TreeViewPanel>(form).IndexTreeView, "Quests");
				// The press on LOC_2 is followed by an 8-pixel move before the pointer goes over
				// Quests, with pauses between steps. The drop must move the node, not copy it.
				App.Xdo(App.To((TreeNode)locations.TreeNodes[1]) + "mousedown 1 sleep 0.2 mousemove_relative 0 -8 sleep 0.2" + App.To((TreeNode)quests) + "sleep 0.2 mouseup 1");
				Assert.Equal(new[] { "LOC_1" }, Ids(locations));
				Assert.Equal(new[] { "LOC_2" }, Ids(quests));
			}
		}

		/// <summary>
		/// A master's default tree saved as game.idx in a new folder.
		/// </summary>
		static string SaveDefaultIndex()
		{
			// The default tree is saved without any node changed, into a folder from App.TempDir.
			string index = Path.Combine(App.TempDir(), "game.idx");
			using (MainForm form = App.Start(true, false))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				panel.IndexFileName = index;
				panel.toolbar_IndexFileSave(null, null);
			}
			return index;
		}

		[Fact]
		public void ClientKeepsPrivateFolderMadeWithF12()
		{
			string index = SaveDefaultIndex();
			using (MainForm form = App.Start(false, false, "bob"))
			{
				TreeViewPanel panel = Load(form, index);
				IndexTreeView view = panel.IndexTreeView;
				// As a client, F12 makes bob's private folder. The save writes its contents, so
				// bob's second start reloads them with bob as Owner.
				App.Press(view.tree, Keys.F12);
				view.InsertNewNode(view.tree.TreeNodes.OfType<TreeNodePrivateFolder>().Single(), -1, typeof(NodeObject));
				panel.toolbar_IndexFileSave(null, null);
			}
			using (MainForm form = App.Start(false, false, "bob"))
			{
				IndexTreeView view = Load(form, index).IndexTreeView;
				TreeNodePrivateFolder folder = view.tree.TreeNodes.OfType<TreeNodePrivateFolder>().Single();
				Assert.Equal("bob", folder.Owner);
				Assert.IsAssignableFrom<INodeObject>(folder.TreeNodes[0]);
			}
		}

		[Fact]
		public void LoadReportsIdsOfCheckListMissingFromTree()
		{
			string index = SaveDefaultIndex();
			// The check list takes the index's base name with a .lst extension. LECTOR_HERO is in
			// the default tree and NPC_7 is not, so exactly one ID is reported, indented by four
			// spaces.
			File.WriteAllLines(Path.ChangeExtension(index, ".lst"), new[] { "LECTOR_HERO", "NPC_7" });
			using (MainForm form = App.Start(true, false))
			{
				Load(form, index);
				string message = App.Messages.Single();
				Assert.StartsWith("1 missing IDs found!", message);
				Assert.Contains("    NPC_7", message);
				Assert.DoesNotContain("LECTOR_HERO", message);
			}
		}

		/// <summary>
		/// Index, language and shared-folder files that name a type other than WhizzEdit data make no
		/// object of it.
		/// </summary>
		[Fact]
		public void FilesNamingOtherTypesAreRefused()
		{
			MemoryStream soap = new MemoryStream();
			// The SOAP stream holds a System.Drawing.Point, and reading it as translations must
			// throw instead of building that object.
			new System.Runtime.Serialization.Formatters.Soap.SoapFormatter().Serialize(soap, new System.Drawing.Point(1, 2));
			Assert.Throws<System.Runtime.Serialization.SerializationException>(() => TreeViewPanel.ReadTranslates(soap));
			string index = Path.Combine(App.TempDir(), "game.idx");
			using (MainForm form = App.Start(true, false, "ann"))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				// The index loader must refuse the same stream too; the master then saves a tree
				// with a shared folder.
				Assert.Throws<System.Runtime.Serialization.SerializationException>(() => panel.IndexTreeView.LoadIndexFrom(soap));
				App.Press(panel.IndexTreeView.tree, Keys.F11);
				panel.IndexFileName = index;
				panel.toolbar_IndexFileSave(null, null);
			}
			// The shared folder's .shf file, named from the index base name and the folder name,
			// is overwritten with a binary-serialized Point.
			using (FileStream shf = File.Create(Path.Combine(Path.GetDirectoryName(index), "game-Shared Folder.shf")))
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(shf, new System.Drawing.Point(1, 2));
			using (MainForm form = App.Start(false, false, "ann"))
			{
				Load(form, index);
				// The client load carries on and reports the refusal as messages naming the type.
				// Exactly two such messages are expected.
				Assert.Equal(2, App.Messages.Count(m => m.Contains("not WhizzEdit data: System.Drawing.Point")));
			}
		}
	}
}
