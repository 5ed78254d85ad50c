/*
 * Tests the recordings print form reached from the tree toolbar's menu. Its grid lists lectors,
 * Check fills in line and word counts, and Print writes one HTML file per ticked lector beside the
 * index. The test builds one dialog of linked lines in a temp folder and deletes that folder at
 * the end.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WhizzEdit.Components.Panels;
using WhizzEdit.Components.Toolbars;
using WhizzEdit.Components.Views;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;
using WhizzEdit.Forms;
using Xunit;

namespace WhizzEdit.Tests
{
	public class RecordingsPrintFormTests
	{
		static TreeNodeDialogText Line(IndexTreeView view, ITreeNode dialog, string lector, string text, string sound)
		{
			// Each line is appended to the dialog with its lector, sound file ID and text. The
			// line is returned so that NextIIDs can link it.
			TreeNodeDialogText line = (TreeNodeDialogText)view.InsertNewNode(dialog, -1, typeof(NodeDialogText));
			line.Lector = new NodeRefByID<INodeLector>(lector);
			line.SoundFileIID = sound;
			line.Translate = new TextValue(null, text, null, null);
			return line;
		}

		static void Click(Form form, string button_text)
		{
			// Single needs exactly one top-level button with that text.
			form.Controls.OfType<Button>().Single(b => b.Text == button_text).PerformClick();
		}

		[Fact]
		public void CheckCountsAndPrintWritesChosenLectorsBesideIndex()
		{
			string dir = Path.Combine(Path.GetTempPath(), "whizz-rec-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// The working directory is saved before the form starts and restored in finally,
			// before the folder is deleted.
			string cwd = Directory.GetCurrentDirectory();
			using (MainForm main = App.Start(true, false, "ann"))
			try
			{
				TreeViewPanel panel = App.Find<TreeViewPanel>(main);
				IndexTreeView view = panel.IndexTreeView;
				panel.IndexFileName = Path.Combine(dir, "rec.idx");
				ITreeNode lectors = view.GetTreeNodes(typeof(INodeFolder)).Cast<ITreeNode>().Single(n => n.Name == "Lectors");
				// Removing LECTOR_FEMALE leaves only the hero and the male lector for the grid.
				lectors.TreeNodes.Remove(lectors.TreeNodes.Cast<ITreeNode>().Single(n => n.ID == "LECTOR_FEMALE"));

				// The hero's "I am lost." is one of two choices after the first line: not spoken,
				// so not recorded; his last line is the only follower, so it is. Sound file "0" is
				// no recording.
				ITreeNode dialog = view.InsertNewNode(view.GetTreeNodes(typeof(INodeFolder)).Cast<ITreeNode>().Single(n => n.Name == "Quests"), -1, typeof(NodeDialog));
				TreeNodeDialogText first = Line(view, dialog, "LECTOR_MALE", "Hello there, traveller.", "1");
				TreeNodeDialogText choice = Line(view, dialog, "LECTOR_HERO", "I am lost.", "2");
				TreeNodeDialogText road = Line(view, dialog, "LECTOR_MALE", "Follow the road north.", "3");
				Line(view, dialog, "LECTOR_HERO", "Thanks & farewell.", "4");
				Line(view, dialog, "LECTOR_MALE", "Hm.", "0");
				// The first line has two followers and the choice line leads on to the road line.
				first.NextIIDs = new[] { choice.IID, road.IID };
				choice.NextIIDs = new[] { road.IID };

				// The menu item is a private field of the toolbar, so it is read by reflection and
				// then clicked.
				MenuItem menu_item = (MenuItem)typeof(TreeViewToolbar).GetField("menuItemPrintRecordings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(App.Find<TreeViewToolbar>(panel));
				menu_item.PerformClick();
				using (RecordingsPrintForm form = Application.OpenForms.OfType<RecordingsPrintForm>().Last())
				{
					DataGridView grid = App.Find<DataGridView>(form);
					Assert.Equal(new[] { "LECTOR_HERO", "LECTOR_MALE" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["ID"].Value).ToArray());

					Click(form, "Check");
					// The hero has one line of 3 words (Thanks, &, farewell.). The male lector has
					// 3 + 4 = 7 words in two lines, and the line with sound "0" is left out.
					Assert.Equal(new[] { "Lines: 1, Words: 3", "Lines: 2, Words: 7" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Comment"].Value).ToArray());

					foreach (DataGridViewRow row in grid.Rows)
						row.Cells["Print"].Value = true;
					// The "Done!" box is closed as soon as it shows.
					Timer timer = new Timer { Interval = 100 };
					// Timer ticks still run while the box's own message loop is active, so the
					// window titled WhizzEdit is closed and Click can return.
					timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text == "WhizzEdit").ToArray()) f.Close(); };
					timer.Start();
					Click(form, "Print");
					timer.Stop();
				}
				string hero = File.ReadAllText(Path.Combine(dir, "rec-LECTOR_HERO.html"));
				Assert.Contains("<h1>Hero</h1>", hero);
				// The file names come from the base name of rec.idx and the lector ID, and & is
				// written as &amp;.
				Assert.Contains("<tr><td>1\\4.wav</td><td>Thanks &amp; farewell.</td></tr>", hero);
				Assert.DoesNotContain("lost", hero);
				string male = File.ReadAllText(Path.Combine(dir, "rec-LECTOR_MALE.html"));
				// The male lector's lines appear in tree order, one row each, separated by the
				// platform newline.
				Assert.Contains("<tr><td>10\\1.wav</td><td>Hello there, traveller.</td></tr>" + System.Environment.NewLine + "<tr><td>10\\3.wav</td><td>Follow the road north.</td></tr>", male);
			}
			finally
			{
				// finally runs inside the using, so the main form is still open when the folder is
				// deleted.
				Directory.SetCurrentDirectory(cwd);
				Directory.Delete(dir, true);
			}
		}
	}
}
