/*
 * Shows map nodes as image buttons placed on a scrollable picture. The buttons follow a collection
 * of IMapNode tree nodes fetched from IndexTreeView. A second list holds the buttons in the same
 * order as the nodes, and ListChanged events keep the two in step. Selecting a node in the tree
 * selects its button, and clicking a button selects its node in the tree.
 */
using System;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Interface.Collections;
using System.Drawing;
using System.Windows.Forms;
using WhizzEdit.Data.Collections;
using WhizzEdit.Components.Views;
using System.Collections.Generic;
using System.ComponentModel;

namespace WhizzEdit.Forms
{
	public class MapForm : Form
	{
		ITreeNodesCollection locations_list;
		IndexTreeView index_tree_view = null;
      /// <summary>
      /// Entry i is the button for locations_list[i]. Every insert and delete must keep this index
      /// match, or later lookups pick the wrong button.
      /// </summary>
      List<Control> controls_list = new List<Control>();
		private System.ComponentModel.IContainer components;
		private PictureBox pictureBox1;
		private ToolTip toolTip1;
		private Panel panel1;
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;

		public MapForm()
		{
			InitializeComponent();
		}

		[DefaultValue(null)]
		public IndexTreeView IndexTreeView {
			get { return index_tree_view; }
			set { index_tree_view = value; }
		}

		/// <summary>
		/// IndexTreeView must be set before the form loads. The buttons are built before
		/// ListChanged is subscribed.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			pictureBox1.Select();

			locations_list = IndexTreeView.GetTreeNodes(typeof(IMapNode));

			AddAllLocations();
			locations_list.ListChanged += new ListChangedEventHandler(locations_list_ListChanged);

			IndexTreeView.SelectedNodeChanged += new EventHandler(IndexTreeView_SelectedNodeChanged);
		}

		/// <summary>
		/// Matches by reference. A node that is not on the map moves focus to the picture box.
		/// </summary>
		private void IndexTreeView_SelectedNodeChanged(object sender, EventArgs e)
		{
			int index = -1;
			for (int i=0;i<locations_list.Count;i++) {
				if (locations_list[i] == IndexTreeView.SelectedNode) {
					index = i;
					break;
				}
			}

			if (index == -1) {
				this.pictureBox1.Select();
				return;
			}

			controls_list[index].Select();
			controls_list[index].BringToFront();
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);

			// A new delegate for the same method on this instance compares equal, so these
			// removals detach the handlers added in OnLoad.
			locations_list.ListChanged -= new ListChangedEventHandler(locations_list_ListChanged);
			IndexTreeView.SelectedNodeChanged -= new EventHandler(IndexTreeView_SelectedNodeChanged);
		}

		private void AddAllLocations()
		{
			foreach (IMapNode mn in locations_list)
				controls_list.Add(AddLocation(mn));
		}

		private void RemoveAllLocations()
		{
			foreach (Control c in controls_list)
				pictureBox1.Controls.Remove(c);
			controls_list.ForEach(c => c.Dispose());
			controls_list.Clear();
		}

		private Control AddLocation(IMapNode node_location)
		{
			Button button = new Button();
			button.Size = new Size();
			button.Text = "";
			button.Image = node_location.Image;
			button.AutoSize = true;
			button.Tag = node_location;
			button.Click += new EventHandler(button_Click);

			pictureBox1.Controls.Add(button);
			Point p = new Point();
			// If reading MapLocation throws, the button falls back to the origin.
			try { p = node_location.MapLocation; }
			catch { }

			// Centres the button on the point. For example, location (100, 80) and a 40 by 30
			// button give (80, 65).
			p.Offset(-button.Size.Width / 2, -button.Size.Height / 2);
			button.Location = p;

			if (IndexTreeView.SelectedNode == node_location)
				button.Select();
			button.BringToFront();

			toolTip1.SetToolTip(button, node_location.DisplayName);

         return button;
		}

		/// <summary>
		/// The node and button are looked up only when NewIndex is in range, so Reset and other
		/// out-of-range events leave them null.
		/// </summary>
		void locations_list_ListChanged(object sender, ListChangedEventArgs e)
		{
			IMapNode mn = null;
         Button mn_ctrl = null;
         if (e.NewIndex >= 0 && e.NewIndex < locations_list.Count)
            mn = locations_list[e.NewIndex] as IMapNode;
         if (e.NewIndex >= 0 && e.NewIndex < controls_list.Count)
            mn_ctrl = controls_list[e.NewIndex] as Button;

			switch (e.ListChangedType) {
				case ListChangedType.ItemAdded:
					// Inserts at the same index the node took, which keeps the two lists aligned.
					controls_list.Insert(e.NewIndex, AddLocation(mn));
					break;
				case ListChangedType.ItemChanged:
					{
						// Re-centres the button on the node's new location. Any failure, including
						// a missing node or button, leaves the button where it was.
						try {
							Point p = mn.MapLocation;
							p.Offset(-mn_ctrl.Size.Width / 2, -mn_ctrl.Size.Height / 2);
							mn_ctrl.Location = p;
						} catch {
						}
					}
					break;
				case ListChangedType.ItemDeleted:
					pictureBox1.Controls.Remove(controls_list[e.NewIndex]);
					controls_list[e.NewIndex].Dispose();
					controls_list.RemoveAt(e.NewIndex);
					break;
				case ListChangedType.Reset:
					// Rebuilds every button from the current collection.
					RemoveAllLocations();
					AddAllLocations();
					break;
			}
		}

		private void button_Click(object sender, EventArgs e)
		{
			Button button = sender as Button;
			if (button == null)
				return;

			ITreeNode node = button.Tag as ITreeNode;
			if (node == null)
				return;

			IndexTreeView.SelectedNode = node;
		}

		/// <summary>
		/// base.OnLoad raises Load, so this runs inside OnLoad before the picture box gets focus.
		/// </summary>
		private void MapForm_Load(object sender, EventArgs e)
		{
			this.reportViewer1.RefreshReport();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(1152, 1536);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(437, 271);
			this.panel1.TabIndex = 1;
			// 
			// reportViewer1
			// 
			this.reportViewer1.Location = new System.Drawing.Point(0, 0);
			this.reportViewer1.Name = "reportViewer1";
			this.reportViewer1.Size = new System.Drawing.Size(400, 250);
			this.reportViewer1.TabIndex = 0;
			// 
			// MapForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(437, 271);
			this.Controls.Add(this.panel1);
			this.Name = "MapForm";
			this.Text = "MapForm";
			this.Load += new System.EventHandler(this.MapForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
