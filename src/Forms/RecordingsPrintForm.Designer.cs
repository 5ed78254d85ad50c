namespace WhizzEdit.Forms
{
	partial class RecordingsPrintForm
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
			this.dataGridViewLectors = new System.Windows.Forms.DataGridView();
			this.buttonCheck = new System.Windows.Forms.Button();
			this.buttonPrint = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewLectors)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridViewLectors
			// 
			this.dataGridViewLectors.AllowUserToAddRows = false;
			this.dataGridViewLectors.AllowUserToDeleteRows = false;
			this.dataGridViewLectors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewLectors.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewLectors.Location = new System.Drawing.Point(12, 12);
			this.dataGridViewLectors.Name = "dataGridViewLectors";
			this.dataGridViewLectors.RowHeadersVisible = false;
			this.dataGridViewLectors.Size = new System.Drawing.Size(608, 298);
			this.dataGridViewLectors.TabIndex = 0;
			// 
			// buttonCheck
			// 
			this.buttonCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCheck.Location = new System.Drawing.Point(464, 316);
			this.buttonCheck.Name = "buttonCheck";
			this.buttonCheck.Size = new System.Drawing.Size(75, 23);
			this.buttonCheck.TabIndex = 1;
			this.buttonCheck.Text = "Check";
			this.buttonCheck.UseVisualStyleBackColor = true;
			this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
			// 
			// buttonPrint
			// 
			this.buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPrint.Location = new System.Drawing.Point(545, 316);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(75, 23);
			this.buttonPrint.TabIndex = 2;
			this.buttonPrint.Text = "Print";
			this.buttonPrint.UseVisualStyleBackColor = true;
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// RecordingsPrintForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(632, 351);
			this.Controls.Add(this.buttonPrint);
			this.Controls.Add(this.buttonCheck);
			this.Controls.Add(this.dataGridViewLectors);
			this.Name = "RecordingsPrintForm";
			this.Text = "Print / Check Recordings";
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewLectors)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.DataGridView dataGridViewLectors;
		private System.Windows.Forms.Button buttonCheck;
		private System.Windows.Forms.Button buttonPrint;
	}
}
