/*
 * Popup picker that shows each keyed image of an ImageList as a button laid out in two rows, and
 * writes the clicked image index back to ParentButton. An image with an empty key gets a null
 * placeholder in the buttons list, so list positions match image indexes. The form closes when it
 * loses activation or a button is clicked. On load it moves to the mouse position when
 * ParentButton is set.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WhizzEdit.Forms
{
	public class ImagesForm : Form
	{
		private System.ComponentModel.IContainer components = null;
		private Button button;
		private ToolTip toolTip;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			button = new Button();
			toolTip = new ToolTip(components);
			SuspendLayout();
			button.Location = new Point(0, 0);
			button.Name = "button";
			button.Size = new Size(32, 32);
			button.TabIndex = 0;
			button.UseVisualStyleBackColor = true;
			button.Click += new EventHandler(button_Click);
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = SystemColors.Control;
			ClientSize = new Size(32, 32);
			ControlBox = false;
			Controls.Add(button);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Name = "ImagesForm";
			ShowInTaskbar = false;
			Deactivate += new EventHandler(ImagesForm_Deactivate);
			Activated += new EventHandler(ImagesForm_Activated);
			Load += new EventHandler(ImagesForm_Load);
			ResumeLayout(false);
		}

		/// <summary>
		/// Indexed by image index; an entry is null where the image's key is empty.
		/// </summary>
		private List<Button> buttons = new List<Button>();

		public ImagesForm(ImageList image_list)
		{
			// A null list, or one with no image that has a key, returns before InitializeComponent,
			// so the form has no controls at all.
			if (image_list == null || image_list.Images.Keys.Cast<string>().All(key => key == "")) return;
			InitializeComponent();
			SuspendLayout();
			button.ImageList = image_list;
			button.ImageIndex = 0;
			int count = image_list.Images.Count;
			int i = button.ImageIndex;
			// Skips leading images with empty keys, adding a null for each, so the designer-made
			// button shows the first keyed image.
			for (string s = image_list.Images.Keys[i]; s == "" && ++i < count; s = image_list.Images.Keys[i]) buttons.Add(null);
			button.ImageIndex = i;
			toolTip.SetToolTip(button, image_list.Images.Keys[button.ImageIndex]);
			buttons.Add(button);
			Button template = button;
			for (++i; i < count; i++)
			{
				string key = image_list.Images.Keys[i];
				// This gives two rows, the top one taking the odd image. For count 5, other_index
				// is i - 3: images 1 and 2 extend the top row to the right, and images 3 and 4 sit
				// under images 0 and 1.
				int other_index = i - count / 2 - count % 2;
				Button parent;
				if (other_index < 0)
					parent = template;
				else
				{
					bool top = other_index == 0;
					// With no button from there on, the new one goes under the last button made.
					while (other_index < buttons.Count && buttons[other_index] == null) ++other_index;
					parent = other_index < buttons.Count ? buttons[other_index] : template;
					// The form grows by one button height only once, when the second row starts.
					if (top) Size = new Size(Size.Width, Size.Height + parent.Size.Height);
				}
				if (key == "") { buttons.Add(null); continue; }
				template = new Button();
				if (other_index < 0)
				{
					template.Location = new Point(parent.Location.X + parent.Size.Width, template.Location.Y);
					// Each new top-row button sits right of the previous one and widens the form
					// by one button.
					Size = new Size(Size.Width + parent.Size.Width, Size.Height);
				}
				else
					template.Location = new Point(parent.Location.X, template.Location.Y + parent.Size.Height);
				template.ImageList = parent.ImageList;
				template.Name = parent.Name;
				template.Size = parent.Size;
				template.Click += new EventHandler(button_Click);
				template.ImageIndex = i;
				toolTip.SetToolTip(template, key);
				Controls.Add(template);
				buttons.Add(template);
			}
			ResumeLayout(false);
		}

		private Button parent_button = null;

		public Button ParentButton { get { return parent_button; } set { parent_button = value; } }

		public int Selected
		{
			get { return parent_button == null ? -1 : parent_button.ImageIndex; }
			set
			{
				if (parent_button == null) return;
				// Reads back through the getter, so assigning the index already shown changes
				// nothing.
				if (Selected == value) return;
				parent_button.ImageIndex = value;
				parent_button.Text = " ";
				if (Selected < 0) return;
				buttons[Selected].Focus();
			}
		}

		private void ImagesForm_Load(object sender, EventArgs e)
		{
			if (parent_button == null) return;
			Location = Control.MousePosition;
		}

		private void ImagesForm_Deactivate(object sender, EventArgs e)
		{
			Close();
		}

		private void button_Click(object sender, EventArgs e)
		{
			Button button = sender as Button;
			if (button != null) Selected = button.ImageIndex;
			Close();
		}

		private void ImagesForm_Activated(object sender, EventArgs e)
		{
			// Focuses the button for the current image so keyboard input starts there; no parent
			// button means -1 and no focus.
			if (Selected < 0) return;
			buttons[Selected].Focus();
		}
	}
}
