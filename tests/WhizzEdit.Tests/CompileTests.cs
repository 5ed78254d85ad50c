/*
 * Tests that run the program's own MainForm through App in a role, build a small index in its
 * TreeViewPanel, save it to a new temporary folder and then run the toolbar's compile and export
 * commands. They check the files those commands write beside the index. Build makes the shared
 * index, and ReadLan turns the binary language file into text lines that can be compared.
 * ClickWhenShown and Buttons answer a dialog by clicking one of its buttons. App.Start clears
 * App.Messages, so each "Done!" check sees only the message boxes shown after that form started;
 * some tests start several forms in turn, each loading what the one before saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WhizzEdit.Components.Panels;
using WhizzEdit.Components.Views;
using WhizzEdit.Data;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;
using Xunit;

namespace WhizzEdit.Tests
{
	public class CompileTests
	{
		/// <summary>
		/// Goes through the view's own insert method, as the editor does, so the new node gets its
		/// place and ID in the index; the position is passed as -1.
		/// </summary>
		static ITreeNode New(IndexTreeView view, ITreeNode parent, Type type)
		{
			return view.InsertNewNode(parent, -1, type);
		}

		/// <summary>
		/// A quest item made and attached as QuestView does.
		/// </summary>
		static T QuestItem<T>(ITreeNode quest, Node data) where T : TreeNodeEx
		{
			// Quest items are not inserted through the view: a wrapper is made from the data node
			// and attached by setting Parent.
			TreeNodeEx node = TreeNodeEx.CreateFrom(data);
			node.Parent = quest;
			// The cast throws if CreateFrom returns a wrapper of another type for that data node,
			// which ends the test.
			return (T)node;
		}

		static T Toolbar<T>(TreeViewPanel panel, string field)
		{
			// Reads a private field of the toolbar by name, so the names passed in must match
			// TreeViewToolbar's fields; an unknown name makes GetField return null and this line
			// throw.
			return (T)typeof(Components.Toolbars.TreeViewToolbar).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel.toolbar);
		}

		static void Tools(TreeViewPanel panel, string item)
		{
			// PerformClick runs the menu item's Click handlers as a user's choice would.
			Toolbar<MenuItem>(panel, item).PerformClick();
		}

		/// <summary>
		/// A master's index: a character, a container, a location, a dialog of two lines and a
		/// quest with one item of each kind, a text and a dialog; saved as game.idx in a new folder.
		/// </summary>
		static string Build(TreeViewPanel panel)
		{
			IndexTreeView view = panel.IndexTreeView;
			ITreeNode character = New(view, App.Folder(view, "Characters"), typeof(NodeCharacter));
			(character as INodeCharacter).Translate = new TextValue(null, "Bob", null, null);
			(character as INodeCharacter).Marker = "M1";
			(character as INodeCharacter).Sector = "C5";
			(character as INodeCharacter).Lector = new NodeRefByID<INodeLector>("LECTOR_MALE");
			(character as INodeCharacter).Party = new NodeRefByID<INodeParty>("PARTY_ENEMY");
			ITreeNode box = New(view, App.Folder(view, "Objects"), typeof(NodeContainer));
			(box as INodeContainer).Marker = "CHEST";
			(box as INodeContainer).Sector = "C5";
			// The location's text carries a colour notation, and the greeting below carries a
			// "<$HERO>" notation; the compile tests expect "Old mill" and "Hello, HERO!" in the
			// language file.
			ITreeNode location = New(view, App.Folder(view, "Locations"), typeof(NodeLocation));
			(location as INodeLocation).X = 12;
			(location as INodeLocation).Y = 34;
			(location as INodeLocation).MapSign = new NodeRefByID<INodeMapSign>("SIGN_CITY");
			(location as INodeText).Translate = new TextValue(null, "Old <#80FF80>mill<#>", null, null);
			ITreeNode dialog = New(view, App.Folder(view, "Quests"), typeof(NodeDialog));
			ITreeNode hello = New(view, dialog, typeof(NodeDialogText));
			(hello as INodeDialogText).Translate = new TextValue(null, "Hello, <$HERO>!", null, null);
			(hello as INodeDialogText).Lector = new NodeRefByID<INodeLector>("LECTOR_MALE");
			(hello as INodeDialogText).SoundFileIID = "3";
			ITreeNode bye = New(view, dialog, typeof(NodeDialogText));
			(bye as INodeDialogText).Translate = new TextValue(null, "Bye.", null, null);
			(bye as INodeDialogText).Lector = new NodeRefByID<INodeLector>("LECTOR_HERO");

			// One item of each kind below the quest, in this order; game.qtx writes them in the
			// same tree order.
			ITreeNode quest = New(view, App.Folder(view, "Quests"), typeof(NodeQuest));
			TreeNodeQuestAction action = QuestItem<TreeNodeQuestAction>(quest, new NodeQuestAction());
			action.Type = QuestActionType.NPC_DIALOG;
			action.Time = QuestActionTime.TAKE;
			action.Character = new NodeRefByID<INodeCharacter>("NPC_1");
			action.Dialog = new NodeRefByID<INodeDialog>("D_1");
			TreeNodeQuestGiver giver = QuestItem<TreeNodeQuestGiver>(quest, new NodeQuestGiver());
			giver.Type = QuestGiverType.PASSIVE;
			giver.Character = new NodeRefByID<INodeCharacter>("NPC_1");
			TreeNodeQuestAOQ aoq = QuestItem<TreeNodeQuestAOQ>(quest, new NodeQuestAOQ());
			aoq.Type = QuestActivationType.PROMOTE;
			aoq.Time = QuestActionTime.SOLVE;
			aoq.Quest = new NodeRefByID<INodeQuest>("Q_1");
			TreeNodeQuestFC fc = QuestItem<TreeNodeQuestFC>(quest, new NodeQuestFC());
			fc.Type = QuestFinishingConditionType.KILL;
			fc.Character = new NodeRefByID<INodeCharacter>("NPC_1");
			TreeNodeQuestReward reward = QuestItem<TreeNodeQuestReward>(quest, new NodeQuestReward());
			reward.Type = QuestRewardType.GLD;
			reward.Time = QuestActionTime.CLOSE;
			reward.Quantity = new CustomizableValue<QuantityType, int>(QuantityType.CUSTOM, 150);
			TreeNodeQuestText text = QuestItem<TreeNodeQuestText>(quest, new NodeQuestText());
			text.IID = "QTD";
			text.Translate = new TextValue(null, "Kill the mill thief.", null, null);
			ITreeNode quest_dialog = QuestItem<TreeNodeQuestDialog>(quest, new NodeQuestDialog());
			// The dialog line under the quest dialog is added through the view, unlike the quest
			// items above.
			TreeNodeQuestDialogText greeting = (TreeNodeQuestDialogText)New(view, quest_dialog, typeof(NodeQuestDialogText));
			greeting.Type = QuestDialogItemType.Greetings_FirstTime;
			greeting.SubIID = "1";
			greeting.Translate = new TextValue(null, "Psst!", null, null);

			string dir = App.TempDir();
			// The compile commands write their output files beside this index file, so each test
			// reads game.qtx, game.lan or game.lst from the returned folder.
			panel.IndexFileName = Path.Combine(dir, "game.idx");
			panel.toolbar_IndexFileSave(null, null);
			return dir;
		}

		/// <summary>
		/// A .lan file as lines: the header, "id = text" per text, "id -> id" per link, and per
		/// dialog its id and line count, then per line its lector, id, cue, next, flags, cameras and
		/// animation.
		/// </summary>
		static List<string> ReadLan(string file)
		{
			List<string> lines = new List<string>();
			using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
			{
				// An ID is an Int32 length followed by that many bytes, each byte widened to a
				// char.
				Func<string> id = () => new string(r.ReadBytes(r.ReadInt32()).Select(b => (char)b).ToArray());
				// A count, a format version, then the numbers.
				Func<string> ints = () =>
				{
					int[] a = new int[r.ReadInt32()];
					r.ReadInt32();
					for (int i = 0; i < a.Length; i++) a[i] = r.ReadInt32();
					return string.Join(",", a);
				};
				// Header: three chars, one byte and an Int32, read as "LAN 0 3" in the full
				// compile test.
				lines.Add(new string(r.ReadChars(3)) + " " + r.ReadByte() + " " + r.ReadInt32());
				// Each count is read once, when the loop starts, and the loop then consumes that
				// many records in file order.
				for (int n = r.ReadInt32(); n > 0; n--)
					lines.Add(id() + " = " + new string(Enumerable.Range(0, r.ReadInt32()).Select(i => (char)r.ReadUInt16()).ToArray()));
				for (int n = r.ReadInt32(); n > 0; n--)
					lines.Add(id() + " -> " + id());
				for (int n = r.ReadInt32(); n > 0; n--)
				{
					string dialog = id();
					int count = r.ReadInt32();
					// The line count comes before the dialog's version number, and the count must
					// be held to drive the loop below.
					lines.Add(dialog + " " + count + " v" + r.ReadInt32());
					for (; count > 0; count--)
						lines.Add("  " + r.ReadInt32() + " " + id() + " " + id() + " next " + ints() + " flags " + r.ReadInt32() + " cameras " + ints() + " anim " + r.ReadInt32() + "," + r.ReadInt32());
				}
			}
			return lines;
		}

		static string[] Lines(string dir, string file)
		{
			return File.ReadAllLines(Path.Combine(dir, file));
		}

		[Fact]
		public void CompileGameDataWritesRecordsWithQuestItemsBesideIndex()
		{
			using (MainForm form = App.Start(true, false))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				string dir = Build(panel);
				// Only records go to game.qtx; the quest's text and dialog are checked in the
				// language file tests.
				Tools(panel, "menuItemCompileGameData");
				Assert.Equal(new[] { "Done!" }, App.Messages);
				Assert.Equal(new[]
				{
					"LOCATION LOC_1 12 34 (null) -1 10",
					"NPC NPC_1 1 M1 C5 0 10 64 (null) SMALL False (null) 0",
					"  OBJECTS False",
					"END",
					"CONTAINER BOX_1 CHEST C5",
					"  OBJECTS False",
					"END",
					// The quest's items in tree order, each with the fields of its type; its text
					// and dialog go to the language file only.
					"QUEST Q_1 0 (null) (null) 0 True",
					"  ACTION NPC_DIALOG TAKE NPC_1 D_1",
					"  GIVER PASSIVE NPC_1 BACK_TO_GIVER NONE",
					"  AOQ PROMOTE SOLVE Q_1",
					"  FC KILL NPC_1",
					"  REWARD GLD CLOSE 150",
					"END",
				}, Lines(dir, "game.qtx"));
			}
		}

		[Fact]
		public void FullCompileWritesLanguageFileFromIndexTexts()
		{
			using (MainForm form = App.Start(true, false))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				string dir = Build(panel);
				Tools(panel, "menuItemFullCompile");
				Assert.Equal(new[] { "Done!" }, App.Messages);
				Assert.True(File.Exists(Path.Combine(dir, "game.qtx")));
				Assert.Equal(new[]
				{
					"LAN 0 3",
					"translateD_1_1 = Hello, HERO!",
					"translateD_1_2 = Bye.",
					"translateQ_1_QTD = Kill the mill thief.",
					"translateDQ_1_0.FT_1 = Psst!",
					"translateLOC_1 = Old mill",
					"translateNPC_1 = Bob",
					// Lector game numbers (male 10, hero 1), the male line's cue from its sound file,
					// the first line going on to the second.
					"translateD_1 2 v1",
					"  10 translateD_1_1 CUE_0010_0003 next 1 flags 0 cameras 4 anim 0,0",
					"  1 translateD_1_2  next  flags 0 cameras 9 anim 0,0",
					"translateDQ_1 1 v1",
					"  1 translateDQ_1_0.FT_1  next  flags 1 cameras  anim 0,0",
				}, ReadLan(Path.Combine(dir, "game.lan")));
			}
		}

		[Fact]
		public void CompileLanguageTakesTextsOfCurrentLanguageFile()
		{
			string dir;
			using (MainForm form = App.Start(true, false))
				dir = Build(App.Find<TreeViewPanel>(form));
			using (FileStream s = new FileStream(Path.Combine(dir, "game-ger.txu"), FileMode.Create, FileAccess.Write))
				TreeViewPanel.WriteTranslates(s, new RootTranslates { translates = new[] { new Translate("Q_1_QTD") { BaseText = "Kill the mill thief.", Text = "Töte den <#FF0000>Mühlendieb<#>." } } });
			// The second form runs as a translator, not a master, and loads the index the first
			// form saved.
			using (MainForm form = App.Start(false, true))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				panel.IndexFileName = Path.Combine(dir, "game.idx");
				panel.toolbar_IndexFileLoad(null, null);
				// Picks a language other than the first entry of the combo; the asserts show its
				// texts come from game-ger.txu with colours dropped, while Bob, which has no
				// translation, keeps the base text.
				App.Find<ComboBox>(panel.LangSelectCurrent).SelectedIndex = 1;
				Tools(panel, "menuItemCompileLanguage");
				List<string> lan = ReadLan(Path.Combine(dir, "game.lan"));
				Assert.Contains("translateQ_1_QTD = Töte den Mühlendieb.", lan);
				Assert.Contains("translateNPC_1 = Bob", lan);
			}
		}

		[Fact]
		public void LanguageFileDropsColoursAndKeepsOtherNotations()
		{
			using (MainForm form = App.Start(true, false))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				ITreeNode text = New(panel.IndexTreeView, App.Folder(panel.IndexTreeView, "Objects"), typeof(NodeObject));
				(text as INodeText).Translate = new TextValue(null, "Take the <#FF0000>red<#> key, <$HERO>, <!2>\r\nfor <<>5 <>> 3 <b>now</b>", null, null);
				string dir = App.TempDir();
				panel.IndexFileName = Path.Combine(dir, "game.idx");
				// Calls the language compile directly, with no saved index and no message box
				// check.
				panel.CompileLanguage(false);
				// Traced: "<#FF0000>red<#>" gives "red", "<$HERO>" gives "HERO", "<!2>" gives "2",
				// "\r\n" gives "\n", "<<>5 <>>" gives "<5 >", and "<b>" stays. Entry [1] is the
				// first text after the header.
				Assert.Equal("translate" + (text as INode).ID + " = Take the red key, HERO, 2\nfor <5 > 3 <b>now</b>", ReadLan(Path.Combine(dir, "game.lan"))[1]);
			}
		}

		[Fact]
		public void IndexCheckListHoldsEveryId()
		{
			using (MainForm form = App.Start(true, false))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				string dir = Build(panel);
				Tools(panel, "menuItemGenerateIndexCheckList");
				Assert.Equal(new[] { "Done!" }, App.Messages);
				string[] ids = Lines(dir, "game.lst");
				// IDs start with the index's own nodes, the dialog and its lines before the quest
				// and its items, and go on past them.
				Assert.Equal(new[] { "D_1", "D_1_1", "D_1_2", "Q_1", "Q_1_QTD", "DQ_1", "DQ_1_0.FT_1", "LOC_1", "NPC_1", "BOX_1", "ENEMY_ANIMAL" }, ids.Take(11));
				Assert.Equal(new[] { "SIGN_MAGES_GUILD", "SIGN_TRAINERS" }, ids.Skip(ids.Length - 2));
				// 54 IDs in all.
				Assert.Equal(10 + 24 + 2 + 3 + 15, ids.Length);
			}
		}

		[Fact]
		public void IndexCheckListReportsDuplicateId()
		{
			using (MainForm form = App.Start(true, false))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				string dir = Build(panel);
				ITreeNode twin = New(panel.IndexTreeView, App.Folder(panel.IndexTreeView, "Characters"), typeof(NodeCharacter));
				// IID "1" makes the new character's ID NPC_1 as well; the list keeps both entries,
				// and a report comes before "Done!".
				twin.IID = "1";
				Tools(panel, "menuItemGenerateIndexCheckList");
				Assert.Equal(2, Lines(dir, "game.lst").Count(id => id == "NPC_1"));
				Assert.StartsWith("1 duplicated IDs found!", App.Messages[0]);
				Assert.Contains("    NPC_1", App.Messages[0]);
				Assert.Equal("Done!", App.Messages[1]);
			}
		}

		/// <summary>
		/// Clicks the button of that text on the first other window that shows one, such as the
		/// Save dialog.
		/// </summary>
		static void ClickWhenShown(string text)
		{
			// A modal dialog runs its own message loop, so this timer still ticks while the dialog
			// is open and blocks the caller.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				// The snapshot array lets a click close a window while the loop is running.
				foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm)).ToArray())
				{
					Button button = Buttons(window).FirstOrDefault(b => b.Text == text);
					if (button == null) continue;
					// Disposed before the click, so no later tick clicks a second time.
					timer.Dispose();
					button.PerformClick();
					return;
				}
			};
			timer.Start();
		}

		static IEnumerable<Button> Buttons(Control root)
		{
			foreach (Control child in root.Controls)
			{
				if (child is Button) yield return (Button)child;
				// Depth first, so buttons nested inside panels are found too.
				foreach (Button button in Buttons(child)) yield return button;
			}
		}

		[Fact]
		public void LocalizationPackFromToolsIsSavedThroughSaveDialog()
		{
			using (MainForm form = App.Start(true, false))
			{
				form.Show();
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				string dir = Build(panel);
				Tools(panel, "menuItemMakeLocalizationPack");
				panel.IndexFileName = Path.Combine(dir, "pack.idx");
				// The timer is set before the Save button is clicked, because that click does not
				// return until the dialog it opens closes.
				ClickWhenShown("Save");
				Toolbar<Button>(panel, "buttonSave").PerformClick();
				Assert.Equal(new[] { "Done!" }, App.Messages);
				panel.toolbar_IndexFileLoad(null, null);
				ITreeNode quest = (ITreeNode)panel.IndexTreeView.GetTreeNodes(typeof(INodeQuest))[0];
				// The packed quest keeps only its text and dialog, not the other items Build gave
				// it.
				Assert.Equal(new[] { "Q_1_QTD", "DQ_1" }, quest.TreeNodes.Cast<INode>().Select(n => n.ID));
			}
		}

		/// <summary>
		/// ann fills her private folder and a shared folder, the master makes the check list; the
		/// pack then runs as `--make-localization-pack` with names relative to the start folder.
		/// </summary>
		[Fact]
		public void UnattendedLocalizationPackSavesPackedTree()
		{
			string dir;
			using (MainForm form = App.Start(true, false, "ann"))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				// After these two key presses the saved index holds a single private folder and a
				// single shared folder, as the Single calls below require.
				App.Press(panel.IndexTreeView.tree, Keys.F12);
				App.Press(panel.IndexTreeView.tree, Keys.F11);
				dir = Build(panel);
			}
			string index = Path.Combine(dir, "game.idx");
			// A second form in neither role, as the same user, adds an object to the private
			// folder and a guild to the shared one, then saves.
			using (MainForm form = App.Start(false, false, "ann"))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				panel.IndexFileName = index;
				panel.toolbar_IndexFileLoad(null, null);
				IndexTreeView view = panel.IndexTreeView;
				TreeNodeSharedFolder shared = view.tree.TreeNodes.OfType<TreeNodeSharedFolder>().Single();
				New(view, view.tree.TreeNodes.OfType<TreeNodePrivateFolder>().Single(), typeof(NodeObject));
				New(view, shared, typeof(NodeGuild));
				panel.toolbar_IndexFileSave(null, null);
				view.tree.SelectedNode = shared;
				App.Press(view.tree, Keys.F3);
			}
			using (MainForm form = App.Start(true, false, "ann"))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				panel.IndexFileName = index;
				panel.toolbar_IndexFileLoad(null, null);
				// Writes game.lst beside the index before the pack is made.
				panel.GenerateIndexCheckList();
			}

			App.Messages.Clear();
			// The relative names below resolve against this folder; dir lies directly inside it,
			// so the folder name plus "game.idx" names the saved index, and the pack lands at dir
			// + "-pack.idx", the file loaded at the end.
			Directory.SetCurrentDirectory(Path.GetTempPath());
			WhizzEditMain.LoadFileName = Path.Combine(Path.GetFileName(dir), "game.idx");
			WhizzEditMain.SaveFileName = Path.GetFileName(dir) + "-pack.idx";
			try
			{
				// With both names set, constructing MainForm makes the pack without a user, and
				// the form ends up disposed; no message box is shown.
				Assert.True(new MainForm().IsDisposed);
				Assert.Empty(App.Messages);
			}
			finally
			{
				// Reset in finally so that a failed assert still leaves no names set for the forms
				// that follow.
				WhizzEditMain.LoadFileName = null;
				WhizzEditMain.SaveFileName = null;
			}

			using (MainForm form = App.Start(true, false))
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				panel.IndexFileName = dir + "-pack.idx";
				panel.toolbar_IndexFileLoad(null, null);
				IndexTreeView view = panel.IndexTreeView;
				// In the pack the private and shared folders and the private object are gone, and
				// the guild sits under a top folder named "Shared Folder".
				Assert.Empty(view.GetTreeNodes(typeof(TreeNodePrivateFolder)));
				Assert.Empty(view.GetTreeNodes(typeof(TreeNodeSharedFolder)));
				Assert.Empty(view.GetTreeNodes(typeof(INodeObject)));
				Assert.IsAssignableFrom<INodeGuild>(App.Folder(view, "Shared Folder").TreeNodes[0]);
				ITreeNode quest = (ITreeNode)view.GetTreeNodes(typeof(INodeQuest))[0];
				Assert.Equal(new[] { "Q_1_QTD", "DQ_1" }, quest.TreeNodes.Cast<INode>().Select(n => n.ID));
				// The greeting under the quest dialog keeps its text in the pack.
				Assert.Equal("Psst!", (quest.TreeNodes[1].TreeNodes[0] as INodeText).Translate.Text);
			}
		}
	}
}
