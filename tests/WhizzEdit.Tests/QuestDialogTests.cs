/*
 * Tests the quest dialog tools opened from the main form's menu: the dialog player, its Check All
 * report, the quest log summary and the dialog helper. Quests come from QuestIndex, plus Wolf
 * below, whose line groups break the expected layout. The player is driven by clicking choice
 * buttons and by calling the text box's private KeyDown handler with Space. Results are read from
 * the enabled buttons, the tree selection and the transcript text box.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WhizzEdit.Components.Views;
using WhizzEdit.Data;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface;
using WhizzEdit.Forms;
using Xunit;

namespace WhizzEdit.Tests
{
	public class QuestDialogTests
	{
		static T Get<T>(Form form, string name) where T : Control
		{
			// Finds the control by name among all nested controls; a missing name throws from the
			// [0] index.
			return (T)form.Controls.Find(name, true)[0];
		}

		static string[] Choices(Form form)
		{
			// Only enabled buttons count, in the fixed order button1 to button6, so the array
			// lists the choices on offer.
			return new[] { "button1", "button2", "button3", "button4", "button5", "button6" }.Select(n => Get<Button>(form, n)).Where(b => b.Enabled).Select(b => b.Text).ToArray();
		}

		static void Space(QuestDialogTestForm form)
		{
			// The handler is private, so reflection calls it with a null sender and a Space key.
			typeof(QuestDialogTestForm).GetMethod("textBox1_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, new KeyEventArgs(Keys.Space) });
		}

		static QuestDialogTestForm StartDialog(MainForm form, int dialog, QuestDialogEventInputFlags flags)
		{
			// Picks the dialog by combo index and the input flags by value, then starts the
			// dialog; callers dispose the returned form.
			QuestDialogTestForm test = QuestIndex.OpenTool<QuestDialogTestForm>(form, "menuItemQuestDialogTest");
			Get<ComboBox>(test, "nodeRefComboBoxQuestDialog").SelectedIndex = dialog;
			Get<ComboBox>(test, "enumComboBoxInputFlags").SelectedValue = flags;
			Get<Button>(test, "buttonStart").PerformClick();
			return test;
		}

		/// <summary>
		/// Q_WOLF's dialog: its Quest Taken greeting comes after the main lines, and it lacks the
		/// solve lines and the Quest Closed greeting.
		/// </summary>
		static NodeQuest Wolf()
		{
			QuestDialogItemNextType next = QuestDialogItemNextType.Next, end = QuestDialogItemNextType.End;
			return QuestIndex.Quest("Q_WOLF", "Wolves", new Node[] {
				QuestIndex.Line("0", QuestDialogItemType.Greetings_FirstTime, end, "Wolves took my sheep."),
				QuestIndex.Line("1", QuestDialogItemType.QuestTake_TakeNow, next, "I will hunt them."),
				QuestIndex.Line("2", QuestDialogItemType.QuestTake_TakeNow, end, "Be careful."),
				QuestIndex.Line("1", QuestDialogItemType.Main_Bye, end, "Bye."),
				QuestIndex.Line("0", QuestDialogItemType.Greetings_QuestTaken, end, "Are they dead?"),
			});
		}

		[Fact]
		public void PlaysDialogLineByLineWithChoices()
		{
			using (MainForm form = App.Start(true, false))
			{
				QuestIndex.Fill(form, QuestIndex.Quest("Q_RING", "Lost Ring", QuestIndex.RingLines()));
				using QuestDialogTestForm test = StartDialog(form, 1, QuestDialogEventInputFlags.First_Time_Not_Solved);
				// Every text in these tests shows with the [Not translated] prefix.
				Assert.Equal(new[] { "[Not translated] I will look for it.", "[Not translated] Not now." }, Choices(test));
				Get<Button>(test, "button1").PerformClick();
				// Clicking a choice and then pressing Space moves the dialog on to the reply and
				// the next set of choices.
				Space(test);
				Assert.Equal(new[] { "[Not translated] Where is the well?", "[Not translated] Goodbye." }, Choices(test));
				Get<Button>(test, "button1").PerformClick();
				Space(test);
				// Info 1 ends with a '-' link to itself, so only Goodbye is left.
				Assert.Equal(new[] { "[Not translated] Goodbye." }, Choices(test));
				Get<Button>(test, "button1").PerformClick();
				Space(test);
				// Two presses are needed after Goodbye: the transcript ends with the Farewell
				// reply and then DIALOG END.
				Space(test);
				Assert.Equal(
					"LECTOR_FEMALE:\r\n - [Not translated] Stranger, I lost my ring by the old well.\r\n" +
					"LECTOR_HERO:\r\n - [Not translated] I will look for it.\r\n" +
					"LECTOR_FEMALE:\r\n - [Not translated] Thank you! Try the old well.\r\n" +
					"LECTOR_HERO:\r\n - [Not translated] Where is the well?\r\n" +
					"LECTOR_FEMALE:\r\n - [Not translated] East of the village.\r\n" +
					"LECTOR_HERO:\r\n - [Not translated] Goodbye.\r\n" +
					"LECTOR_FEMALE:\r\n - [Not translated] Farewell.\r\n" +
					"DIALOG END.\r\n", Get<TextBox>(test, "textBox1").Text);
			}
		}

		[Theory]
		[InlineData(QuestDialogEventInputFlags.First_Time_Solved, "Stranger, I lost my ring by the old well.", new[] { "Not now.", "I have it already: here." })]
		[InlineData(QuestDialogEventInputFlags.Quest_Taken_Not_Solved, "Did you find my ring?", new[] { "Not yet." })]
		[InlineData(QuestDialogEventInputFlags.Quest_Taken_Solved, "Did you find my ring?", new[] { "Here is your ring." })]
		public void InputFlagsPickGreetingAndChoices(QuestDialogEventInputFlags flags, string greeting, string[] choices)
		{
			using (MainForm form = App.Start(true, false))
			{
				QuestIndex.Fill(form, QuestIndex.Quest("Q_RING", "Lost Ring", QuestIndex.RingLines()));
				using QuestDialogTestForm test = StartDialog(form, 1, flags);
				// Only the greeting is in the transcript before any choice, and the flags decide
				// whether it is the first-time or the quest-taken greeting.
				Assert.Equal("LECTOR_FEMALE:\r\n - [Not translated] " + greeting + "\r\n", Get<TextBox>(test, "textBox1").Text);
				Assert.Equal(choices.Select(c => "[Not translated] " + c), Choices(test));
			}
		}

		/// <summary>
		/// Q_1 activates Q_2, and a second entry, to promote, has no quest chosen yet: Quest Log
		/// Summary groups the linked quests, and Check All reports the dialogs.
		/// </summary>
		[Fact]
		public void QuestLogSummaryAndCheckAllPassOverAnEmptyEntry()
		{
			using (MainForm form = App.Start(true, false))
			{
				NodeQuest first = QuestIndex.Quest("Q_1", "Wolves", new Node[0]);
				// The node list is rebuilt with two activation entries appended: one pointing at
				// Q_2 and one with PROMOTE but no quest, which both tools must pass over.
				first.Nodes = new NodesCollection(first.Nodes.ToArray().Concat(new Node[] { new NodeQuestAOQ { Quest = new Data.Types.NodeRefByID<INodeQuest>("Q_2") }, new NodeQuestAOQ { Type = QuestActivationType.PROMOTE } }).ToArray());
				QuestIndex.Fill(form, first, QuestIndex.Quest("Q_2", "Sheep", new Node[0]), QuestIndex.Quest("Q_3", "Ring", new Node[0]));
				using QuestLogSummaryForm summary = QuestIndex.OpenTool<QuestLogSummaryForm>(form, "menuItemQuestLogSummary");
				// Q_1 and Q_2 share a line because Q_1 activates Q_2, Q_3 stands alone, and each
				// ID is followed by a tab.
				Assert.Equal("1\t2\t\r\n3\t\r\n", Get<TextBox>(summary, "textBox1").Text);
				using QuestDialogTestForm test = QuestIndex.OpenTool<QuestDialogTestForm>(form, "menuItemQuestDialogTest");
				Get<Button>(test, "buttonCheckAll").PerformClick();
				// These quests have no lines, so Check All reports what DQ_1 is missing.
				Assert.Contains("DQ_1: Missing: ", Get<TextBox>(test, "textBox1").Text);
			}
		}

		[Fact]
		public void CheckAllReportsTheFaultyDialogOnly()
		{
			using (MainForm form = App.Start(true, false))
			{
				QuestIndex.Fill(form, QuestIndex.Quest("Q_RING", "Lost Ring", QuestIndex.RingLines()), Wolf());
				using QuestDialogTestForm test = QuestIndex.OpenTool<QuestDialogTestForm>(form, "menuItemQuestDialogTest");
				Get<Button>(test, "buttonCheckAll").PerformClick();
				// Exact equality means the ring dialog adds nothing to the report. The wolf report
				// gives the misplaced line first, then the missing types.
				Assert.Equal(
					"DQ_WOLF[0.QT_0]: Unexpected: Greetings_QuestTaken after Main group\r\n" +
					"DQ_WOLF: Missing: Greetings_QuestClosed\r\n" +
					"DQ_WOLF: Missing: QuestSolve_CloseNow\r\n" +
					"DQ_WOLF: Missing: QuestSolve_No\r\n", Get<TextBox>(test, "textBox1").Text);
			}
		}

		[Fact]
		public void CheckAllLetsGiverRemovedAtSolveSkipClosedGreeting()
		{
			using (MainForm form = App.Start(true, false))
			{
				NodeQuest wolf = Wolf();
				NodeQuestGiver giver = new NodeQuestGiver();
				giver.Type = QuestGiverType.ACTIVE;
				giver.RemoveTime = QuestGiverRemoveTime.SOLVE;
				// The giver is active and removed at solve, and it is appended to the wolf quest's
				// nodes before the tree is filled.
				wolf.Nodes = new NodesCollection(wolf.Nodes.ToArray().Concat(new Node[] { giver }).ToArray());
				IndexTreeView view = QuestIndex.Fill(form, wolf);
				using QuestDialogTestForm test = QuestIndex.OpenTool<QuestDialogTestForm>(form, "menuItemQuestDialogTest");
				Get<Button>(test, "buttonCheckAll").PerformClick();
				// Check All is expected to set the dialog type to UNTIL_SOLVED and then stop
				// asking for the Quest Closed greeting.
				Assert.Equal(QuestDialogType.UNTIL_SOLVED, ((INodeQuestDialog)view.GetTreeNodes(typeof(INodeQuestDialog))[0]).Type);
				Assert.DoesNotContain("Greetings_QuestClosed", Get<TextBox>(test, "textBox1").Text);
			}
		}

		[Fact]
		public void HelperShowsStagesAndSelectsText()
		{
			using (MainForm form = App.Start(true, false))
			{
				IndexTreeView view = QuestIndex.Fill(form, QuestIndex.Quest("Q_RING", "Lost Ring", QuestIndex.RingLines()), Wolf());
				using QuestDialogHelperForm helper = QuestIndex.OpenTool<QuestDialogHelperForm>(form, "menuItemQuestDialogHelper");
				// Choosing index 1 selects the ring dialog's first-time greeting line in the tree.
				Get<ComboBox>(helper, "nodeRefComboBoxQuestDialog").SelectedIndex = 1;
				Assert.Equal("DQ_RING_0.FT_0", view.SelectedNode.ID);
				// Buttons are gathered from the form and from one level of group boxes. They are
				// identified by the type name in their Tag and sorted.
				string[] enabled = helper.Controls.Cast<Control>().Concat(helper.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.Cast<Control>()))
					.OfType<Button>().Where(b => b.Enabled).Select(b => (string)b.Tag).OrderBy(t => t).ToArray();
				Assert.Equal(new[] { "Greetings_FirstTime", "Greetings_QuestClosed", "Greetings_QuestNotTaken", "Greetings_QuestTaken", "Main_Bye", "Main_Info1",
					"QuestSolve_CloseNow", "QuestSolve_No", "QuestTake_CloseNow", "QuestTake_No", "QuestTake_TakeNow" }, enabled);
				// button4 moves the tree selection to the ring dialog's quest-taken greeting.
				Get<Button>(helper, "button4").PerformClick();
				Assert.Equal("DQ_RING_0.QT_0", view.SelectedNode.ID);
			}
		}

		[Fact]
		public void HelperFollowsTreeSelectionIntoOtherDialog()
		{
			using (MainForm form = App.Start(true, false))
			{
				IndexTreeView view = QuestIndex.Fill(form, QuestIndex.Quest("Q_RING", "Lost Ring", QuestIndex.RingLines()), Wolf());
				using QuestDialogHelperForm helper = QuestIndex.OpenTool<QuestDialogHelperForm>(form, "menuItemQuestDialogHelper");
				// Index 1 of the dialog nodes is DQ_WOLF, and its fourth line is the Main_Bye
				// line.
				ITreeNode wolf_dialog = view.GetTreeNodes(typeof(INodeQuestDialog))[1];
				view.SelectedNode = wolf_dialog.TreeNodes[3];
				// A tree without a window raises no AfterSelect, so its handler is called as the tree would.
				typeof(IndexTreeView).GetMethod("tree_AfterSelect", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, null });
				Assert.Equal("DQ_WOLF", ((ITreeNode)Get<ComboBox>(helper, "nodeRefComboBoxQuestDialog").SelectedItem).ID);
				// A selection already inside the dialog stays where it is.
				Assert.Equal("DQ_WOLF_M.BYE_1", view.SelectedNode.ID);
				Assert.False(Get<Button>(helper, "buttonM4").Enabled);
				Get<Button>(helper, "button7").PerformClick();
				// button7 selects the wolf dialog's QuestTake_TakeNow line numbered 1.
				Assert.Equal("DQ_WOLF_1.TAKE_1", view.SelectedNode.ID);
			}
		}
	}
}
