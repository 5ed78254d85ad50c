/*
 * A tool window with one button per quest dialog item type, most of them naming a
 * QuestDialogItemType member in their Tag, used to move around the index tree. Choosing a dialog
 * in the combo box, which the IndexTreeView setter fills, stores it in quest_dialog and enables
 * only the buttons whose type occurs among its text children. Clicking an enabled button selects
 * the first child of that type in the tree. Changes to the tree selection flow back into the combo
 * box through the parent dialog of the selected node. IndexTreeView must be assigned before the
 * form loads, because OnLoad subscribes to its event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WhizzEdit.Data;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Forms
{
    public class QuestDialogHelperForm : Form
    {
        private IContainer components;
        private Button button1;
        private Button button2;
        private Button buttonM1;
        private Button button4;
        private Button buttonM2;
        private Button buttonM3;
        private GroupBox groupBoxTake;
        private Button button7;
        private Button button8;
        private Button button10;
        private Button button9;
        private GroupBox groupBoxSolve;
        private Button button11;
        private Button button12;
        private Button button13;
        private Button button14;
        private GroupBox groupBoxMain;
        private Button button19;
        private Button button15;
        private Button button16;
        private Button button17;
        private Button button18;
        private Button button20;
        private Button buttonM4;
        private Button button22;
        /// <summary>
        /// The panels are never shown; OnPaint only reads their bounds to draw connector arrows
        /// between the buttons.
        /// </summary>
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;
        private Panel panel7;
        private Panel panel8;
        private Panel panel9;
        private Button button3;
        private Panel panel10;
        private Panel panel11;
        private WhizzEdit.Controls.NodeRefComboBox nodeRefComboBoxQuestDialog;

        /// <summary>
        /// The tree this form both follows and drives; the combo box items come from it.
        /// </summary>
        private Components.Views.IndexTreeView index_tree_view;
        /// <summary>
        /// Set from the combo box selection; button_Click does nothing while this is null.
        /// </summary>
        private INodeQuestDialog quest_dialog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every non-empty Tag must spell a QuestDialogItemType member exactly, because the
        /// constructor and handlers pass it to Enum.Parse, which throws ArgumentException on a
        /// mismatch. button3 has an empty Tag and starts disabled, so the enabling loops skip it
        /// and it stays disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new Button();
            this.button2 = new Button();
            this.buttonM1 = new Button();
            this.button4 = new Button();
            this.buttonM2 = new Button();
            this.buttonM3 = new Button();
            this.groupBoxTake = new GroupBox();
            this.button10 = new Button();
            this.button9 = new Button();
            this.button8 = new Button();
            this.button7 = new Button();
            this.groupBoxSolve = new GroupBox();
            this.button11 = new Button();
            this.button12 = new Button();
            this.button13 = new Button();
            this.button14 = new Button();
            this.groupBoxMain = new GroupBox();
            this.button20 = new Button();
            this.button19 = new Button();
            this.button15 = new Button();
            this.button16 = new Button();
            this.button17 = new Button();
            this.button18 = new Button();
            this.buttonM4 = new Button();
            this.button22 = new Button();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.panel6 = new Panel();
            this.panel7 = new Panel();
            this.panel8 = new Panel();
            this.panel9 = new Panel();
            this.button3 = new Button();
            this.panel10 = new Panel();
            this.panel11 = new Panel();
            this.nodeRefComboBoxQuestDialog = new WhizzEdit.Controls.NodeRefComboBox();
            this.groupBoxTake.SuspendLayout();
            this.groupBoxSolve.SuspendLayout();
            this.groupBoxMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new Point(8, 40);
            this.button1.Name = "button1";
            this.button1.Size = new Size(104, 23);
            this.button1.TabIndex = 0;
            this.button1.Tag = "Greetings_FirstTime";
            this.button1.Text = "First Time";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new Point(120, 40);
            this.button2.Name = "button2";
            this.button2.Size = new Size(104, 23);
            this.button2.TabIndex = 1;
            this.button2.Tag = "Greetings_QuestNotTaken";
            this.button2.Text = "Not Taken";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // buttonM1
            // 
            this.buttonM1.Location = new Point(8, 280);
            this.buttonM1.Name = "buttonM1";
            this.buttonM1.Size = new Size(104, 23);
            this.buttonM1.TabIndex = 10;
            this.buttonM1.Tag = "Greetings_ActiveStartFirstTime";
            this.buttonM1.Text = "First Time [AS]";
            this.buttonM1.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Location = new Point(232, 40);
            this.button4.Name = "button4";
            this.button4.Size = new Size(104, 23);
            this.button4.TabIndex = 2;
            this.button4.Tag = "Greetings_QuestTaken";
            this.button4.Text = "Taken";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // buttonM2
            // 
            this.buttonM2.Location = new Point(8, 320);
            this.buttonM2.Name = "buttonM2";
            this.buttonM2.Size = new Size(104, 23);
            this.buttonM2.TabIndex = 11;
            this.buttonM2.Tag = "Greetings_ActiveEndQuestNotSolved";
            this.buttonM2.Text = "Not Solved [AE]";
            this.buttonM2.UseVisualStyleBackColor = true;
            // 
            // buttonM3
            // 
            this.buttonM3.Location = new Point(8, 360);
            this.buttonM3.Name = "buttonM3";
            this.buttonM3.Size = new Size(104, 23);
            this.buttonM3.TabIndex = 12;
            this.buttonM3.Tag = "Greetings_ActiveEndQuestSolved";
            this.buttonM3.Text = "Solved [AE]";
            this.buttonM3.UseVisualStyleBackColor = true;
            // 
            // groupBoxTake
            // 
            this.groupBoxTake.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxTake.Controls.Add(this.button10);
            this.groupBoxTake.Controls.Add(this.button9);
            this.groupBoxTake.Controls.Add(this.button8);
            this.groupBoxTake.Controls.Add(this.button7);
            this.groupBoxTake.Location = new Point(64, 104);
            this.groupBoxTake.Name = "groupBoxTake";
            this.groupBoxTake.Padding = new Padding(3, 3, 3, 0);
            this.groupBoxTake.Size = new Size(104, 120);
            this.groupBoxTake.TabIndex = 6;
            this.groupBoxTake.TabStop = false;
            this.groupBoxTake.Text = "Quest Take";
            // 
            // button10
            // 
            this.button10.Location = new Point(8, 88);
            this.button10.Margin = new Padding(3, 3, 3, 0);
            this.button10.Name = "button10";
            this.button10.Size = new Size(88, 23);
            this.button10.TabIndex = 3;
            this.button10.Tag = "QuestTake_FightNow";
            this.button10.Text = "Fight Now";
            this.button10.UseVisualStyleBackColor = true;
            // 
            // button9
            // 
            this.button9.Location = new Point(8, 64);
            this.button9.Name = "button9";
            this.button9.Size = new Size(88, 23);
            this.button9.TabIndex = 2;
            this.button9.Tag = "QuestTake_CloseNow";
            this.button9.Text = "Close Now";
            this.button9.UseVisualStyleBackColor = true;
            // 
            // button8
            // 
            this.button8.Location = new Point(8, 40);
            this.button8.Name = "button8";
            this.button8.Size = new Size(88, 23);
            this.button8.TabIndex = 1;
            this.button8.Tag = "QuestTake_No";
            this.button8.Text = "No";
            this.button8.UseVisualStyleBackColor = true;
            // 
            // button7
            // 
            this.button7.Location = new Point(8, 16);
            this.button7.Name = "button7";
            this.button7.Size = new Size(88, 23);
            this.button7.TabIndex = 0;
            this.button7.Tag = "QuestTake_TakeNow";
            this.button7.Text = "Take Now";
            this.button7.UseVisualStyleBackColor = true;
            // 
            // groupBoxSolve
            // 
            this.groupBoxSolve.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxSolve.Controls.Add(this.button11);
            this.groupBoxSolve.Controls.Add(this.button12);
            this.groupBoxSolve.Controls.Add(this.button13);
            this.groupBoxSolve.Controls.Add(this.button14);
            this.groupBoxSolve.Location = new Point(232, 104);
            this.groupBoxSolve.Name = "groupBoxSolve";
            this.groupBoxSolve.Padding = new Padding(3, 3, 3, 0);
            this.groupBoxSolve.Size = new Size(104, 120);
            this.groupBoxSolve.TabIndex = 7;
            this.groupBoxSolve.TabStop = false;
            this.groupBoxSolve.Text = "Quest Solve";
            // 
            // button11
            // 
            this.button11.Location = new Point(8, 88);
            this.button11.Margin = new Padding(3, 3, 3, 0);
            this.button11.Name = "button11";
            this.button11.Size = new Size(88, 23);
            this.button11.TabIndex = 3;
            this.button11.Tag = "QuestSolve_FightNow";
            this.button11.Text = "Fight Now";
            this.button11.UseVisualStyleBackColor = true;
            // 
            // button12
            // 
            this.button12.Location = new Point(8, 16);
            this.button12.Name = "button12";
            this.button12.Size = new Size(88, 23);
            this.button12.TabIndex = 0;
            this.button12.Tag = "QuestSolve_CloseNow";
            this.button12.Text = "Close Now";
            this.button12.UseVisualStyleBackColor = true;
            // 
            // button13
            // 
            this.button13.Location = new Point(8, 40);
            this.button13.Name = "button13";
            this.button13.Size = new Size(88, 23);
            this.button13.TabIndex = 1;
            this.button13.Tag = "QuestSolve_No";
            this.button13.Text = "No";
            this.button13.UseVisualStyleBackColor = true;
            // 
            // button14
            // 
            this.button14.Location = new Point(8, 64);
            this.button14.Name = "button14";
            this.button14.Size = new Size(88, 23);
            this.button14.TabIndex = 2;
            this.button14.Tag = "QuestSolve_Lie";
            this.button14.Text = "No [Lie]";
            this.button14.UseVisualStyleBackColor = true;
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxMain.Controls.Add(this.button20);
            this.groupBoxMain.Controls.Add(this.button19);
            this.groupBoxMain.Controls.Add(this.button15);
            this.groupBoxMain.Controls.Add(this.button16);
            this.groupBoxMain.Controls.Add(this.button17);
            this.groupBoxMain.Controls.Add(this.button18);
            this.groupBoxMain.Location = new Point(144, 264);
            this.groupBoxMain.Name = "groupBoxMain";
            this.groupBoxMain.Padding = new Padding(3, 3, 3, 0);
            this.groupBoxMain.Size = new Size(112, 168);
            this.groupBoxMain.TabIndex = 14;
            this.groupBoxMain.TabStop = false;
            this.groupBoxMain.Text = "Main";
            // 
            // button20
            // 
            this.button20.Location = new Point(8, 112);
            this.button20.Name = "button20";
            this.button20.Size = new Size(96, 23);
            this.button20.TabIndex = 4;
            this.button20.Tag = "Main_Bye";
            this.button20.Text = "Bye";
            this.button20.UseVisualStyleBackColor = true;
            // 
            // button19
            // 
            this.button19.Location = new Point(8, 88);
            this.button19.Name = "button19";
            this.button19.Size = new Size(96, 23);
            this.button19.TabIndex = 3;
            this.button19.Tag = "Main_Info4";
            this.button19.Text = "Info 4";
            this.button19.UseVisualStyleBackColor = true;
            // 
            // button15
            // 
            this.button15.Location = new Point(8, 136);
            this.button15.Margin = new Padding(3, 3, 3, 0);
            this.button15.Name = "button15";
            this.button15.Size = new Size(96, 23);
            this.button15.TabIndex = 5;
            this.button15.Tag = "Main_FightNow";
            this.button15.Text = "Fight Now";
            this.button15.UseVisualStyleBackColor = true;
            // 
            // button16
            // 
            this.button16.Location = new Point(8, 16);
            this.button16.Name = "button16";
            this.button16.Size = new Size(96, 23);
            this.button16.TabIndex = 0;
            this.button16.Tag = "Main_Info1";
            this.button16.Text = "Info 1";
            this.button16.UseVisualStyleBackColor = true;
            // 
            // button17
            // 
            this.button17.Location = new Point(8, 40);
            this.button17.Name = "button17";
            this.button17.Size = new Size(96, 23);
            this.button17.TabIndex = 1;
            this.button17.Tag = "Main_Info2";
            this.button17.Text = "Info 2";
            this.button17.UseVisualStyleBackColor = true;
            // 
            // button18
            // 
            this.button18.Location = new Point(8, 64);
            this.button18.Name = "button18";
            this.button18.Size = new Size(96, 23);
            this.button18.TabIndex = 2;
            this.button18.Tag = "Main_Info3";
            this.button18.Text = "Info 3";
            this.button18.UseVisualStyleBackColor = true;
            // 
            // buttonM4
            // 
            this.buttonM4.Location = new Point(8, 400);
            this.buttonM4.Name = "buttonM4";
            this.buttonM4.Size = new Size(104, 23);
            this.buttonM4.TabIndex = 13;
            this.buttonM4.Tag = "Greetings_QuestClosed";
            this.buttonM4.Text = "Closed";
            this.buttonM4.UseVisualStyleBackColor = true;
            // 
            // button22
            // 
            this.button22.Location = new Point(8, 456);
            this.button22.Name = "button22";
            this.button22.Size = new Size(104, 23);
            this.button22.TabIndex = 19;
            this.button22.Tag = "Greetings_QuestFailed";
            this.button22.Text = "Failed";
            this.button22.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Location = new Point(56, 64);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(40, 40);
            this.panel1.TabIndex = 3;
            this.panel1.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Location = new Point(136, 64);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(40, 40);
            this.panel2.TabIndex = 4;
            this.panel2.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Location = new Point(232, 64);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(104, 40);
            this.panel3.TabIndex = 5;
            this.panel3.Visible = false;
            // 
            // panel4
            // 
            this.panel4.Location = new Point(128, 224);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(40, 40);
            this.panel4.TabIndex = 8;
            this.panel4.Visible = false;
            // 
            // panel5
            // 
            this.panel5.Location = new Point(232, 224);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(40, 40);
            this.panel5.TabIndex = 9;
            this.panel5.Visible = false;
            // 
            // panel6
            // 
            this.panel6.Location = new Point(112, 280);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(32, 24);
            this.panel6.TabIndex = 15;
            this.panel6.Visible = false;
            // 
            // panel7
            // 
            this.panel7.Location = new Point(112, 320);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(32, 24);
            this.panel7.TabIndex = 16;
            this.panel7.Visible = false;
            // 
            // panel8
            // 
            this.panel8.Location = new Point(112, 360);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(32, 24);
            this.panel8.TabIndex = 17;
            this.panel8.Visible = false;
            // 
            // panel9
            // 
            this.panel9.Location = new Point(112, 400);
            this.panel9.Name = "panel9";
            this.panel9.Size = new Size(32, 24);
            this.panel9.TabIndex = 18;
            this.panel9.Visible = false;
            // 
            // button3
            // 
            this.button3.Enabled = false;
            this.button3.Location = new Point(168, 456);
            this.button3.Name = "button3";
            this.button3.Size = new Size(64, 23);
            this.button3.TabIndex = 21;
            this.button3.Tag = "";
            this.button3.Text = "END";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // panel10
            // 
            this.panel10.Location = new Point(112, 456);
            this.panel10.Name = "panel10";
            this.panel10.Size = new Size(56, 24);
            this.panel10.TabIndex = 20;
            this.panel10.Visible = false;
            // 
            // panel11
            // 
            this.panel11.Location = new Point(184, 432);
            this.panel11.Name = "panel11";
            this.panel11.Size = new Size(32, 24);
            this.panel11.TabIndex = 22;
            this.panel11.Visible = false;
            // 
            // nodeRefComboBoxQuestDialog
            // 
            this.nodeRefComboBoxQuestDialog.AutoCompleteMode = AutoCompleteMode.Append;
            this.nodeRefComboBoxQuestDialog.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.nodeRefComboBoxQuestDialog.DataSource = null;
            this.nodeRefComboBoxQuestDialog.DisplayMember = "DisplayName";
            this.nodeRefComboBoxQuestDialog.DropDownStyle = ComboBoxStyle.DropDownList;
            this.nodeRefComboBoxQuestDialog.FormattingEnabled = true;
            this.nodeRefComboBoxQuestDialog.Location = new Point(8, 8);
            this.nodeRefComboBoxQuestDialog.MaxDropDownItems = 32;
            this.nodeRefComboBoxQuestDialog.Name = "nodeRefComboBoxQuestDialog";
            this.nodeRefComboBoxQuestDialog.Size = new Size(328, 21);
            this.nodeRefComboBoxQuestDialog.TabIndex = 23;
            this.nodeRefComboBoxQuestDialog.ValueMember = "Ref";
            this.nodeRefComboBoxQuestDialog.SelectedValueChanged += new EventHandler(this.nodeRefComboBoxQuestDialog_SelectedValueChanged);
            // 
            // QuestDialogHelperForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(344, 489);
            this.Controls.Add(this.nodeRefComboBoxQuestDialog);
            this.Controls.Add(this.panel11);
            this.Controls.Add(this.panel10);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button22);
            this.Controls.Add(this.buttonM4);
            this.Controls.Add(this.groupBoxMain);
            this.Controls.Add(this.groupBoxSolve);
            this.Controls.Add(this.groupBoxTake);
            this.Controls.Add(this.buttonM3);
            this.Controls.Add(this.buttonM2);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.buttonM1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuestDialogHelperForm";
            this.Text = "Quest Dialog Helper";
            this.TopMost = true;
            this.groupBoxTake.ResumeLayout(false);
            this.groupBoxSolve.ResumeLayout(false);
            this.groupBoxMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        [DefaultValue(null)]
        public Components.Views.IndexTreeView IndexTreeView
        {
            get { return index_tree_view; }
            set 
            { 
                index_tree_view = value;
                // Goes through the property just assigned, so value must be non-null; the list
                // holds only nodes of type INodeQuestDialog.
                nodeRefComboBoxQuestDialog.DataSource = IndexTreeView.GetTreeNodes(typeof(INodeQuestDialog));
            }
        }

        public QuestDialogHelperForm()
        {
            InitializeComponent();

            // Controls lists only direct children, so buttons inside the group boxes need the
            // separate loops below. Buttons with an empty Tag still get the click handler but keep
            // their default colour.
            foreach (Control c in Controls)
            {
                Button b = c as Button;
                if (b != null)
                {
                    if (b.Tag is string && !b.Tag.Equals(String.Empty))
                    {                                                
                        QuestDialogItemType type = (QuestDialogItemType)Enum.Parse(typeof(QuestDialogItemType), b.Tag as string);
                        b.BackColor = Misc.GetColorFor(type);                        
                    }

                    b.Click += new EventHandler(button_Click);
                }
            }

            // Unlike the top-level loop, this one has no empty-Tag check, so every button in these
            // group boxes needs a parseable Tag.
            foreach (Control c in groupBoxTake.Controls)
            {
                Button b = c as Button;
                if (b != null)
                {                   
                    QuestDialogItemType type = (QuestDialogItemType)Enum.Parse(typeof(QuestDialogItemType), b.Tag as string);
                    b.BackColor = Misc.GetColorFor(type);

                    b.Click += new EventHandler(button_Click);
                }
            }

            foreach (Control c in groupBoxSolve.Controls)
            {
                Button b = c as Button;
                if (b != null)
                {
                    QuestDialogItemType type = (QuestDialogItemType)Enum.Parse(typeof(QuestDialogItemType), b.Tag as string);
                    b.BackColor = Misc.GetColorFor(type);

                    b.Click += new EventHandler(button_Click);
                }
            }

            foreach (Control c in groupBoxMain.Controls)
            {
                Button b = c as Button;
                if (b != null)
                {
                    QuestDialogItemType type = (QuestDialogItemType)Enum.Parse(typeof(QuestDialogItemType), b.Tag as string);
                    b.BackColor = Misc.GetColorFor(type);

                    b.Click += new EventHandler(button_Click);
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
 	         base.OnLoad(e);

             // Subscribed here rather than in the constructor because IndexTreeView is assigned
             // after construction; OnClosed removes the handler.
             IndexTreeView.SelectedNodeChanged += new EventHandler(IndexTreeView_SelectedNodeChanged);
        }

        /// <summary>
        /// Keeps the combo box on the dialog that owns the selected tree node. Setting
        /// SelectedValue raises SelectedValueChanged, which recomputes the button states.
        /// </summary>
        void IndexTreeView_SelectedNodeChanged(object sender, EventArgs e)
        {
            ITreeNode node = IndexTreeView.SelectedNode;
            if (node == null)
            {
                // Falls back to the first item, which needs the list to hold at least one entry.
                nodeRefComboBoxQuestDialog.SelectedIndex = 0;
                return;
            }

            TreeNodeQuestDialog dialog_node = node.Parent as TreeNodeQuestDialog;
            if (dialog_node == null)
            {
                nodeRefComboBoxQuestDialog.SelectedIndex = 0;
                return;
            }

            nodeRefComboBoxQuestDialog.SelectedValue = dialog_node.Ref;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // A new delegate removes the earlier one because delegates compare equal when their
            // target and method match.
            IndexTreeView.SelectedNodeChanged -= new EventHandler(IndexTreeView_SelectedNodeChanged);
        }

        /// <summary>
        /// Scans quest_dialog.Nodes in order and selects the first text child whose Type matches
        /// the button's Tag. That tree selection then triggers IndexTreeView_SelectedNodeChanged,
        /// which points the combo box at the same parent dialog.
        /// </summary>
        void button_Click(object sender, EventArgs e)
        {           
            Button b = sender as Button;
            if (b == null || quest_dialog == null)
            {
                return;
            }

            if (b.Tag is string && !b.Tag.Equals(String.Empty))
            {
                QuestDialogItemType button_type = (QuestDialogItemType)Enum.Parse(typeof(QuestDialogItemType), b.Tag as string);

                for (int i = 0; i < quest_dialog.Nodes.Count; i++)
                {
                    INodeQuestDialogText quest_text = quest_dialog.Nodes[i] as INodeQuestDialogText;
                    if (quest_text != null && quest_text.Type == button_type)
                    {                        
                        IndexTreeView.SelectedNode = quest_text as ITreeNode;
                        break;
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using Pen p = new Pen(SystemColors.ActiveBorder);
            using System.Drawing.Drawing2D.AdjustableArrowCap cap = new System.Drawing.Drawing2D.AdjustableArrowCap(3, 3, true);
            // Filled arrowhead of width 3 and height 3 at the end of each line.
            p.CustomEndCap = cap;

            // Diagonal from the top-left to the bottom-right corner; panel1 at (56,64), 40x40,
            // gives (56,64) to (96,104), ending at the top of the Quest Take box at (64,104).
            e.Graphics.DrawLine(p, panel1.Location, panel1.Location + panel1.Size);
            e.Graphics.DrawLine(p, panel4.Location, panel4.Location + panel4.Size);
            // Diagonal from the top-right to the bottom-left corner; panel2 at (136,64) gives
            // (176,64) to (136,104).
            e.Graphics.DrawLine(p, panel2.Location + new Size(panel2.Width, 0), panel2.Location + new Size(0, panel2.Height));
            e.Graphics.DrawLine(p, panel5.Location + new Size(panel5.Width, 0), panel5.Location + new Size(0, panel5.Height));
            // Vertical through the horizontal centre; panel3 at (232,64), width 104, gives x = 284
            // from y 64 to 104.
            e.Graphics.DrawLine(p, panel3.Location + new Size(panel3.Width / 2, 0), panel3.Location + new Size(panel3.Width / 2, panel3.Height));
            e.Graphics.DrawLine(p, panel11.Location + new Size(panel11.Width / 2, 0), panel11.Location + new Size(panel11.Width / 2, panel11.Height));

            // Horizontal through the vertical middle; panel6 at (112,280), 32x24, gives y = 292
            // from x 112 to 144, the left edge of the Main box.
            e.Graphics.DrawLine(p, panel6.Location + new Size(0, panel6.Height / 2), panel6.Location + new Size(panel6.Width, panel6.Height / 2));
            e.Graphics.DrawLine(p, panel7.Location + new Size(0, panel7.Height / 2), panel7.Location + new Size(panel7.Width, panel7.Height / 2));
            e.Graphics.DrawLine(p, panel8.Location + new Size(0, panel8.Height / 2), panel8.Location + new Size(panel8.Width, panel8.Height / 2));
            e.Graphics.DrawLine(p, panel9.Location + new Size(0, panel9.Height / 2), panel9.Location + new Size(panel9.Width, panel9.Height / 2));
            e.Graphics.DrawLine(p, panel10.Location + new Size(0, panel10.Height / 2), panel10.Location + new Size(panel10.Width, panel10.Height / 2));
        }

        /// <summary>
        /// The dictionary serves as a set of the item types present in the chosen dialog; all
        /// button states are then derived from it.
        /// </summary>
        private void nodeRefComboBoxQuestDialog_SelectedValueChanged(object sender, EventArgs e)
        {
            Dictionary<QuestDialogItemType, bool> dict = new Dictionary<QuestDialogItemType, bool>();

            if (nodeRefComboBoxQuestDialog.SelectedValue != null)
            {
                // SelectedValue is the item's Ref (ValueMember), and its Target resolves to the
                // dialog node itself.
                quest_dialog = (nodeRefComboBoxQuestDialog.SelectedValue as INodeRef).Target as INodeQuestDialog;
                if (quest_dialog != null)
                {
                    bool selectinvalid = true;
                    // If the tree selection already lies inside this dialog it is kept; otherwise
                    // the first text child gets selected so the tree follows the combo box.
                    if (IndexTreeView.SelectedNode != null && quest_dialog == IndexTreeView.SelectedNode.Parent)
                    {               
                        selectinvalid = false;
                    }

                    for (int i = 0; i < quest_dialog.Nodes.Count; i++)
                    {
                        INodeQuestDialogText quest_text = quest_dialog.Nodes[i] as INodeQuestDialogText;
                        if (quest_text != null)
                        {
                            if (selectinvalid)
                            {
                                IndexTreeView.SelectedNode = quest_text as ITreeNode;
                                selectinvalid = false;
                            }

                            // A type occurring more than once just sets the same key to true
                            // again.
                            dict[quest_text.Type] = true;
                        }
                    }
                }
            }

            // With no dialog the set is empty, so every tagged button is disabled, and Color.Empty
            // restores its default background.
            foreach (Control c in Controls)
            {
                Button b = c as Button;
                if (b != null && b.Tag is string && !b.Tag.Equals(String.Empty))
                {
                    QuestDialogItemType type = (QuestDialogItemType)Enum.Parse(typeof(QuestDialogItemType), b.Tag as string);
                    b.Enabled = dict.ContainsKey(type);
                    if (b.Enabled)
                    {
                        b.BackColor = Misc.GetColorFor(type);
                    }
                    else
                    {
                        b.BackColor = Color.Empty;
                    }
                }
            }

            // Same enable and colour rule for the Quest Take buttons, which are not direct
            // children of the form.
            foreach (Control c in groupBoxTake.Controls)
            {
                Button b = c as Button;
                if (b != null)
                {
                    QuestDialogItemType type = (QuestDialogItemType)Enum.Parse(typeof(QuestDialogItemType), b.Tag as string);
                    b.Enabled = dict.ContainsKey(type);
                    if (b.Enabled)
                    {
                        b.BackColor = Misc.GetColorFor(type);
                    }
                    else
                    {
                        b.BackColor = Color.Empty;
                    }
                }
            }

            foreach (Control c in groupBoxSolve.Controls)
            {
                Button b = c as Button;
                if (b != null)
                {
                    QuestDialogItemType type = (QuestDialogItemType)Enum.Parse(typeof(QuestDialogItemType), b.Tag as string);
                    b.Enabled = dict.ContainsKey(type);
                    if (b.Enabled)
                    {
                        b.BackColor = Misc.GetColorFor(type);
                    }
                    else
                    {
                        b.BackColor = Color.Empty;
                    }
                }
            }

            foreach (Control c in groupBoxMain.Controls)
            {
                Button b = c as Button;
                if (b != null)
                {
                    QuestDialogItemType type = (QuestDialogItemType)Enum.Parse(typeof(QuestDialogItemType), b.Tag as string);
                    b.Enabled = dict.ContainsKey(type);
                    if (b.Enabled)
                    {
                        b.BackColor = Misc.GetColorFor(type);
                    }
                    else
                    {
                        b.BackColor = Color.Empty;
                    }
                }
            }
        }

        private void nodeRefComboBoxQuestDialog_SelectedIndexChanged(object sender, EventArgs e)
        {            
        }
    }
}
