/*
 * Drives the editor's views the way a user would, by selecting tree nodes, typing into named
 * controls and picking combo values, then checks the nodes those edits produce, often after saving
 * the index and loading it into a second MainForm. Get finds controls by name under a root. Type
 * and Pick set a value and then call Leave, which raises the validation events so bindings write
 * back without real focus changes. Save and Load call the tree panel's toolbar handlers directly,
 * so each round trip crosses two separate form instances. Other tests cover grid row tracking,
 * null IDs, emptied fields, views reused across nodes, the image picker layout and type
 * converters.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WhizzEdit.Components;
using WhizzEdit.Components.Panels;
using WhizzEdit.Components.Views;
using WhizzEdit.Components.Views.Data;
using WhizzEdit.Data;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface;
using Xunit;

namespace WhizzEdit.Tests
{
	public class EditTests
	{
		/// <summary>
		/// Controls.Find with true searches every level below root. First throws when no control of
		/// that name and type exists, so a misnamed control fails the test at the lookup.
		/// </summary>
		static T Get<T>(Control root, string name) where T : Control
		{
			return root.Controls.Find(name, true).OfType<T>().First();
		}

		/// <summary>
		/// Focus leaving a control: it validates, and its bindings write back.
		/// </summary>
		static void Leave(Control control)
		{
			// OnValidating and OnValidated are protected members of Control, so reflection invokes
			// them directly. They run in the order WinForms uses on a focus change, validating
			// before validated, and the fresh CancelEventArgs starts uncancelled.
			typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new CancelEventArgs() });
			typeof(Control).GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		static void Type(Control root, string name, string text)
		{
			// Bindings with the default OnValidation update mode write back only after validation,
			// so Leave follows the Text change.
			Control box = Get<Control>(root, name);
			box.Text = text;
			Leave(box);
		}

		static void Pick(Control root, string name, object value)
		{
			ComboBox box = Get<ComboBox>(root, name);
			// An int argument is taken as a list position and anything else as the bound
			// SelectedValue. A boxed enum is not an int under the is test, so the enum values
			// passed here go through SelectedValue.
			if (value is int) box.SelectedIndex = (int)value; else box.SelectedValue = value;
			Leave(box);
		}

		static string Save(TreeViewPanel panel)
		{
			// Each save goes into a fresh temp folder, so files from other tests cannot mix in.
			// The handler is called with null sender and event args instead of through a click,
			// and the name is read back from the panel afterwards.
			string dir = App.TempDir();
			panel.IndexFileName = Path.Combine(dir, "game.idx");
			panel.toolbar_IndexFileSave(null, null);
			return panel.IndexFileName;
		}

		static IndexTreeView Load(MainForm form, string file)
		{
			// The panel is looked up in the form passed in, so the load happens in a different
			// MainForm from the one that saved. The tree view is read after the load has run.
			TreeViewPanel panel = App.Find<TreeViewPanel>(form);
			panel.IndexFileName = file;
			panel.toolbar_IndexFileLoad(null, null);
			return panel.IndexTreeView;
		}

		[Fact]
		public void QuestEditedInQuestViewSurvivesSaveAndLoad()
		{
			string file;
			using (MainForm form = App.Start(true, false))
			{
				form.Show();
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				IndexTreeView view = panel.IndexTreeView;
				(view.InsertNewNode(view.tree.TreeNodes[2], -1, typeof(NodeCharacter)) as INode).Name = "Mara";
				// The character added just above gives the giver and action combos an entry at
				// index 1. The quest is appended (-1) to the first folder and selected, and that
				// selection is what brings up the QuestView checked just below.
				view.SelectedNode = view.InsertNewNode(view.tree.TreeNodes[0], -1, typeof(NodeQuest));
				QuestView quest = App.Find<QuestView>(form);
				Assert.True(quest.Visible);
				Type(quest, "textBoxQuestName", "Lost Ring");
				Pick(quest, "enumComboBoxQuestState", QuestState.Draft);
				Control giver = Get<Control>(quest, "controlQuestGiver");
				Pick(giver, "Type", QuestGiverType.ACTIVE);
				// Index 1 is a list position; after the load it has to resolve to the character
				// whose ID is NPC_1.
				Pick(giver, "Character", 1);
				Control action = Get<Control>(quest, "controlQuestAction");
				Pick(action, "Type", QuestActionType.NPC_CREATE);
				Pick(action, "Character", 1);
				Control reward = Get<Control>(quest, "controlQuestReward");
				Pick(reward, "Type", QuestRewardType.GLD);
				Type(quest, "textBoxQTD", "Find the ring by the old well.");
				Leave(quest);
				file = Save(panel);
			}
			// Disposing the first form before this one starts means the asserts below see only
			// what went through the file. The quest is expected as the first child of the first
			// top-level folder.
			using (MainForm form = App.Start(true, false))
			{
				TreeNodeQuest quest = (TreeNodeQuest)Load(form, file).tree.TreeNodes[0].TreeNodes[0];
				Assert.Equal("Lost Ring", quest.Name);
				Assert.Equal(QuestState.Draft, quest.QuestState);
				TreeNodeQuestGiver giver = quest.TreeNodes.OfType<TreeNodeQuestGiver>().Single();
				Assert.Equal(QuestGiverType.ACTIVE, giver.Type);
				Assert.Equal("NPC_1", giver.Character.ID);
				TreeNodeQuestAction action = quest.TreeNodes.OfType<TreeNodeQuestAction>().Single();
				Assert.Equal(QuestActionType.NPC_CREATE, action.Type);
				Assert.Equal("NPC_1", action.Character.ID);
				// The reward gets a node of its own even though only its type was set.
				Assert.Equal(QuestRewardType.GLD, quest.TreeNodes.OfType<TreeNodeQuestReward>().Single().Type);
				TreeNodeQuestText text = quest.TreeNodes.OfType<TreeNodeQuestText>().Single();
				// Text typed into textBoxQTD comes back as a quest text node whose IID is QTD.
				Assert.Equal("QTD", text.IID);
				Assert.Equal("Find the ring by the old well.", text.Translate.Text);
			}
		}

		[Fact]
		public void RandomTalkEditedInRandomTalkViewSurvivesSaveAndLoad()
		{
			string file;
			using (MainForm form = App.Start(true, false))
			{
				form.Show();
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				IndexTreeView view = panel.IndexTreeView;
				// Inserting the talk into the first folder and selecting it brings up the
				// RandomTalkView.
				view.SelectedNode = view.InsertNewNode(view.tree.TreeNodes[0], -1, typeof(NodeRandomTalk));
				RandomTalkView talk = App.Find<RandomTalkView>(form);
				Assert.True(talk.Visible);
				// The lines are typed as A1, S1, A1E2, but the loaded node lists them as S1, A1,
				// A1E2, so child order does not follow typing order.
				Type(talk, "textBoxA1", "Indeed.");
				Type(talk, "textBoxS1", "Nice weather.");
				Type(talk, "textBoxA1E2", "Bye then.");
				Leave(talk);
				file = Save(panel);
			}
			using (MainForm form = App.Start(true, false))
			{
				ITreeNode talk = Load(form, file).tree.TreeNodes[0].TreeNodes[0];
				Assert.Equal(new[] { "S1", "A1", "A1E2" }, talk.TreeNodes.Cast<ITreeNode>().Select(n => n.IID).ToArray());
				Assert.Equal(new[] { "Nice weather.", "Indeed.", "Bye then." }, talk.TreeNodes.Cast<INodeText>().Select(n => n.Translate.Text).ToArray());
			}
		}

		/// <summary>
		/// Clicks a cell of the grid, types the text into it and presses Enter.
		/// </summary>
		static void TypeInCell(DataGridView grid, int row, string column, string text)
		{
			// Setting CurrentCell moves the grid to the cell, and BeginEdit(true) opens its editor
			// with the text selected. EditingControl is null outside an edit, so BeginEdit has to
			// come before the Text assignment. EndEdit then commits the text to the bound item.
			grid.CurrentCell = grid.Rows[row].Cells[column];
			grid.BeginEdit(true);
			grid.EditingControl.Text = text;
			grid.EndEdit();
		}

		[Fact]
		public void TextRowsEditedInGridSurviveSaveAndLoad()
		{
			string file;
			using (MainForm form = App.Start(true, false))
			{
				form.Show();
				TreeViewPanel panel = App.Find<TreeViewPanel>(form);
				IndexTreeView view = panel.IndexTreeView;
				// Two texts go into the fourth top-level folder so that the grid has rows 0 and 1.
				// Selecting the second one makes the grid show both.
				ITreeNode objects = view.tree.TreeNodes[3];
				view.InsertNewNode(objects, -1, typeof(NodeText));
				view.SelectedNode = view.InsertNewNode(objects, -1, typeof(NodeText));
				DataGridView grid = App.Find<CommonDataView>(form).dataGridView;
				// Name and Translate are grid column names. Row 0 gets both values and row 1 only
				// a text, and after loading the texts come back in row order.
				TypeInCell(grid, 0, "Name", "Sign");
				TypeInCell(grid, 0, "Translate", "Beware of the dog.");
				TypeInCell(grid, 1, "Translate", "Closed on Sundays.");
				file = Save(panel);
			}
			using (MainForm form = App.Start(true, false))
			{
				ITreeNode objects = Load(form, file).tree.TreeNodes[3];
				Assert.Equal("Sign", (objects.TreeNodes[0] as INode).Name);
				Assert.Equal(new[] { "Beware of the dog.", "Closed on Sundays." }, objects.TreeNodes.Cast<INodeText>().Select(n => n.Translate.Text).ToArray());
			}
		}

		/// <summary>
		/// The grid moved to the old list's row when its list changed: the 16th line of a dialog,
		/// then a line of a shorter dialog, a character or a quest threw.
		/// </summary>
		[Fact]
		public void GridFollowsSelectionIntoShorterAndOtherLists()
		{
			using (MainForm form = App.Start(true, false))
			{
				form.Show();
				// Q_RING holds all of RingLines and Q_2 only the first three lines, so row 15
				// exists only in the longer dialog.
				IndexTreeView view = QuestIndex.Fill(form, QuestIndex.Quest("Q_RING", "Lost Ring", QuestIndex.RingLines()), QuestIndex.Quest("Q_2", "Two", QuestIndex.RingLines().Take(3).ToArray()));
				view.tree.Focus();
				DataGridView grid = App.Find<CommonDataView>(form).dataGridView;
				ITreeNode quests = view.tree.TreeNodes[0];
				view.SelectedNode = quests.TreeNodes[0].TreeNodes[0].TreeNodes[15];
				Assert.Equal(15, grid.CurrentRow.Index);
				view.SelectedNode = quests.TreeNodes[1].TreeNodes[0].TreeNodes[1];
				Assert.Equal(1, grid.CurrentRow.Index);
				ITreeNode character = view.tree.TreeNodes[2].TreeNodes[1];
				view.SelectedNode = character;
				// The character's row is checked by its bound item instead of an index, because it
				// lies in a different list.
				Assert.Same(character, grid.CurrentRow.DataBoundItem);
				view.SelectedNode = quests.TreeNodes[0];
				// Selecting the quest node itself must switch from the grid to the QuestView.
				Assert.True(App.Find<QuestView>(form).Visible);
			}
		}

		/// <summary>
		/// A quest whose QTD text holds a translation after a NUL shows that part read-only; the
		/// next quest, without that text, takes a typed one.
		/// </summary>
		[Fact]
		public void QuestBoxTakesTextAfterQuestWithSplitText()
		{
			using (MainForm form = App.Start(true, false))
			{
				form.Show();
				IndexTreeView view = App.Find<IndexTreeView>(form);
				NodeQuestText text = new NodeQuestText();
				text.IID = "QTD";
				// The quest is built as data and made into a tree node with CreateFrom. It
				// therefore becomes the folder's first child, ahead of the empty quest inserted
				// after it.
				text.Translate = new Data.Types.TextValue(null, "Find the ring.\0Trouve la bague.", null, null);
				NodeQuest split = new NodeQuest();
				split.Nodes = new Data.Collections.NodesCollection(new Node[] { text });
				TreeNodeEx.CreateFrom(split).SetParent(view.tree.TreeNodes[0], -1, false);
				ITreeNode quest = view.InsertNewNode(view.tree.TreeNodes[0], -1, typeof(NodeQuest));
				// TreeNodes[0] is the quest built from data, so its read-only state is checked
				// first.
				view.SelectedNode = view.tree.TreeNodes[0].TreeNodes[0];
				QuestView quest_view = App.Find<QuestView>(form);
				Assert.True(Get<TextBox>(quest_view, "textBoxQTD").ReadOnly);
				// Switching to the second quest has to clear the read-only state left by the
				// first.
				view.SelectedNode = quest;
				Assert.False(Get<TextBox>(quest_view, "textBoxQTD").ReadOnly);
				Type(quest_view, "textBoxQTD", "Find the sword.");
				Leave(quest_view);
				Assert.Equal("Find the sword.", quest.TreeNodes.OfType<TreeNodeQuestText>().Single().Translate.Text);
			}
		}

		/// <summary>
		/// A random talk holding a line whose ID is null, as an index file may: a line typed into
		/// the view goes after it.
		/// </summary>
		[Fact]
		public void RandomTalkTakesTypedLineBesideLineWithoutId()
		{
			using (MainForm form = App.Start(true, false))
			{
				form.Show();
				IndexTreeView view = App.Find<IndexTreeView>(form);
				NodeRandomTalkText line = new NodeRandomTalkText();
				// The IID is set to null on purpose so that the view meets a line it cannot match
				// by ID.
				line.IID = null;
				line.Translate = new Data.Types.TextValue(null, "Hello.", null, null);
				NodeRandomTalk data = new NodeRandomTalk();
				data.Nodes = new Data.Collections.NodesCollection(new Node[] { line });
				ITreeNode talk = TreeNodeEx.CreateFrom(data);
				(talk as TreeNodeEx).SetParent(view.tree.TreeNodes[0], -1, false);
				view.SelectedNode = talk;
				RandomTalkView talk_view = App.Find<RandomTalkView>(form);
				Type(talk_view, "textBoxS1", "Nice weather.");
				Leave(talk_view);
				// The line with the null ID stays first and the typed S1 line is appended after
				// it.
				Assert.Equal(new[] { null, "S1" }, talk.TreeNodes.Cast<ITreeNode>().Select(n => n.IID).ToArray());
			}
		}

		/// <summary>
		/// A giver set back to none and emptied text boxes take their nodes out of the quest and
		/// the random talk.
		/// </summary>
		[Fact]
		public void EmptiedFieldsTakeTheirNodesOut()
		{
			using (MainForm form = App.Start(true, false))
			{
				form.Show();
				IndexTreeView view = App.Find<IndexTreeView>(form);
				ITreeNode quest = view.InsertNewNode(view.tree.TreeNodes[0], -1, typeof(NodeQuest));
				view.SelectedNode = quest;
				QuestView quest_view = App.Find<QuestView>(form);
				Control giver = Get<Control>(quest_view, "controlQuestGiver");
				Pick(giver, "Type", QuestGiverType.MARKER);
				Type(quest_view, "textBoxQTD", "Find the ring.");
				Leave(quest_view);
				// The new quest starts with no children. A MARKER giver and a QTD text add one
				// node each, giving 2.
				Assert.Equal(2, quest.TreeNodes.Count);
				// Setting the giver back to NONE and clearing the text must remove both nodes
				// rather than leave empty ones behind.
				Pick(giver, "Type", QuestGiverType.NONE);
				Type(quest_view, "textBoxQTD", "");
				Leave(quest_view);
				Assert.Empty(quest.TreeNodes);

				ITreeNode talk = view.InsertNewNode(view.tree.TreeNodes[0], -1, typeof(NodeRandomTalk));
				view.SelectedNode = talk;
				RandomTalkView talk_view = App.Find<RandomTalkView>(form);
				Type(talk_view, "textBoxS1", "Nice weather.");
				Leave(talk_view);
				// One typed line gives one child, and clearing the same box must remove it again.
				Assert.Single(talk.TreeNodes);
				Type(talk_view, "textBoxS1", "");
				Leave(talk_view);
				Assert.Empty(talk.TreeNodes);
			}
		}

		/// <summary>
		/// The views reuse their controls for each node: edits made after another quest or random
		/// talk was shown land in the node shown, and none in the one before it.
		/// </summary>
		[Fact]
		public void ViewsEditOnlyTheNodeShown()
		{
			using (MainForm form = App.Start(true, false))
			{
				form.Show();
				IndexTreeView view = App.Find<IndexTreeView>(form);
				// Both quests are shown through the one QuestView, whose giver control is looked
				// up once and reused after each selection change.
				ITreeNode ring = view.InsertNewNode(view.tree.TreeNodes[0], -1, typeof(NodeQuest));
				ITreeNode wolf = view.InsertNewNode(view.tree.TreeNodes[0], -1, typeof(NodeQuest));
				QuestView quest_view = App.Find<QuestView>(form);
				Control giver = Get<Control>(quest_view, "controlQuestGiver");
				view.SelectedNode = ring;
				Type(quest_view, "textBoxQuestName", "Lost Ring");
				Pick(giver, "Type", QuestGiverType.MARKER);
				Leave(quest_view);
				view.SelectedNode = wolf;
				Type(quest_view, "textBoxQuestName", "Wolf Hunt");
				// The view itself is not left after the wolf edits. Ring's name and MARKER giver,
				// committed before the switch, must stay as they were.
				Pick(giver, "Type", QuestGiverType.ACTIVE);
				Assert.Equal("Lost Ring", (ring as INode).Name);
				Assert.Equal(QuestGiverType.MARKER, ring.TreeNodes.OfType<TreeNodeQuestGiver>().Single().Type);

				ITreeNode first = view.InsertNewNode(view.tree.TreeNodes[0], -1, typeof(NodeRandomTalk));
				ITreeNode second = view.InsertNewNode(view.tree.TreeNodes[0], -1, typeof(NodeRandomTalk));
				RandomTalkView talk_view = App.Find<RandomTalkView>(form);
				view.SelectedNode = first;
				// The text typed into the lector box becomes the lector's ID. Typing Tom for the
				// second talk must not overwrite the first talk's Mara.
				Type(talk_view, "textBoxStartEndLector", "Mara");
				view.SelectedNode = second;
				Type(talk_view, "textBoxStartEndLector", "Tom");
				Assert.Equal("Mara", ((INodeRandomTalk)first).LectorStartEnd.ID);
			}
		}

		/// <summary>
		/// The image picker: button columns and rows by image index; an image with an empty key gets
		/// none.
		/// </summary>
		[Theory]
		[InlineData("a b c d e", "0,0 1,0 2,0 0,1 1,1")]
		[InlineData("a - - b", "0,0 0,1")]
		[InlineData("- -", "")]
		[InlineData("", "")]
		public void ImagePickerLaysButtonsInTwoRows(string keys, string places)
		{
			// Keys are split on spaces with empty entries dropped, so an empty string adds no
			// images, while "-" adds an image with an empty key. Each place is column = Left /
			// Width and row = Top / Height, in ImageIndex order. The expected places fit columns =
			// ceil(buttons / 2), with button k at column k mod columns and row k div columns. Five
			// buttons give three columns, so the fourth sits at 0,1. With "a - - b" the two
			// buttons give one column: 0,0 and 0,1.
			ImageList images = new ImageList();
			foreach (string key in keys.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
				images.Images.Add(key == "-" ? "" : key, new System.Drawing.Bitmap(16, 16));
			using (Forms.ImagesForm picker = new Forms.ImagesForm(images))
				Assert.Equal(places, string.Join(" ", picker.Controls.OfType<Button>().OrderBy(b => b.ImageIndex).Select(b => b.Left / b.Width + "," + b.Top / b.Height)));
		}

		/// <summary>
		/// A rumors dialog picked in the tree shows as a row of its own grid view, as a dialog does.
		/// </summary>
		[Fact]
		public void RumorsDialogShowsInGrid()
		{
			using (MainForm form = App.Start(true, false))
			{
				form.Show();
				IndexTreeView view = App.Find<IndexTreeView>(form);
				// After the inserted rumors dialog is selected, the grid must hold exactly that
				// node as its single row.
				ITreeNode rumors = view.InsertNewNode(view.tree.TreeNodes[0], -1, typeof(NodeRumorsDialog));
				view.SelectedNode = rumors;
				DataGridView grid = App.Find<CommonDataView>(form).dataGridView;
				Assert.Same(rumors, grid.Rows.Cast<DataGridViewRow>().Single().DataBoundItem);
				Assert.Contains("LectorNPC", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
			}
		}

		/// <summary>
		/// A client (a super client, with no language picked) makes a text a link to another one.
		/// </summary>
		[Fact]
		public void ClientStoresLinkOfText()
		{
			// Here App.Start gets false as its first argument, unlike the other tests, and the
			// form is never shown.
			using (MainForm form = App.Start(false, false))
			{
				IndexTreeView view = App.Find<IndexTreeView>(form);
				ITreeNode objects = view.tree.TreeNodes[3];
				ITreeNode sign = view.InsertNewNode(objects, -1, typeof(NodeText));
				TreeNodeText text = (TreeNodeText)view.InsertNewNode(objects, -1, typeof(NodeText));
				// The third TextValue argument carries the linked text's ID, which
				// DataTranslate.TID must return.
				text.Translate = new Data.Types.TextValue(null, null, sign.ID, null);
				Assert.Equal(sign.ID, text.DataTranslate.TID);
			}
		}

		/// <summary>
		/// A quest's group reference converted to a group reference keeps the group; a converter
		/// falls back on the type's own one; a custom value with none shows empty.
		/// </summary>
		[Fact]
		public void ReferencesAndValuesConvert()
		{
			using (MainForm form = App.Start(true, false))
			{
				IndexTreeView view = App.Find<IndexTreeView>(form);
				// The quest is inserted under the group, so its Group reference points at that
				// group. Converting the reference must give a new reference whose Target is the
				// same group object.
				ITreeNode group = view.InsertNewNode(view.tree.TreeNodes[0], -1, typeof(NodeGroup));
				TreeNodeQuest quest = (TreeNodeQuest)view.InsertNewNode(group, -1, typeof(NodeQuest));
				object converted = TypeDescriptor.GetConverter(typeof(Data.Types.INodeRef<INodeGroup>)).ConvertFrom(quest.Group);
				Assert.Same(group, ((Data.Types.INodeRef<INodeGroup>)converted).Target);
			}
			// These two checks run after the form is disposed and need no tree.
			TypeDescriptionProvider provider = new Data.Types.GenericsTypeDescriptionProvider(typeof(Data.Types.NodeRefWrapper<>));
			Assert.Equal(5, provider.GetTypeDescriptor(typeof(int)).GetConverter().ConvertFrom("5"));
			Assert.Equal("", new Data.Types.CustomizableValue<ExpType, string>("CUSTOM").ToString());
		}
	}
}
