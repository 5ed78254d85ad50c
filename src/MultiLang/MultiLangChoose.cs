/*
 * A dialog with eight language check boxes that reads and writes the boolean array languages on
 * the given MultiLangForm. OK copies the boxes into the array and reports OK. Any other close
 * reports Cancel. Callers that want the current choices shown call SetupCheckboxes after
 * construction. Otherwise the designer defaults apply, with the first six boxes checked.
 */
using System;
using System.Windows.Forms;

namespace WhizzEdit.MultiLang {
	public class MultiLangChoose : Form {
		private System.ComponentModel.IContainer components;
		private CheckBox checkEnglish;
		private CheckBox checkGerman;
		private CheckBox checkFrench;
		private CheckBox checkItalian;
		private CheckBox checkSpanish;
		private CheckBox checkRussian;
		private CheckBox checkCzech;
		private Button button1;
		private Label label1;
		private CheckBox checkPolish;
		private MultiLangForm mlf;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.checkEnglish = new System.Windows.Forms.CheckBox();
			this.checkGerman = new System.Windows.Forms.CheckBox();
			this.checkFrench = new System.Windows.Forms.CheckBox();
			this.checkItalian = new System.Windows.Forms.CheckBox();
			this.checkSpanish = new System.Windows.Forms.CheckBox();
			this.checkRussian = new System.Windows.Forms.CheckBox();
			this.checkCzech = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.checkPolish = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// checkEnglish
			// 
			this.checkEnglish.AutoSize = true;
			this.checkEnglish.Checked = true;
			this.checkEnglish.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkEnglish.Location = new System.Drawing.Point(25, 38);
			this.checkEnglish.Name = "checkEnglish";
			this.checkEnglish.Size = new System.Drawing.Size(60, 17);
			this.checkEnglish.TabIndex = 0;
			this.checkEnglish.Text = "English";
			this.checkEnglish.UseVisualStyleBackColor = true;
			// 
			// checkGerman
			// 
			this.checkGerman.AutoSize = true;
			this.checkGerman.Checked = true;
			this.checkGerman.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkGerman.Location = new System.Drawing.Point(25, 61);
			this.checkGerman.Name = "checkGerman";
			this.checkGerman.Size = new System.Drawing.Size(63, 17);
			this.checkGerman.TabIndex = 1;
			this.checkGerman.Text = "German";
			this.checkGerman.UseVisualStyleBackColor = true;
			// 
			// checkFrench
			// 
			this.checkFrench.AutoSize = true;
			this.checkFrench.Checked = true;
			this.checkFrench.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkFrench.Location = new System.Drawing.Point(25, 84);
			this.checkFrench.Name = "checkFrench";
			this.checkFrench.Size = new System.Drawing.Size(59, 17);
			this.checkFrench.TabIndex = 2;
			this.checkFrench.Text = "French";
			this.checkFrench.UseVisualStyleBackColor = true;
			// 
			// checkItalian
			// 
			this.checkItalian.AutoSize = true;
			this.checkItalian.Checked = true;
			this.checkItalian.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkItalian.Location = new System.Drawing.Point(25, 107);
			this.checkItalian.Name = "checkItalian";
			this.checkItalian.Size = new System.Drawing.Size(54, 17);
			this.checkItalian.TabIndex = 3;
			this.checkItalian.Text = "Italian";
			this.checkItalian.UseVisualStyleBackColor = true;
			// 
			// checkSpanish
			// 
			this.checkSpanish.AutoSize = true;
			this.checkSpanish.Checked = true;
			this.checkSpanish.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkSpanish.Location = new System.Drawing.Point(25, 131);
			this.checkSpanish.Name = "checkSpanish";
			this.checkSpanish.Size = new System.Drawing.Size(64, 17);
			this.checkSpanish.TabIndex = 4;
			this.checkSpanish.Text = "Spanish";
			this.checkSpanish.UseVisualStyleBackColor = true;
			// 
			// checkRussian
			// 
			this.checkRussian.AutoSize = true;
			this.checkRussian.Checked = true;
			this.checkRussian.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkRussian.Location = new System.Drawing.Point(25, 155);
			this.checkRussian.Name = "checkRussian";
			this.checkRussian.Size = new System.Drawing.Size(64, 17);
			this.checkRussian.TabIndex = 5;
			this.checkRussian.Text = "Russian";
			this.checkRussian.UseVisualStyleBackColor = true;
			// 
			// checkCzech
			// 
			this.checkCzech.AutoSize = true;
			this.checkCzech.Location = new System.Drawing.Point(25, 179);
			this.checkCzech.Name = "checkCzech";
			this.checkCzech.Size = new System.Drawing.Size(56, 17);
			this.checkCzech.TabIndex = 6;
			this.checkCzech.Text = "Czech";
			this.checkCzech.UseVisualStyleBackColor = true;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(25, 226);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 7;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(92, 13);
			this.label1.TabIndex = 8;
			this.label1.Text = "Select languages:";
			// 
			// checkPolish
			// 
			this.checkPolish.AutoSize = true;
			this.checkPolish.Location = new System.Drawing.Point(25, 203);
			this.checkPolish.Name = "checkPolish";
			this.checkPolish.Size = new System.Drawing.Size(54, 17);
			this.checkPolish.TabIndex = 9;
			this.checkPolish.Text = "Polish";
			this.checkPolish.UseVisualStyleBackColor = true;
			// 
			// MultiLangChoose
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(132, 259);
			this.Controls.Add(this.checkPolish);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.checkCzech);
			this.Controls.Add(this.checkRussian);
			this.Controls.Add(this.checkSpanish);
			this.Controls.Add(this.checkItalian);
			this.Controls.Add(this.checkFrench);
			this.Controls.Add(this.checkGerman);
			this.Controls.Add(this.checkEnglish);
			this.Name = "MultiLangChoose";
			this.Text = "MultiLangChoose";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public MultiLangChoose(MultiLangForm mlf) {
			// Set before any other step, so closing without pressing OK reports Cancel.
			DialogResult = DialogResult.Cancel;
			InitializeComponent();
			this.mlf = mlf;
			this.CenterToParent();
		}

		private void button1_Click(object sender, EventArgs e) {
			// Slots 0 to 7 are English, German, French, Italian, Spanish, Russian, Czech and
			// Polish. SetupCheckboxes uses the same order, and the array needs at least eight
			// entries.
			mlf.languages[0] = checkEnglish.Checked;
			mlf.languages[1] = checkGerman.Checked;
			mlf.languages[2] = checkFrench.Checked;
			mlf.languages[3] = checkItalian.Checked;
			mlf.languages[4] = checkSpanish.Checked;
			mlf.languages[5] = checkRussian.Checked;
			mlf.languages[6] = checkCzech.Checked;
			mlf.languages[7] = checkPolish.Checked;

			DialogResult = DialogResult.OK;
			// The result is set before the form is disposed, so it is in place when the form goes
			// away.
			base.Dispose();
		}

		public void SetupCheckboxes() {
			checkEnglish.Checked = mlf.languages[0];
			checkGerman.Checked = mlf.languages[1];
			checkFrench.Checked = mlf.languages[2];
			checkItalian.Checked = mlf.languages[3];
			checkSpanish.Checked = mlf.languages[4];
			checkRussian.Checked = mlf.languages[5];
			checkCzech.Checked = mlf.languages[6];
			checkPolish.Checked = mlf.languages[7];
		}
	}
}
