/*
 * A toolbar user control that holds Load, Save and Tools buttons for an index file and a Tools
 * menu of compile and helper commands. Load and Save go through file dialogs whose FileOk handlers
 * set IndexFileName, which keeps both dialogs on one path, and then raise IndexFileLoad or
 * IndexFileSave. A subscriber to those events can call OpenIndexFileForRead or
 * OpenIndexFileForWrite to get a stream on the chosen file. Each menu command looks for a
 * TreeViewPanel two parents up, then calls one of its methods or opens a form bound to its
 * IndexTreeView. The static TreeViewPanel flags TRANSLATOR and MASTER decide which commands are
 * enabled and whether Save asks for a path.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WhizzEdit.Forms;
using WhizzEdit.Components.Panels;

namespace WhizzEdit.Components.Toolbars
{
	/// <summary>
	/// Summary description for TreeViewToolbar.
	/// </summary>
	public class TreeViewToolbar : UserControl
	{
		private System.Windows.Forms.Button buttonLoad;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonMore;
		private System.Windows.Forms.OpenFileDialog openIndexFileDialog;
		private System.Windows.Forms.SaveFileDialog saveIndexFileDialog;
		private System.Windows.Forms.ContextMenu contextMenuMore;
		private System.Windows.Forms.MenuItem menuItemFullCompile;
		private System.Windows.Forms.MenuItem menuItemMakeLocalizationPack;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItemSpelling;
		private System.Windows.Forms.MenuItem menuItemSpellingDisabled;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItemCompileLanguage;
		private System.Windows.Forms.MenuItem menuItemCompileGameData;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItemQuestDialogTest;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItemShowMap;
		private System.Windows.Forms.MenuItem menuItemQuestDialogHelper;
		private System.Windows.Forms.MenuItem menuItemGameDataTest;
		private System.Windows.Forms.MenuItem menuItemQuestLogSummary;
		private System.Windows.Forms.MenuItem menuItemPrintRecordings;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemGenerateIndexCheckList;
        private System.Windows.Forms.MenuItem menuItem2;
		private System.ComponentModel.IContainer components;


		/// <summary>
		/// The getter reads only the open dialog. The setter also sets the process's current
		/// directory, so the value needs a directory part: "dir\\game.idx" sets it to "dir".
		/// </summary>
		internal string IndexFileName
		{
			get { return this.openIndexFileDialog.FileName; }
			set {
				openIndexFileDialog.FileName = value;
				saveIndexFileDialog.FileName = value;
				System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(value));
			}
		}


		public TreeViewToolbar()
		{
			InitializeComponent();
			
			// preinit spelling engine
			SpellingEngine.Initialize(this.menuItemSpelling);
			
			// Save stays off until the host sets AllowSave to true.
			this.buttonSave.Enabled = false;

			// Translator mode disables every game-data, map, pack and check-list action, and the full
			// compile, which takes the language from the index; Compile Language stays.
			if(TreeViewPanel.TRANSLATOR)
			{
				menuItemFullCompile.Enabled = false;
				menuItemCompileGameData.Enabled = false;
				menuItemShowMap.Enabled = false;
				menuItemGameDataTest.Enabled = false;
				menuItemMakeLocalizationPack.Enabled = false;
				menuItemGenerateIndexCheckList.Enabled = false;
			}
		}


		// Kept apart from the button, which Mono reads as disabled while a modal dialog (the Save
		// dialog itself) is open over the form.
		private bool allow_save;

		/// <summary>
		/// The getter returns the field, not buttonSave.Enabled, so it reads the same while a
		/// dialog is open.
		/// </summary>
		public bool AllowSave
		{
			get { return this.allow_save; }
			set { this.allow_save = value; this.buttonSave.Enabled = value; }
		}


		/// <summary>
		/// Opens the file last chosen in the load dialog for reading. The caller owns the stream
		/// and must close it. It is meant to be called from an IndexFileLoad handler, after the
		/// name has been set.
		/// </summary>
		internal System.IO.Stream OpenIndexFileForRead()
		{
			return this.openIndexFileDialog.OpenFile();
		}


		/// <summary>
		/// The save dialog's OpenFile creates the file or truncates an existing one. The caller
		/// owns and closes the stream.
		/// </summary>
		internal System.IO.Stream OpenIndexFileForWrite()
		{
			return this.saveIndexFileDialog.OpenFile();
		}


		#region Event Handlers and Methods
		public event EventHandler IndexFileLoad;
		public event EventHandler IndexFileSave;


		/// <summary>
		/// With no subscribers, loading only moves the file name and the current directory.
		/// </summary>
		protected void OnIndexFileLoad()
		{
			if(IndexFileLoad != null)
				IndexFileLoad(this, new EventArgs());
		}


		protected void OnIndexFileSave()
		{
			if(IndexFileSave != null)
				IndexFileSave(this, new EventArgs());
		}


		private void buttonLoad_Click(object sender, System.EventArgs e)
		{
			this.openIndexFileDialog.ShowDialog();
		}


		/// <summary>
		/// Outside MASTER mode no dialog is shown, and the save goes to the last loaded or saved
		/// name. The handler ignores its null arguments.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			if(TreeViewPanel.MASTER)
				this.saveIndexFileDialog.ShowDialog();
			else
				saveIndexFileDialog_FileOk(null, null);
		}


		private void openIndexFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Loading points the save dialog at the same file, so the next save overwrites the
			// loaded index, and moves the current directory beside it for the side files.
			this.IndexFileName = this.openIndexFileDialog.FileName;
			this.OnIndexFileLoad();
		}


		/// <summary>
		/// When the dialog is used, this runs while the dialog is still open, so the subscribers
		/// write the file before it closes. "Done!" is shown even if no subscriber is attached.
		/// </summary>
		private void saveIndexFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.IndexFileName = this.saveIndexFileDialog.FileName;
			this.OnIndexFileSave();

			MessageBox.Show("Done!", "WhizzEdit");
		}


		private void buttonMore_Click(object sender, System.EventArgs e)
		{
			// The point is in toolbar coordinates, which puts the menu just below the Tools
			// button.
			this.contextMenuMore.Show(this, new Point(this.buttonMore.Left, this.buttonMore.Bottom));
		}


		private void menuItemQuestDialogTest_Click(object sender, System.EventArgs e)
		{
			// The toolbar is expected to sit two levels below a TreeViewPanel. In any other layout
			// the command silently does nothing.
			TreeViewPanel panel = this.Parent.Parent as TreeViewPanel;
			if(panel == null) return;

			QuestDialogTestForm form = new QuestDialogTestForm();
			form.IndexTreeView = panel.IndexTreeView;
			// The form is shown modeless and shares the panel's live tree view. It is not a copy.
			form.Show();
		}


		private void menuItemShowMap_Click(object sender, System.EventArgs e)
		{
			TreeViewPanel panel = this.Parent.Parent as TreeViewPanel;
			if(panel == null) return;

			RealMapForm form = new RealMapForm();
			form.IndexTreeView = panel.IndexTreeView;
			form.Show();
		}


		private void menuItemQuestDialogHelper_Click(object sender, System.EventArgs e)
		{
			TreeViewPanel panel = this.Parent.Parent as TreeViewPanel;
			if(panel == null) return;

			QuestDialogHelperForm form = new QuestDialogHelperForm();
			form.IndexTreeView = panel.IndexTreeView;
			form.Show();
		}


		private void menuItemGameDataTest_Click(object sender, System.EventArgs e)
		{
			TreeViewPanel panel = this.Parent.Parent as TreeViewPanel;
			if(panel == null) return;

			GameDataTestForm form = new GameDataTestForm();
			form.IndexTreeView = panel.IndexTreeView;
			form.Show();
		}


		private void menuItemQuestLogSummary_Click(object sender, System.EventArgs e)
		{
			TreeViewPanel panel = this.Parent.Parent as TreeViewPanel;
			if(panel == null) return;

			QuestLogSummaryForm form = new QuestLogSummaryForm();
			form.IndexTreeView = panel.IndexTreeView;
			form.Show();
		}


		private void menuItemFullCompile_Click(object sender, System.EventArgs e)
		{
			TreeViewPanel panel = this.Parent.Parent as TreeViewPanel;
			if(panel == null) return;

			// The language is always compiled, with false here where Compile Language passes true.
			// Game data is then compiled only outside translator mode.
			panel.CompileLanguage(false);

			if(!TreeViewPanel.TRANSLATOR)
				panel.Compile();

			MessageBox.Show("Done!", "WhizzEdit");
		}


		private void menuItemPrintRecordings_Click(object sender, System.EventArgs e)
		{
			TreeViewPanel panel = this.Parent.Parent as TreeViewPanel;
			if(panel == null) return;

			RecordingsPrintForm form = new RecordingsPrintForm();
			form.IndexTreeView = panel.IndexTreeView;
			form.Show();
		}


		private void menuItemCompileLanguage_Click(object sender, System.EventArgs e)
		{
			TreeViewPanel panel = this.Parent.Parent as TreeViewPanel;
			if(panel == null) return;

			// The only compile left enabled in translator mode.
			panel.CompileLanguage(true);

			MessageBox.Show("Done!", "WhizzEdit");
		}


		private void menuItemCompileGameData_Click(object sender, System.EventArgs e)
		{
			TreeViewPanel panel = this.Parent.Parent as TreeViewPanel;
			if(panel == null) return;

			panel.Compile();

			MessageBox.Show("Done!", "WhizzEdit");
		}


		private void menuItemMakeLocalizationPack_Click(object sender, System.EventArgs e)
		{
			TreeViewPanel panel = this.Parent.Parent as TreeViewPanel;
			if(panel == null) return;

			// Unlike the compile commands, this shows no "Done!" message.
			panel.MakeLocalizationPack();
		}


		private void menuItemGenerateIndexCheckList_Click(object sender, System.EventArgs e)
		{
			TreeViewPanel panel = this.Parent.Parent as TreeViewPanel;
			if(panel == null) return;

			panel.GenerateIndexCheckList();

			MessageBox.Show("Done!", "WhizzEdit");
		}


		private void menuItemExportTXUtoTXT_Click(object sender, System.EventArgs e)
		{
			TreeViewPanel panel = this.Parent.Parent as TreeViewPanel;
			if(panel == null) return;

			// Uses the same two fixed paths as the import handler below.
			panel.exportTXU("d:\\ids.txt", "d:\\translates.txt");
		}


		private void menuItemImportTXUfromTXT_Click(object sender, System.EventArgs e)
		{
			TreeViewPanel panel = this.Parent.Parent as TreeViewPanel;
			if(panel == null) return;

			panel.importTXU("d:\\ids.txt", "d:\\translates.txt");
		}

        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            TreeViewPanel panel = this.Parent.Parent as TreeViewPanel;
            if (panel == null) return;

            // Handler for the "MultiLang" menu entry.
            panel.CreateMultiLangForm();
        }
		#endregion
		
		
		#region Designer generated code
		/// <summary>
		/// Disposes the designer's component container, then the base control and its child
		/// buttons.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		

		/// <summary>
		/// The designer builds the controls here. Each menu item's Index sets its place in the
		/// Tools menu, and "-" items are separators. Quest Log Summary, Import Translates and Help
		/// start disabled, and the constructor may disable more.
		/// </summary>
		private void InitializeComponent()
		{
            this.buttonLoad = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonMore = new System.Windows.Forms.Button();
            this.openIndexFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveIndexFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.contextMenuMore = new System.Windows.Forms.ContextMenu();
            this.menuItemFullCompile = new System.Windows.Forms.MenuItem();
            this.menuItemCompileLanguage = new System.Windows.Forms.MenuItem();
            this.menuItemCompileGameData = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemGenerateIndexCheckList = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItemShowMap = new System.Windows.Forms.MenuItem();
            this.menuItemGameDataTest = new System.Windows.Forms.MenuItem();
            this.menuItemQuestDialogTest = new System.Windows.Forms.MenuItem();
            this.menuItemQuestDialogHelper = new System.Windows.Forms.MenuItem();
            this.menuItemQuestLogSummary = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItemPrintRecordings = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItemMakeLocalizationPack = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemSpelling = new System.Windows.Forms.MenuItem();
            this.menuItemSpellingDisabled = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // buttonLoad
            // 
            this.buttonLoad.Location = new System.Drawing.Point(3, -4);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonLoad.TabIndex = 4;
            this.buttonLoad.Text = "&Load...";
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(80, -4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "&Save...";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonMore
            // 
            this.buttonMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMore.Location = new System.Drawing.Point(172, -4);
            this.buttonMore.Name = "buttonMore";
            this.buttonMore.Size = new System.Drawing.Size(75, 23);
            this.buttonMore.TabIndex = 2;
            this.buttonMore.Text = "&Tools ->";
            this.buttonMore.UseVisualStyleBackColor = true;
            this.buttonMore.Click += new System.EventHandler(this.buttonMore_Click);
            // 
            // openIndexFileDialog
            // 
            this.openIndexFileDialog.DefaultExt = "idx";
            this.openIndexFileDialog.Filter = "WhizzEdit Index (*.idx)|*.idx";
            this.openIndexFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openIndexFileDialog_FileOk);
            // 
            // saveIndexFileDialog
            // 
            this.saveIndexFileDialog.DefaultExt = "idx";
            this.saveIndexFileDialog.Filter = "WhizzEdit Index (*.idx)|*.idx";
            this.saveIndexFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveIndexFileDialog_FileOk);
            // 
            // contextMenuMore
            // 
            this.contextMenuMore.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFullCompile,
            this.menuItemCompileLanguage,
            this.menuItemCompileGameData,
            this.menuItem1,
            this.menuItemGenerateIndexCheckList,
            this.menuItem10,
            this.menuItemShowMap,
            this.menuItemGameDataTest,
            this.menuItemQuestDialogTest,
            this.menuItemQuestDialogHelper,
            this.menuItemQuestLogSummary,
            this.menuItem5,
            this.menuItemPrintRecordings,
            this.menuItem4,
            this.menuItemMakeLocalizationPack,
            this.menuItem11,
            this.menuItem3,
            this.menuItemSpelling,
            this.menuItem6,
            this.menuItem7,
            this.menuItem2});
            // 
            // menuItemFullCompile
            // 
            this.menuItemFullCompile.Index = 0;
            this.menuItemFullCompile.Text = "Full &Compile (QTX + LAN from IDX)";
            this.menuItemFullCompile.Click += new System.EventHandler(this.menuItemFullCompile_Click);
            // 
            // menuItemCompileLanguage
            // 
            this.menuItemCompileLanguage.Index = 1;
            this.menuItemCompileLanguage.Text = "Compile &Language (LAN from TXU)";
            this.menuItemCompileLanguage.Click += new System.EventHandler(this.menuItemCompileLanguage_Click);
            // 
            // menuItemCompileGameData
            // 
            this.menuItemCompileGameData.Index = 2;
            this.menuItemCompileGameData.Text = "Compile &Game Data (QTX)";
            this.menuItemCompileGameData.Click += new System.EventHandler(this.menuItemCompileGameData_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 3;
            this.menuItem1.Text = "-";
            // 
            // menuItemGenerateIndexCheckList
            // 
            this.menuItemGenerateIndexCheckList.Index = 4;
            this.menuItemGenerateIndexCheckList.Text = "Genarate Index Check List (LST)";
            this.menuItemGenerateIndexCheckList.Click += new System.EventHandler(this.menuItemGenerateIndexCheckList_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 5;
            this.menuItem10.Text = "-";
            // 
            // menuItemShowMap
            // 
            this.menuItemShowMap.Index = 6;
            this.menuItemShowMap.Text = "Show Map...";
            this.menuItemShowMap.Click += new System.EventHandler(this.menuItemShowMap_Click);
            // 
            // menuItemGameDataTest
            // 
            this.menuItemGameDataTest.Index = 7;
            this.menuItemGameDataTest.Text = "Game Data Test...";
            this.menuItemGameDataTest.Click += new System.EventHandler(this.menuItemGameDataTest_Click);
            // 
            // menuItemQuestDialogTest
            // 
            this.menuItemQuestDialogTest.Index = 8;
            this.menuItemQuestDialogTest.Text = "&Quest Dialog Test...";
            this.menuItemQuestDialogTest.Click += new System.EventHandler(this.menuItemQuestDialogTest_Click);
            // 
            // menuItemQuestDialogHelper
            // 
            this.menuItemQuestDialogHelper.Index = 9;
            this.menuItemQuestDialogHelper.Text = "Quest Dialog Helper...";
            this.menuItemQuestDialogHelper.Click += new System.EventHandler(this.menuItemQuestDialogHelper_Click);
            // 
            // menuItemQuestLogSummary
            // 
            this.menuItemQuestLogSummary.Enabled = false;
            this.menuItemQuestLogSummary.Index = 10;
            this.menuItemQuestLogSummary.Text = "Quest Log Summary...";
            this.menuItemQuestLogSummary.Click += new System.EventHandler(this.menuItemQuestLogSummary_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 11;
            this.menuItem5.Text = "-";
            // 
            // menuItemPrintRecordings
            // 
            this.menuItemPrintRecordings.Index = 12;
            this.menuItemPrintRecordings.Text = "Print / Check Recorgings...";
            this.menuItemPrintRecordings.Click += new System.EventHandler(this.menuItemPrintRecordings_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 13;
            this.menuItem4.Text = "-";
            // 
            // menuItemMakeLocalizationPack
            // 
            this.menuItemMakeLocalizationPack.Index = 14;
            this.menuItemMakeLocalizationPack.Text = "&Make Localization Pack...";
            this.menuItemMakeLocalizationPack.Click += new System.EventHandler(this.menuItemMakeLocalizationPack_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Enabled = false;
            this.menuItem11.Index = 15;
            this.menuItem11.Text = "&Import Translates...";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 16;
            this.menuItem3.Text = "-";
            // 
            // menuItemSpelling
            // 
            this.menuItemSpelling.Index = 17;
            this.menuItemSpelling.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSpellingDisabled});
            this.menuItemSpelling.Text = "&Spelling";
            // 
            // menuItemSpellingDisabled
            // 
            this.menuItemSpellingDisabled.Index = 0;
            this.menuItemSpellingDisabled.RadioCheck = true;
            this.menuItemSpellingDisabled.Text = "Disabled";
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 18;
            this.menuItem6.Text = "-";
            // 
            // menuItem7
            // 
            this.menuItem7.Enabled = false;
            this.menuItem7.Index = 19;
            this.menuItem7.Text = "&Help";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 20;
            this.menuItem2.Text = "MultiLang";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // TreeViewToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonMore);
            this.Name = "TreeViewToolbar";
            this.Size = new System.Drawing.Size(250, 27);
            this.ResumeLayout(false);
        }
		#endregion
    }
}
