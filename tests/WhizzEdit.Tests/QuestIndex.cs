/*
 * Builds a small quest index in code for the UI tests and puts it into a running MainForm. Line,
 * Quest, Location and Character each make one data node, and RingLines makes the full table of
 * dialog lines. Fill wraps each node in a tree node and appends it under top folders 0, 1 and 2 of
 * the IndexTreeView it finds in the form, so App.Start must make the form first. OpenTool clicks a
 * private menu item of the tree toolbar by field name and returns the form that the click opened.
 */
using System.Windows.Forms;
using WhizzEdit.Components.Toolbars;
using WhizzEdit.Components.Views;
using WhizzEdit.Data;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Tests
{
	/// <summary>
	/// A small index in the default tree: quest Q_RING with its dialog DQ_RING, a location and two
	/// characters in sector C5.
	/// </summary>
	static class QuestIndex
	{
		public static NodeQuestDialogText Line(string sub_iid, QuestDialogItemType type, QuestDialogItemNextType next, string text)
		{
			NodeQuestDialogText line = new NodeQuestDialogText();
			line.SubIID = sub_iid;
			line.Type = type;
			line.NextType = next;
			// Only the text part of the TextValue is given, and it goes into Translate, the value
			// that the find and replace tests search and change.
			line.Translate = new TextValue(null, text, null, null);
			return line;
		}

		/// <summary>
		/// Greetings, quest take, quest solve and main lines; '0' lines are the NPC's greetings, odd
		/// lines the hero's, even lines the NPC's.
		/// </summary>
		public static Node[] RingLines()
		{
			QuestDialogItemNextType next = QuestDialogItemNextType.Next, end = QuestDialogItemNextType.End;
			// Tests reach lines by their position in this array, so the order must stay as it is:
			// for example, FindTests' Line(view, 11) expects "My ring! Thank you." and Line(view,
			// 0) expects the first greeting.
			return new Node[] {
				Line("0", QuestDialogItemType.Greetings_FirstTime, end, "Stranger, I lost my ring by the old well."),
				Line("0", QuestDialogItemType.Greetings_QuestNotTaken, end, "Back again? Will you look for my ring?"),
				Line("0", QuestDialogItemType.Greetings_QuestTaken, end, "Did you find my ring?"),
				Line("0", QuestDialogItemType.Greetings_QuestClosed, end, "Thank you again for the ring."),
				Line("1", QuestDialogItemType.QuestTake_TakeNow, next, "I will look for it."),
				Line("2", QuestDialogItemType.QuestTake_TakeNow, end, "Thank you! Try the old well."),
				Line("1", QuestDialogItemType.QuestTake_No, next, "Not now."),
				Line("2", QuestDialogItemType.QuestTake_No, end, "Pity."),
				Line("1", QuestDialogItemType.QuestTake_CloseNow, next, "I have it already: here."),
				Line("2", QuestDialogItemType.QuestTake_CloseNow, end, "You found it before I asked!"),
				Line("1", QuestDialogItemType.QuestSolve_CloseNow, next, "Here is your ring."),
				Line("2", QuestDialogItemType.QuestSolve_CloseNow, end, "My ring! Thank you."),
				Line("1", QuestDialogItemType.QuestSolve_No, next, "Not yet."),
				Line("2", QuestDialogItemType.QuestSolve_No, end, "Please hurry."),
				Line("1", QuestDialogItemType.Main_Info1, next, "Where is the well?"),
				Line("2", QuestDialogItemType.Main_Info1, end, "East of the village."),
				Line("1", QuestDialogItemType.Main_Bye, next, "Goodbye."),
				Line("2", QuestDialogItemType.Main_Bye, end, "Farewell."),
			};
		}

		public static NodeQuest Quest(string iid, string name, Node[] lines)
		{
			NodeQuestDialog dialog = new NodeQuestDialog();
			// The dialog's NPC lector and each character's lector use the same id, so they all
			// name one lector.
			dialog.LectorNPC = new NodeRefByID<INodeLector>("LECTOR_FEMALE");
			dialog.Nodes = new NodesCollection(lines);
			NodeQuest quest = new NodeQuest();
			quest.IID = iid;
			quest.Name = name;
			// The quest holds a single dialog, so its lines sit at top folder, then quest, then
			// dialog, then line, which is the path FindTests walks with
			// TreeNodes[0].TreeNodes[0].TreeNodes[0].
			quest.Nodes = new NodesCollection(new Node[] { dialog });
			return quest;
		}

		public static NodeLocation Location(string iid, string name, string sector, int x, int y)
		{
			NodeLocation location = new NodeLocation();
			location.IID = iid;
			location.Name = name;
			location.Sector = sector;
			location.X = x;
			location.Y = y;
			return location;
		}

		public static NodeCharacter Character(string iid, string name, string sector)
		{
			NodeCharacter character = new NodeCharacter();
			character.IID = iid;
			character.Name = name;
			character.Sector = sector;
			character.Lector = new NodeRefByID<INodeLector>("LECTOR_FEMALE");
			return character;
		}

		/// <summary>
		/// Adds the nodes to the default tree's Quests, Locations and Characters folders.
		/// </summary>
		public static IndexTreeView Fill(MainForm form, params NodeQuest[] quests)
		{
			IndexTreeView view = App.Find<IndexTreeView>(form);
			foreach (NodeQuest quest in quests)
				TreeNodeEx.CreateFrom(quest).SetParent(view.tree.TreeNodes[0], -1, false);
			TreeNodeEx.CreateFrom(Location("LOC_WELL", "Old Well", "C5", 64, 32)).SetParent(view.tree.TreeNodes[1], -1, false);
			// Mara is added before Tom, so Mara is child 0 and Tom is child 1 of the characters
			// folder, with IIDs "1" and "2"; the tests index them that way.
			TreeNodeEx.CreateFrom(Character("1", "Mara", "C5")).SetParent(view.tree.TreeNodes[2], -1, false);
			TreeNodeEx.CreateFrom(Character("2", "Tom", "C5")).SetParent(view.tree.TreeNodes[2], -1, false);
			return view;
		}

		/// <summary>
		/// Clicks the Tools menu item of the tree toolbar and returns the form it opened.
		/// </summary>
		public static T OpenTool<T>(MainForm form, string menu_item) where T : Form
		{
			TreeViewToolbar toolbar = App.Find<TreeViewToolbar>(form);
			// The menu item is read from a non-public instance field of the toolbar, so menu_item
			// must be that field's exact name.
			MenuItem item = (MenuItem)typeof(TreeViewToolbar).GetField(menu_item, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(toolbar);
			item.PerformClick();
			// The form just opened is the last one of its type.
			T opened = null;
			foreach (Form open in Application.OpenForms)
				if (open is T) opened = (T)open;
			// This is null if the click opened no form of type T.
			return opened;
		}
	}
}
