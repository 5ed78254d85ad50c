using System.Windows.Forms;
using WhizzEdit.Components.Toolbars;
using WhizzEdit.Components.Views.Data;

namespace WhizzEdit.Components.Panels
{
    partial class CurrentDataPanel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.currentDataToolbar1 = new WhizzEdit.Components.Toolbars.CurrentDataToolbar();
            this.panelSeparator = new System.Windows.Forms.Panel();
            this.randomTalkControl1 = new WhizzEdit.Components.Views.Data.RandomTalkView();
            this.currentDataView1 = new WhizzEdit.Components.Views.Data.CommonDataView();
            this.questView1 = new WhizzEdit.Components.Views.Data.QuestView();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.currentDataToolbar1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panelSeparator, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.randomTalkControl1, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.currentDataView1, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.questView1, 0, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(600, 400);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // currentDataToolbar1
            // 
            this.currentDataToolbar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.currentDataToolbar1.Location = new System.Drawing.Point(0, 0);
            this.currentDataToolbar1.Margin = new System.Windows.Forms.Padding(0);
            this.currentDataToolbar1.Name = "currentDataToolbar1";
            this.currentDataToolbar1.Size = new System.Drawing.Size(600, 27);
            this.currentDataToolbar1.TabIndex = 1;
            this.currentDataToolbar1.TabStop = false;
            this.currentDataToolbar1.SearchUpdated += new System.EventHandler(this.currentDataToolbar1_SearchUpdated);
            this.currentDataToolbar1.Search += new System.EventHandler(this.currentDataToolbar1_Search);
            this.currentDataToolbar1.UseColors += new WhizzEdit.Components.Toolbars.CurrentDataToolbar.BoolEventHandler(this.currentDataToolbar1_UseColors);
            this.currentDataToolbar1.SearchNotTranslated += new System.EventHandler(this.currentDataToolbar1_SearchNotTranslated);
            this.currentDataToolbar1.MarkUpdated += new WhizzEdit.Components.Toolbars.CurrentDataToolbar.BoolEventHandler(this.currentDataToolbar1_MarkUpdated);
            this.currentDataToolbar1.UseFilter += new WhizzEdit.Components.Toolbars.CurrentDataToolbar.BoolEventHandler(this.currentDataToolbar1_UseFilter);
            this.currentDataToolbar1.MarkNotTranslated += new WhizzEdit.Components.Toolbars.CurrentDataToolbar.BoolEventHandler(this.currentDataToolbar1_MarkNotTranslated);
            // 
            // panelSeparator
            // 
            this.panelSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSeparator.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelSeparator.Location = new System.Drawing.Point(0, 27);
            this.panelSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.panelSeparator.Name = "panelSeparator";
            this.panelSeparator.Size = new System.Drawing.Size(600, 1);
            this.panelSeparator.TabIndex = 0;
            // 
            // randomTalkControl1
            // 
            this.randomTalkControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.randomTalkControl1.AutoScroll = true;
            this.randomTalkControl1.AutoScrollMargin = new System.Drawing.Size(5, 5);
            this.randomTalkControl1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.randomTalkControl1.Location = new System.Drawing.Point(0, 380);
            this.randomTalkControl1.Margin = new System.Windows.Forms.Padding(0);
            this.randomTalkControl1.Name = "randomTalkControl1";
            this.randomTalkControl1.Size = new System.Drawing.Size(600, 20);
            this.randomTalkControl1.TabIndex = 1;
            this.randomTalkControl1.TalkID = "DNPC_";
            this.randomTalkControl1.Visible = false;
            // 
            // currentDataView1
            // 
            this.currentDataView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.currentDataView1.BackColor = System.Drawing.SystemColors.Window;
            this.currentDataView1.Location = new System.Drawing.Point(0, 360);
            this.currentDataView1.Margin = new System.Windows.Forms.Padding(0);
            this.currentDataView1.Name = "currentDataView1";
            this.currentDataView1.Size = new System.Drawing.Size(600, 20);
            this.currentDataView1.TabIndex = 2;
            this.currentDataView1.UseColors = true;
            this.currentDataView1.Visible = false;
            // 
            // questView1
            // 
            this.questView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.questView1.AutoScroll = true;
            this.questView1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.questView1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.questView1.Location = new System.Drawing.Point(0, 28);
            this.questView1.Margin = new System.Windows.Forms.Padding(0);
            this.questView1.Name = "questView1";
            this.questView1.Size = new System.Drawing.Size(600, 332);
            this.questView1.TabIndex = 3;
            this.questView1.Visible = false;
            // 
            // CurrentDataPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "CurrentDataPanel";
            this.Size = new System.Drawing.Size(600, 400);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panelSeparator;
        private WhizzEdit.Components.Toolbars.CurrentDataToolbar currentDataToolbar1;
        private WhizzEdit.Components.Views.Data.RandomTalkView randomTalkControl1;
        private WhizzEdit.Components.Views.Data.CommonDataView currentDataView1;
        private WhizzEdit.Components.Views.Data.QuestView questView1;
    }
}
