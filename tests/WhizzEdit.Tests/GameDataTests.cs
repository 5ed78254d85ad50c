/*
 * Checks the Game Data Test window against a game folder written under the temp directory: two
 * sector files of markers and an objects list, whose location WriteGameDir also puts in the
 * WHIZZEDIT_GAME_DIR environment variable. BuildIndex replaces the Quests, Characters and Objects
 * folders of the default tree with fixed nodes. Open installs that tree and clicks the Tools menu
 * item through its private field. Press clicks a check button by its caption and returns the
 * window's single text box. The tests compare the report text and the State each check leaves on
 * the nodes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WhizzEdit.Components.Panels;
using WhizzEdit.Components.Toolbars;
using WhizzEdit.Components.Views;
using WhizzEdit.Data;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;
using WhizzEdit.Forms;
using Xunit;

namespace WhizzEdit.Tests
{
	public class GameDataTests
	{
		/// <summary>
		/// The game folder the GameHelper stand-in reads: two sectors and a list of object names.
		/// The form keeps one helper per process, so every test uses this same folder.
		/// </summary>
		static readonly string game_dir = Path.Combine(Path.GetTempPath(), "whizzedit-game-test");

		/// <summary>
		/// CreateDirectory leaves an existing Levels folder alone and WriteAllText overwrites, so a
		/// later call replaces the files in place. That lets a test change the folder between two
		/// checks on the same window.
		/// </summary>
		static void WriteGameDir(string a01, string b02, string objects)
		{
			Directory.CreateDirectory(Path.Combine(game_dir, "Levels"));
			File.WriteAllText(Path.Combine(game_dir, "Levels", "Map_A01.lnd"), a01);
			File.WriteAllText(Path.Combine(game_dir, "Levels", "Map_B02.lnd"), b02);
			File.WriteAllText(Path.Combine(game_dir, "objects.txt"), objects);
			Environment.SetEnvironmentVariable("WHIZZEDIT_GAME_DIR", game_dir);
		}

		/// <summary>
		/// Two characters, two objects and a quest with finishing conditions and actions, added to
		/// the master's default tree.
		/// </summary>
		static void BuildIndex(IndexTreeView view)
		{
			// Smith's sector is A1 and Guard's is b2, yet the reports speak of sectors A01 and
			// B02, the sector files' names. Guard gets no Party, which Check Consistency reports
			// as Party = (null).
			NodeCharacter smith = new NodeCharacter { IID = "1", Name = "Smith", Sector = "A1", Marker = "1", CreateString = "SMITH" };
			smith.Party = new NodeRefByID<INodeParty>("PARTY_HERO");
			NodeCharacter guard = new NodeCharacter { IID = "2", Name = "Guard", Sector = "b2", Marker = "7", CreateString = "GUARD_X" };
			NodeQuest quest = new NodeQuest { IID = "Q_1", Name = "Lost Sword" };
			// Markers 3 and 5, used by the OPEN condition and the OBJECT_CREATE action, are
			// missing from the first folder written. NPC_TELEPORT names NPC_9, which the
			// consistency report calls undefined.
			quest.Nodes = new NodesCollection(new Node[]
			{
				new NodeQuestFC { Type = QuestFinishingConditionType.GO, Marker = "2", Sector = "A1" },
				new NodeQuestFC { Type = QuestFinishingConditionType.OPEN, Marker = "3", Sector = "B2" },
				new NodeQuestFC { Type = QuestFinishingConditionType.TALK, Character = new NodeRefByID<INodeCharacter>("NPC_1") },
				new NodeQuestAction { Type = QuestActionType.NPC_GO, Character = new NodeRefByID<INodeCharacter>("NPC_2"), Marker = "4" },
				new NodeQuestAction { Type = QuestActionType.OBJECT_CREATE, Object = new NodeRefByID<INodeObject>("SWORD"), Marker = "5", Sector = "A1" },
				new NodeQuestAction { Type = QuestActionType.NPC_TELEPORT, Character = new NodeRefByID<INodeCharacter>("NPC_9"), Marker = "6", Sector = "A1" },
			});
			// The folders are found by Name and their Nodes replaced, then the root is set back as
			// Data so the tree rebuilds from it. Folders with other names keep their defaults,
			// such as the lectors and parties listed as unreferenced.
			Node root = view.tree.AsNode();
			foreach (Node folder in root.Nodes)
			{
				if (folder.Name == "Quests") folder.Nodes = new NodesCollection(new Node[] { quest });
				if (folder.Name == "Characters") folder.Nodes = new NodesCollection(new Node[] { smith, guard });
				if (folder.Name == "Objects") folder.Nodes = new NodesCollection(new Node[]
				{
					new NodeObject { IID = "SWORD", Name = "Sword" },
					new NodeObject { IID = "AMULET", Name = "Amulet" },
				});
			}
			view.tree.Data = root;
		}

		/// <summary>
		/// Opens Game Data Test from the Tools menu of a master's window holding BuildIndex's tree.
		/// </summary>
		static GameDataTestForm Open(MainForm main, out IndexTreeView view)
		{
			TreeViewPanel panel = App.Find<TreeViewPanel>(main);
			view = panel.IndexTreeView;
			BuildIndex(view);
			TreeViewToolbar toolbar = App.Find<TreeViewToolbar>(panel);
			// The menu item is a private toolbar field read by reflection. The window it opens is
			// taken as the last open GameDataTestForm.
			MenuItem item = (MenuItem)typeof(TreeViewToolbar).GetField("menuItemGameDataTest", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(toolbar);
			item.PerformClick();
			return Application.OpenForms.OfType<GameDataTestForm>().Last();
		}

		static string Press(GameDataTestForm form, string button)
		{
			// Single throws unless exactly one button has this caption. The report is read from
			// the form's only TextBox after the click.
			form.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
			return form.Controls.OfType<TextBox>().Single().Text;
		}

		static INode Node(IndexTreeView view, Type type, int index)
		{
			// Index counts only the nodes that GetTreeNodes returns for the given type, in that
			// order.
			return view.GetTreeNodes(type).Cast<INode>().ElementAt(index);
		}

		[Fact]
		public void ChecksListTheProblemsPutIntoTheGameFolder()
		{
			WriteGameDir("MARKER_QUEST_START 1\nMARKER_QUEST_POINT 2\nMARKER_QUEST_TELEPORT 6\n", "MARKER_QUEST_WALK 4\n", "SMITH\nSWORD\n");
			using (MainForm main = App.Start(true, false, "ann"))
			{
				IndexTreeView view;
				using (GameDataTestForm form = Open(main, out view))
				{
					// The first character is set to Error beforehand and comes back Unknown, so
					// the check resets the state of nodes it finds in order.
					Node(view, typeof(INodeCharacter), 0).State = ItemState.Error;
					Assert.Equal("NPC_2 [Guard]: No MARKER_QUEST_START 7 at sector B02\r\n\r\n"
						+ "Q_1 [Lost Sword]: Quest Finishing Condition - Open: No MARKER_GATE 3 at sector B02\r\n\r\n"
						+ "Q_1 [Lost Sword]: Quest Action - Create Object: No MARKER_QUEST_CREATE_OBJECT 5 at sector A01\r\n",
						Press(form, "Check Markers"));
					Assert.Equal(new[] { ItemState.Unknown, ItemState.Error }, view.GetTreeNodes(typeof(INodeCharacter)).Cast<INode>().Select(n => n.State).ToArray());
					Assert.Equal(new[] { ItemState.Unknown, ItemState.Error, ItemState.Unknown }, view.GetTreeNodes(typeof(INodeQuestFC)).Cast<INode>().Select(n => n.State).ToArray());
					Assert.Equal(new[] { ItemState.Unknown, ItemState.Error, ItemState.Unknown }, view.GetTreeNodes(typeof(INodeQuestAction)).Cast<INode>().Select(n => n.State).ToArray());
					// The quest ends as Error too, alongside its failing condition and action.
					Assert.Equal(ItemState.Error, Node(view, typeof(INodeQuest), 0).State);

					Assert.Equal("NPC_2 [Guard]: GUARD_X - Unknown object 'GUARD_X'\r\nAMULET [Amulet] - Unknown object 'AMULET'\r\n",
						Press(form, "Check Create Strings"));
					Assert.Equal("Q_1 [Lost Sword]: Group = (null)\r\nQ_1 [Lost Sword]: Character = NPC_9 (undefined)\r\n"
						+ "NPC_2 [Guard]: Party = (null)\r\nAMULET [Amulet]: (unreferenced)\r\nLECTOR_HERO [Hero]: (unreferenced)\r\n"
						+ "LECTOR_MALE [Male]: (unreferenced)\r\nLECTOR_FEMALE [Female]: (unreferenced)\r\nPARTY_ENEMY [Enemies]: (unreferenced)\r\n",
						Press(form, "Check Consistency"));
					// An object with no ID is passed over.
					Node(view, typeof(INodeObject), 1).IID = null;
					// With its IID cleared, the amulet drops out of the consistency report
					// altogether.
					Assert.DoesNotContain("AMULET", Press(form, "Check Consistency"));
				}
			}
		}

		[Fact]
		public void ChecksSayAllOkOnceTheGameFolderHasEverything()
		{
			WriteGameDir("MARKER_QUEST_START 1\nMARKER_QUEST_POINT 2\nMARKER_QUEST_TELEPORT 6\n", "MARKER_QUEST_WALK 4\n", "SMITH\nSWORD\n");
			using (MainForm main = App.Start(true, false, "ann"))
			{
				IndexTreeView view;
				using (GameDataTestForm form = Open(main, out view))
				{
					// The first check runs against the incomplete folder. Every missing marker and
					// object name is then written, so a second Check Markers on the same window
					// must read the new files. It has to report ALL OK and set the quest's Error
					// from the first run back to Unknown.
					Press(form, "Check Markers");
					WriteGameDir("MARKER_QUEST_START 1\nMARKER_QUEST_POINT 2\nMARKER_QUEST_TELEPORT 6\nMARKER_QUEST_CREATE_OBJECT 5\n",
						"MARKER_QUEST_WALK 4\nMARKER_QUEST_START 7\nMARKER_GATE 3\n", "SMITH\nSWORD\nGUARD_X\nAMULET\n");
					Assert.Equal("\r\n\r\nALL OK.\r\n", Press(form, "Check Markers"));
					Assert.Equal(ItemState.Unknown, Node(view, typeof(INodeQuest), 0).State);
					Assert.Equal("ALL OK.\r\n", Press(form, "Check Create Strings"));
				}
			}
		}
	}
}
