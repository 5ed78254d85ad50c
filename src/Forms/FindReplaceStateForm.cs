/*
 * Dialog that replaces one text state with another in every text node under a chosen tree node.
 * Both combo boxes list TextState values. Replace All passes the two selected values to
 * ReplaceStates on the root node and then closes the dialog. RootNode must be set before the user
 * presses Replace All.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;

namespace WhizzEdit.Forms
{
    public class FindReplaceStateForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonFindNext;
        private System.Windows.Forms.Button buttonReplace;
        private System.Windows.Forms.Button buttonReplaceAll;
        private System.Windows.Forms.Button buttonCancel;
        private Controls.EnumComboBox enumComboBoxFind;
        private Controls.EnumComboBox enumComboBoxReplace;
        private TreeNodeEx root_node;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonFindNext = new System.Windows.Forms.Button();
            this.buttonReplace = new System.Windows.Forms.Button();
            this.buttonReplaceAll = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.enumComboBoxFind = new WhizzEdit.Controls.EnumComboBox();
            this.enumComboBoxReplace = new WhizzEdit.Controls.EnumComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Find what:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Replace with:";
            // 
            // buttonFindNext
            // 
            this.buttonFindNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFindNext.Enabled = false;
            this.buttonFindNext.Location = new System.Drawing.Point(326, 6);
            this.buttonFindNext.Name = "buttonFindNext";
            this.buttonFindNext.Size = new System.Drawing.Size(100, 23);
            this.buttonFindNext.TabIndex = 4;
            this.buttonFindNext.Text = "Find Next";
            this.buttonFindNext.UseVisualStyleBackColor = true;
            this.buttonFindNext.Click += new System.EventHandler(this.buttonFindNext_Click);
            // 
            // buttonReplace
            // 
            this.buttonReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReplace.Enabled = false;
            this.buttonReplace.Location = new System.Drawing.Point(326, 35);
            this.buttonReplace.Name = "buttonReplace";
            this.buttonReplace.Size = new System.Drawing.Size(100, 23);
            this.buttonReplace.TabIndex = 5;
            this.buttonReplace.Text = "Replace";
            this.buttonReplace.UseVisualStyleBackColor = true;
            this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
            // 
            // buttonReplaceAll
            // 
            this.buttonReplaceAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReplaceAll.Location = new System.Drawing.Point(326, 64);
            this.buttonReplaceAll.Name = "buttonReplaceAll";
            this.buttonReplaceAll.Size = new System.Drawing.Size(100, 23);
            this.buttonReplaceAll.TabIndex = 6;
            this.buttonReplaceAll.Text = "Replace All";
            this.buttonReplaceAll.UseVisualStyleBackColor = true;
            this.buttonReplaceAll.Click += new System.EventHandler(this.buttonReplaceAll_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(326, 93);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // enumComboBoxFind
            // 
            this.enumComboBoxFind.DisplayMember = "Display";
            this.enumComboBoxFind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.enumComboBoxFind.EnumType = null;
            this.enumComboBoxFind.FormattingEnabled = true;
            this.enumComboBoxFind.Location = new System.Drawing.Point(90, 6);
            this.enumComboBoxFind.MaxDropDownItems = 32;
            this.enumComboBoxFind.Name = "enumComboBoxFind";
            this.enumComboBoxFind.Size = new System.Drawing.Size(230, 21);
            this.enumComboBoxFind.TabIndex = 8;
            this.enumComboBoxFind.ValueMember = "Value";
            // 
            // enumComboBoxReplace
            // 
            this.enumComboBoxReplace.DisplayMember = "Display";
            this.enumComboBoxReplace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.enumComboBoxReplace.EnumType = null;
            this.enumComboBoxReplace.FormattingEnabled = true;
            this.enumComboBoxReplace.Location = new System.Drawing.Point(90, 32);
            this.enumComboBoxReplace.MaxDropDownItems = 32;
            this.enumComboBoxReplace.Name = "enumComboBoxReplace";
            this.enumComboBoxReplace.Size = new System.Drawing.Size(230, 21);
            this.enumComboBoxReplace.TabIndex = 8;
            this.enumComboBoxReplace.ValueMember = "Value";
            // 
            // FindReplaceStateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(438, 127);
            this.Controls.Add(this.enumComboBoxReplace);
            this.Controls.Add(this.enumComboBoxFind);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonReplaceAll);
            this.Controls.Add(this.buttonReplace);
            this.Controls.Add(this.buttonFindNext);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "FindReplaceStateForm";
            this.Text = "Replace States";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        /// <summary>
        /// Setting it also titles the window with the node's display name, so the value must not be
        /// null.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(null)]
        internal TreeNodeEx RootNode
        {
            get { return this.root_node; }
            set
            {
                this.root_node = value;
                this.Text = "Replace States in "+this.root_node.DisplayName;
            }
        }




        public FindReplaceStateForm()
        {
            InitializeComponent();

            // This is set after InitializeComponent, which creates the combo boxes.
            this.enumComboBoxFind.EnumType = typeof(WhizzEdit.Data.Enums.TextState);
            this.enumComboBoxReplace.EnumType = typeof(WhizzEdit.Data.Enums.TextState);
        }


        private void buttonFindNext_Click(object sender, EventArgs e)
        {

        }

        private void buttonReplace_Click(object sender, EventArgs e)
        {

        }

        private void buttonReplaceAll_Click(object sender, EventArgs e)
        {
            // SelectedValue is unboxed to TextState, which needs a selection in both boxes. The
            // whole subtree under RootNode is changed in one pass.
            this.RootNode.ReplaceStates(
                (WhizzEdit.Data.Enums.TextState)this.enumComboBoxFind.SelectedValue,
                (WhizzEdit.Data.Enums.TextState)this.enumComboBoxReplace.SelectedValue
            );
            this.Close();
        }
    }
}
