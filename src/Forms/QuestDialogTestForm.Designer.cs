namespace WhizzEdit.Forms
{
	partial class QuestDialogTestForm
	{
		private System.ComponentModel.IContainer components = null;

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
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.buttonStart = new System.Windows.Forms.Button();
			this.enumComboBoxInputFlags = new WhizzEdit.Controls.EnumComboBox();
			this.nodeRefComboBoxQuestDialog = new WhizzEdit.Controls.NodeRefComboBox();
			this.buttonCheckAll = new System.Windows.Forms.Button();
			this.buttonCheckSounds = new System.Windows.Forms.Button();
			this.buttonX = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.SystemColors.Window;
			this.textBox1.Location = new System.Drawing.Point(12, 39);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(608, 309);
			this.textBox1.TabIndex = 0;
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(12, 354);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(608, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(12, 383);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(608, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "button2";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(12, 412);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(608, 23);
			this.button3.TabIndex = 3;
			this.button3.Text = "button3";
			this.button3.UseVisualStyleBackColor = true;
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(12, 441);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(608, 23);
			this.button4.TabIndex = 4;
			this.button4.Text = "button4";
			this.button4.UseVisualStyleBackColor = true;
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(12, 470);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(608, 23);
			this.button5.TabIndex = 5;
			this.button5.Text = "button5";
			this.button5.UseVisualStyleBackColor = true;
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(12, 499);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(608, 23);
			this.button6.TabIndex = 6;
			this.button6.Text = "button6";
			this.button6.UseVisualStyleBackColor = true;
			// 
			// buttonStart
			// 
			this.buttonStart.Location = new System.Drawing.Point(545, 10);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(75, 23);
			this.buttonStart.TabIndex = 9;
			this.buttonStart.Text = "Start";
			this.buttonStart.UseVisualStyleBackColor = true;
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// enumComboBoxInputFlags
			// 
			this.enumComboBoxInputFlags.DisplayMember = "Display";
			this.enumComboBoxInputFlags.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.enumComboBoxInputFlags.EnumType = null;
			this.enumComboBoxInputFlags.FormattingEnabled = true;
			this.enumComboBoxInputFlags.Location = new System.Drawing.Point(268, 12);
			this.enumComboBoxInputFlags.MaxDropDownItems = 32;
			this.enumComboBoxInputFlags.Name = "enumComboBoxInputFlags";
			this.enumComboBoxInputFlags.Size = new System.Drawing.Size(152, 21);
			this.enumComboBoxInputFlags.TabIndex = 8;
			this.enumComboBoxInputFlags.ValueMember = "Value";
			// 
			// nodeRefComboBoxQuestDialog
			// 
			this.nodeRefComboBoxQuestDialog.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.nodeRefComboBoxQuestDialog.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.nodeRefComboBoxQuestDialog.DataSource = null;
			this.nodeRefComboBoxQuestDialog.DisplayMember = "DisplayName";
			this.nodeRefComboBoxQuestDialog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.nodeRefComboBoxQuestDialog.FormattingEnabled = true;
			this.nodeRefComboBoxQuestDialog.Location = new System.Drawing.Point(12, 12);
			this.nodeRefComboBoxQuestDialog.MaxDropDownItems = 32;
			this.nodeRefComboBoxQuestDialog.Name = "nodeRefComboBoxQuestDialog";
			this.nodeRefComboBoxQuestDialog.Size = new System.Drawing.Size(250, 21);
			this.nodeRefComboBoxQuestDialog.TabIndex = 7;
			this.nodeRefComboBoxQuestDialog.ValueMember = "Ref";
			// 
			// buttonCheckAll
			// 
			this.buttonCheckAll.Location = new System.Drawing.Point(464, 10);
			this.buttonCheckAll.Name = "buttonCheckAll";
			this.buttonCheckAll.Size = new System.Drawing.Size(75, 23);
			this.buttonCheckAll.TabIndex = 10;
			this.buttonCheckAll.Text = "Check All";
			this.buttonCheckAll.UseVisualStyleBackColor = true;
			this.buttonCheckAll.Click += new System.EventHandler(this.buttonCheckAll_Click);
			// 
			// buttonCheckSounds
			// 
			this.buttonCheckSounds.Location = new System.Drawing.Point(520, 39);
			this.buttonCheckSounds.Name = "buttonCheckSounds";
			this.buttonCheckSounds.Size = new System.Drawing.Size(100, 23);
			this.buttonCheckSounds.TabIndex = 10;
			this.buttonCheckSounds.Text = "Check Sounds";
			this.buttonCheckSounds.UseVisualStyleBackColor = true;
			this.buttonCheckSounds.Visible = false;
			this.buttonCheckSounds.Click += new System.EventHandler(this.buttonCheckSounds_Click);
			// 
			// buttonX
			// 
			this.buttonX.Location = new System.Drawing.Point(596, 68);
			this.buttonX.Name = "buttonX";
			this.buttonX.Size = new System.Drawing.Size(24, 23);
			this.buttonX.TabIndex = 11;
			this.buttonX.Text = "X";
			this.buttonX.UseVisualStyleBackColor = true;
			this.buttonX.Visible = false;
			this.buttonX.Click += new System.EventHandler(this.buttonX_Click);
			// 
			// QuestDialogTestForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(632, 531);
			this.Controls.Add(this.buttonX);
			this.Controls.Add(this.buttonCheckSounds);
			this.Controls.Add(this.buttonCheckAll);
			this.Controls.Add(this.buttonStart);
			this.Controls.Add(this.enumComboBoxInputFlags);
			this.Controls.Add(this.nodeRefComboBoxQuestDialog);
			this.Controls.Add(this.button6);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "QuestDialogTestForm";
			this.Text = "Quest Dialog Test";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button6;
		private Controls.NodeRefComboBox nodeRefComboBoxQuestDialog;
		private Controls.EnumComboBox enumComboBoxInputFlags;
		private System.Windows.Forms.Button buttonStart;
		private System.Windows.Forms.Button buttonCheckAll;
		private System.Windows.Forms.Button buttonCheckSounds;
		private System.Windows.Forms.Button buttonX;
	}
}
