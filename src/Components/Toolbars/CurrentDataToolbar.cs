/*
 * Gathers the language selector, grid interface selector, Flat and Quest toggle buttons, a search
 * box and a strip of seven buttons into one row of a six-column table, and turns their clicks into
 * this control's own events. The three search buttons raise plain EventHandler events, and the
 * four toggle buttons raise BoolEventHandler events carrying their checked state. Callers reach
 * the inner controls through the read-only properties and read the search box through SearchText,
 * because no event carries the text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WhizzEdit.Forms;

namespace WhizzEdit.Components.Toolbars {
	/// <summary>
	/// Hosts the "Current:" language selector, the grid interface buttons, the flat and quest
	/// dialog view boxes and the search, filter, colour and mark buttons of the current data panel.
	/// </summary>
	public class CurrentDataToolbar : UserControl {
		/// <summary>
		/// Carries the checked state of the toggle button that raised the event: true when it is
		/// now checked.
		/// </summary>
		public delegate void BoolEventHandler(object sender, bool e);

		public event EventHandler Search;
		public event EventHandler SearchNotTranslated;
		public event EventHandler SearchUpdated;
		public event BoolEventHandler UseColors;
		public event BoolEventHandler UseFilter;
		public event BoolEventHandler MarkNotTranslated;
		public event BoolEventHandler MarkUpdated;

		/// <summary>
		/// Shown by the Filter button; it hides itself when it loses focus, so its conditions stay.
		/// </summary>
		internal FilterForm filter_form = new FilterForm();

		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private ToolbarLangSelect toolbarLangSelect1;
		private GridInterfaceSelectControl gridInterfaceSelectControl1;
		private ImageList imageListGridInterfaces;
		private CheckBox checkBoxFlatView;
		private CheckBox checkBoxQuestDialog;
		private ToolStrip toolStrip1;
		private TextBox textBoxSearch;
		private ToolStripButton toolStripButtonSearch;
		private ToolStripButton toolStripButtonSearchNotTranslated;
		private ToolStripButton toolStripButtonSearchUpdated;
		private ToolStripButton toolStripButtonFilter;
		private ToolStripButton toolStripButtonColors;
		private ToolStripButton toolStripButtonMarkNotTranslated;
		private ToolStripButton toolStripButtonMarkUpdated;

		public CurrentDataToolbar() {
			InitializeComponent();
		}

		#region public properties
		public ToolbarLangSelect LangSelect { get { return toolbarLangSelect1; } }
		public GridInterfaceSelectControl GridInterfaceSelectControl { get { return gridInterfaceSelectControl1; } }
		public CheckBox FlatViewCheckBox { get { return checkBoxFlatView; } }
		public CheckBox QuestDialogCheckBox { get { return checkBoxQuestDialog; } }
		/// <summary>
		/// Search subscribers read the query here, since Search passes only the sender and event
		/// arguments; the text comes back as typed, untrimmed.
		/// </summary>
		public string SearchText { get { return textBoxSearch.Text; } }
		#endregion

		private void toolStripButtonSearch_Click(object sender, EventArgs e) {
			if (Search != null) Search(this, e);
		}

		/// <summary>
		/// Enter reuses the Search button's handler, so Search is raised with this KeyEventArgs as
		/// its argument.
		/// </summary>
		private void textBoxSearch_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter) toolStripButtonSearch_Click(sender, e);
		}

		private void toolStripButtonSearchNotTranslated_Click(object sender, EventArgs e) {
			if (SearchNotTranslated != null) SearchNotTranslated(this, e);
		}

		private void toolStripButtonSearchUpdated_Click(object sender, EventArgs e) {
			if (SearchUpdated != null) SearchUpdated(this, e);
		}

		/// <summary>
		/// CheckOnClick flips Checked before Click fires, so Checked here is the new state; the
		/// form is shown only when turning on, and turning off raises UseFilter(false) without
		/// touching the form.
		/// </summary>
		private void toolStripButtonFilter_Click(object sender, EventArgs e) {
			if (toolStripButtonFilter.Checked) filter_form.Show();
			if (UseFilter != null) UseFilter(this, toolStripButtonFilter.Checked);
		}

		/// <summary>
		/// Colors starts checked without raising UseColors, so a subscriber has to begin with
		/// colours on; the first click sends false.
		/// </summary>
		private void toolStripButtonColors_Click(object sender, EventArgs e) {
			if (UseColors != null) UseColors(this, toolStripButtonColors.Checked);
		}

		private void toolStripButtonMarkNotTranslated_Click(object sender, EventArgs e) {
			if (MarkNotTranslated != null) MarkNotTranslated(this, toolStripButtonMarkNotTranslated.Checked);
		}

		private void toolStripButtonMarkUpdated_Click(object sender, EventArgs e) {
			if (MarkUpdated != null) MarkUpdated(this, toolStripButtonMarkUpdated.Checked);
		}

		/// <summary>
		/// components owns the grid interface image list, the only part created with it here.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.toolbarLangSelect1 = new WhizzEdit.Components.ToolbarLangSelect();
			this.gridInterfaceSelectControl1 = new WhizzEdit.Components.GridInterfaceSelectControl();
			this.imageListGridInterfaces = new System.Windows.Forms.ImageList(this.components);
			this.checkBoxFlatView = new System.Windows.Forms.CheckBox();
			this.checkBoxQuestDialog = new System.Windows.Forms.CheckBox();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.toolStripButtonSearch = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSearchNotTranslated = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSearchUpdated = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFilter = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonColors = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonMarkNotTranslated = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonMarkUpdated = new System.Windows.Forms.ToolStripButton();
			this.tableLayoutPanel1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 6;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.toolbarLangSelect1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.gridInterfaceSelectControl1, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxFlatView, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxQuestDialog, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.textBoxSearch, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 5, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(600, 27);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// toolbarLangSelect1
			// 
			this.toolbarLangSelect1.Label = "Current:";
			this.toolbarLangSelect1.Location = new System.Drawing.Point(0, 0);
			this.toolbarLangSelect1.Margin = new System.Windows.Forms.Padding(0);
			this.toolbarLangSelect1.Name = "toolbarLangSelect1";
			this.toolbarLangSelect1.Size = new System.Drawing.Size(213, 27);
			this.toolbarLangSelect1.TabIndex = 1;
			this.toolbarLangSelect1.TextFileName = null;
			// 
			// gridInterfaceSelectControl1
			// 
			this.gridInterfaceSelectControl1.AutoSize = true;
			this.gridInterfaceSelectControl1.ImageList = this.imageListGridInterfaces;
			this.gridInterfaceSelectControl1.Margin = new System.Windows.Forms.Padding(0);
			this.gridInterfaceSelectControl1.Name = "gridInterfaceSelectControl1";
			this.gridInterfaceSelectControl1.TabIndex = 2;
			// 
			// imageListGridInterfaces
			// 
			// The art is missing: a blank image stands for each grid interface, keyed by the name
			// GridInterfaceSelectControl gives its button.
			this.imageListGridInterfaces.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListGridInterfaces.Images.AddStrip(new System.Drawing.Bitmap(16 * 26, 16));
			this.imageListGridInterfaces.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListGridInterfaces.Images.SetKeyName(0, "IGridNodeCharacter");
			this.imageListGridInterfaces.Images.SetKeyName(1, "IGridNodeContainer");
			this.imageListGridInterfaces.Images.SetKeyName(2, "IGridNodeDialogText");
			this.imageListGridInterfaces.Images.SetKeyName(3, "IGridNodeLector");
			this.imageListGridInterfaces.Images.SetKeyName(4, "IGridNodeLocation");
			this.imageListGridInterfaces.Images.SetKeyName(5, "IGridNodeMapSign");
			this.imageListGridInterfaces.Images.SetKeyName(6, "IGridNodeMultiplayerMap");
			this.imageListGridInterfaces.Images.SetKeyName(7, "IGridNodeParty");
			this.imageListGridInterfaces.Images.SetKeyName(8, "IGridNodeQuest");
			this.imageListGridInterfaces.Images.SetKeyName(9, "IGridNodeQuestAOQ");
			this.imageListGridInterfaces.Images.SetKeyName(10, "IGridNodeQuestAction");
			this.imageListGridInterfaces.Images.SetKeyName(11, "IGridNodeQuestDialog");
			this.imageListGridInterfaces.Images.SetKeyName(12, "IGridNodeQuestDialogText");
			this.imageListGridInterfaces.Images.SetKeyName(13, "IGridNodeQuestFC");
			this.imageListGridInterfaces.Images.SetKeyName(14, "IGridNodeQuestGiver");
			this.imageListGridInterfaces.Images.SetKeyName(15, "IGridNodeQuestReward");
			this.imageListGridInterfaces.Images.SetKeyName(16, "IGridNodeQuestText");
			this.imageListGridInterfaces.Images.SetKeyName(17, "IGridNodeRumorsDialog");
			this.imageListGridInterfaces.Images.SetKeyName(18, "IGridNodeRumorsDialogText");
			this.imageListGridInterfaces.Images.SetKeyName(19, "IGridNodeSimple<INodeDialog>");
			this.imageListGridInterfaces.Images.SetKeyName(20, "IGridNodeSimple<INodeEffect>");
			this.imageListGridInterfaces.Images.SetKeyName(21, "IGridNodeSimple<INodeEnemy>");
			this.imageListGridInterfaces.Images.SetKeyName(22, "IGridNodeSimpleText<INodeGroup>");
			this.imageListGridInterfaces.Images.SetKeyName(23, "IGridNodeSimpleText<INodeGuild>");
			this.imageListGridInterfaces.Images.SetKeyName(24, "IGridNodeSimpleText<INodeObject>");
			this.imageListGridInterfaces.Images.SetKeyName(25, "IGridNodeSimpleText<INodeText>");
			// 
			// checkBoxFlatView
			// 
			this.checkBoxFlatView.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxFlatView.AutoSize = true;
			this.checkBoxFlatView.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.checkBoxFlatView.Name = "checkBoxFlatView";
			this.checkBoxFlatView.TabIndex = 3;
			this.checkBoxFlatView.Text = "Flat";
			// 
			// checkBoxQuestDialog
			// 
			this.checkBoxQuestDialog.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxQuestDialog.AutoSize = true;
			this.checkBoxQuestDialog.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.checkBoxQuestDialog.Name = "checkBoxQuestDialog";
			this.checkBoxQuestDialog.TabIndex = 4;
			this.checkBoxQuestDialog.Text = "Quest";
			this.checkBoxQuestDialog.Visible = false;
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Margin = new System.Windows.Forms.Padding(2, 3, 0, 0);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(100, 20);
			this.textBoxSearch.TabIndex = 5;
			this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyDown);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSearch,
            this.toolStripButtonSearchNotTranslated,
            this.toolStripButtonSearchUpdated,
            this.toolStripButtonFilter,
            this.toolStripButtonColors,
            this.toolStripButtonMarkNotTranslated,
            this.toolStripButtonMarkUpdated});
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.TabIndex = 6;
			// 
			// toolStripButtonSearch
			// 
			this.toolStripButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonSearch.Image = WhizzEdit.Properties.Resources.Toolbar_Find;
			this.toolStripButtonSearch.Name = "toolStripButtonSearch";
			this.toolStripButtonSearch.Text = "Search";
			this.toolStripButtonSearch.Click += new System.EventHandler(this.toolStripButtonSearch_Click);
			// 
			// toolStripButtonSearchNotTranslated
			// 
			this.toolStripButtonSearchNotTranslated.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonSearchNotTranslated.Image = WhizzEdit.Properties.Resources.Toolbar_FindNext;
			this.toolStripButtonSearchNotTranslated.Name = "toolStripButtonSearchNotTranslated";
			this.toolStripButtonSearchNotTranslated.Text = "Not Transl.";
			this.toolStripButtonSearchNotTranslated.ToolTipText = "Search Not Translated";
			this.toolStripButtonSearchNotTranslated.Click += new System.EventHandler(this.toolStripButtonSearchNotTranslated_Click);
			// 
			// toolStripButtonSearchUpdated
			// 
			this.toolStripButtonSearchUpdated.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonSearchUpdated.Image = WhizzEdit.Properties.Resources.Toolbar_FindNext;
			this.toolStripButtonSearchUpdated.Name = "toolStripButtonSearchUpdated";
			this.toolStripButtonSearchUpdated.Text = "Updated";
			this.toolStripButtonSearchUpdated.ToolTipText = "Search Updated";
			this.toolStripButtonSearchUpdated.Click += new System.EventHandler(this.toolStripButtonSearchUpdated_Click);
			// 
			// toolStripButtonFilter
			// 
			this.toolStripButtonFilter.CheckOnClick = true;
			this.toolStripButtonFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonFilter.Image = WhizzEdit.Properties.Resources.Toolbar_Filter;
			this.toolStripButtonFilter.Name = "toolStripButtonFilter";
			this.toolStripButtonFilter.Text = "Filter";
			this.toolStripButtonFilter.Click += new System.EventHandler(this.toolStripButtonFilter_Click);
			// 
			// toolStripButtonColors
			// 
			this.toolStripButtonColors.CheckOnClick = true;
			this.toolStripButtonColors.Checked = true;
			this.toolStripButtonColors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonColors.Image = WhizzEdit.Properties.Resources.Toolbar_DisplayInColor;
			this.toolStripButtonColors.Name = "toolStripButtonColors";
			this.toolStripButtonColors.Text = "Colors";
			this.toolStripButtonColors.ToolTipText = "Display In Color";
			this.toolStripButtonColors.Click += new System.EventHandler(this.toolStripButtonColors_Click);
			// 
			// toolStripButtonMarkNotTranslated
			// 
			this.toolStripButtonMarkNotTranslated.CheckOnClick = true;
			this.toolStripButtonMarkNotTranslated.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonMarkNotTranslated.Image = WhizzEdit.Properties.Resources.Toolbar_Highlight;
			this.toolStripButtonMarkNotTranslated.Name = "toolStripButtonMarkNotTranslated";
			this.toolStripButtonMarkNotTranslated.Text = "Mark NT";
			this.toolStripButtonMarkNotTranslated.ToolTipText = "Mark Not Translated";
			this.toolStripButtonMarkNotTranslated.Click += new System.EventHandler(this.toolStripButtonMarkNotTranslated_Click);
			// 
			// toolStripButtonMarkUpdated
			// 
			this.toolStripButtonMarkUpdated.CheckOnClick = true;
			this.toolStripButtonMarkUpdated.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonMarkUpdated.Image = WhizzEdit.Properties.Resources.Toolbar_Highlight;
			this.toolStripButtonMarkUpdated.Name = "toolStripButtonMarkUpdated";
			this.toolStripButtonMarkUpdated.Text = "Mark Upd.";
			this.toolStripButtonMarkUpdated.ToolTipText = "Mark Updated";
			this.toolStripButtonMarkUpdated.Click += new System.EventHandler(this.toolStripButtonMarkUpdated_Click);
			// 
			// CurrentDataToolbar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "CurrentDataToolbar";
			this.Size = new System.Drawing.Size(600, 27);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
