/*
 * Shows the map as a 9-by-12 grid of tile images and lays one button per map node from the index
 * tree over it, keeping button focus and tree selection in step. The constructor builds the tiles,
 * and OnLoad assigns their files. LoadMapFocus then creates the buttons and subscribes to list and
 * selection changes, which OnClosed removes. grid_size is the shared scale that zooming changes.
 * controls_list must stay index-aligned with locations_list, because the handlers look buttons up
 * by list index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WhizzEdit.Components.Views;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Interface.Collections;

namespace WhizzEdit.Forms
{
    /// <summary>
    /// Helps to show specified <see cref="ITreeNode"/> on the in-game real map.
    /// </summary>
    public class RealMapForm : Form
    {
        /// <summary>
        /// The number of map columns.
        /// </summary>
        private const int x_size = 9;

        /// <summary>
        /// The number of map rows.
        /// </summary>
        private const int y_size = 12;

        /// <summary>
        /// The minimum grid size.
        /// </summary>
        private const int min_grid_size = 32;

        /// <summary>
        /// The maximum grid size.
        /// </summary>
        private const int max_grid_size = 512;

        /// <summary>
        /// The matrix of <see cref="PictureBox"/> objects.
        /// </summary>
        private PictureBox[,] map_pictures = new PictureBox[x_size, y_size];

        /// <summary>
        /// Side length in pixels of one cell. Starting at 128, zooming doubles or halves it and
        /// clamps it to min_grid_size..max_grid_size, so it is always a power of two from 32 to
        /// 512.
        /// </summary>
        private int grid_size = 128;

        /// <summary>
        /// Gets or sets if the focus grid is displayed.
        /// </summary>
        /// <value>True if the focus grid is enabled; otherwise, False.</value>
        private bool grid_enabled = true;

        /// <summary>
        /// The list of all location buttons.
        /// </summary>
        private List<Control> controls_list = new List<Control>();

        /// <summary>
        /// The dictionary of offsets for <see cref="TreeNodeCharacter"/> objects.
        /// </summary>
        private Dictionary<Point, int> offsets = new Dictionary<Point, int>();

        /// <summary>
        /// Initializes a new instance of the <see cref="RealMapForm"/> class.
        /// </summary>
        public RealMapForm()
        {
            InitializeComponent();

            // The panel gets the same zoom key handler as the form, so +, - and G work while it
            // holds focus, which LoadMapFocus gives it.
            map_panel.KeyDown += new KeyEventHandler(RealMapForm_KeyDown);

            // Column i and row j become cell (i, j) at pixel (i * grid_size, j * grid_size), and
            // the Tag keeps that cell for picture_box_Paint to label.
            for (int i = 0; i < map_pictures.GetLength(0); ++i)
            {
                for (int j = 0; j < map_pictures.GetLength(1); ++j)
                {
                    PictureBox picture_box = new PictureBox();
                    picture_box.SizeMode = PictureBoxSizeMode.StretchImage;
                    // A tile file that is missing leaves its cell blank.
                    picture_box.ErrorImage = null;
                    picture_box.Size = new Size(grid_size, grid_size);
                    picture_box.Location = new Point(i * grid_size, j * grid_size);
                    picture_box.Margin = new Padding();
                    picture_box.Paint += new PaintEventHandler(picture_box_Paint);
                    picture_box.Tag = new Point(i, j);
                    map_panel.Controls.Add(picture_box);
                    map_pictures[i, j] = picture_box;
                }
            }
        }

        /// <summary>
        /// Draws the focus grid over each tile: a line on its right and bottom edge, then either a
        /// full cell name in every cell when label_all is set, or row numbers on the outer columns
        /// and column letters on the outer rows. Columns are lettered from 'A' and rows numbered
        /// from 1, so cell (2, 4) is labelled "C5".
        /// </summary>
        void picture_box_Paint(object sender, PaintEventArgs e)
        {
            using StringFormat left = new StringFormat();
            using StringFormat center = new StringFormat();
            using StringFormat right = new StringFormat();
            using StringFormat bottom = new StringFormat();

            left.LineAlignment = StringAlignment.Center;
            center.Alignment = StringAlignment.Center;
            right.LineAlignment = StringAlignment.Center;
            right.Alignment = StringAlignment.Far;
            bottom.Alignment = StringAlignment.Center;
            bottom.LineAlignment = StringAlignment.Far;

            // With the grid switched off by G, neither lines nor labels are drawn.
            if (grid_enabled)
            {
                e.Graphics.DrawLine(Pens.Black, grid_size - 1, 0, grid_size - 1, grid_size - 1); // right
                e.Graphics.DrawLine(Pens.Black, 0, grid_size - 1, grid_size - 1, grid_size - 1); // bottom
            
                PictureBox pb = sender as PictureBox;
                if (pb.Tag is Point)
                {
                    Point p = (Point)pb.Tag;
                    if (label_all)
                    {
                        e.Graphics.DrawString(((char)('A' + p.X)).ToString() + (1 + p.Y).ToString(), SystemFonts.CaptionFont, Brushes.White, new RectangleF(0, 0, grid_size - 1, grid_size - 1));
                        // Returns early so the edge labels below are not drawn over the full name.
                        return;
                    }

                    // The far column and far row are labelled only while the matching scroll bar
                    // is shown. A corner cell gets both labels; for example, cell (0, 0) shows "1"
                    // at the left and "A" at the top.
                    if (p.X == 0)
                        e.Graphics.DrawString((1 + p.Y).ToString(), SystemFonts.CaptionFont, Brushes.White, new RectangleF(0, 0, grid_size - 1, grid_size - 1), left);
                    else if (p.X == x_size - 1 && HScroll) // only if scrolling it's visible
                        e.Graphics.DrawString((1 + p.Y).ToString(), SystemFonts.CaptionFont, Brushes.White, new RectangleF(0, 0, grid_size - 1, grid_size - 1), right);
     
                    if (p.Y == 0)
                        e.Graphics.DrawString(((char)('A' + p.X)).ToString(), SystemFonts.CaptionFont, Brushes.White, new RectangleF(0, 0, grid_size - 1, grid_size - 1), center);
                    else if (p.Y == y_size - 1 && VScroll)
                        e.Graphics.DrawString(((char)('A' + p.X)).ToString(), SystemFonts.CaptionFont, Brushes.White, new RectangleF(0, 0, grid_size - 1, grid_size - 1), bottom);
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IndexTreeView"/> interface.
        /// </summary>
        /// <value>A <see cref="IndexTreeView"/> instance or null if this interface is not supported.</value>
        [DefaultValue(null)]
        public IndexTreeView IndexTreeView
        {
            get { return index_tree_view; }
            set { index_tree_view = value; }
        }
        private IndexTreeView index_tree_view;
        private ITreeNodesCollection locations_list;

        /// <summary>
        /// Returns the map file given the coordinates.
        /// </summary>
        /// <param name="x">The x part (0 is "A")</param>
        /// <param name="y">The y part (0 is 1)</param>
        /// <returns>The path to the map file.</returns>
        protected string GetMapPictureFile(int x, int y)
        {
            // Turns the zero-based row into the one-based number in the file name and pads it to
            // two digits: x = 2, y = 8 gives Map_C09.png, and y = 11 gives Map_C12.png.
            y++; // because the coording A1 starts at 1
            // The folder comes from WHIZZEDIT_CACHE_DIR when that is set.
            // the slash that is between the two files is important, DO NOT change it to use Path.Combine
            return (Environment.GetEnvironmentVariable("WHIZZEDIT_CACHE_DIR") ?? "D:\\Games\\TwoWorldsSDK\\WhizzEdit\\Cache") + System.IO.Path.DirectorySeparatorChar + "Map_" + (char)('A' + x) + (y < 10 ? "0" + y.ToString() : y.ToString()) + ".png";
        }

        /// <summary>
        /// Raises the Load event.
        /// </summary>
        /// <param name="e">The EventArgs that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // assign the files
            for (int i = 0; i < map_pictures.GetLength(0); ++i)
            {
                for (int j = 0; j < map_pictures.GetLength(1); ++j)
                {
                    // Cell (i, j) gets the file named for column letter i and row j + 1.
                    map_pictures[i, j].ImageLocation = GetMapPictureFile(i, j);
                }
            }

            // do the rest
            LoadMapFocus(e);
        }

        #region [Zooming]
        /// <summary>
        /// Handles +, - and G for the form, the panel and every location button. + and - change
        /// grid_size first. If the new size had to be clamped, the zoom was already at its limit
        /// and the method returns without relayout. Otherwise tiles and buttons are resized and
        /// moved, and the scroll position is recomputed so the point at the centre of the view
        /// stays centred.
        /// </summary>
        private void RealMapForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Add:
                    // For example, 256 doubles to 512 and goes on, while 512 doubles to 1024, is
                    // clamped back to 512 and returns.
                    grid_size *= 2;
                    if (grid_size > max_grid_size) grid_size = max_grid_size;
                    else break;
                    return; // don't update
                case Keys.Subtract:
                    grid_size /= 2;
                    if (grid_size < min_grid_size) grid_size = min_grid_size;
                    else break;
                    return; // don't update
                // Only lines and labels change, so a repaint of the panel and its children is
                // enough.
                case Keys.G:
                    grid_enabled = !grid_enabled;
                    map_panel.Invalidate(true);
                    return; // don't update
                // Other keys are left unhandled so they get normal processing.
                default:
                    return; // don't update
            }

            e.Handled = true;
            // Keeping the view centre fixed gives new loc = 2 * (loc - ClientSize / 4) when
            // doubling and loc / 2 + ClientSize / 4 when halving. For example, a width of 400
            // scrolled to 100 has its centre at 300, which becomes 600 after doubling, so loc goes
            // -100 to -200 to -400 and the new scroll is 400.
            Point loc = DisplayRectangle.Location;
            switch (e.KeyData)
            {
                case Keys.Add:
                    loc.Offset(-ClientSize.Width / 4, -ClientSize.Height / 4);
                    loc.X *= 2; loc.Y *= 2;
                    break;
                case Keys.Subtract:
                    loc.X /= 2; loc.Y /= 2;
                    loc.Offset(+ClientSize.Width / 4, ClientSize.Height / 4);
                    break;
            }

            SuspendLayout();
            UpdateGrid(); UpdateAllLocations();
            ResumeLayout();

            // DisplayRectangle.Location is negative while scrolled, so the scroll position is its
            // negated coordinates; AutoScrollPosition keeps it within the scroll range.
            AutoScrollPosition = new Point(-loc.X, -loc.Y);
        }

        /// <summary>
        /// Resizes and moves every tile for the current grid_size with the same (i * grid_size, j *
        /// grid_size) rule as the constructor.
        /// </summary>
        private void UpdateGrid()
        {
            for (int i = 0; i < map_pictures.GetLength(0); ++i)
            {
                for (int j = 0; j < map_pictures.GetLength(1); ++j)
                {
                    map_pictures[i, j].Size = new Size(grid_size, grid_size);
                    map_pictures[i, j].Location = new Point(i * grid_size, j * grid_size);
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets label_all only while both scroll bars are shown and the view is more than 16 pixels
        /// away from all four scroll limits, when no outer row or column is in view, so each cell
        /// then carries its own name. The panel is repainted only when that state flips, not on
        /// every tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            bool show_all = false;
            const int MarginPixels = 16;
            if (HScroll && HorizontalScroll.Value > (HorizontalScroll.Minimum + MarginPixels) &&
                HorizontalScroll.Value + HorizontalScroll.LargeChange < HorizontalScroll.Maximum - MarginPixels &&
                VScroll && VerticalScroll.Value > (VerticalScroll.Minimum + MarginPixels) &&
                VerticalScroll.Value + VerticalScroll.LargeChange < VerticalScroll.Maximum - MarginPixels)
                show_all = true;
            if (show_all != label_all)
            {
                label_all = show_all;
                map_panel.Invalidate(true);
            }
        }

        private bool label_all;

        #region [Map Focus]
        /// <summary>
        /// The map focus part of OnLoad: adds a button per map node and follows the node list and
        /// the tree selection.
        /// </summary>
        /// <param name="e">The EventArgs that contains the event data.</param>
        protected void LoadMapFocus(EventArgs e)
        {
            // Focusing the panel lets the zoom keys reach it right after load.
            map_panel.Select();
            // IndexTreeView must be assigned before the form loads, and the order of this list is
            // the order controls_list mirrors.
            locations_list = IndexTreeView.GetTreeNodes(typeof(IMapNode));
            AddAllLocations();

            // Subscriptions come after the initial buttons exist, so every ListChanged index
            // refers to an aligned button list.
            locations_list.ListChanged += new ListChangedEventHandler(locations_list_ListChanged);
            IndexTreeView.SelectedNodeChanged +=new EventHandler(IndexTreeView_SelectedNodeChanged);
        }

        /// <summary>
        /// Finds the selected node by reference in locations_list and focuses the button at the
        /// same index in controls_list. If the selection is not a map node, focus returns to the
        /// panel so no button stays focused.
        /// </summary>
        private void IndexTreeView_SelectedNodeChanged(object sender, EventArgs e)
        {
            int index = -1;
            for (int i = 0; i < locations_list.Count; ++i)
            {
                if (locations_list[i] == IndexTreeView.SelectedNode)
                {
                    index = i;
                    break;
                }
            }

            if (index == -1)
            {
                map_panel.Select();
                return;
            }

            // Brings the focused button above the tiles and any overlapping buttons.
            controls_list[index].Select();
            controls_list[index].BringToFront();
        }

        /// <summary>
        /// Raises the Closed event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Removing a newly created delegate works because delegates with the same target and
            // method compare equal.
            locations_list.ListChanged -= new ListChangedEventHandler(locations_list_ListChanged);
            IndexTreeView.SelectedNodeChanged -= new EventHandler(IndexTreeView_SelectedNodeChanged);
        }

        /// <summary>
        /// Stack counts restart from zero so they reflect only the buttons built in this pass.
        /// </summary>
        private void AddAllLocations()
        {
            offsets.Clear();
            foreach (IMapNode location in locations_list)
                controls_list.Add(AddLocation(location));
        }

        /// <summary>
        /// Buttons are detached from the panel before disposal, and the list is emptied so it can
        /// be rebuilt in the same order as locations_list.
        /// </summary>
        private void RemoveAllLocations()
        {
            offsets.Clear();
            foreach (Control item in controls_list)
                map_panel.Controls.Remove(item);
            controls_list.ForEach(item => item.Dispose());
            controls_list.Clear();
        }

        /// <summary>
        /// Repositions every button after a zoom, in controls_list order, so buttons sharing a
        /// point get the same stacking as when they were created.
        /// </summary>
        private void UpdateAllLocations()
        {
            offsets.Clear();
            foreach (Control item in controls_list)
            {
                IMapNode node_location = item.Tag as IMapNode;
                if (node_location != null)
                {
                    Point point = node_location.MapLocation;

                    // Characters sharing a map point get successive offset_index values 0, 1, 2
                    // and so on. Each sits half a button width further right with its bottom edge
                    // at the point, and odd indices are raised 4 more pixels. Other nodes are
                    // centred on their point.
                    int offset_index = 0;
                    if (node_location is TreeNodeCharacter)
                    {
                        if (offsets.ContainsKey(point))
                            offset_index = offsets[point];
                        offsets[point] = offset_index + 1;
                    }

                    // Map coordinates are scaled from a 128-pixel cell to the current grid_size,
                    // multiplying before dividing; for example, (300, 200) at grid_size 256 gives
                    // (600, 400).
                    point = new Point(point.X * grid_size / 128, point.Y * grid_size / 128);
                    if (node_location is TreeNodeCharacter)
                        point.Offset(offset_index * item.Size.Width / 2, -item.Size.Height - offset_index % 2 * 4);
                    else
                        point.Offset(-item.Size.Width / 2, -item.Size.Height / 2);

                    item.Location = point;
                }
            }
        }

        /// <summary>
        /// Creates an auto-sized image button for one map node, adds it to the panel, positions it
        /// and sets the node's display name as its tooltip. The caller stores it in controls_list
        /// at the matching index. Its Tag holds the node for positioning and clicks.
        /// </summary>
        private Control AddLocation(IMapNode node_location)
        {
            Button button = new Button();
            button.Size = new Size();
            button.Text = "";
            button.Image = node_location.Image;
            button.AutoSize = true;
            button.Tag = node_location;
            button.Click +=new EventHandler(button_Click);
            button.KeyDown += new KeyEventHandler(RealMapForm_KeyDown);
            map_panel.Controls.Add(button);

            Point point = node_location.MapLocation;

            // Uses the same stacking as UpdateAllLocations, continuing from the counts already in
            // offsets, so a character added later stacks after those already at its point.
            int offset_index = 0;
            if (node_location is TreeNodeCharacter)
            {
                if (offsets.ContainsKey(point))
                    offset_index = offsets[point];
                offsets[point] = offset_index + 1;
            }

            point = new Point(point.X * grid_size / 128, point.Y * grid_size / 128);
            if (node_location is TreeNodeCharacter)
                point.Offset(offset_index * button.Size.Width / 2, -button.Size.Height - offset_index % 2 * 4);
            else
                point.Offset(-button.Size.Width / 2, -button.Size.Height / 2);

            button.Location = point;
            if (IndexTreeView.SelectedNode == node_location)
                button.Select();
            button.BringToFront();

            toolTip1.SetToolTip(button, node_location.DisplayName);

            return button;
        }

        /// <summary>
        /// Mirrors one change of locations_list onto controls_list at the same index. node_location
        /// and button are looked up only when NewIndex is within each list, so either can stay
        /// null.
        /// </summary>
        private void locations_list_ListChanged(object sender, ListChangedEventArgs e)
        {
            IMapNode node_location = null;
            Button button = null;
            if (e.NewIndex != -1)
            {
                if (e.NewIndex < locations_list.Count)
                    node_location = locations_list[e.NewIndex] as IMapNode;
                if (e.NewIndex < controls_list.Count)
                    button = controls_list[e.NewIndex] as Button;
            }
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset:
                    RemoveAllLocations();
                    AddAllLocations();
                    break;
                case ListChangedType.ItemAdded:
                    // Inserting at NewIndex shifts later buttons in step with the list.
                    controls_list.Insert(e.NewIndex, AddLocation(node_location));
                    break;
                // Only the position is refreshed, centred on the new point. Any exception, from
                // MapLocation or from a null node or button, leaves the button where it is.
                case ListChangedType.ItemChanged: // changed usually because of location
                    try
                    {
                        Point point = node_location.MapLocation; // may throw an exception caused by conversion
                        point = new Point(point.X * grid_size / 128, point.Y * grid_size / 128);
                        point.Offset(-button.Size.Width / 2, -button.Size.Height / 2);
                        button.Location = point;
                    }
                    catch
                    {
                    }
                    break;
                case ListChangedType.ItemDeleted:
                    // NewIndex holds the removed position. The button is detached, disposed and
                    // dropped so following indices stay aligned.
                    map_panel.Controls.Remove(controls_list[e.NewIndex]);
                    controls_list[e.NewIndex].Dispose();
                    controls_list.RemoveAt(e.NewIndex);
                    break;
            }
        }

        /// <summary>
        /// A click selects the button's node in the tree view; buttons without a node Tag do
        /// nothing.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button == null) return;
            ITreeNode selected_node = button.Tag as ITreeNode;
            if (selected_node == null) return;

            IndexTreeView.SelectedNode = selected_node;
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel map_panel;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.map_panel = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // map_panel
            // 
            this.map_panel.AutoSize = true;
            this.map_panel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.map_panel.Location = new System.Drawing.Point(0, 0);
            this.map_panel.Name = "map_panel";
            this.map_panel.Size = new System.Drawing.Size(128, 128);
            this.map_panel.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // RealMapForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(292, 271);
            this.Controls.Add(this.map_panel);
            this.Name = "RealMapForm";
            this.Text = "RealMapForm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RealMapForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
