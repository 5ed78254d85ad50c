namespace WhizzEdit.Components.Views
{
  partial class SourceTextView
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
      this.textBox = new WhizzEdit.Controls.TextBoxEx();
      this.SuspendLayout();
      // 
      // textBox
      // 
      this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.textBox.BackColor = System.Drawing.Color.WhiteSmoke;
      this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBox.Location = new System.Drawing.Point(3, 0);
      this.textBox.Multiline = true;
      this.textBox.Name = "textBox";
      this.textBox.ReadOnly = true;
      this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.textBox.Size = new System.Drawing.Size(397, 50);
      this.textBox.TabIndex = 0;
      // 
      // SourceTextView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.Controls.Add(this.textBox);
      this.Name = "SourceText";
      this.Size = new System.Drawing.Size(400, 50);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private WhizzEdit.Controls.TextBoxEx textBox;
  }
}
