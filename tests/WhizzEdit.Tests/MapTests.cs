/*
 * Checks the map window opened from the main form's menu over a tree filled by QuestIndex. It
 * covers where node buttons sit on the 128-pixel sector grid, where tile images come from, how the
 * zoom keys rescale and scroll, and how a click or a new node keeps map and tree in step. Private
 * handlers are invoked through reflection instead of sending keys to a window. Tile images arrive
 * after the map opens, so tests that check them pump messages in a bounded wait loop.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WhizzEdit.Components.Views;
using WhizzEdit.Data.Interface;
using WhizzEdit.Forms;
using Xunit;

namespace WhizzEdit.Tests
{
	public class MapTests
	{
		static Panel MapPanel(RealMapForm map)
		{
			// Searches all nested controls by name and takes the first match.
			return (Panel)map.Controls.Find("map_panel", true)[0];
		}

		static Button NodeButton(RealMapForm map, string id)
		{
			// Single requires exactly one button tagged with a node of that ID, so a missing or
			// duplicated button fails here.
			return MapPanel(map).Controls.OfType<Button>().Single(b => ((ITreeNode)b.Tag).ID == id);
		}

		static void Key(RealMapForm map, Keys key)
		{
			// Calls the form's private KeyDown handler with a null sender, so zoom keys work
			// without focus.
			typeof(RealMapForm).GetMethod("RealMapForm_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(map, new object[] { null, new KeyEventArgs(key) });
		}

		[Fact]
		public void PlacesNodesOnSectorGridOverBlankTiles()
		{
			using (MainForm form = App.Start(true, false))
			{
				QuestIndex.Fill(form);
				using RealMapForm map = QuestIndex.OpenTool<RealMapForm>(form, "menuItemShowMap");
				// C5 is column 2, row 4 of 128-pixel cells; y counts up from the cell's bottom.
				Button well = NodeButton(map, "LOC_WELL");
				// For C5 the centre is 2*128+64 = 320 across and 4*128+127-32 = 607 down.
				Assert.Equal(new Point(2 * 128 + 64, 4 * 128 + 127 - 32), new Point(well.Left + well.Width / 2, well.Top + well.Height / 2));
				// Characters stand on their sector's corner; the second one is fanned out.
				Button mara = NodeButton(map, "NPC_1"), tom = NodeButton(map, "NPC_2");
				Assert.Equal(new Point(256, 639), new Point(mara.Left, mara.Bottom));
				// mara's left and bottom are the cell corner, 256 and 4*128+127 = 639. tom is
				// shifted right by half his width and up by 4 pixels.
				Assert.Equal(new Point(256 + tom.Width / 2, 639 - 4), new Point(tom.Left, tom.Bottom));
				// The tile files do not exist here: once their loads fail the cells are blank.
				for (int i = 0; i < 50 && MapPanel(map).Controls.OfType<PictureBox>().Any(p => p.Image != null); i++)
				{
					// Each round waits 100 ms and pumps messages so that finished loads reach the
					// PictureBoxes. There are at most 50 rounds, about 5 s.
					System.Threading.Thread.Sleep(100);
					Application.DoEvents();
				}
				Assert.All(MapPanel(map).Controls.OfType<PictureBox>(), p => Assert.Null(p.Image));
			}
		}

		[Fact]
		public void TilesComeFromTheCacheFolderSetting()
		{
			string cache = App.TempDir();
			using (System.Drawing.Bitmap tile = new System.Drawing.Bitmap(8, 8))
				tile.Save(System.IO.Path.Combine(cache, "Map_C05.png"), System.Drawing.Imaging.ImageFormat.Png);
			// The variable is set only for this test and cleared in finally, so forms started
			// later see no cache folder.
			Environment.SetEnvironmentVariable("WHIZZEDIT_CACHE_DIR", cache);
			try
			{
				using (MainForm form = App.Start(true, false))
				{
					QuestIndex.Fill(form);
					using RealMapForm map = QuestIndex.OpenTool<RealMapForm>(form, "menuItemShowMap");
					// Each tile PictureBox is tagged with its cell, and (2, 4) is C5, whose file
					// was written as Map_C05.png.
					PictureBox c5 = MapPanel(map).Controls.OfType<PictureBox>().Single(p => (Point)p.Tag == new Point(2, 4));
					for (int i = 0; i < 50 && c5.Image?.Size != new Size(8, 8); i++)
					{
						System.Threading.Thread.Sleep(100);
						Application.DoEvents();
					}
					Assert.Equal(new Size(8, 8), c5.Image?.Size);
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("WHIZZEDIT_CACHE_DIR", null);
			}
		}

		[Fact]
		public void ZoomKeysRescaleUpToTheLimits()
		{
			using (MainForm form = App.Start(true, false))
			{
				QuestIndex.Fill(form);
				using RealMapForm map = QuestIndex.OpenTool<RealMapForm>(form, "menuItemShowMap");
				Button well = NodeButton(map, "LOC_WELL");
				// The lower limit is reached after two presses, so the third press changes
				// nothing. The centre ends at 320/4 = 80 and 607/4 = 151, using integer division.
				Key(map, Keys.Subtract);
				Key(map, Keys.Subtract);
				Key(map, Keys.Subtract);
				// 128 halves to 64 and 32, where it stops.
				Assert.Equal(new Point(320 / 4, 607 / 4), new Point(well.Left + well.Width / 2, well.Top + well.Height / 2));
				Assert.Equal(new Size(32, 32), MapPanel(map).Controls.OfType<PictureBox>().First().Size);
				// One Add doubles the cells back to 64 pixels, which puts the centre at 160 and
				// 303.
				Key(map, Keys.Add);
				Assert.Equal(new Point(320 / 2, 607 / 2), new Point(well.Left + well.Width / 2, well.Top + well.Height / 2));
			}
			using (MainForm form = App.Start(true, false))
			{
				IndexTreeView view = QuestIndex.Fill(form);
				TreeNodeEx gate = TreeNodeEx.CreateFrom(QuestIndex.Location("LOC_GATE", "Gate", "I12", 0, 0));
				gate.SetParent(view.tree.TreeNodes[1], -1, true);
				// The map opens on the selected location, at the bottom right.
				using RealMapForm map = QuestIndex.OpenTool<RealMapForm>(form, "menuItemShowMap");
				Application.DoEvents();
				Point half = new Point(map.ClientSize.Width / 2, map.ClientSize.Height / 2);
				for (int size = 256; size <= 512; size *= 2)
				{
					// AutoScrollPosition is negative, so subtracting it turns the view centre into
					// content coordinates before the zoom.
					Point centre = Point.Subtract(half, (Size)map.AutoScrollPosition);
					Key(map, Keys.Add);
					Assert.Equal(new Size(size, size), MapPanel(map).Controls.OfType<PictureBox>().First().Size);
					// The point at the view centre stays there, as far as the scroll range goes.
					Point range = new Point(map.HorizontalScroll.Maximum - map.HorizontalScroll.LargeChange + 1, map.VerticalScroll.Maximum - map.VerticalScroll.LargeChange + 1);
					// Doubling the cell size doubles each content point, so the expected offset is
					// centre*2 - half, capped at the farthest reachable offset. For example,
					// centre 1000 and half 300 give 1700 unless the range is smaller.
					Assert.Equal(new Point(Math.Min(centre.X * 2 - half.X, range.X), Math.Min(centre.Y * 2 - half.Y, range.Y)), Point.Subtract(Point.Empty, (Size)map.AutoScrollPosition));
				}
			}
		}

		[Fact]
		public void ClickSelectsNodeAndNewLocationGetsButton()
		{
			using (MainForm form = App.Start(true, false))
			{
				IndexTreeView view = QuestIndex.Fill(form);
				using RealMapForm map = QuestIndex.OpenTool<RealMapForm>(form, "menuItemShowMap");
				NodeButton(map, "NPC_2").PerformClick();
				Assert.Equal("NPC_2", view.SelectedNode.ID);
				// The location is added after the map opened, and the map must still give it a
				// button. A1 is column 0, row 0, so with 0, 0 its centre is expected at 0, 127.
				TreeNodeEx.CreateFrom(QuestIndex.Location("LOC_GATE", "Gate", "A1", 0, 0)).SetParent(view.tree.TreeNodes[1], -1, false);
				Button gate = NodeButton(map, "LOC_GATE");
				Assert.Equal(new Point(0, 127), new Point(gate.Left + gate.Width / 2, gate.Top + gate.Height / 2));
			}
		}
	}
}
