/*
 * Lets the user build one filter condition on a property of data items: a check box that turns the
 * condition on, a field list, a comparison list and a value editor. Setting DataProperties fills
 * the field list from the given properties, and picking a field swaps the comparison enum and
 * shows the matching editor. GetDataFilter then reads the chosen field, comparison, value and
 * check box into a FilterBuilder data filter. Choosing a field or a comparison checks the box, so
 * a condition the user has just edited becomes active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using WhizzEdit.Controls;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Interface.Collections;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Components
{
	public class FilterConditionControl : UserControl, INodesFilter
	{

		#region Designer
		private IContainer components;
		private CheckBox checkBox1;
		private ComboBox comboBox1;
		private ComboBox comboBox3;
		private EnumComboBox enumComboBox2;
		private EnumComboBox enumComboBox3;
		/// <summary>
		/// Value editor for int fields; InitializeComponent limits it to -1000..1000 with no
		/// decimal places.
		/// </summary>
		private NumericUpDown numericUpDown3;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// comboBox3, numericUpDown3 and enumComboBox3 all sit at the same point, and
		/// comboBox1_SelectedIndexChanged makes only one of them visible for the chosen field's
		/// type.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
			this.enumComboBox3 = new WhizzEdit.Controls.EnumComboBox();
			this.enumComboBox2 = new WhizzEdit.Controls.EnumComboBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(3, 6);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(15, 14);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(24, 3);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(121, 21);
			this.comboBox1.TabIndex = 1;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// comboBox3
			// 
			this.comboBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox3.FormattingEnabled = true;
			this.comboBox3.Location = new System.Drawing.Point(278, 3);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size(247, 21);
			this.comboBox3.TabIndex = 1;
			this.comboBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox3_KeyDown);
			// 
			// numericUpDown3
			// 
			this.numericUpDown3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDown3.Location = new System.Drawing.Point(278, 3);
			this.numericUpDown3.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.numericUpDown3.Minimum = new decimal(new int[] {
			1000,
			0,
			0,
			-2147483648});
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new System.Drawing.Size(247, 20);
			this.numericUpDown3.TabIndex = 3;
			// 
			// enumComboBox3
			// 
			this.enumComboBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.enumComboBox3.DisplayMember = "Display";
			this.enumComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.enumComboBox3.EnumType = null;
			this.enumComboBox3.FormattingEnabled = true;
			this.enumComboBox3.Location = new System.Drawing.Point(278, 3);
			this.enumComboBox3.MaxDropDownItems = 32;
			this.enumComboBox3.Name = "enumComboBox3";
			this.enumComboBox3.Size = new System.Drawing.Size(247, 21);
			this.enumComboBox3.TabIndex = 2;
			this.enumComboBox3.ValueMember = "Value";
			// 
			// enumComboBox2
			// 
			this.enumComboBox2.DisplayMember = "Display";
			this.enumComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.enumComboBox2.EnumType = null;
			this.enumComboBox2.FormattingEnabled = true;
			this.enumComboBox2.Location = new System.Drawing.Point(151, 3);
			this.enumComboBox2.MaxDropDownItems = 32;
			this.enumComboBox2.Name = "enumComboBox2";
			this.enumComboBox2.Size = new System.Drawing.Size(121, 21);
			this.enumComboBox2.TabIndex = 2;
			this.enumComboBox2.ValueMember = "Value";
			this.enumComboBox2.SelectedIndexChanged += new System.EventHandler(this.enumComboBox2_SelectedIndexChanged);
			// 
			// FilterConditionControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.numericUpDown3);
			this.Controls.Add(this.comboBox3);
			this.Controls.Add(this.enumComboBox3);
			this.Controls.Add(this.enumComboBox2);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.checkBox1);
			this.Name = "FilterConditionControl";
			this.Size = new System.Drawing.Size(528, 27);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Properties
		PropertyInfo[] data_properties;
		public PropertyInfo[] DataProperties {
			get { return data_properties; }
			set {
				// This is a reference comparison, so assigning the same array again skips the
				// rebuild, but a new array with the same contents rebuilds the lists.
				if (data_properties == value) { return; }
				this.data_properties = value;
				// used_data_properties and data_properties_names are parallel lists, so a
				// comboBox1 index picks the matching PropertyInfo. Both must be cleared and
				// refilled together, the property first: adding a name can select it at once.
				data_properties_names.Clear();
				used_data_properties.Clear();
				foreach (PropertyInfo data_property in data_properties) {
					// Only the first attribute is used, and attributes inherited from base
					// declarations are not looked at.
					InterfaceFieldAttribute[] data_attributes = data_property.GetCustomAttributes(typeof(InterfaceFieldAttribute), false) as InterfaceFieldAttribute[];
					InterfaceFieldAttribute data_attribute = null;
					if (data_attributes != null && data_attributes.Length > 0) {
						data_attribute = data_attributes[0];
					}
					// A property named "TranslateText" is always listed as "Translate", whether or not it
					// has an attribute.
					if (data_property.Name == "TranslateText") {
						used_data_properties.Add(data_property);
						data_properties_names.Add("Translate");
					}
					else if (data_attribute != null && data_attribute.Type != FieldType.Image && data_property.PropertyType != typeof(TextValue)) {
						used_data_properties.Add(data_property);
						if (data_attribute.FullName != null) {
							data_properties_names.Add(data_attribute.FullName);
						}
						else if (data_attribute.Name != null) {
							data_properties_names.Add(data_attribute.Name);
						}
						else {
							data_properties_names.Add(data_property.Name);
						}
					}
				}
				// Refreshes the comparison and value editors for the new list, with its first field
				// chosen as Windows chooses it (Mono leaves none). That call checks the box, so it is
				// unchecked again afterwards.
				comboBox1.SelectedIndex = 0;
				comboBox1_SelectedIndexChanged(null, null);
				checkBox1.Checked = false;
			}
		}
		#endregion





		List<PropertyInfo> used_data_properties = new List<PropertyInfo>();
		/// <summary>
		/// A BindingList, so comboBox1, bound to it in the constructor, follows each Clear and Add
		/// without being rebound.
		/// </summary>
		BindingList<string> data_properties_names = new BindingList<string>();

		public FilterConditionControl()
		{
			InitializeComponent();
			comboBox1.DataSource = data_properties_names;
		}


		/// <summary>
		/// Needs a selected field. Only string, int, TextState and TagsStatus properties get a
		/// filter, any other gives null; the selected comparison enum must match the editor chosen
		/// for that type.
		/// </summary>
		internal FilterBuilder.IDataFilter GetDataFilter()
		{
			PropertyInfo data_property = used_data_properties[comboBox1.SelectedIndex];
			Type property_type = data_property.PropertyType;
			FilterBuilder.IDataFilter data_filter = null;
			if (property_type == typeof(string)) {
				// Uses the typed text, so a value counts even if Return was never pressed to add
				// it to the list.
				data_filter = new FilterBuilder.StringDataFilter(data_property.GetGetMethod(), (FilterBuilder.StringDataFilterType)enumComboBox2.SelectedValue, comboBox3.Text);
			}
			else if (property_type == typeof(int)) {
				// With no decimal places, the value is a whole number in -1000..1000, so the cast
				// loses nothing.
				data_filter = new FilterBuilder.IntDataFilter(data_property.GetGetMethod(), (FilterBuilder.IntDataFilterType)enumComboBox2.SelectedValue, (int)numericUpDown3.Value);
			}
			else if (property_type == typeof(TextState)) {
				data_filter = new FilterBuilder.EnumDataFilter(data_property.GetGetMethod(), (FilterBuilder.EnumDataFilterType)enumComboBox2.SelectedValue, (TextState)enumComboBox3.SelectedValue);
			}
			else if (property_type == typeof(TagsStatus)) {
				data_filter = new FilterBuilder.EnumDataFilter(data_property.GetGetMethod(), (FilterBuilder.EnumDataFilterType)enumComboBox2.SelectedValue, (TagsStatus)enumComboBox3.SelectedValue);
			}
			// An unchecked condition is still built, only marked disabled.
			if (data_filter != null) { data_filter.Enabled = checkBox1.Checked; }
			return data_filter;
		}


		/// <summary>
		/// Also called directly by the DataProperties setter with null arguments, which this
		/// handler never reads. For example, an int field sets the comparison list to
		/// IntDataFilterType and shows only the number box.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBox1.SelectedIndex < 0) {
				enumComboBox2.Enabled = false;
				return;
			}
			// Picking a field turns its condition on.
			checkBox1.Checked = true;
			enumComboBox2.Enabled = true;
			Type property_type = used_data_properties[comboBox1.SelectedIndex].PropertyType;
			if (property_type == typeof(string)) {
				enumComboBox2.EnumType = typeof(FilterBuilder.StringDataFilterType);
				enumComboBox3.Visible = false;
				numericUpDown3.Visible = false;
				comboBox3.Visible = true;
				return;
			}
			if (property_type == typeof(int)) {
				enumComboBox2.EnumType = typeof(FilterBuilder.IntDataFilterType);
				enumComboBox3.Visible = false;
				comboBox3.Visible = false;
				numericUpDown3.Visible = true;
				return;
			}
			if (property_type == typeof(TextState)) {
				enumComboBox2.EnumType = typeof(FilterBuilder.EnumDataFilterType);
				// enumComboBox3 lists the TextState values as the value to compare against.
				enumComboBox3.EnumType = typeof(TextState);
				comboBox3.Visible = false;
				numericUpDown3.Visible = false;
				enumComboBox3.Visible = true;
				return;
			}
			if (property_type == typeof(TagsStatus)) {
				enumComboBox2.EnumType = typeof(FilterBuilder.EnumDataFilterType);
				enumComboBox3.EnumType = typeof(TagsStatus);
				comboBox3.Visible = false;
				numericUpDown3.Visible = false;
				enumComboBox3.Visible = true;
				return;
			}
			// No editor is changed for an unhandled type, so the previous one stays visible.
			// GetDataFilter returns null for such a field.
			enumComboBox2.Enabled = false;
		}


		/// <summary>
		/// Changing the comparison also turns the condition on.
		/// </summary>
		private void enumComboBox2_SelectedIndexChanged(object sender, EventArgs e)
		{
			checkBox1.Checked = true;
		}


		/// <summary>
		/// On Return, the typed text is added to the drop-down once; the Contains check keeps out
		/// duplicates. Selecting all lets the next typing replace it.
		/// </summary>
		private void comboBox3_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Return) {
				if (!comboBox3.Items.Contains(comboBox3.Text)) {
					comboBox3.Items.Add(comboBox3.Text);
				}
				comboBox3.SelectAll();
			}
		}

	}

}
