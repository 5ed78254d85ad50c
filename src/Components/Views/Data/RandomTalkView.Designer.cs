namespace WhizzEdit.Components.Views.Data
{
    partial class RandomTalkView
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
            this.labelID = new System.Windows.Forms.Label();
            this.textBoxID = new System.Windows.Forms.TextBox();
            this.labelStartEndLector = new System.Windows.Forms.Label();
            this.textBoxStartEndLector = new System.Windows.Forms.TextBox();
            this.labelAnswerLector = new System.Windows.Forms.Label();
            this.textBoxAnswerLector = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxStart = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelStart = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxAnswer = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelAnswer = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxEndA1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelEndA1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxEndA2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelEndA2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxEndA3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelEndA3 = new System.Windows.Forms.TableLayoutPanel();
            this.flowVisualizerStartAnswer = new WhizzEdit.Components.FlowVisualizerControl();
            this.flowVisualizerAnswerEnd = new WhizzEdit.Components.FlowVisualizerControl();
            this.textBoxS1 = new WhizzEdit.Controls.TextBoxEx();
            this.textBoxS2 = new WhizzEdit.Controls.TextBoxEx();
            this.textBoxS3 = new WhizzEdit.Controls.TextBoxEx();
            this.textBoxA1 = new WhizzEdit.Controls.TextBoxEx();
            this.textBoxA2 = new WhizzEdit.Controls.TextBoxEx();
            this.textBoxA3 = new WhizzEdit.Controls.TextBoxEx();
            this.textBoxA1E1 = new WhizzEdit.Controls.TextBoxEx();
            this.textBoxA1E2 = new WhizzEdit.Controls.TextBoxEx();
            this.textBoxA2E1 = new WhizzEdit.Controls.TextBoxEx();
            this.textBoxA2E2 = new WhizzEdit.Controls.TextBoxEx();
            this.textBoxA3E1 = new WhizzEdit.Controls.TextBoxEx();
            this.textBoxA3E2 = new WhizzEdit.Controls.TextBoxEx();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxStart.SuspendLayout();
            this.tableLayoutPanelStart.SuspendLayout();
            this.groupBoxAnswer.SuspendLayout();
            this.tableLayoutPanelAnswer.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBoxEndA1.SuspendLayout();
            this.tableLayoutPanelEndA1.SuspendLayout();
            this.groupBoxEndA2.SuspendLayout();
            this.tableLayoutPanelEndA2.SuspendLayout();
            this.groupBoxEndA3.SuspendLayout();
            this.tableLayoutPanelEndA3.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelID
            // 
            this.labelID.AutoSize = true;
            this.labelID.Location = new System.Drawing.Point(9, 8);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(18, 13);
            this.labelID.TabIndex = 0;
            this.labelID.Text = "ID";
            // 
            // textBoxID
            // 
            this.textBoxID.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxID.Location = new System.Drawing.Point(33, 5);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.ReadOnly = true;
            this.textBoxID.Size = new System.Drawing.Size(75, 20);
            this.textBoxID.TabIndex = 1;
            this.textBoxID.Tag = "ID";
            this.textBoxID.Text = "DNPC_";
            // 
            // labelStartEndLector
            // 
            this.labelStartEndLector.AutoSize = true;
            this.labelStartEndLector.Location = new System.Drawing.Point(114, 8);
            this.labelStartEndLector.Name = "labelStartEndLector";
            this.labelStartEndLector.Size = new System.Drawing.Size(86, 13);
            this.labelStartEndLector.TabIndex = 2;
            this.labelStartEndLector.Text = "Start/End Lector";
            // 
            // textBoxStartEndLector
            // 
            this.textBoxStartEndLector.Location = new System.Drawing.Point(206, 5);
            this.textBoxStartEndLector.Name = "textBoxStartEndLector";
            this.textBoxStartEndLector.Size = new System.Drawing.Size(50, 20);
            this.textBoxStartEndLector.TabIndex = 3;
            this.textBoxStartEndLector.Tag = "LectorStartEnd";
            this.textBoxStartEndLector.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelAnswerLector
            // 
            this.labelAnswerLector.AutoSize = true;
            this.labelAnswerLector.Location = new System.Drawing.Point(262, 8);
            this.labelAnswerLector.Name = "labelAnswerLector";
            this.labelAnswerLector.Size = new System.Drawing.Size(75, 13);
            this.labelAnswerLector.TabIndex = 4;
            this.labelAnswerLector.Text = "Answer Lector";
            // 
            // textBoxAnswerLector
            // 
            this.textBoxAnswerLector.Location = new System.Drawing.Point(343, 5);
            this.textBoxAnswerLector.Name = "textBoxAnswerLector";
            this.textBoxAnswerLector.Size = new System.Drawing.Size(50, 20);
            this.textBoxAnswerLector.TabIndex = 5;
            this.textBoxAnswerLector.Tag = "LectorAnswer";
            this.textBoxAnswerLector.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.Controls.Add(this.flowVisualizerStartAnswer, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowVisualizerAnswerEnd, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxStart, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxAnswer, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 4, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 31);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(794, 409);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // groupBoxStart
            // 
            this.groupBoxStart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxStart.Controls.Add(this.tableLayoutPanelStart);
            this.groupBoxStart.Location = new System.Drawing.Point(0, 0);
            this.groupBoxStart.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.groupBoxStart.Name = "groupBoxStart";
            this.groupBoxStart.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.groupBoxStart.Size = new System.Drawing.Size(246, 409);
            this.groupBoxStart.TabIndex = 0;
            this.groupBoxStart.TabStop = false;
            this.groupBoxStart.Text = "Start:";
            // 
            // tableLayoutPanelStart
            // 
            this.tableLayoutPanelStart.ColumnCount = 1;
            this.tableLayoutPanelStart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelStart.Controls.Add(this.textBoxS1, 0, 1);
            this.tableLayoutPanelStart.Controls.Add(this.textBoxS2, 0, 3);
            this.tableLayoutPanelStart.Controls.Add(this.textBoxS3, 0, 5);
            this.tableLayoutPanelStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelStart.Location = new System.Drawing.Point(6, 16);
            this.tableLayoutPanelStart.Name = "tableLayoutPanelStart";
            this.tableLayoutPanelStart.RowCount = 7;
            this.tableLayoutPanelStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanelStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.tableLayoutPanelStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.tableLayoutPanelStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelStart.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelStart.Size = new System.Drawing.Size(234, 390);
            this.tableLayoutPanelStart.TabIndex = 0;
            // 
            // groupBoxAnswer
            // 
            this.groupBoxAnswer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAnswer.Controls.Add(this.tableLayoutPanelAnswer);
            this.groupBoxAnswer.Location = new System.Drawing.Point(273, 0);
            this.groupBoxAnswer.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.groupBoxAnswer.Name = "groupBoxAnswer";
            this.groupBoxAnswer.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.groupBoxAnswer.Size = new System.Drawing.Size(246, 409);
            this.groupBoxAnswer.TabIndex = 1;
            this.groupBoxAnswer.TabStop = false;
            this.groupBoxAnswer.Text = "Answer:";
            // 
            // tableLayoutPanelAnswer
            // 
            this.tableLayoutPanelAnswer.ColumnCount = 1;
            this.tableLayoutPanelAnswer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAnswer.Controls.Add(this.textBoxA1, 0, 1);
            this.tableLayoutPanelAnswer.Controls.Add(this.textBoxA2, 0, 3);
            this.tableLayoutPanelAnswer.Controls.Add(this.textBoxA3, 0, 5);
            this.tableLayoutPanelAnswer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAnswer.Location = new System.Drawing.Point(6, 16);
            this.tableLayoutPanelAnswer.Name = "tableLayoutPanelAnswer";
            this.tableLayoutPanelAnswer.RowCount = 7;
            this.tableLayoutPanelAnswer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanelAnswer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelAnswer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.tableLayoutPanelAnswer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelAnswer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.tableLayoutPanelAnswer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelAnswer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelAnswer.Size = new System.Drawing.Size(234, 390);
            this.tableLayoutPanelAnswer.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.groupBoxEndA1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBoxEndA2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.groupBoxEndA3, 0, 4);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(545, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 133F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 133F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 133F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(249, 409);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // groupBoxEndA1
            // 
            this.groupBoxEndA1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEndA1.Controls.Add(this.tableLayoutPanelEndA1);
            this.groupBoxEndA1.Location = new System.Drawing.Point(1, 0);
            this.groupBoxEndA1.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.groupBoxEndA1.Name = "groupBoxEndA1";
            this.groupBoxEndA1.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.groupBoxEndA1.Size = new System.Drawing.Size(248, 133);
            this.groupBoxEndA1.TabIndex = 0;
            this.groupBoxEndA1.TabStop = false;
            this.groupBoxEndA1.Text = "End A:";
            // 
            // tableLayoutPanelEndA1
            // 
            this.tableLayoutPanelEndA1.ColumnCount = 1;
            this.tableLayoutPanelEndA1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEndA1.Controls.Add(this.textBoxA1E1, 0, 0);
            this.tableLayoutPanelEndA1.Controls.Add(this.textBoxA1E2, 0, 2);
            this.tableLayoutPanelEndA1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEndA1.Location = new System.Drawing.Point(6, 16);
            this.tableLayoutPanelEndA1.Name = "tableLayoutPanelEndA1";
            this.tableLayoutPanelEndA1.RowCount = 4;
            this.tableLayoutPanelEndA1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelEndA1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEndA1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelEndA1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEndA1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEndA1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEndA1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEndA1.Size = new System.Drawing.Size(236, 111);
            this.tableLayoutPanelEndA1.TabIndex = 0;
            // 
            // groupBoxEndA2
            // 
            this.groupBoxEndA2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEndA2.Controls.Add(this.tableLayoutPanelEndA2);
            this.groupBoxEndA2.Location = new System.Drawing.Point(1, 138);
            this.groupBoxEndA2.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.groupBoxEndA2.Name = "groupBoxEndA2";
            this.groupBoxEndA2.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.groupBoxEndA2.Size = new System.Drawing.Size(248, 133);
            this.groupBoxEndA2.TabIndex = 0;
            this.groupBoxEndA2.TabStop = false;
            this.groupBoxEndA2.Text = "End B:";
            // 
            // tableLayoutPanelEndA2
            // 
            this.tableLayoutPanelEndA2.ColumnCount = 1;
            this.tableLayoutPanelEndA2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEndA2.Controls.Add(this.textBoxA2E1, 0, 0);
            this.tableLayoutPanelEndA2.Controls.Add(this.textBoxA2E2, 0, 2);
            this.tableLayoutPanelEndA2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEndA2.Location = new System.Drawing.Point(6, 16);
            this.tableLayoutPanelEndA2.Name = "tableLayoutPanelEndA2";
            this.tableLayoutPanelEndA2.RowCount = 4;
            this.tableLayoutPanelEndA2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelEndA2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEndA2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelEndA2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEndA2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEndA2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEndA2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEndA2.Size = new System.Drawing.Size(236, 111);
            this.tableLayoutPanelEndA2.TabIndex = 0;
            // 
            // groupBoxEndA3
            // 
            this.groupBoxEndA3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEndA3.Controls.Add(this.tableLayoutPanelEndA3);
            this.groupBoxEndA3.Location = new System.Drawing.Point(1, 276);
            this.groupBoxEndA3.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.groupBoxEndA3.Name = "groupBoxEndA3";
            this.groupBoxEndA3.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.groupBoxEndA3.Size = new System.Drawing.Size(248, 133);
            this.groupBoxEndA3.TabIndex = 0;
            this.groupBoxEndA3.TabStop = false;
            this.groupBoxEndA3.Text = "End C:";
            // 
            // tableLayoutPanelEndA3
            // 
            this.tableLayoutPanelEndA3.ColumnCount = 1;
            this.tableLayoutPanelEndA3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEndA3.Controls.Add(this.textBoxA3E1, 0, 0);
            this.tableLayoutPanelEndA3.Controls.Add(this.textBoxA3E2, 0, 2);
            this.tableLayoutPanelEndA3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEndA3.Location = new System.Drawing.Point(6, 16);
            this.tableLayoutPanelEndA3.Name = "tableLayoutPanelEndA3";
            this.tableLayoutPanelEndA3.RowCount = 4;
            this.tableLayoutPanelEndA3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelEndA3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEndA3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelEndA3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEndA3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEndA3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEndA3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEndA3.Size = new System.Drawing.Size(236, 111);
            this.tableLayoutPanelEndA3.TabIndex = 0;
            // 
            // flowVisualizerStartAnswer
            // 
            this.flowVisualizerStartAnswer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowVisualizerStartAnswer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowVisualizerStartAnswer.Inputs = null;
            this.flowVisualizerStartAnswer.Location = new System.Drawing.Point(248, 1);
            this.flowVisualizerStartAnswer.Margin = new System.Windows.Forms.Padding(1);
            this.flowVisualizerStartAnswer.Name = "flowVisualizerStartAnswer";
            this.flowVisualizerStartAnswer.Outputs = null;
            this.flowVisualizerStartAnswer.Size = new System.Drawing.Size(23, 407);
            this.flowVisualizerStartAnswer.TabIndex = 0;
            // 
            // flowVisualizerAnswerEnd
            // 
            this.flowVisualizerAnswerEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowVisualizerAnswerEnd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowVisualizerAnswerEnd.Inputs = null;
            this.flowVisualizerAnswerEnd.Location = new System.Drawing.Point(521, 1);
            this.flowVisualizerAnswerEnd.Margin = new System.Windows.Forms.Padding(1);
            this.flowVisualizerAnswerEnd.Name = "flowVisualizerAnswerEnd";
            this.flowVisualizerAnswerEnd.Outputs = null;
            this.flowVisualizerAnswerEnd.Size = new System.Drawing.Size(23, 407);
            this.flowVisualizerAnswerEnd.TabIndex = 0;
            // 
            // textBoxS1
            // 
            this.textBoxS1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxS1.Location = new System.Drawing.Point(0, 33);
            this.textBoxS1.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxS1.Multiline = true;
            this.textBoxS1.Name = "textBoxS1";
            this.textBoxS1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxS1.Size = new System.Drawing.Size(234, 45);
            this.textBoxS1.TabIndex = 1;
            this.textBoxS1.Tag = "S";
            // 
            // textBoxS2
            // 
            this.textBoxS2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxS2.Location = new System.Drawing.Point(0, 171);
            this.textBoxS2.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxS2.Multiline = true;
            this.textBoxS2.Name = "textBoxS2";
            this.textBoxS2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxS2.Size = new System.Drawing.Size(234, 45);
            this.textBoxS2.TabIndex = 1;
            this.textBoxS2.Tag = "S";
            // 
            // textBoxS3
            // 
            this.textBoxS3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxS3.Location = new System.Drawing.Point(0, 309);
            this.textBoxS3.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxS3.Multiline = true;
            this.textBoxS3.Name = "textBoxS3";
            this.textBoxS3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxS3.Size = new System.Drawing.Size(234, 45);
            this.textBoxS3.TabIndex = 1;
            this.textBoxS3.Tag = "S";
            // 
            // textBoxA1
            // 
            this.textBoxA1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxA1.Location = new System.Drawing.Point(0, 33);
            this.textBoxA1.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxA1.Multiline = true;
            this.textBoxA1.Name = "textBoxA1";
            this.textBoxA1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxA1.Size = new System.Drawing.Size(234, 45);
            this.textBoxA1.TabIndex = 1;
            this.textBoxA1.Tag = "A";
            // 
            // textBoxA2
            // 
            this.textBoxA2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxA2.Location = new System.Drawing.Point(0, 171);
            this.textBoxA2.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxA2.Multiline = true;
            this.textBoxA2.Name = "textBoxA2";
            this.textBoxA2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxA2.Size = new System.Drawing.Size(234, 45);
            this.textBoxA2.TabIndex = 1;
            this.textBoxA2.Tag = "A";
            // 
            // textBoxA3
            // 
            this.textBoxA3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxA3.Location = new System.Drawing.Point(0, 309);
            this.textBoxA3.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxA3.Multiline = true;
            this.textBoxA3.Name = "textBoxA3";
            this.textBoxA3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxA3.Size = new System.Drawing.Size(234, 45);
            this.textBoxA3.TabIndex = 1;
            this.textBoxA3.Tag = "A";
            // 
            // textBoxA1E1
            // 
            this.textBoxA1E1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxA1E1.Location = new System.Drawing.Point(0, 0);
            this.textBoxA1E1.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxA1E1.Multiline = true;
            this.textBoxA1E1.Name = "textBoxA1E1";
            this.textBoxA1E1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxA1E1.Size = new System.Drawing.Size(236, 45);
            this.textBoxA1E1.TabIndex = 1;
            this.textBoxA1E1.Tag = "E";
            // 
            // textBoxA1E2
            // 
            this.textBoxA1E2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxA1E2.Location = new System.Drawing.Point(0, 65);
            this.textBoxA1E2.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxA1E2.Multiline = true;
            this.textBoxA1E2.Name = "textBoxA1E2";
            this.textBoxA1E2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxA1E2.Size = new System.Drawing.Size(236, 45);
            this.textBoxA1E2.TabIndex = 1;
            this.textBoxA1E2.Tag = "E";
            // 
            // textBoxA2E1
            // 
            this.textBoxA2E1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxA2E1.Location = new System.Drawing.Point(0, 0);
            this.textBoxA2E1.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxA2E1.Multiline = true;
            this.textBoxA2E1.Name = "textBoxA2E1";
            this.textBoxA2E1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxA2E1.Size = new System.Drawing.Size(236, 45);
            this.textBoxA2E1.TabIndex = 1;
            this.textBoxA2E1.Tag = "E";
            // 
            // textBoxA2E2
            // 
            this.textBoxA2E2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxA2E2.Location = new System.Drawing.Point(0, 65);
            this.textBoxA2E2.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxA2E2.Multiline = true;
            this.textBoxA2E2.Name = "textBoxA2E2";
            this.textBoxA2E2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxA2E2.Size = new System.Drawing.Size(236, 45);
            this.textBoxA2E2.TabIndex = 1;
            this.textBoxA2E2.Tag = "E";
            // 
            // textBoxA3E1
            // 
            this.textBoxA3E1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxA3E1.Location = new System.Drawing.Point(0, 0);
            this.textBoxA3E1.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxA3E1.Multiline = true;
            this.textBoxA3E1.Name = "textBoxA3E1";
            this.textBoxA3E1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxA3E1.Size = new System.Drawing.Size(236, 45);
            this.textBoxA3E1.TabIndex = 1;
            this.textBoxA3E1.Tag = "E";
            // 
            // textBoxA3E2
            // 
            this.textBoxA3E2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxA3E2.Location = new System.Drawing.Point(0, 65);
            this.textBoxA3E2.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxA3E2.Multiline = true;
            this.textBoxA3E2.Name = "textBoxA3E2";
            this.textBoxA3E2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxA3E2.Size = new System.Drawing.Size(236, 45);
            this.textBoxA3E2.TabIndex = 1;
            this.textBoxA3E2.Tag = "E";
            // 
            // RandomTalkView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(5, 5);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.textBoxAnswerLector);
            this.Controls.Add(this.labelAnswerLector);
            this.Controls.Add(this.textBoxStartEndLector);
            this.Controls.Add(this.labelStartEndLector);
            this.Controls.Add(this.textBoxID);
            this.Controls.Add(this.labelID);
            this.Name = "RandomTalkView";
            this.Size = new System.Drawing.Size(800, 445);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBoxStart.ResumeLayout(false);
            this.tableLayoutPanelStart.ResumeLayout(false);
            this.tableLayoutPanelStart.PerformLayout();
            this.groupBoxAnswer.ResumeLayout(false);
            this.tableLayoutPanelAnswer.ResumeLayout(false);
            this.tableLayoutPanelAnswer.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupBoxEndA1.ResumeLayout(false);
            this.tableLayoutPanelEndA1.ResumeLayout(false);
            this.tableLayoutPanelEndA1.PerformLayout();
            this.groupBoxEndA2.ResumeLayout(false);
            this.tableLayoutPanelEndA2.ResumeLayout(false);
            this.tableLayoutPanelEndA2.PerformLayout();
            this.groupBoxEndA3.ResumeLayout(false);
            this.tableLayoutPanelEndA3.ResumeLayout(false);
            this.tableLayoutPanelEndA3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelID;
        private System.Windows.Forms.TextBox textBoxID;
        private System.Windows.Forms.Label labelStartEndLector;
        private System.Windows.Forms.TextBox textBoxStartEndLector;
        private System.Windows.Forms.Label labelAnswerLector;
        private System.Windows.Forms.TextBox textBoxAnswerLector;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBoxStart;
        private System.Windows.Forms.GroupBox groupBoxAnswer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBoxEndA1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelStart;
        private System.Windows.Forms.GroupBox groupBoxEndA2;
        private System.Windows.Forms.GroupBox groupBoxEndA3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAnswer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEndA1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEndA2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEndA3;
        private WhizzEdit.Controls.TextBoxEx textBoxS1;
        private WhizzEdit.Controls.TextBoxEx textBoxS2;
        private WhizzEdit.Controls.TextBoxEx textBoxS3;
        private WhizzEdit.Controls.TextBoxEx textBoxA1;
        private WhizzEdit.Controls.TextBoxEx textBoxA2;
        private WhizzEdit.Controls.TextBoxEx textBoxA3;
        private WhizzEdit.Controls.TextBoxEx textBoxA1E1;
        private WhizzEdit.Controls.TextBoxEx textBoxA1E2;
        private WhizzEdit.Controls.TextBoxEx textBoxA2E1;
        private WhizzEdit.Controls.TextBoxEx textBoxA2E2;
        private WhizzEdit.Controls.TextBoxEx textBoxA3E1;
        private WhizzEdit.Controls.TextBoxEx textBoxA3E2;
        private FlowVisualizerControl flowVisualizerStartAnswer;
        private FlowVisualizerControl flowVisualizerAnswerEnd;

    }
}
