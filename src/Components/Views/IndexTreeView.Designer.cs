namespace WhizzEdit.Components.Views
{
	partial class IndexTreeView
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      WhizzEdit.Data.Interface.TranslatesMap translatesMap1 = new WhizzEdit.Data.Interface.TranslatesMap(true);
      this.contextTreeNode = new System.Windows.Forms.ContextMenu();
      this.menuTreeNodeCut = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeCopy = new System.Windows.Forms.MenuItem();
      this.menuTreeNodePaste = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeS1 = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeDelete = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeRename = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeS2 = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNew = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewFolder = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewGroup = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewS1 = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewDialog = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewQuest = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewRandomTalk = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewRumorsDialog = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewS2 = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewCharacter = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewGuild = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewLocation = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewObject = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewText = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewS3 = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewContainer = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewEffect = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewEnemy = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewLector = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewMapSign = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewParty = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeS3 = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeProperties = new System.Windows.Forms.MenuItem();
      this.tree = new WhizzEdit.Data.Interface.TreeRootNode();
      this.menuTreeNodeNewMultiplayerMap = new System.Windows.Forms.MenuItem();
      this.menuTreeNodeNewMultiplayerHub = new System.Windows.Forms.MenuItem();
      this.SuspendLayout();
      // 
      // contextTreeNode
      // 
      this.contextTreeNode.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuTreeNodeCut,
            this.menuTreeNodeCopy,
            this.menuTreeNodePaste,
            this.menuTreeNodeS1,
            this.menuTreeNodeDelete,
            this.menuTreeNodeRename,
            this.menuTreeNodeS2,
            this.menuTreeNodeNew,
            this.menuTreeNodeS3,
            this.menuTreeNodeProperties});
      // 
      // menuTreeNodeCut
      // 
      this.menuTreeNodeCut.Index = 0;
      this.menuTreeNodeCut.Text = "Cut";
      this.menuTreeNodeCut.Click += new System.EventHandler(this.menuTreeNodeCut_Click);
      // 
      // menuTreeNodeCopy
      // 
      this.menuTreeNodeCopy.Index = 1;
      this.menuTreeNodeCopy.Text = "Copy";
      this.menuTreeNodeCopy.Click += new System.EventHandler(this.menuTreeNodeCopy_Click);
      // 
      // menuTreeNodePaste
      // 
      this.menuTreeNodePaste.Index = 2;
      this.menuTreeNodePaste.Text = "Paste";
      this.menuTreeNodePaste.Click += new System.EventHandler(this.menuTreeNodePaste_Click);
      // 
      // menuTreeNodeS1
      // 
      this.menuTreeNodeS1.Index = 3;
      this.menuTreeNodeS1.Text = "-";
      // 
      // menuTreeNodeDelete
      // 
      this.menuTreeNodeDelete.Index = 4;
      this.menuTreeNodeDelete.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
      this.menuTreeNodeDelete.Text = "Delete";
      this.menuTreeNodeDelete.Click += new System.EventHandler(this.menuTreeNodeDelete_Click);
      // 
      // menuTreeNodeRename
      // 
      this.menuTreeNodeRename.Index = 5;
      this.menuTreeNodeRename.Shortcut = System.Windows.Forms.Shortcut.F2;
      this.menuTreeNodeRename.Text = "Rename";
      this.menuTreeNodeRename.Click += new System.EventHandler(this.menuTreeNodeRename_Click);
      // 
      // menuTreeNodeS2
      // 
      this.menuTreeNodeS2.Index = 6;
      this.menuTreeNodeS2.Text = "-";
      // 
      // menuTreeNodeNew
      // 
      this.menuTreeNodeNew.Index = 7;
      this.menuTreeNodeNew.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuTreeNodeNewFolder,
            this.menuTreeNodeNewGroup,
            this.menuTreeNodeNewS1,
            this.menuTreeNodeNewDialog,
            this.menuTreeNodeNewQuest,
            this.menuTreeNodeNewRandomTalk,
            this.menuTreeNodeNewRumorsDialog,
            this.menuTreeNodeNewS2,
            this.menuTreeNodeNewCharacter,
            this.menuTreeNodeNewGuild,
            this.menuTreeNodeNewLocation,
            this.menuTreeNodeNewMultiplayerHub,
            this.menuTreeNodeNewMultiplayerMap,
            this.menuTreeNodeNewObject,
            this.menuTreeNodeNewText,
            this.menuTreeNodeNewS3,
            this.menuTreeNodeNewContainer,
            this.menuTreeNodeNewEffect,
            this.menuTreeNodeNewEnemy,
            this.menuTreeNodeNewLector,
            this.menuTreeNodeNewMapSign,
            this.menuTreeNodeNewParty});
      this.menuTreeNodeNew.Text = "New";
      // 
      // menuTreeNodeNewFolder
      // 
      this.menuTreeNodeNewFolder.Index = 0;
      this.menuTreeNodeNewFolder.Tag = "Folder";
      this.menuTreeNodeNewFolder.Text = "Folder";
      this.menuTreeNodeNewFolder.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewGroup
      // 
      this.menuTreeNodeNewGroup.Index = 1;
      this.menuTreeNodeNewGroup.Tag = "Group";
      this.menuTreeNodeNewGroup.Text = "Group";
      this.menuTreeNodeNewGroup.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewS1
      // 
      this.menuTreeNodeNewS1.Index = 2;
      this.menuTreeNodeNewS1.Text = "-";
      // 
      // menuTreeNodeNewDialog
      // 
      this.menuTreeNodeNewDialog.Index = 3;
      this.menuTreeNodeNewDialog.Tag = "Dialog";
      this.menuTreeNodeNewDialog.Text = "Dialog";
      this.menuTreeNodeNewDialog.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewQuest
      // 
      this.menuTreeNodeNewQuest.Index = 4;
      this.menuTreeNodeNewQuest.Tag = "Quest";
      this.menuTreeNodeNewQuest.Text = "Quest";
      this.menuTreeNodeNewQuest.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewRandomTalk
      // 
      this.menuTreeNodeNewRandomTalk.Index = 5;
      this.menuTreeNodeNewRandomTalk.Tag = "RandomTalk";
      this.menuTreeNodeNewRandomTalk.Text = "Random Talk";
      this.menuTreeNodeNewRandomTalk.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewRumorsDialog
      // 
      this.menuTreeNodeNewRumorsDialog.Index = 6;
      this.menuTreeNodeNewRumorsDialog.Tag = "RumorsDialog";
      this.menuTreeNodeNewRumorsDialog.Text = "Rumors Dialog";
      this.menuTreeNodeNewRumorsDialog.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewS2
      // 
      this.menuTreeNodeNewS2.Index = 7;
      this.menuTreeNodeNewS2.Text = "-";
      // 
      // menuTreeNodeNewCharacter
      // 
      this.menuTreeNodeNewCharacter.Index = 8;
      this.menuTreeNodeNewCharacter.Tag = "Character";
      this.menuTreeNodeNewCharacter.Text = "Character";
      this.menuTreeNodeNewCharacter.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewGuild
      // 
      this.menuTreeNodeNewGuild.Index = 9;
      this.menuTreeNodeNewGuild.Tag = "Guild";
      this.menuTreeNodeNewGuild.Text = "Guild";
      this.menuTreeNodeNewGuild.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewLocation
      // 
      this.menuTreeNodeNewLocation.Index = 10;
      this.menuTreeNodeNewLocation.Tag = "Location";
      this.menuTreeNodeNewLocation.Text = "Location";
      this.menuTreeNodeNewLocation.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewObject
      // 
      this.menuTreeNodeNewObject.Index = 13;
      this.menuTreeNodeNewObject.Tag = "Object";
      this.menuTreeNodeNewObject.Text = "Object";
      this.menuTreeNodeNewObject.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewText
      // 
      this.menuTreeNodeNewText.Index = 14;
      this.menuTreeNodeNewText.Tag = "Text";
      this.menuTreeNodeNewText.Text = "Text";
      this.menuTreeNodeNewText.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewS3
      // 
      this.menuTreeNodeNewS3.Index = 15;
      this.menuTreeNodeNewS3.Text = "-";
      // 
      // menuTreeNodeNewContainer
      // 
      this.menuTreeNodeNewContainer.Index = 16;
      this.menuTreeNodeNewContainer.Tag = "Container";
      this.menuTreeNodeNewContainer.Text = "Container";
      this.menuTreeNodeNewContainer.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewEffect
      // 
      this.menuTreeNodeNewEffect.Index = 17;
      this.menuTreeNodeNewEffect.Tag = "Effect";
      this.menuTreeNodeNewEffect.Text = "Effect";
      this.menuTreeNodeNewEffect.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewEnemy
      // 
      this.menuTreeNodeNewEnemy.Index = 18;
      this.menuTreeNodeNewEnemy.Tag = "Enemy";
      this.menuTreeNodeNewEnemy.Text = "Enemy";
      this.menuTreeNodeNewEnemy.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewLector
      // 
      this.menuTreeNodeNewLector.Index = 19;
      this.menuTreeNodeNewLector.Tag = "Lector";
      this.menuTreeNodeNewLector.Text = "Lector";
      this.menuTreeNodeNewLector.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewMapSign
      // 
      this.menuTreeNodeNewMapSign.Index = 20;
      this.menuTreeNodeNewMapSign.Tag = "MapSign";
      this.menuTreeNodeNewMapSign.Text = "Map Sign";
      this.menuTreeNodeNewMapSign.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewParty
      // 
      this.menuTreeNodeNewParty.Index = 21;
      this.menuTreeNodeNewParty.Tag = "Party";
      this.menuTreeNodeNewParty.Text = "Party";
      this.menuTreeNodeNewParty.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeS3
      // 
      this.menuTreeNodeS3.Index = 8;
      this.menuTreeNodeS3.Text = "-";
      // 
      // menuTreeNodeProperties
      // 
      this.menuTreeNodeProperties.Index = 9;
      this.menuTreeNodeProperties.Text = "Properties";
      // 
      // tree
      // 
      this.tree.AllowDrop = true;
      this.tree.BackColor = System.Drawing.Color.WhiteSmoke;
      this.tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tree.HideSelection = false;
      this.tree.Label = "tree";
      this.tree.LabelEdit = true;
      this.tree.Location = new System.Drawing.Point(0, 0);
      this.tree.Name = "tree";
      this.tree.Size = new System.Drawing.Size(200, 0);
      this.tree.TabIndex = 0;
      this.tree.TranslatesMap = translatesMap1;
      this.tree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_BeforeExpand);
      this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
      this.tree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tree_KeyDown);
      // 
      // menuTreeNodeNewMultiplayerMap
      // 
      this.menuTreeNodeNewMultiplayerMap.Index = 12;
      this.menuTreeNodeNewMultiplayerMap.Tag = "MultiplayerMap";
      this.menuTreeNodeNewMultiplayerMap.Text = "Multiplayer Map";
      this.menuTreeNodeNewMultiplayerMap.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // menuTreeNodeNewMultiplayerHub
      // 
      this.menuTreeNodeNewMultiplayerHub.Index = 11;
      this.menuTreeNodeNewMultiplayerHub.Tag = "MultiplayerHub";
      this.menuTreeNodeNewMultiplayerHub.Text = "Multiplayer Hub";
      this.menuTreeNodeNewMultiplayerHub.Click += new System.EventHandler(this.menuTreeNodeNew_Click);
      // 
      // IndexTreeView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tree);
      this.Name = "IndexTreeView";
      this.Size = new System.Drawing.Size(200, 0);
      this.ResumeLayout(false);

		}

		#endregion
		internal WhizzEdit.Data.Interface.TreeRootNode tree;
		private System.Windows.Forms.ContextMenu contextTreeNode;
		private System.Windows.Forms.MenuItem menuTreeNodeCut;
		private System.Windows.Forms.MenuItem menuTreeNodeCopy;
		private System.Windows.Forms.MenuItem menuTreeNodePaste;
		private System.Windows.Forms.MenuItem menuTreeNodeS1;
		private System.Windows.Forms.MenuItem menuTreeNodeDelete;
		private System.Windows.Forms.MenuItem menuTreeNodeRename;
		private System.Windows.Forms.MenuItem menuTreeNodeS2;
		private System.Windows.Forms.MenuItem menuTreeNodeNew;
		private System.Windows.Forms.MenuItem menuTreeNodeNewFolder;
		private System.Windows.Forms.MenuItem menuTreeNodeNewGroup;
		private System.Windows.Forms.MenuItem menuTreeNodeNewS1;
		private System.Windows.Forms.MenuItem menuTreeNodeNewQuest;
		private System.Windows.Forms.MenuItem menuTreeNodeNewRandomTalk;
		private System.Windows.Forms.MenuItem menuTreeNodeNewCharacter;
		private System.Windows.Forms.MenuItem menuTreeNodeNewObject;
		private System.Windows.Forms.MenuItem menuTreeNodeNewParty;
		private System.Windows.Forms.MenuItem menuTreeNodeNewGuild;
		private System.Windows.Forms.MenuItem menuTreeNodeS3;
		private System.Windows.Forms.MenuItem menuTreeNodeProperties;
		private System.Windows.Forms.MenuItem menuTreeNodeNewDialog;
		private System.Windows.Forms.MenuItem menuTreeNodeNewS2;
		private System.Windows.Forms.MenuItem menuTreeNodeNewContainer;
		private System.Windows.Forms.MenuItem menuTreeNodeNewEffect;
		private System.Windows.Forms.MenuItem menuTreeNodeNewEnemy;
		private System.Windows.Forms.MenuItem menuTreeNodeNewLector;
		private System.Windows.Forms.MenuItem menuTreeNodeNewLocation;
		private System.Windows.Forms.MenuItem menuTreeNodeNewText;
		private System.Windows.Forms.MenuItem menuTreeNodeNewS3;
		private System.Windows.Forms.MenuItem menuTreeNodeNewMapSign;
		private System.Windows.Forms.MenuItem menuTreeNodeNewRumorsDialog;
    private System.Windows.Forms.MenuItem menuTreeNodeNewMultiplayerMap;
    private System.Windows.Forms.MenuItem menuTreeNodeNewMultiplayerHub;
	}
}
