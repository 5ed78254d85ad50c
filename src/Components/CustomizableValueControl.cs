/*
 * Combines an enum drop-down and a free-text box into one auto-sizing string editor. Choosing the
 * combo's first entry (index 0) shows and enables the text box; any other entry hides and disables
 * it, and Value then reads that entry instead. Setting Value selects a matching enum name, or
 * falls back to index 0 and puts the string in the text box. Mouse-wheel events from the combo and
 * text changes in the box are raised again as this control's own events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WhizzEdit.Data;

namespace WhizzEdit.Components {
	public class CustomizableValueControl : UserControl {

		private WhizzEdit.Controls.EnumComboBox enum_combo_box;
		private TextBox text_box = new TextBox();
		private Type enum_type;
		private System.ComponentModel.IContainer components = null;
		private FlowLayoutPanel flowLayoutPanel;

		public CustomizableValueControl(Type enum_type) {
			this.enum_type = enum_type;

			InitializeComponent();

			// The combo is built after InitializeComponent because flowLayoutPanel must exist
			// first; SetChildIndex keeps the combo to the left of the text box.
			enum_combo_box = new WhizzEdit.Controls.EnumComboBox(this.enum_type);
			enum_combo_box.MouseWheel += new MouseEventHandler(enum_combo_box_MouseWheel);
			enum_combo_box.Margin = new Padding(0, 0, 3, 0);
			text_box.Margin = new Padding(3, 1, 0, 0);
			text_box.Width = 50;

			flowLayoutPanel.Controls.Add(enum_combo_box);
			flowLayoutPanel.Controls.SetChildIndex(enum_combo_box, 0);
			flowLayoutPanel.Controls.Add(text_box);
			flowLayoutPanel.Controls.SetChildIndex(text_box, 1);

			enum_combo_box.SelectedValueChanged += this.EnumComboBox_SelectedValueChanged;
			text_box.TextChanged += this.TextBox_TextChanged;

			flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			flowLayoutPanel.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AutoSize = true;
		}

		private void enum_combo_box_MouseWheel(object sender, MouseEventArgs e) {
			OnMouseWheel(e);
		}

		private void TextBox_TextChanged(object sender, EventArgs e) {
			OnTextChanged(e);
		}

		private void EnumComboBox_SelectedValueChanged(object sender, EventArgs e) {
			this.SuspendLayout();
			// The 3-pixel right margin spaces the combo from the text box and is dropped when the
			// box is hidden.
			bool visible = enum_combo_box.SelectedIndex == 0;
			text_box.Enabled = visible;
			text_box.Visible = visible;

			if (visible) {
				enum_combo_box.Margin = new Padding(0, 0, 3, 0);
			} else {
				enum_combo_box.Margin = new Padding(0, 0, 0, 0);
			}

			this.ResumeLayout();
		}

		public string Value {
			get {
				// Enabled mirrors whether index 0 is selected, as set in
				// EnumComboBox_SelectedValueChanged.
				if (text_box.Enabled) {
					return text_box.Text;
				} else {
					return enum_combo_box.SelectedValue.ToString();
				}
			}
			set {
				// IsDefined with a string checks enum member names. A defined name is selected and
				// the text is cleared. Any other string goes to index 0 and into the text box.
				// With no items, nothing changes.
				if (Enum.IsDefined(enum_type, value)) {
					enum_combo_box.SelectedValue = Enum.Parse(enum_type, value);
					text_box.Text = "";
				} else {
					if (enum_combo_box.Items.Count > 0) {
						enum_combo_box.SelectedIndex = 0;
						text_box.Text = value;
					}
				}
			}
		}

		public override Color ForeColor {
			get {
				return text_box.ForeColor;
			}
			set {
				text_box.ForeColor = value;
			}
		}

		public HorizontalAlignment TextAlign {
			get {
				return text_box.TextAlign;
			}
			set {
				text_box.TextAlign = value;
			}
		}

		public override string Text {
			get {
				return text_box.Text;
			}
			set {
				text_box.Text = value;
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// flowLayoutPanel
			// 
			this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel.Name = "flowLayoutPanel";
			this.flowLayoutPanel.Size = new System.Drawing.Size(326, 21);
			this.flowLayoutPanel.TabIndex = 1;
			this.flowLayoutPanel.WrapContents = false;
			// 
			// CustomizableValueControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.flowLayoutPanel);
			this.Name = "CustomizableValueControl";
			this.Size = new System.Drawing.Size(326, 21);
			this.ResumeLayout(false);
		}
	}
}
