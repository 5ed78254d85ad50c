namespace WhizzEdit.Components {

	partial class ToolbarLangSelect {

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent() {
			this.table = new System.Windows.Forms.TableLayoutPanel();
			this.label = new System.Windows.Forms.Label();
			this.combo = new System.Windows.Forms.ComboBox();
			this.table.SuspendLayout();
			this.SuspendLayout();
			// 
			// table
			// 
			this.table.ColumnCount = 2;
			this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.table.Controls.Add(this.label, 0, 0);
			this.table.Controls.Add(this.combo, 1, 0);
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.Location = new System.Drawing.Point(0, 0);
			this.table.Name = "table";
			this.table.RowCount = 1;
			this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.table.Size = new System.Drawing.Size(213, 27);
			this.table.TabIndex = 0;
			// 
			// label
			// 
			this.label.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.label.AutoSize = true;
			this.label.Location = new System.Drawing.Point(21, 7);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(36, 13);
			this.label.TabIndex = 0;
			this.label.Text = "Label:";
			this.label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// combo
			// 
			this.combo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo.FormattingEnabled = true;
			this.combo.Location = new System.Drawing.Point(63, 3);
			this.combo.Name = "combo";
			this.combo.Size = new System.Drawing.Size(147, 21);
			this.combo.TabIndex = 1;
			this.combo.SelectedIndexChanged += new System.EventHandler(this.combo_SelectedIndexChanged);
			// 
			// ToolbarLangSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.table);
			this.Name = "ToolbarLangSelect";
			this.Size = new System.Drawing.Size(213, 27);
			this.table.ResumeLayout(false);
			this.table.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel table;
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.ComboBox combo;
	}
}
