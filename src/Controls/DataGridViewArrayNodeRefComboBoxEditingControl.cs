/*
 * A control drawn like a combo box, and a DataGridView editing control built on it. Clicking the
 * control opens a CheckedListBoxForm just below it for picking several items. The control only
 * stores the data source and member names and passes them to the form. While the form is open,
 * changes to the form's Text are copied into the control's Text, which triggers a repaint.
 * ComboBoxState tracks hover and press and repaints on change. Pressed lasts from the click until
 * the form closes, so mouse enter and leave cannot override it. The editing control reports every
 * text change to the grid as a dirty cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using WhizzEdit.Forms;

namespace WhizzEdit.Controls
{
	/// <summary>
	/// A Control that can look and behave as the ComboBox in almost all ways,
	/// except that it allows for selection of multiple values.
	/// </summary>
	internal class MultiSelectComboBox : Control
	{
		#region ComboBox Interface

		public object DataSource
		{
			get { return data_source; }
			set { data_source = value; }
		}
		private object data_source;

		public string ValueMember
		{
			get { return value_member; }
			set { value_member = value; }
		}
		private string value_member;

		public string DisplayMember
		{
			get { return display_member; }
			set { display_member = value; }
		}
		private string display_member;

		#endregion ComboBox Interface

		private ComboBoxState comboBoxState = ComboBoxState.Normal;

		protected ComboBoxState ComboBoxState
		{
			get { return comboBoxState; }
			set
			{
				// Skipping an unchanged state avoids needless repaints on repeated mouse events.
				if (comboBoxState == value)
					return;

				comboBoxState = value;

				Invalidate();
			}
		}

		#region Events

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// Calculate the dropdown button area.
			Rectangle dropDownRectangle = new Rectangle(Bounds.Width - SystemInformation.VerticalScrollBarWidth - 1, 1, SystemInformation.VerticalScrollBarWidth, Bounds.Height - 2);

			// Calculate the text rectangle. This will be the 'client rect'
			// minus the dropdown rect.
			Rectangle clientRectangle = new Rectangle(0, 3, Bounds.Width - SystemInformation.VerticalScrollBarWidth - 1, Bounds.Height - 6);

			// Take width 100, height 20 and a scroll bar width of 17. The button spans x 82–98, y
			// 1–18, and the text spans x 0–81, y 3–16. When visual-style rendering is not
			// supported, the fallback branch draws a plain border and button instead.
			if (ComboBoxRenderer.IsSupported)
			{
				ComboBoxRenderer.DrawTextBox(e.Graphics, this.ClientRectangle, this.Text, this.Font, clientRectangle, comboBoxState);
				ComboBoxRenderer.DrawDropDownButton(e.Graphics, dropDownRectangle, this.ComboBoxState);
			}
			else
			{
				// Hot stays Normal because the classic button has no hover look. Normal and
				// unknown states keep the default.
				ButtonState buttonState = ButtonState.Normal;
				switch (this.ComboBoxState)
				{
					case ComboBoxState.Disabled:
						buttonState = ButtonState.Inactive;
						break;
					case ComboBoxState.Hot:
						buttonState = ButtonState.Normal;
						break;
					case ComboBoxState.Pressed:
						buttonState = ButtonState.Pushed;
						break;
				}

				// Do our painting
				ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, SystemColors.WindowText, ButtonBorderStyle.Solid);

				TextRenderer.DrawText(e.Graphics, this.Text, this.Font, clientRectangle, SystemColors.WindowText);

				ControlPaint.DrawComboButton(e.Graphics, dropDownRectangle, buttonState);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);

			// While the pick form is open, hovering must not replace the pressed look.
			if (ComboBoxState == ComboBoxState.Pressed)
				return;

			ComboBoxState = ComboBoxState.Hot;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			if (ComboBoxState == ComboBoxState.Pressed)
				return;

			ComboBoxState = ComboBoxState.Normal;
		}

		/// <summary>
		/// Every click opens a new, non-modal form. Text is copied to the form before its
		/// TextChanged handler is attached, so that first assignment is not echoed back here.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);

			CheckedListBoxForm form = new CheckedListBoxForm();
			form.Width = this.Width;
			form.Location = this.PointToScreen(new Point(0, this.Height));
			form.ValueMember = this.ValueMember;
			form.DisplayMember = this.DisplayMember;
			form.DataSource = this.DataSource;
			form.Text = this.Text;
			form.Show();

			form.TextChanged += new EventHandler(form_TextChanged);
			form.FormClosed += new FormClosedEventHandler(form_FormClosed);

			ComboBoxState = ComboBoxState.Pressed;
		}

		/// <summary>
		/// Assigning Text here runs OnTextChanged. That repaints the control, and in the editing
		/// control it also marks the grid cell dirty.
		/// </summary>
		private void form_TextChanged(object sender, EventArgs e)
		{
			CheckedListBoxForm form = sender as CheckedListBoxForm;

			if (form == null)
				return;

			this.Text = form.Text;
		}

		/// <summary>
		/// The handlers are detached so the closed form keeps no delegates back to this control.
		/// The state then returns to Normal, ending the pressed look.
		/// </summary>
		private void form_FormClosed(object sender, FormClosedEventArgs e)
		{
			CheckedListBoxForm form = sender as CheckedListBoxForm;

			if (form == null)
				return;

			form.FormClosed -= new FormClosedEventHandler(form_FormClosed);
			form.TextChanged -= new EventHandler(form_TextChanged);

			ComboBoxState = ComboBoxState.Normal;
		}

		/// <summary>
		/// OnPaint draws this.Text, so any change needs a repaint.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);

			Invalidate();
		}
		#endregion Events
	}

	/// <summary>
	/// A DataGridView EditingControl that uses a MultiSelectComboBox to parse a text value into array values
	/// </summary>
	internal class DataGridViewArrayNodeRefComboBoxEditingControl : MultiSelectComboBox, IDataGridViewEditingControl
	{
		public DataGridViewArrayNodeRefComboBoxEditingControl()
		{ }



		/// <summary>
		/// Marks the edit as changed and tells the grid the current cell is dirty.
		/// EditingControlDataGridView must already be set, or this throws.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);

			EditingControlValueChanged = true;
			EditingControlDataGridView.NotifyCurrentCellDirty(true);
		}



		/// <summary>
		/// Cell styles are ignored; painting uses the control's own Font and system colors.
		/// </summary>
		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{ }

		DataGridView editingControlDataGridView;

		public DataGridView EditingControlDataGridView
		{
			get { return editingControlDataGridView; }
			set { editingControlDataGridView = value; }
		}

		public object EditingControlFormattedValue
		{
			get { return this.Text; }
			// value.ToString() means a null formatted value throws here.
			set { this.Text = value.ToString(); }
		}

		int editingControlRowIndex;

		public int EditingControlRowIndex
		{
			get { return editingControlRowIndex; }
			set { editingControlRowIndex = value; }
		}

		bool editingControlValueChanged;

		public bool EditingControlValueChanged
		{
			get { return editingControlValueChanged; }
			set { editingControlValueChanged = value; }
		}

		/// <summary>
		/// Claiming every key keeps all keystrokes, including grid navigation keys, in this control
		/// while editing.
		/// </summary>
		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			return true;
		}

		public Cursor EditingPanelCursor
		{
			get { return this.Cursor; }
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return this.EditingControlFormattedValue;
		}

		/// <summary>
		/// Each edit starts unchanged. The selectAll request is not used.
		/// </summary>
		public void PrepareEditingControlForEdit(bool selectAll)
		{
			this.editingControlValueChanged = false;
		}

		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}
	}
}
