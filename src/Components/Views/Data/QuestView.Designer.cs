namespace WhizzEdit.Components.Views.Data {
    partial class QuestView {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            groupBoxQuestGiver = new System.Windows.Forms.GroupBox();
            flowLayoutPanelQuestGiver = new System.Windows.Forms.FlowLayoutPanel();
            controlQuestGiver = new WhizzEdit.Components.SubTypedDataControl();
            flowLayoutPanelMain = new System.Windows.Forms.FlowLayoutPanel();
            tableLayoutPanelHeader = new System.Windows.Forms.TableLayoutPanel();
            labelQuestID = new System.Windows.Forms.Label();
            textBoxQuestID = new WhizzEdit.Controls.TextBoxEx();
            labelQuestName = new System.Windows.Forms.Label();
            textBoxQuestName = new WhizzEdit.Controls.TextBoxEx();
            labelQuestTranslate = new System.Windows.Forms.Label();
            textBoxQuestTranslate = new WhizzEdit.Controls.TextValueControl();
            labelGroup = new System.Windows.Forms.Label();
            nodeRefComboBoxGroup = new WhizzEdit.Controls.NodeRefComboBox();
            enumComboBoxQuestState = new WhizzEdit.Controls.EnumComboBox();
            labelQuestState = new System.Windows.Forms.Label();
            groupBoxActivation = new System.Windows.Forms.GroupBox();
            flowLayoutPanelActivation = new System.Windows.Forms.FlowLayoutPanel();
            labelQuestActivation = new System.Windows.Forms.Label();
            numericUpDownQuestActivation = new System.Windows.Forms.NumericUpDown();
            labelGuild = new System.Windows.Forms.Label();
            nodeRefComboBoxGuild = new WhizzEdit.Controls.NodeRefComboBox();
            labelMinReputation = new System.Windows.Forms.Label();
            numericUpDownMinReputation = new System.Windows.Forms.NumericUpDown();
            groupBoxQuestFC = new System.Windows.Forms.GroupBox();
            flowLayoutPanelQuestFC = new System.Windows.Forms.FlowLayoutPanel();
            controlQuestFC = new WhizzEdit.Components.SubTypedDataControl();
            groupBoxQuestOptions = new System.Windows.Forms.GroupBox();
            flowLayoutPanelQuestOptions = new System.Windows.Forms.FlowLayoutPanel();
            checkBoxAddToQuestLog = new System.Windows.Forms.CheckBox();
            checkBoxCanBeFailed = new System.Windows.Forms.CheckBox();
            groupBoxNotes = new System.Windows.Forms.GroupBox();
            textBoxNotes = new WhizzEdit.Controls.TextBoxEx();
            groupBoxQuestAOQ = new System.Windows.Forms.GroupBox();
            flowLayoutPanelQuestAOQ = new System.Windows.Forms.FlowLayoutPanel();
            controlQuestAOQ = new WhizzEdit.Components.SubTypedDataControl();
            groupQuestActions = new System.Windows.Forms.GroupBox();
            flowLayoutPanelQuestActions = new System.Windows.Forms.FlowLayoutPanel();
            controlQuestAction = new WhizzEdit.Components.SubTypedDataControl();
            groupBoxQuestRewards = new System.Windows.Forms.GroupBox();
            flowLayoutPanelQuestRewards = new System.Windows.Forms.FlowLayoutPanel();
            controlQuestReward = new WhizzEdit.Components.SubTypedDataControl();
            tableLayoutPanelDescriptions = new System.Windows.Forms.TableLayoutPanel();
            groupBoxQuestTakenDescription = new System.Windows.Forms.GroupBox();
            labelQuestTakenDescriptionConsole = new System.Windows.Forms.Label();
            textBoxQTD_C1 = new WhizzEdit.Controls.SpellingTextBoxEx();
            textBoxQTD_C2 = new WhizzEdit.Controls.SpellingTextBoxEx();
            textBoxQTD = new WhizzEdit.Controls.SpellingTextBoxEx();
            groupBoxQuestSolvedDescription = new System.Windows.Forms.GroupBox();
            labelQuestSolvedDescriptionConsole = new System.Windows.Forms.Label();
            textBoxQSD_C1 = new WhizzEdit.Controls.SpellingTextBoxEx();
            textBoxQSD_C2 = new WhizzEdit.Controls.SpellingTextBoxEx();
            textBoxQSD = new WhizzEdit.Controls.SpellingTextBoxEx();
            groupBoxGoBackDescription = new System.Windows.Forms.GroupBox();
            labelGoBackDescriptionConsole = new System.Windows.Forms.Label();
            textBoxGBD_C1 = new WhizzEdit.Controls.SpellingTextBoxEx();
            textBoxGBD_C2 = new WhizzEdit.Controls.SpellingTextBoxEx();
            textBoxGBD = new WhizzEdit.Controls.SpellingTextBoxEx();
            groupBoxQuestClosedDescription = new System.Windows.Forms.GroupBox();
            labelQuestClosedDescriptionConsole = new System.Windows.Forms.Label();
            textBoxQCD_C1 = new WhizzEdit.Controls.SpellingTextBoxEx();
            textBoxQCD_C2 = new WhizzEdit.Controls.SpellingTextBoxEx();
            textBoxQCD = new WhizzEdit.Controls.SpellingTextBoxEx();
            groupBoxQuestGiver.SuspendLayout();
            flowLayoutPanelQuestGiver.SuspendLayout();
            flowLayoutPanelMain.SuspendLayout();
            tableLayoutPanelHeader.SuspendLayout();
            groupBoxActivation.SuspendLayout();
            flowLayoutPanelActivation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownQuestActivation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownMinReputation)).BeginInit();
            groupBoxQuestFC.SuspendLayout();
            flowLayoutPanelQuestFC.SuspendLayout();
            groupBoxQuestOptions.SuspendLayout();
            flowLayoutPanelQuestOptions.SuspendLayout();
            groupBoxNotes.SuspendLayout();
            groupBoxQuestAOQ.SuspendLayout();
            flowLayoutPanelQuestAOQ.SuspendLayout();
            groupQuestActions.SuspendLayout();
            flowLayoutPanelQuestActions.SuspendLayout();
            groupBoxQuestRewards.SuspendLayout();
            flowLayoutPanelQuestRewards.SuspendLayout();
            tableLayoutPanelDescriptions.SuspendLayout();
            groupBoxQuestTakenDescription.SuspendLayout();
            groupBoxQuestSolvedDescription.SuspendLayout();
            groupBoxGoBackDescription.SuspendLayout();
            groupBoxQuestClosedDescription.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxQuestGiver
            // 
            groupBoxQuestGiver.AutoSize = true;
            groupBoxQuestGiver.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxQuestGiver.Controls.Add(flowLayoutPanelQuestGiver);
            groupBoxQuestGiver.Location = new System.Drawing.Point(3, 84);
            groupBoxQuestGiver.Name = "groupBoxQuestGiver";
            groupBoxQuestGiver.Size = new System.Drawing.Size(412, 46);
            groupBoxQuestGiver.TabIndex = 1;
            groupBoxQuestGiver.TabStop = false;
            groupBoxQuestGiver.Text = "Quest Giver";
            // 
            // flowLayoutPanelQuestGiver
            // 
            flowLayoutPanelQuestGiver.AutoSize = true;
            flowLayoutPanelQuestGiver.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanelQuestGiver.Controls.Add(controlQuestGiver);
            flowLayoutPanelQuestGiver.Dock = System.Windows.Forms.DockStyle.Top;
            flowLayoutPanelQuestGiver.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flowLayoutPanelQuestGiver.Location = new System.Drawing.Point(3, 16);
            flowLayoutPanelQuestGiver.Name = "flowLayoutPanelQuestGiver";
            flowLayoutPanelQuestGiver.Size = new System.Drawing.Size(406, 27);
            flowLayoutPanelQuestGiver.TabIndex = 0;
            // 
            // controlQuestGiver
            // 
            controlQuestGiver.AutoSize = true;
            controlQuestGiver.Location = new System.Drawing.Point(3, 3);
            controlQuestGiver.MinimumSize = new System.Drawing.Size(400, 21);
            controlQuestGiver.Name = "controlQuestGiver";
            controlQuestGiver.Size = new System.Drawing.Size(400, 21);
            controlQuestGiver.TabIndex = 0;
            // 
            // flowLayoutPanelMain
            // 
            flowLayoutPanelMain.AutoSize = true;
            flowLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanelMain.Controls.Add(tableLayoutPanelHeader);
            flowLayoutPanelMain.Controls.Add(groupBoxActivation);
            flowLayoutPanelMain.Controls.Add(groupBoxQuestGiver);
            flowLayoutPanelMain.Controls.Add(groupBoxQuestFC);
            flowLayoutPanelMain.Controls.Add(groupBoxQuestOptions);
            flowLayoutPanelMain.Controls.Add(groupBoxNotes);
            flowLayoutPanelMain.Controls.Add(groupBoxQuestAOQ);
            flowLayoutPanelMain.Controls.Add(groupQuestActions);
            flowLayoutPanelMain.Controls.Add(groupBoxQuestRewards);
            flowLayoutPanelMain.Controls.Add(tableLayoutPanelDescriptions);
            flowLayoutPanelMain.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flowLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            flowLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanelMain.Name = "flowLayoutPanelMain";
            flowLayoutPanelMain.Size = new System.Drawing.Size(618, 787);
            flowLayoutPanelMain.TabIndex = 0;
            flowLayoutPanelMain.WrapContents = false;
            // 
            // tableLayoutPanelHeader
            // 
            tableLayoutPanelHeader.ColumnCount = 11;
            tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            tableLayoutPanelHeader.Controls.Add(labelQuestID, 0, 0);
            tableLayoutPanelHeader.Controls.Add(textBoxQuestID, 1, 0);
            tableLayoutPanelHeader.Controls.Add(labelQuestName, 5, 0);
            tableLayoutPanelHeader.Controls.Add(textBoxQuestName, 6, 0);
            tableLayoutPanelHeader.Controls.Add(labelQuestTranslate, 7, 0);
            tableLayoutPanelHeader.Controls.Add(textBoxQuestTranslate, 8, 0);
            tableLayoutPanelHeader.Controls.Add(labelGroup, 9, 0);
            tableLayoutPanelHeader.Controls.Add(nodeRefComboBoxGroup, 10, 0);
            tableLayoutPanelHeader.Controls.Add(enumComboBoxQuestState, 3, 0);
            tableLayoutPanelHeader.Controls.Add(labelQuestState, 2, 0);
            tableLayoutPanelHeader.Location = new System.Drawing.Point(3, 5);
            tableLayoutPanelHeader.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            tableLayoutPanelHeader.Name = "tableLayoutPanelHeader";
            tableLayoutPanelHeader.RowCount = 1;
            tableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelHeader.Size = new System.Drawing.Size(609, 21);
            tableLayoutPanelHeader.TabIndex = 0;
            // 
            // labelQuestID
            // 
            labelQuestID.AutoSize = true;
            labelQuestID.Location = new System.Drawing.Point(3, 4);
            labelQuestID.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            labelQuestID.Name = "labelQuestID";
            labelQuestID.Size = new System.Drawing.Size(18, 13);
            labelQuestID.TabIndex = 0;
            labelQuestID.Text = "ID";
            // 
            // textBoxQuestID
            // 
            textBoxQuestID.Location = new System.Drawing.Point(24, 1);
            textBoxQuestID.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            textBoxQuestID.Name = "textBoxQuestID";
            textBoxQuestID.Size = new System.Drawing.Size(75, 20);
            textBoxQuestID.TabIndex = 1;
            textBoxQuestID.Tag = "IID";
            textBoxQuestID.Text = "Q_";
            // 
            // labelQuestName
            // 
            labelQuestName.AutoSize = true;
            labelQuestName.Location = new System.Drawing.Point(215, 4);
            labelQuestName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            labelQuestName.Name = "labelQuestName";
            labelQuestName.Size = new System.Drawing.Size(35, 13);
            labelQuestName.TabIndex = 4;
            labelQuestName.Text = "Name";
            // 
            // textBoxQuestName
            // 
            textBoxQuestName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxQuestName.Location = new System.Drawing.Point(253, 1);
            textBoxQuestName.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            textBoxQuestName.Name = "textBoxQuestName";
            textBoxQuestName.Size = new System.Drawing.Size(85, 20);
            textBoxQuestName.TabIndex = 5;
            textBoxQuestName.Tag = "Name";
            // 
            // labelQuestTranslate
            // 
            labelQuestTranslate.AutoSize = true;
            labelQuestTranslate.Location = new System.Drawing.Point(341, 4);
            labelQuestTranslate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            labelQuestTranslate.Name = "labelQuestTranslate";
            labelQuestTranslate.Size = new System.Drawing.Size(51, 13);
            labelQuestTranslate.TabIndex = 4;
            labelQuestTranslate.Text = "Translate";
            // 
            // textBoxQuestTranslate
            // 
            textBoxQuestTranslate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxQuestTranslate.BackColorOnEmpty = System.Drawing.Color.LightYellow;
            textBoxQuestTranslate.Location = new System.Drawing.Point(395, 1);
            textBoxQuestTranslate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            textBoxQuestTranslate.Name = "textBoxQuestTranslate";
            textBoxQuestTranslate.Size = new System.Drawing.Size(85, 20);
            textBoxQuestTranslate.TabIndex = 1;
            textBoxQuestTranslate.Tag = "Translate";
            // 
            // labelGroup
            // 
            labelGroup.AutoSize = true;
            labelGroup.Location = new System.Drawing.Point(483, 4);
            labelGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            labelGroup.Name = "labelGroup";
            labelGroup.Size = new System.Drawing.Size(36, 13);
            labelGroup.TabIndex = 6;
            labelGroup.Text = "Group";
            // 
            // nodeRefComboBoxGroup
            // 
            nodeRefComboBoxGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            nodeRefComboBoxGroup.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            nodeRefComboBoxGroup.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            nodeRefComboBoxGroup.DataSource = null;
            nodeRefComboBoxGroup.DisplayMember = "DisplayName";
            nodeRefComboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            nodeRefComboBoxGroup.FormattingEnabled = true;
            nodeRefComboBoxGroup.Location = new System.Drawing.Point(522, 0);
            nodeRefComboBoxGroup.Margin = new System.Windows.Forms.Padding(0);
            nodeRefComboBoxGroup.MaxDropDownItems = 32;
            nodeRefComboBoxGroup.Name = "nodeRefComboBoxGroup";
            nodeRefComboBoxGroup.Size = new System.Drawing.Size(87, 21);
            nodeRefComboBoxGroup.TabIndex = 7;
            nodeRefComboBoxGroup.Tag = "Group";
            nodeRefComboBoxGroup.ValueMember = "Ref";
            // 
            // enumComboBoxQuestState
            // 
            enumComboBoxQuestState.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            enumComboBoxQuestState.DisplayMember = "Display";
            enumComboBoxQuestState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            enumComboBoxQuestState.EnumType = null;
            enumComboBoxQuestState.FormattingEnabled = true;
            enumComboBoxQuestState.Location = new System.Drawing.Point(137, 0);
            enumComboBoxQuestState.Margin = new System.Windows.Forms.Padding(0);
            enumComboBoxQuestState.MaxDropDownItems = 32;
            enumComboBoxQuestState.Name = "enumComboBoxQuestState";
            enumComboBoxQuestState.Size = new System.Drawing.Size(75, 21);
            enumComboBoxQuestState.TabIndex = 8;
            enumComboBoxQuestState.Tag = "QuestState";
            enumComboBoxQuestState.ValueMember = "Value";
            // 
            // labelQuestState
            // 
            labelQuestState.AutoSize = true;
            labelQuestState.Location = new System.Drawing.Point(102, 4);
            labelQuestState.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            labelQuestState.Name = "labelQuestState";
            labelQuestState.Size = new System.Drawing.Size(32, 13);
            labelQuestState.TabIndex = 4;
            labelQuestState.Text = "State";
            // 
            // groupBoxActivation
            // 
            groupBoxActivation.AutoSize = true;
            groupBoxActivation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxActivation.Controls.Add(flowLayoutPanelActivation);
            groupBoxActivation.Location = new System.Drawing.Point(3, 32);
            groupBoxActivation.Name = "groupBoxActivation";
            groupBoxActivation.Size = new System.Drawing.Size(401, 46);
            groupBoxActivation.TabIndex = 9;
            groupBoxActivation.TabStop = false;
            groupBoxActivation.Text = "Activation";
            // 
            // flowLayoutPanelActivation
            // 
            flowLayoutPanelActivation.AutoSize = true;
            flowLayoutPanelActivation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanelActivation.Controls.Add(labelQuestActivation);
            flowLayoutPanelActivation.Controls.Add(numericUpDownQuestActivation);
            flowLayoutPanelActivation.Controls.Add(labelGuild);
            flowLayoutPanelActivation.Controls.Add(nodeRefComboBoxGuild);
            flowLayoutPanelActivation.Controls.Add(labelMinReputation);
            flowLayoutPanelActivation.Controls.Add(numericUpDownMinReputation);
            flowLayoutPanelActivation.Dock = System.Windows.Forms.DockStyle.Top;
            flowLayoutPanelActivation.Location = new System.Drawing.Point(3, 16);
            flowLayoutPanelActivation.Name = "flowLayoutPanelActivation";
            flowLayoutPanelActivation.Size = new System.Drawing.Size(395, 27);
            flowLayoutPanelActivation.TabIndex = 0;
            // 
            // labelQuestActivation
            // 
            labelQuestActivation.AutoSize = true;
            labelQuestActivation.Location = new System.Drawing.Point(3, 7);
            labelQuestActivation.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            labelQuestActivation.Name = "labelQuestActivation";
            labelQuestActivation.Size = new System.Drawing.Size(33, 13);
            labelQuestActivation.TabIndex = 2;
            labelQuestActivation.Text = "Level";
            // 
            // numericUpDownQuestActivation
            // 
            numericUpDownQuestActivation.Location = new System.Drawing.Point(39, 4);
            numericUpDownQuestActivation.Margin = new System.Windows.Forms.Padding(0, 4, 0, 3);
            numericUpDownQuestActivation.Maximum = new decimal(new int[] { 32, 0, 0, 0 });
            numericUpDownQuestActivation.Name = "numericUpDownQuestActivation";
            numericUpDownQuestActivation.Size = new System.Drawing.Size(50, 20);
            numericUpDownQuestActivation.TabIndex = 3;
            numericUpDownQuestActivation.Tag = "Activation";
            numericUpDownQuestActivation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelGuild
            // 
            labelGuild.AutoSize = true;
            labelGuild.Location = new System.Drawing.Point(92, 7);
            labelGuild.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            labelGuild.Name = "labelGuild";
            labelGuild.Size = new System.Drawing.Size(31, 13);
            labelGuild.TabIndex = 2;
            labelGuild.Text = "Guild";
            // 
            // nodeRefComboBoxGuild
            // 
            nodeRefComboBoxGuild.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            nodeRefComboBoxGuild.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            nodeRefComboBoxGuild.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            nodeRefComboBoxGuild.DataSource = null;
            nodeRefComboBoxGuild.DisplayMember = "DisplayName";
            nodeRefComboBoxGuild.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            nodeRefComboBoxGuild.FormattingEnabled = true;
            nodeRefComboBoxGuild.Location = new System.Drawing.Point(126, 3);
            nodeRefComboBoxGuild.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            nodeRefComboBoxGuild.MaxDropDownItems = 32;
            nodeRefComboBoxGuild.Name = "nodeRefComboBoxGuild";
            nodeRefComboBoxGuild.Size = new System.Drawing.Size(125, 21);
            nodeRefComboBoxGuild.TabIndex = 7;
            nodeRefComboBoxGuild.Tag = "Guild";
            nodeRefComboBoxGuild.ValueMember = "Ref";
            // 
            // labelMinReputation
            // 
            labelMinReputation.AutoSize = true;
            labelMinReputation.Location = new System.Drawing.Point(254, 7);
            labelMinReputation.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            labelMinReputation.Name = "labelMinReputation";
            labelMinReputation.Size = new System.Drawing.Size(88, 13);
            labelMinReputation.TabIndex = 2;
            labelMinReputation.Text = "Reputation Level";
            // 
            // numericUpDownMinReputation
            // 
            numericUpDownMinReputation.Location = new System.Drawing.Point(345, 4);
            numericUpDownMinReputation.Margin = new System.Windows.Forms.Padding(0, 4, 0, 3);
            numericUpDownMinReputation.Maximum = new decimal(new int[] { 128, 0, 0, 0 });
            numericUpDownMinReputation.Name = "numericUpDownMinReputation";
            numericUpDownMinReputation.Size = new System.Drawing.Size(50, 20);
            numericUpDownMinReputation.TabIndex = 3;
            numericUpDownMinReputation.Tag = "MinReputation";
            numericUpDownMinReputation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBoxQuestFC
            // 
            groupBoxQuestFC.AutoSize = true;
            groupBoxQuestFC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxQuestFC.Controls.Add(flowLayoutPanelQuestFC);
            groupBoxQuestFC.Location = new System.Drawing.Point(3, 136);
            groupBoxQuestFC.Name = "groupBoxQuestFC";
            groupBoxQuestFC.Size = new System.Drawing.Size(412, 46);
            groupBoxQuestFC.TabIndex = 2;
            groupBoxQuestFC.TabStop = false;
            groupBoxQuestFC.Text = "Finishing Condition";
            // 
            // flowLayoutPanelQuestFC
            // 
            flowLayoutPanelQuestFC.AutoSize = true;
            flowLayoutPanelQuestFC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanelQuestFC.Controls.Add(controlQuestFC);
            flowLayoutPanelQuestFC.Dock = System.Windows.Forms.DockStyle.Top;
            flowLayoutPanelQuestFC.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flowLayoutPanelQuestFC.Location = new System.Drawing.Point(3, 16);
            flowLayoutPanelQuestFC.Name = "flowLayoutPanelQuestFC";
            flowLayoutPanelQuestFC.Size = new System.Drawing.Size(406, 27);
            flowLayoutPanelQuestFC.TabIndex = 0;
            // 
            // controlQuestFC
            // 
            controlQuestFC.AutoSize = true;
            controlQuestFC.Location = new System.Drawing.Point(3, 3);
            controlQuestFC.MinimumSize = new System.Drawing.Size(400, 21);
            controlQuestFC.Name = "controlQuestFC";
            controlQuestFC.Size = new System.Drawing.Size(400, 21);
            controlQuestFC.TabIndex = 0;
            // 
            // groupBoxQuestOptions
            // 
            groupBoxQuestOptions.AutoSize = true;
            groupBoxQuestOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxQuestOptions.Controls.Add(flowLayoutPanelQuestOptions);
            groupBoxQuestOptions.Location = new System.Drawing.Point(3, 188);
            groupBoxQuestOptions.Name = "groupBoxQuestOptions";
            groupBoxQuestOptions.Size = new System.Drawing.Size(219, 42);
            groupBoxQuestOptions.TabIndex = 10;
            groupBoxQuestOptions.TabStop = false;
            groupBoxQuestOptions.Text = "Quest Options";
            // 
            // flowLayoutPanelQuestOptions
            // 
            flowLayoutPanelQuestOptions.AutoSize = true;
            flowLayoutPanelQuestOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanelQuestOptions.Controls.Add(checkBoxAddToQuestLog);
            flowLayoutPanelQuestOptions.Controls.Add(checkBoxCanBeFailed);
            flowLayoutPanelQuestOptions.Dock = System.Windows.Forms.DockStyle.Top;
            flowLayoutPanelQuestOptions.Location = new System.Drawing.Point(3, 16);
            flowLayoutPanelQuestOptions.Name = "flowLayoutPanelQuestOptions";
            flowLayoutPanelQuestOptions.Size = new System.Drawing.Size(213, 23);
            flowLayoutPanelQuestOptions.TabIndex = 0;
            // 
            // checkBoxAddToQuestLog
            // 
            checkBoxAddToQuestLog.AutoSize = true;
            checkBoxAddToQuestLog.Location = new System.Drawing.Point(3, 3);
            checkBoxAddToQuestLog.Name = "checkBoxAddToQuestLog";
            checkBoxAddToQuestLog.Size = new System.Drawing.Size(109, 17);
            checkBoxAddToQuestLog.TabIndex = 8;
            checkBoxAddToQuestLog.Tag = "AddToQuestLog";
            checkBoxAddToQuestLog.Text = "Add to Quest Log";
            checkBoxAddToQuestLog.UseVisualStyleBackColor = true;
            checkBoxAddToQuestLog.CheckedChanged += checkBoxAddToQuestLog_CheckedChanged;
            // 
            // checkBoxCanBeFailed
            // 
            checkBoxCanBeFailed.AutoSize = true;
            checkBoxCanBeFailed.Location = new System.Drawing.Point(118, 3);
            checkBoxCanBeFailed.Name = "checkBoxCanBeFailed";
            checkBoxCanBeFailed.Size = new System.Drawing.Size(92, 17);
            checkBoxCanBeFailed.TabIndex = 9;
            checkBoxCanBeFailed.Tag = "CanBeFailed";
            checkBoxCanBeFailed.Text = "Can Be Failed";
            checkBoxCanBeFailed.UseVisualStyleBackColor = true;
            // 
            // groupBoxNotes
            // 
            groupBoxNotes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxNotes.Controls.Add(textBoxNotes);
            groupBoxNotes.Location = new System.Drawing.Point(3, 236);
            groupBoxNotes.Name = "groupBoxNotes";
            groupBoxNotes.Size = new System.Drawing.Size(609, 70);
            groupBoxNotes.TabIndex = 3;
            groupBoxNotes.TabStop = false;
            groupBoxNotes.Text = "Notes";
            // 
            // textBoxNotes
            // 
            textBoxNotes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxNotes.BackColorOnEmpty = System.Drawing.Color.LightYellow;
            textBoxNotes.Location = new System.Drawing.Point(6, 19);
            textBoxNotes.Multiline = true;
            textBoxNotes.Name = "textBoxNotes";
            textBoxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            textBoxNotes.Size = new System.Drawing.Size(597, 45);
            textBoxNotes.TabIndex = 0;
            textBoxNotes.Tag = "Notes";
            // 
            // groupBoxQuestAOQ
            // 
            groupBoxQuestAOQ.AutoSize = true;
            groupBoxQuestAOQ.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxQuestAOQ.Controls.Add(flowLayoutPanelQuestAOQ);
            groupBoxQuestAOQ.Location = new System.Drawing.Point(3, 312);
            groupBoxQuestAOQ.Name = "groupBoxQuestAOQ";
            groupBoxQuestAOQ.Size = new System.Drawing.Size(412, 46);
            groupBoxQuestAOQ.TabIndex = 4;
            groupBoxQuestAOQ.TabStop = false;
            groupBoxQuestAOQ.Text = "Activation of Other Quests";
            // 
            // flowLayoutPanelQuestAOQ
            // 
            flowLayoutPanelQuestAOQ.AutoSize = true;
            flowLayoutPanelQuestAOQ.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanelQuestAOQ.Controls.Add(controlQuestAOQ);
            flowLayoutPanelQuestAOQ.Dock = System.Windows.Forms.DockStyle.Top;
            flowLayoutPanelQuestAOQ.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flowLayoutPanelQuestAOQ.Location = new System.Drawing.Point(3, 16);
            flowLayoutPanelQuestAOQ.Name = "flowLayoutPanelQuestAOQ";
            flowLayoutPanelQuestAOQ.Size = new System.Drawing.Size(406, 27);
            flowLayoutPanelQuestAOQ.TabIndex = 0;
            // 
            // controlQuestAOQ
            // 
            controlQuestAOQ.AutoSize = true;
            controlQuestAOQ.Location = new System.Drawing.Point(3, 3);
            controlQuestAOQ.MinimumSize = new System.Drawing.Size(400, 21);
            controlQuestAOQ.Name = "controlQuestAOQ";
            controlQuestAOQ.Size = new System.Drawing.Size(400, 21);
            controlQuestAOQ.TabIndex = 0;
            // 
            // groupQuestActions
            // 
            groupQuestActions.AutoSize = true;
            groupQuestActions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupQuestActions.Controls.Add(flowLayoutPanelQuestActions);
            groupQuestActions.Location = new System.Drawing.Point(3, 364);
            groupQuestActions.Name = "groupQuestActions";
            groupQuestActions.Size = new System.Drawing.Size(412, 46);
            groupQuestActions.TabIndex = 5;
            groupQuestActions.TabStop = false;
            groupQuestActions.Text = "Quest Actions";
            // 
            // flowLayoutPanelQuestActions
            // 
            flowLayoutPanelQuestActions.AutoSize = true;
            flowLayoutPanelQuestActions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanelQuestActions.Controls.Add(controlQuestAction);
            flowLayoutPanelQuestActions.Dock = System.Windows.Forms.DockStyle.Top;
            flowLayoutPanelQuestActions.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flowLayoutPanelQuestActions.Location = new System.Drawing.Point(3, 16);
            flowLayoutPanelQuestActions.Name = "flowLayoutPanelQuestActions";
            flowLayoutPanelQuestActions.Size = new System.Drawing.Size(406, 27);
            flowLayoutPanelQuestActions.TabIndex = 0;
            // 
            // controlQuestAction
            // 
            controlQuestAction.AutoSize = true;
            controlQuestAction.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            controlQuestAction.Location = new System.Drawing.Point(3, 3);
            controlQuestAction.MinimumSize = new System.Drawing.Size(400, 21);
            controlQuestAction.Name = "controlQuestAction";
            controlQuestAction.Size = new System.Drawing.Size(400, 21);
            controlQuestAction.TabIndex = 0;
            // 
            // groupBoxQuestRewards
            // 
            groupBoxQuestRewards.AutoSize = true;
            groupBoxQuestRewards.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxQuestRewards.Controls.Add(flowLayoutPanelQuestRewards);
            groupBoxQuestRewards.Location = new System.Drawing.Point(3, 416);
            groupBoxQuestRewards.Name = "groupBoxQuestRewards";
            groupBoxQuestRewards.Size = new System.Drawing.Size(412, 46);
            groupBoxQuestRewards.TabIndex = 6;
            groupBoxQuestRewards.TabStop = false;
            groupBoxQuestRewards.Text = "Quest Rewards";
            // 
            // flowLayoutPanelQuestRewards
            // 
            flowLayoutPanelQuestRewards.AutoSize = true;
            flowLayoutPanelQuestRewards.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanelQuestRewards.Controls.Add(controlQuestReward);
            flowLayoutPanelQuestRewards.Dock = System.Windows.Forms.DockStyle.Top;
            flowLayoutPanelQuestRewards.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flowLayoutPanelQuestRewards.Location = new System.Drawing.Point(3, 16);
            flowLayoutPanelQuestRewards.Name = "flowLayoutPanelQuestRewards";
            flowLayoutPanelQuestRewards.Size = new System.Drawing.Size(406, 27);
            flowLayoutPanelQuestRewards.TabIndex = 0;
            // 
            // controlQuestReward
            // 
            controlQuestReward.AutoSize = true;
            controlQuestReward.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            controlQuestReward.Location = new System.Drawing.Point(3, 3);
            controlQuestReward.MinimumSize = new System.Drawing.Size(400, 21);
            controlQuestReward.Name = "controlQuestReward";
            controlQuestReward.Size = new System.Drawing.Size(400, 21);
            controlQuestReward.TabIndex = 0;
            // 
            // tableLayoutPanelDescriptions
            // 
            tableLayoutPanelDescriptions.ColumnCount = 3;
            tableLayoutPanelDescriptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelDescriptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            tableLayoutPanelDescriptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelDescriptions.Controls.Add(groupBoxQuestTakenDescription, 0, 0);
            tableLayoutPanelDescriptions.Controls.Add(groupBoxQuestSolvedDescription, 2, 0);
            tableLayoutPanelDescriptions.Controls.Add(groupBoxGoBackDescription, 0, 1);
            tableLayoutPanelDescriptions.Controls.Add(groupBoxQuestClosedDescription, 2, 1);
            tableLayoutPanelDescriptions.Location = new System.Drawing.Point(0, 465);
            tableLayoutPanelDescriptions.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelDescriptions.Name = "tableLayoutPanelDescriptions";
            tableLayoutPanelDescriptions.RowCount = 2;
            tableLayoutPanelDescriptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelDescriptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelDescriptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanelDescriptions.Size = new System.Drawing.Size(618, 322);
            tableLayoutPanelDescriptions.TabIndex = 7;
            // 
            // groupBoxQuestTakenDescription
            // 
            groupBoxQuestTakenDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBoxQuestTakenDescription.Controls.Add(labelQuestTakenDescriptionConsole);
            groupBoxQuestTakenDescription.Controls.Add(textBoxQTD_C1);
            groupBoxQuestTakenDescription.Controls.Add(textBoxQTD_C2);
            groupBoxQuestTakenDescription.Controls.Add(textBoxQTD);
            groupBoxQuestTakenDescription.Location = new System.Drawing.Point(3, 3);
            groupBoxQuestTakenDescription.Name = "groupBoxQuestTakenDescription";
            groupBoxQuestTakenDescription.Size = new System.Drawing.Size(301, 155);
            groupBoxQuestTakenDescription.TabIndex = 0;
            groupBoxQuestTakenDescription.TabStop = false;
            groupBoxQuestTakenDescription.Text = "Quest Taken Description";
            // 
            // labelQuestTakenDescriptionConsole
            // 
            labelQuestTakenDescriptionConsole.AutoSize = true;
            labelQuestTakenDescriptionConsole.Location = new System.Drawing.Point(6, 32);
            labelQuestTakenDescriptionConsole.Name = "labelQuestTakenDescriptionConsole";
            labelQuestTakenDescriptionConsole.Size = new System.Drawing.Size(45, 13);
            labelQuestTakenDescriptionConsole.TabIndex = 0;
            labelQuestTakenDescriptionConsole.Text = "Console";
            // 
            // textBoxQTD_C1
            // 
            textBoxQTD_C1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxQTD_C1.BackColorOnEmpty = System.Drawing.Color.LightYellow;
            textBoxQTD_C1.Location = new System.Drawing.Point(57, 19);
            textBoxQTD_C1.Name = "textBoxQTD_C1";
            textBoxQTD_C1.Size = new System.Drawing.Size(238, 20);
            textBoxQTD_C1.TabIndex = 1;
            textBoxQTD_C1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxQTD_C2
            // 
            textBoxQTD_C2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxQTD_C2.BackColorOnEmpty = System.Drawing.Color.LightYellow;
            textBoxQTD_C2.Location = new System.Drawing.Point(57, 38);
            textBoxQTD_C2.Name = "textBoxQTD_C2";
            textBoxQTD_C2.Size = new System.Drawing.Size(238, 20);
            textBoxQTD_C2.TabIndex = 2;
            textBoxQTD_C2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxQTD
            // 
            textBoxQTD.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxQTD.BackColorOnEmpty = System.Drawing.Color.LightYellow;
            textBoxQTD.Location = new System.Drawing.Point(6, 64);
            textBoxQTD.Multiline = true;
            textBoxQTD.Name = "textBoxQTD";
            textBoxQTD.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            textBoxQTD.Size = new System.Drawing.Size(289, 85);
            textBoxQTD.TabIndex = 3;
            // 
            // groupBoxQuestSolvedDescription
            // 
            groupBoxQuestSolvedDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBoxQuestSolvedDescription.Controls.Add(labelQuestSolvedDescriptionConsole);
            groupBoxQuestSolvedDescription.Controls.Add(textBoxQSD_C1);
            groupBoxQuestSolvedDescription.Controls.Add(textBoxQSD_C2);
            groupBoxQuestSolvedDescription.Controls.Add(textBoxQSD);
            groupBoxQuestSolvedDescription.Location = new System.Drawing.Point(313, 3);
            groupBoxQuestSolvedDescription.Name = "groupBoxQuestSolvedDescription";
            groupBoxQuestSolvedDescription.Size = new System.Drawing.Size(302, 155);
            groupBoxQuestSolvedDescription.TabIndex = 1;
            groupBoxQuestSolvedDescription.TabStop = false;
            groupBoxQuestSolvedDescription.Text = "Quest Solved Description";
            // 
            // labelQuestSolvedDescriptionConsole
            // 
            labelQuestSolvedDescriptionConsole.AutoSize = true;
            labelQuestSolvedDescriptionConsole.Location = new System.Drawing.Point(6, 32);
            labelQuestSolvedDescriptionConsole.Name = "labelQuestSolvedDescriptionConsole";
            labelQuestSolvedDescriptionConsole.Size = new System.Drawing.Size(45, 13);
            labelQuestSolvedDescriptionConsole.TabIndex = 0;
            labelQuestSolvedDescriptionConsole.Text = "Console";
            // 
            // textBoxQSD_C1
            // 
            textBoxQSD_C1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxQSD_C1.BackColorOnEmpty = System.Drawing.Color.LightYellow;
            textBoxQSD_C1.Location = new System.Drawing.Point(57, 19);
            textBoxQSD_C1.Name = "textBoxQSD_C1";
            textBoxQSD_C1.Size = new System.Drawing.Size(239, 20);
            textBoxQSD_C1.TabIndex = 1;
            textBoxQSD_C1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxQSD_C2
            // 
            textBoxQSD_C2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxQSD_C2.BackColorOnEmpty = System.Drawing.Color.LightYellow;
            textBoxQSD_C2.Location = new System.Drawing.Point(57, 38);
            textBoxQSD_C2.Name = "textBoxQSD_C2";
            textBoxQSD_C2.Size = new System.Drawing.Size(239, 20);
            textBoxQSD_C2.TabIndex = 2;
            textBoxQSD_C2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxQSD
            // 
            textBoxQSD.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxQSD.BackColorOnEmpty = System.Drawing.Color.LightYellow;
            textBoxQSD.Location = new System.Drawing.Point(6, 64);
            textBoxQSD.Multiline = true;
            textBoxQSD.Name = "textBoxQSD";
            textBoxQSD.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            textBoxQSD.Size = new System.Drawing.Size(290, 85);
            textBoxQSD.TabIndex = 3;
            // 
            // groupBoxGoBackDescription
            // 
            groupBoxGoBackDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBoxGoBackDescription.Controls.Add(labelGoBackDescriptionConsole);
            groupBoxGoBackDescription.Controls.Add(textBoxGBD_C1);
            groupBoxGoBackDescription.Controls.Add(textBoxGBD_C2);
            groupBoxGoBackDescription.Controls.Add(textBoxGBD);
            groupBoxGoBackDescription.Enabled = false;
            groupBoxGoBackDescription.Location = new System.Drawing.Point(3, 164);
            groupBoxGoBackDescription.Name = "groupBoxGoBackDescription";
            groupBoxGoBackDescription.Size = new System.Drawing.Size(301, 155);
            groupBoxGoBackDescription.TabIndex = 2;
            groupBoxGoBackDescription.TabStop = false;
            groupBoxGoBackDescription.Text = "Go Back Description";
            // 
            // labelGoBackDescriptionConsole
            // 
            labelGoBackDescriptionConsole.AutoSize = true;
            labelGoBackDescriptionConsole.Location = new System.Drawing.Point(6, 32);
            labelGoBackDescriptionConsole.Name = "labelGoBackDescriptionConsole";
            labelGoBackDescriptionConsole.Size = new System.Drawing.Size(45, 13);
            labelGoBackDescriptionConsole.TabIndex = 0;
            labelGoBackDescriptionConsole.Text = "Console";
            // 
            // textBoxGBD_C1
            // 
            textBoxGBD_C1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxGBD_C1.Location = new System.Drawing.Point(57, 19);
            textBoxGBD_C1.Name = "textBoxGBD_C1";
            textBoxGBD_C1.Size = new System.Drawing.Size(238, 20);
            textBoxGBD_C1.TabIndex = 1;
            textBoxGBD_C1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxGBD_C2
            // 
            textBoxGBD_C2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxGBD_C2.Location = new System.Drawing.Point(57, 38);
            textBoxGBD_C2.Name = "textBoxGBD_C2";
            textBoxGBD_C2.Size = new System.Drawing.Size(238, 20);
            textBoxGBD_C2.TabIndex = 2;
            textBoxGBD_C2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxGBD
            // 
            textBoxGBD.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxGBD.Location = new System.Drawing.Point(6, 64);
            textBoxGBD.Multiline = true;
            textBoxGBD.Name = "textBoxGBD";
            textBoxGBD.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            textBoxGBD.Size = new System.Drawing.Size(289, 85);
            textBoxGBD.TabIndex = 3;
            // 
            // groupBoxQuestClosedDescription
            // 
            groupBoxQuestClosedDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBoxQuestClosedDescription.Controls.Add(labelQuestClosedDescriptionConsole);
            groupBoxQuestClosedDescription.Controls.Add(textBoxQCD_C1);
            groupBoxQuestClosedDescription.Controls.Add(textBoxQCD_C2);
            groupBoxQuestClosedDescription.Controls.Add(textBoxQCD);
            groupBoxQuestClosedDescription.Location = new System.Drawing.Point(313, 164);
            groupBoxQuestClosedDescription.Name = "groupBoxQuestClosedDescription";
            groupBoxQuestClosedDescription.Size = new System.Drawing.Size(302, 155);
            groupBoxQuestClosedDescription.TabIndex = 3;
            groupBoxQuestClosedDescription.TabStop = false;
            groupBoxQuestClosedDescription.Text = "Quest Closed Description";
            // 
            // labelQuestClosedDescriptionConsole
            // 
            labelQuestClosedDescriptionConsole.AutoSize = true;
            labelQuestClosedDescriptionConsole.Location = new System.Drawing.Point(6, 32);
            labelQuestClosedDescriptionConsole.Name = "labelQuestClosedDescriptionConsole";
            labelQuestClosedDescriptionConsole.Size = new System.Drawing.Size(45, 13);
            labelQuestClosedDescriptionConsole.TabIndex = 0;
            labelQuestClosedDescriptionConsole.Text = "Console";
            // 
            // textBoxQCD_C1
            // 
            textBoxQCD_C1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxQCD_C1.BackColorOnEmpty = System.Drawing.Color.LightYellow;
            textBoxQCD_C1.Location = new System.Drawing.Point(57, 19);
            textBoxQCD_C1.Name = "textBoxQCD_C1";
            textBoxQCD_C1.Size = new System.Drawing.Size(239, 20);
            textBoxQCD_C1.TabIndex = 1;
            textBoxQCD_C1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxQCD_C2
            // 
            textBoxQCD_C2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxQCD_C2.BackColorOnEmpty = System.Drawing.Color.LightYellow;
            textBoxQCD_C2.Location = new System.Drawing.Point(57, 38);
            textBoxQCD_C2.Name = "textBoxQCD_C2";
            textBoxQCD_C2.Size = new System.Drawing.Size(239, 20);
            textBoxQCD_C2.TabIndex = 2;
            textBoxQCD_C2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxQCD
            // 
            textBoxQCD.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxQCD.BackColorOnEmpty = System.Drawing.Color.LightYellow;
            textBoxQCD.Location = new System.Drawing.Point(6, 64);
            textBoxQCD.Multiline = true;
            textBoxQCD.Name = "textBoxQCD";
            textBoxQCD.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            textBoxQCD.Size = new System.Drawing.Size(290, 85);
            textBoxQCD.TabIndex = 3;
            // 
            // QuestView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = System.Drawing.Color.WhiteSmoke;
            Controls.Add(flowLayoutPanelMain);
            Name = "QuestView";
            Size = new System.Drawing.Size(620, 800);
            groupBoxQuestGiver.ResumeLayout(false);
            groupBoxQuestGiver.PerformLayout();
            flowLayoutPanelQuestGiver.ResumeLayout(false);
            flowLayoutPanelQuestGiver.PerformLayout();
            flowLayoutPanelMain.ResumeLayout(false);
            flowLayoutPanelMain.PerformLayout();
            tableLayoutPanelHeader.ResumeLayout(false);
            tableLayoutPanelHeader.PerformLayout();
            groupBoxActivation.ResumeLayout(false);
            groupBoxActivation.PerformLayout();
            flowLayoutPanelActivation.ResumeLayout(false);
            flowLayoutPanelActivation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownQuestActivation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownMinReputation)).EndInit();
            groupBoxQuestFC.ResumeLayout(false);
            groupBoxQuestFC.PerformLayout();
            flowLayoutPanelQuestFC.ResumeLayout(false);
            flowLayoutPanelQuestFC.PerformLayout();
            groupBoxQuestOptions.ResumeLayout(false);
            groupBoxQuestOptions.PerformLayout();
            flowLayoutPanelQuestOptions.ResumeLayout(false);
            flowLayoutPanelQuestOptions.PerformLayout();
            groupBoxNotes.ResumeLayout(false);
            groupBoxNotes.PerformLayout();
            groupBoxQuestAOQ.ResumeLayout(false);
            groupBoxQuestAOQ.PerformLayout();
            flowLayoutPanelQuestAOQ.ResumeLayout(false);
            flowLayoutPanelQuestAOQ.PerformLayout();
            groupQuestActions.ResumeLayout(false);
            groupQuestActions.PerformLayout();
            flowLayoutPanelQuestActions.ResumeLayout(false);
            flowLayoutPanelQuestActions.PerformLayout();
            groupBoxQuestRewards.ResumeLayout(false);
            groupBoxQuestRewards.PerformLayout();
            flowLayoutPanelQuestRewards.ResumeLayout(false);
            flowLayoutPanelQuestRewards.PerformLayout();
            tableLayoutPanelDescriptions.ResumeLayout(false);
            groupBoxQuestTakenDescription.ResumeLayout(false);
            groupBoxQuestTakenDescription.PerformLayout();
            groupBoxQuestSolvedDescription.ResumeLayout(false);
            groupBoxQuestSolvedDescription.PerformLayout();
            groupBoxGoBackDescription.ResumeLayout(false);
            groupBoxGoBackDescription.PerformLayout();
            groupBoxQuestClosedDescription.ResumeLayout(false);
            groupBoxQuestClosedDescription.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private WhizzEdit.Components.SubTypedDataControl controlQuestGiver;
        private System.Windows.Forms.GroupBox groupBoxQuestGiver;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelQuestGiver;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMain;
        private System.Windows.Forms.GroupBox groupBoxQuestFC;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelQuestFC;
        private WhizzEdit.Components.SubTypedDataControl controlQuestFC;
        private System.Windows.Forms.GroupBox groupBoxQuestAOQ;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelQuestAOQ;
        private WhizzEdit.Components.SubTypedDataControl controlQuestAOQ;
        private System.Windows.Forms.GroupBox groupQuestActions;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelQuestActions;
        private WhizzEdit.Components.SubTypedDataControl controlQuestAction;
        private System.Windows.Forms.GroupBox groupBoxQuestRewards;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelQuestRewards;
        private WhizzEdit.Components.SubTypedDataControl controlQuestReward;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDescriptions;
        private System.Windows.Forms.GroupBox groupBoxGoBackDescription;
        private System.Windows.Forms.Label labelGoBackDescriptionConsole;
        private Controls.SpellingTextBoxEx textBoxGBD_C2;
        private Controls.SpellingTextBoxEx textBoxGBD;
        private Controls.SpellingTextBoxEx textBoxGBD_C1;
        private System.Windows.Forms.GroupBox groupBoxQuestTakenDescription;
        private System.Windows.Forms.Label labelQuestTakenDescriptionConsole;
        private Controls.SpellingTextBoxEx textBoxQTD_C2;
        private Controls.SpellingTextBoxEx textBoxQTD;
        private Controls.SpellingTextBoxEx textBoxQTD_C1;
        private System.Windows.Forms.GroupBox groupBoxQuestClosedDescription;
        private System.Windows.Forms.Label labelQuestClosedDescriptionConsole;
        private Controls.SpellingTextBoxEx textBoxQCD_C2;
        private Controls.SpellingTextBoxEx textBoxQCD;
        private Controls.SpellingTextBoxEx textBoxQCD_C1;
        private System.Windows.Forms.GroupBox groupBoxQuestSolvedDescription;
        private System.Windows.Forms.Label labelQuestSolvedDescriptionConsole;
        private Controls.SpellingTextBoxEx textBoxQSD_C2;
        private Controls.SpellingTextBoxEx textBoxQSD;
        private Controls.SpellingTextBoxEx textBoxQSD_C1;
        private System.Windows.Forms.Label labelQuestID;
        private Controls.TextBoxEx textBoxQuestID;
        private System.Windows.Forms.Label labelQuestActivation;
        private System.Windows.Forms.NumericUpDown numericUpDownQuestActivation;
        private System.Windows.Forms.Label labelQuestName;
        private Controls.TextBoxEx textBoxQuestName;
        private System.Windows.Forms.Label labelGroup;
        private Controls.NodeRefComboBox nodeRefComboBoxGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeader;
        private System.Windows.Forms.GroupBox groupBoxNotes;
        private Controls.TextBoxEx textBoxNotes;
        private System.Windows.Forms.Label labelGuild;
        private System.Windows.Forms.Label labelMinReputation;
        private Controls.NodeRefComboBox nodeRefComboBoxGuild;
        private System.Windows.Forms.NumericUpDown numericUpDownMinReputation;
        private System.Windows.Forms.GroupBox groupBoxActivation;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelActivation;
        private System.Windows.Forms.Label labelQuestTranslate;
        private Controls.TextValueControl textBoxQuestTranslate;
        private System.Windows.Forms.CheckBox checkBoxAddToQuestLog;
        private System.Windows.Forms.GroupBox groupBoxQuestOptions;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelQuestOptions;
        private System.Windows.Forms.CheckBox checkBoxCanBeFailed;
        private Controls.EnumComboBox enumComboBoxQuestState;
        private System.Windows.Forms.Label labelQuestState;
    }
}
