/*
 * Main window that lays out the tree panel beside the source and current data panels and wires
 * them to share the index tree and language selectors. It keeps a static reference so UpdateStats
 * can write to the status bar. When both a load and a save file name are given, the constructor
 * loads, builds a localization pack, saves and closes, and the closing prompt is skipped.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace WhizzEdit
{
	public class MainForm : Form
	{
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Controls
		private System.ComponentModel.IContainer components;
		private WhizzEdit.Controls.SplitContainerEx splitContainerExVertical;
		private WhizzEdit.Controls.SplitContainerEx splitContainerExHorizontal;
		private WhizzEdit.Components.Panels.TreeViewPanel treeViewPanel;
		private WhizzEdit.Components.Panels.SourceDataPanel sourceDataPanel;
		private WhizzEdit.Components.Panels.CurrentDataPanel currentDataPanel;
		private WhizzEdit.Controls.WhizzStatusStrip whizzStatusStrip;
		private System.Windows.Forms.ImageList imageListNodes;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		#endregion
		/// <summary>
		/// Set in the constructor and read by the static UpdateStats.
		/// </summary>
		private static MainForm main_form;
		#region Controls Construction
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.imageListNodes = new System.Windows.Forms.ImageList(this.components);
			this.splitContainerExVertical = new WhizzEdit.Controls.SplitContainerEx();
			this.treeViewPanel = new WhizzEdit.Components.Panels.TreeViewPanel();
			this.splitContainerExHorizontal = new WhizzEdit.Controls.SplitContainerEx();
			this.sourceDataPanel = new WhizzEdit.Components.Panels.SourceDataPanel();
			this.currentDataPanel = new WhizzEdit.Components.Panels.CurrentDataPanel();
			this.whizzStatusStrip = new WhizzEdit.Controls.WhizzStatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitContainerExVertical.Panel1.SuspendLayout();
			this.splitContainerExVertical.Panel2.SuspendLayout();
			this.splitContainerExVertical.SuspendLayout();
			this.splitContainerExHorizontal.Panel1.SuspendLayout();
			this.splitContainerExHorizontal.Panel2.SuspendLayout();
			this.splitContainerExHorizontal.SuspendLayout();
			this.whizzStatusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListNodes
			// 
			this.imageListNodes.Images.AddStrip(new System.Drawing.Bitmap(16 * 45, 16));
			this.imageListNodes.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListNodes.Images.SetKeyName(0, "Node");
			this.imageListNodes.Images.SetKeyName(1, "NodeCharacter");
			this.imageListNodes.Images.SetKeyName(2, "NodeContainer");
			this.imageListNodes.Images.SetKeyName(3, "NodeEffect");
			this.imageListNodes.Images.SetKeyName(4, "NodeEnemy");
			this.imageListNodes.Images.SetKeyName(5, "NodeFolder");
			this.imageListNodes.Images.SetKeyName(6, "NodeGroup");
			this.imageListNodes.Images.SetKeyName(7, "NodeGuild");
			this.imageListNodes.Images.SetKeyName(8, "NodeLector");
			this.imageListNodes.Images.SetKeyName(9, "NodeLink");
			this.imageListNodes.Images.SetKeyName(10, "NodeLocation");
			this.imageListNodes.Images.SetKeyName(11, "NodeObject");
			this.imageListNodes.Images.SetKeyName(12, "NodeParty");
			this.imageListNodes.Images.SetKeyName(13, "NodeQuest");
			this.imageListNodes.Images.SetKeyName(14, "NodeQuest.Auto");
			this.imageListNodes.Images.SetKeyName(15, "NodeQuest.Enabled");
			this.imageListNodes.Images.SetKeyName(16, "NodeQuestAction");
			this.imageListNodes.Images.SetKeyName(17, "NodeQuestReward");
			this.imageListNodes.Images.SetKeyName(18, "NodeQuestGiver");
			this.imageListNodes.Images.SetKeyName(19, "NodeQuestAOQ");
			this.imageListNodes.Images.SetKeyName(20, "NodeQuestFC");
			this.imageListNodes.Images.SetKeyName(21, "NodeRandomTalk");
			this.imageListNodes.Images.SetKeyName(22, "NodeText");
			this.imageListNodes.Images.SetKeyName(23, "NodeDialogText");
			this.imageListNodes.Images.SetKeyName(24, "NodeMapSign");
			this.imageListNodes.Images.SetKeyName(25, "NodeDialog");
			this.imageListNodes.Images.SetKeyName(26, "NodeQuestDialog");
			this.imageListNodes.Images.SetKeyName(27, "NodeQuestDialogText");
			this.imageListNodes.Images.SetKeyName(28, "NodeQuestText");
			this.imageListNodes.Images.SetKeyName(29, "NodeRandomTalkText");
			this.imageListNodes.Images.SetKeyName(30, "StateItemWarning");
			this.imageListNodes.Images.SetKeyName(31, "StateItemUnknown");
			this.imageListNodes.Images.SetKeyName(32, "StateItemNew");
			this.imageListNodes.Images.SetKeyName(33, "StateItemUpdated");
			this.imageListNodes.Images.SetKeyName(34, "StateItemUnchecked");
			this.imageListNodes.Images.SetKeyName(35, "StateItemChecked");
			this.imageListNodes.Images.SetKeyName(36, "StateItemLocked");
			this.imageListNodes.Images.SetKeyName(37, "StateItemError");
			this.imageListNodes.Images.SetKeyName(38, "NodeRumorsDialog");
			this.imageListNodes.Images.SetKeyName(39, "NodeRumorsDialogText");
			this.imageListNodes.Images.SetKeyName(40, "NodePrivateFolder");
			this.imageListNodes.Images.SetKeyName(41, "NodeSharedFolder");
			this.imageListNodes.Images.SetKeyName(42, "NodeSharedFolder.Locked");
			this.imageListNodes.Images.SetKeyName(43, "NodeMultiplayerMap");
			this.imageListNodes.Images.SetKeyName(44, "NodeMultiplayerHub");
			// 
			// splitContainerExVertical
			// 
			this.splitContainerExVertical.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerExVertical.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerExVertical.Location = new System.Drawing.Point(0, 0);
			this.splitContainerExVertical.Name = "splitContainerExVertical";
			// 
			// splitContainerExVertical.Panel1
			// 
			this.splitContainerExVertical.Panel1.Controls.Add(this.treeViewPanel);
			this.splitContainerExVertical.Panel1.Padding = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.splitContainerExVertical.Panel1MinSize = 200;
			// 
			// splitContainerExVertical.Panel2
			// 
			this.splitContainerExVertical.Panel2.Controls.Add(this.splitContainerExHorizontal);
			this.splitContainerExVertical.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 3, 3);
			this.splitContainerExVertical.Size = new System.Drawing.Size(792, 549);
			this.splitContainerExVertical.SplitterDistance = 250;
			this.splitContainerExVertical.SplitterWidth = 3;
			this.splitContainerExVertical.TabIndex = 1;
			this.splitContainerExVertical.TabStop = false;
			// 
			// treeViewPanel
			// 
			this.treeViewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewPanel.Location = new System.Drawing.Point(3, 3);
			this.treeViewPanel.Name = "treeViewPanel";
			this.treeViewPanel.NodeImages = imageListNodes;
			this.treeViewPanel.Size = new System.Drawing.Size(247, 543);
			this.treeViewPanel.TabIndex = 0;
			// 
			// splitContainerExHorizontal
			// 
			this.splitContainerExHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerExHorizontal.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerExHorizontal.Location = new System.Drawing.Point(0, 0);
			this.splitContainerExHorizontal.Name = "splitContainerExHorizontal";
			this.splitContainerExHorizontal.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerExHorizontal.Panel1
			// 
			this.splitContainerExHorizontal.Panel1.Controls.Add(this.sourceDataPanel);
			this.splitContainerExHorizontal.Panel1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.splitContainerExHorizontal.Panel1MinSize = 74;
			// 
			// splitContainerExHorizontal.Panel2
			// 
			this.splitContainerExHorizontal.Panel2.Controls.Add(this.currentDataPanel);
			this.splitContainerExHorizontal.Size = new System.Drawing.Size(536, 546);
			this.splitContainerExHorizontal.SplitterDistance = 114;
			this.splitContainerExHorizontal.SplitterWidth = 3;
			this.splitContainerExHorizontal.TabIndex = 0;
			this.splitContainerExHorizontal.TabStop = false;
			// 
			// sourceDataPanel
			// 
			this.sourceDataPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.sourceDataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sourceDataPanel.Location = new System.Drawing.Point(0, 3);
			this.sourceDataPanel.Name = "sourceDataPanel";
			this.sourceDataPanel.Size = new System.Drawing.Size(536, 111);
			this.sourceDataPanel.TabIndex = 0;
			this.sourceDataPanel.TabStop = false;
			// 
			// currentDataPanel
			// 
			this.currentDataPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.currentDataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.currentDataPanel.Location = new System.Drawing.Point(0, 0);
			this.currentDataPanel.Name = "currentDataPanel";
			this.currentDataPanel.Size = new System.Drawing.Size(536, 429);
			this.currentDataPanel.TabIndex = 0;
			// 
			// whizzStatusStrip
			// 
			this.whizzStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
			this.whizzStatusStrip.Location = new System.Drawing.Point(0, 549);
			this.whizzStatusStrip.Name = "whizzStatusStrip";
			this.whizzStatusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
			this.whizzStatusStrip.Size = new System.Drawing.Size(792, 22);
			this.whizzStatusStrip.TabIndex = 1;
			this.whizzStatusStrip.Text = "whizzStatusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(792, 571);
			this.Controls.Add(this.splitContainerExVertical);
			this.Controls.Add(this.whizzStatusStrip);
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "MainForm";
			this.Text = "WhizzEdit";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.splitContainerExVertical.Panel1.ResumeLayout(false);
			this.splitContainerExVertical.Panel2.ResumeLayout(false);
			this.splitContainerExVertical.ResumeLayout(false);
			this.splitContainerExHorizontal.Panel1.ResumeLayout(false);
			this.splitContainerExHorizontal.Panel2.ResumeLayout(false);
			this.splitContainerExHorizontal.ResumeLayout(false);
			this.whizzStatusStrip.ResumeLayout(false);
			this.whizzStatusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Builds one "Name: count" entry per TextState value that is zero or greater, so negative
		/// values never index STATS. Requires a MainForm to exist, because main_form is set only in
		/// the constructor.
		/// </summary>
		public static void UpdateStats()
		{
			string s = string.Empty;
			foreach( Data.Enums.TextState item in System.Enum.GetValues(typeof(Data.Enums.TextState)) )
				if( (int)item >= 0 )
					s += Misc.EnumToName(item) + ": " + Components.Panels.TreeViewPanel.STATS[(int)item] + "    ";
			main_form.toolStripStatusLabel1.Text = s;
		}
		#endregion

		public MainForm()
		{
			InitializeComponent();
			// The right side may not shrink below its width right after layout; with the designer
			// sizes that is 792 - 250 - 3 = 539, so the tree panel can only widen as the form
			// grows.
			splitContainerExVertical.Panel2MinSize = splitContainerExVertical.Panel2.Width;
			splitContainerExHorizontal.Panel2MinSize = 250;
			// Initialize data panels
			currentDataPanel.IndexTreeView = treeViewPanel.IndexTreeView;
			sourceDataPanel.IndexTreeView = treeViewPanel.IndexTreeView;
			treeViewPanel.LangSelectCurrent = currentDataPanel.LangSelect;
			treeViewPanel.LangSelectSource = sourceDataPanel.LangSelect;
			// Initialize form title
			if( Components.Panels.TreeViewPanel.TRANSLATOR )
				Text += " 1.95 - Translator";
			else if( Components.Panels.TreeViewPanel.MASTER )
				Text += " - Master";
			else
				Text += " - Client";
			// The title names the user only when it differs from the logged-in account name.
			if( WhizzEditMain.UserName != System.Environment.UserName )
				Text += " for " + WhizzEditMain.UserName;
			// Export
			main_form = this;
			if( WhizzEditMain.LoadFileName != null && WhizzEditMain.SaveFileName != null )
			{
				// Both names are taken from the starting directory before the load moves it
				// beside the index.
				string save_file_name = System.IO.Path.GetFullPath(WhizzEditMain.SaveFileName);
				treeViewPanel.IndexFileName = System.IO.Path.GetFullPath(WhizzEditMain.LoadFileName);
				treeViewPanel.toolbar_IndexFileLoad(null, null);
				treeViewPanel.MakeLocalizationPack();
				treeViewPanel.IndexFileName = save_file_name;
				// Save runs after IndexFileName is switched, so the loaded data is written to the
				// save name rather than over the loaded file.
				treeViewPanel.toolbar_IndexFileSave(null, null);
				Close();
			}
		}

		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// A load-and-save run has already saved and closes itself, so no prompt is shown.
			if( WhizzEditMain.LoadFileName != null && WhizzEditMain.SaveFileName != null )
				return;
			if( !treeViewPanel.toolbar.AllowSave )
				return;
			string fileName = treeViewPanel.IndexFileName;
			// Translators are asked about the language text file instead of the index; with no
			// such file there is nothing to prompt for.
			if( Components.Panels.TreeViewPanel.TRANSLATOR )
			{
				fileName = currentDataPanel.LangSelect.TextFileName;
				if( fileName == null || fileName == string.Empty )
					return;
				if( fileName.Contains(" ") )
					fileName = '"' + fileName + '"';
			}
			string text = "Save changes to " + fileName + " file?";
			System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show(text, "WhizzEdit",
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
			// Cancel keeps the form open; No closes without saving.
			if( dr == System.Windows.Forms.DialogResult.Cancel )
				e.Cancel = true;
			else if( dr == System.Windows.Forms.DialogResult.Yes )
				treeViewPanel.toolbar_IndexFileSave(null, null);
		}
	}
}
