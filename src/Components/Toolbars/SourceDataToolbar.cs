/*
 * A fixed-height strip that lays out one language selector, labelled "Source:", in the first
 * column of a two-column table and gives callers direct access to that selector through
 * LangSelect.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace WhizzEdit.Components.Toolbars {
	public class SourceDataToolbar : UserControl {
		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private ToolbarLangSelect toolbarLangSelect1;

		public SourceDataToolbar() {
			InitializeComponent();
		}

		#region public properties
		public ToolbarLangSelect LangSelect { get { return toolbarLangSelect1; } }
		#endregion

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.toolbarLangSelect1 = new WhizzEdit.Components.ToolbarLangSelect();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.toolbarLangSelect1, 0, 0);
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
			this.toolbarLangSelect1.Label = "Source:";
			this.toolbarLangSelect1.Location = new System.Drawing.Point(0, 0);
			this.toolbarLangSelect1.Margin = new System.Windows.Forms.Padding(0);
			this.toolbarLangSelect1.Name = "toolbarLangSelect1";
			this.toolbarLangSelect1.Size = new System.Drawing.Size(213, 27);
			this.toolbarLangSelect1.TabIndex = 1;
			this.toolbarLangSelect1.TextFileName = null;
			// 
			// SourceDataToolbar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "SourceDataToolbar";
			this.Size = new System.Drawing.Size(600, 27);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}


	}
}
