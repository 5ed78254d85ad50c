/*
 * Builds a row of label and editor pairs from the properties of DataType that carry
 * InterfaceFieldAttribute, then binds each editor to the same-named property of DataSource.
 * Setting DataType rebuilds the row through UpdateControls. Setting DataSource unbinds the old
 * source, may switch DataType to the source's default grid interface, binds the new controls, and
 * then either shows every control or lets an ISubTyped source decide which appear and in what
 * order. A label and its editor share the property's name as their control Name. Their Tag holds
 * their order inside that pair, which DataSource_PropertiesChanged sorts by.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface.Attributes;
using WhizzEdit.Data.Types;
using WhizzEdit.Controls;
using System.Reflection;
using WhizzEdit.Data.Interface;
using WhizzEdit.Components.Views;

namespace WhizzEdit.Components
{
    public class SubTypedDataControl : UserControl
    {
        public SubTypedDataControl()
        {
            this.InitializeComponent();
        }

        private Type data_type = null;

        [System.ComponentModel.DefaultValue(null)]
        public Type DataType
        {
            get
            {
                return data_type;
            }

            set
            {
                // Only a real change rebuilds; assigning the same type keeps the existing editors
                // and their bindings.
                if (value == data_type)
                {
                    return;
                } 
                data_type = value;

                UpdateControls();
            }
        }

        /// <summary>
        /// Rebuilds the whole panel from DataType; a null DataType leaves it empty. The old labels
        /// and editors are disposed.
        /// </summary>
        void UpdateControls()
        {
            // Runs from the end because disposing a child takes it out of Controls, which would
            // shift the indexes still to be visited.
            for (int i = flowLayoutPanel.Controls.Count - 1; i >= 0; i--)
            {
                flowLayoutPanel.Controls[i].Dispose();
            }
            flowLayoutPanel.Controls.Clear();
            if (DataType == null)
            {
                return;
            }

            // For an interface type, GetProperties returns only the properties that interface
            // declares, not those of interfaces it extends.
            foreach (PropertyInfo property in DataType.GetProperties())
            {
                // Only the first non-inherited attribute counts. Properties without the attribute
                // get no editor at all.
                InterfaceFieldAttribute[] attributes = property.GetCustomAttributes(typeof(InterfaceFieldAttribute), false) as InterfaceFieldAttribute[];
                InterfaceFieldAttribute attr = null;
                if (attributes != null && attributes.Length > 0)
                    attr = attributes[0];

                if (attr != null)
                {
                    Control control = null;

                    switch (attr.Type)
                    {
                        case FieldType.TextBox :
                        {
                            // Arrays and generic types other than CustomizableValue<,> fall back
                            // to a plain TextBoxEx. A CustomizableValue gets an editor built for
                            // its first type argument.
                            if (property.PropertyType.IsArray)
                            {
                                control = new TextBoxEx();
                            }
                            else if (property.PropertyType.IsGenericType)
                            {
                                Type generic_type = property.PropertyType.GetGenericTypeDefinition();
                                Type generic_type_arg_0 = property.PropertyType.GetGenericArguments()[0];

                                if (generic_type == typeof(CustomizableValue<,>))
                                {
                                    control = new CustomizableValueControl(generic_type_arg_0);
                                }
                                else
                                {
                                    control = new TextBoxEx();
                                }
                            }
                            else
                            {
                                control = new TextBoxEx();
                            }

                            break;
                        }

                        // Only enums and INodeRef<T> get an editor here. Any other property type
                        // leaves control null and is skipped below.
                        case FieldType.ComboBox :
                        {
                            if (property.PropertyType.IsEnum)
                            {
                                control = new WhizzEdit.Controls.EnumComboBox(property.PropertyType);
                            }
                            else if (property.PropertyType.IsGenericType)
                            {
                                Type generic_type = property.PropertyType.GetGenericTypeDefinition();
                                Type generic_type_arg_0 = property.PropertyType.GetGenericArguments()[0];

                                if (generic_type == typeof(INodeRef<>))
                                {
                                    // The combo box lists the tree nodes of the referenced node
                                    // type T.
                                    control = new NodeRefComboBox(IndexTreeView.GetTreeNodes(generic_type_arg_0));
                                }
                            }

                            break;
                        }

                        case FieldType.CheckBox :
                        {
                            control = new TextBoxEx();
                            break;
                        }

                        case FieldType.Image :
                        {
                            control = new TextBoxEx();
                            break;
                        }

                        default:
                        {
                            control = new TextBoxEx();
                            break;
                        }
                    }

                    if (control != null)
                    {
                        // TextAlign is found through reflection, so any editor with a writable
                        // TextAlign can be aligned without sharing a base type.
                        PropertyInfo text_align_property = control.GetType().GetProperty("TextAlign");

                        if (text_align_property != null && text_align_property.CanWrite)
                        {
                            switch (attr.Align)
                            {
                                case FiledAlignment.Default:
                                {
                                    // By default only int properties and customizable values are
                                    // centred; other editors keep their own alignment.
                                    if (property.PropertyType == typeof(int) ||
                                        control is CustomizableValueControl)
                                    {
                                        text_align_property.SetValue(control, HorizontalAlignment.Center, null);
                                    }
                                    break;
                                }

                                case FiledAlignment.Left:
                                {
                                    text_align_property.SetValue(control, HorizontalAlignment.Left, null);
                                    break;
                                }

                                case FiledAlignment.Right:
                                {
                                    text_align_property.SetValue(control, HorizontalAlignment.Right, null);
                                    break;
                                }

                                case FiledAlignment.Center:
                                {
                                    text_align_property.SetValue(control, HorizontalAlignment.Center, null);
                                    break;
                                }
                            }
                        }

                        Label label = new Label();

                        // The label text comes from Label, else from Name, else from the property
                        // name.
                        if (attr.Label != null)
                        {
                            label.Text = attr.Label;
                        }
                        else if (attr.Name != null)
                        {
                            label.Text = attr.Name;
                        }
                        else
                        {
                            label.Text = property.Name;
                        }

                        // A width of -1 means none was given. Text boxes then get 75 pixels, and
                        // other editors keep their own width.
                        if (attr.Width != -1)
                        {
                            control.Width = attr.Width;
                        }
                        else if (control is TextBox)
                        {
                            control.Width = 75;
                        }

                        if (control is TextBox)
                        {
                            // The one-pixel top margin on text boxes, together with the label's
                            // 4-pixel top margin, lines the text up across the row.
                            control.Margin = new Padding(0, 1, 0, 0);
                        }
                        else
                        {
                            control.Margin = new Padding(0);
                        }

                        if (control is TextBoxEx)
                        {
                            (control as TextBoxEx).BackColorOnEmpty = Color.MistyRose;
                        }

                        // align vertically
                        label.AutoSize = true;
                        label.Margin = new Padding(3, 4, 3, 0);

                        label.Name = property.Name;
                        control.Name = property.Name;

                        // Everything starts hidden. ShowAllControls or
                        // DataSource_PropertiesChanged decides what appears once a source is
                        // bound.
                        label.Visible = false;
                        control.Visible = false;

                        // Tag is the sort key within a pair. The label is 0; the editor stays 0
                        // when it has no label and becomes 1 after a label, so the label sorts
                        // first.
                        label.Tag = 0;
                        control.Tag = 0;

                        control.MouseWheel += new MouseEventHandler(control_MouseWheel);
                        
                        // A label with empty text is not added, and its editor stands alone.
                        if (label.Text != "")
                        {
                            flowLayoutPanel.Controls.Add(label);
                        }
                        flowLayoutPanel.Controls.Add(control);
                        // Mono fills a combo box's items only when its binding context changes,
                        // which a control added hidden never sees.
                        control.BindingContext = BindingContext;
                        if (label.Text != "")
                        {
                            control.Tag = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-raises an editor's wheel event as this control's own MouseWheel event, so listeners
        /// on this control also see scrolling over its editors.
        /// </summary>
        private void control_MouseWheel(object sender, MouseEventArgs e)
        {
            OnMouseWheel(e);
        }

        private object data_source = null;
        private WhizzEdit.Components.Views.IndexTreeView index_tree_view;
        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel flowLayoutPanel;
        private ToolTip toolTip;

        [System.ComponentModel.DefaultValue(null)]
        public object DataSource
        {
            get
            {
                return data_source;
            }
            set
            {
                // Assigning the current source again does nothing and keeps the existing bindings
                // and subscription.
                if (data_source == value)
                {
                    return;
                }

                // The old bindings and the event handler are removed before the field changes,
                // while DataSource still returns the old source.
                if (DataSource != null)
                {
                    UnbindControls();

                    ISubTyped old_source = DataSource as ISubTyped;
                    if (old_source != null)
                    {
                        // A fresh delegate removes the earlier one because delegates compare equal
                        // by target and method.
                        old_source.PropertiesChanged -= new PropertiesChangedEventHandler(DataSource_PropertiesChanged);
                    }
                }

                data_source = value;

                if (DataSource == null)
                {
                    HideAllControls();
                    return;
                }

                // A source that DataType cannot describe switches DataType to the source's default
                // grid interface. Setting DataType rebuilds the editors, so binding must come
                // after this step.
                if (DataType == null ||
                    !DataType.IsAssignableFrom(DataSource.GetType()))
                {
                    IGridNode generic_current_source = DataSource as IGridNode;
                    if (generic_current_source == null)
                    {
                        HideAllControls();
                        return;
                    }

                    DataType = generic_current_source.DefaultGridInterface;
                }

                BindControls();

                ISubTyped current_source = DataSource as ISubTyped;
                if (current_source != null)
                {
                    current_source.PropertiesChanged += new PropertiesChangedEventHandler(DataSource_PropertiesChanged);
                    // The handler ignores its arguments. This call runs the first visibility and
                    // ordering pass for the new source.
                    DataSource_PropertiesChanged(null, null);
                }
                else
                {
                    ShowAllControls();
                }
            }
        }

        void UnbindControls()
        {
            foreach (Control control in flowLayoutPanel.Controls)
            {
                if (!(control is Label))
                {
                    UnbindControl(control);
                }
            }
        }

        private void UnbindControl(Control control)
        {
            // The update mode is set to Never first, so clearing the bindings writes nothing more
            // into the old source.
            foreach (Binding binding in control.DataBindings)
                binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            control.DataBindings.Clear();
        }

        void BindControls()
        {
            foreach (Control control in flowLayoutPanel.Controls)
            {
                if (!(control is Label))
                {
                    BindControl(control);
                }
            }
        }

        /// <summary>
        /// The data member is control.Name, which is the property name given in UpdateControls.
        /// Formatting is enabled for every binding.
        /// </summary>
        private void BindControl(Control control)
        {
            Binding binding;
            if (control is CustomizableValueControl)
            {
                binding = new Binding("Value", data_source, control.Name, true);
                binding.BindingComplete += new BindingCompleteEventHandler(Binding_BindingComplete);
                control.DataBindings.Add(binding);
            }
            else if (control is ComboBox)
            {
                if (control is WhizzEdit.Controls.EnumComboBox)
                {
                    // Enum combo boxes write to the source on every change. Other combo boxes use
                    // the default update mode.
                    binding = new Binding("SelectedValue", data_source, control.Name, true, DataSourceUpdateMode.OnPropertyChanged);
                }
                else
                {
                    binding = new Binding("SelectedValue", data_source, control.Name, true);
                }
                binding.BindingComplete += new BindingCompleteEventHandler(Binding_BindingComplete);
                control.DataBindings.Add(binding);
            }
            else
            {
                binding = new Binding("Text", data_source, control.Name, true);
                // A null source value is shown as an empty text box.
                binding.NullValue = String.Empty;
                binding.BindingComplete += new BindingCompleteEventHandler(Binding_BindingComplete);
                control.DataBindings.Add(binding);
            }
        }

        private void Binding_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            // On the first failure the editor turns red and shows "?" when empty, and a one-shot
            // TextChanged handler is added. Checking the red colour keeps a repeated failure from
            // adding the handler again.
            if (e.BindingCompleteState != BindingCompleteState.Success &&
                e.Binding.Control.ForeColor != Color.Red)
            {
                e.Binding.Control.ForeColor = Color.Red;
                if (e.Binding.Control.Text == String.Empty)
                {
                    e.Binding.Control.Text = "?";
                }
                e.Binding.Control.TextChanged += new EventHandler(Control_TextChanged);
            }
            else
            {
                // Any other completion, including a repeated failure on an editor already red, is
                // left uncancelled and the editor re-reads the source value.
                e.Cancel = false;
                e.Binding.ReadValue();
            }
        }

        /// <summary>
        /// Runs once: the first edit after a failure restores the normal colour and removes this
        /// handler.
        /// </summary>
        private void Control_TextChanged(object sender, EventArgs e)
        {
            (sender as Control).ForeColor = SystemColors.WindowText;
            (sender as Control).TextChanged -= new EventHandler(Control_TextChanged);
        }

        void ShowAllControls()
        {
            this.flowLayoutPanel.SuspendLayout();

            foreach (Control control in flowLayoutPanel.Controls)
            {
                control.Visible = true;
            }

            this.flowLayoutPanel.ResumeLayout();
            flowLayoutPanel.Visible = true;
        }

        void HideAllControls()
        {
            // Only the panel is hidden; each child keeps its own Visible state for the next show.
            flowLayoutPanel.Visible = false;
        }

        private void DataSource_PropertiesChanged(object sender, EventArgs e)
        {
            flowLayoutPanel.SuspendLayout();

            // A set of the property names the source currently reports. Labels and editors share
            // those names, so each pair is shown or hidden together.
            Dictionary<string, bool> properties_table = new Dictionary<string, bool>();
            foreach (PropertyInfo property in (DataSource as ISubTyped).GetProperties())
            {
                properties_table[property.Name] = true;
            }

            foreach (Control control in flowLayoutPanel.Controls)
            {

                control.Visible = properties_table.ContainsKey(control.Name);
            }

            int next_index = 0;
            // Reorders pairs to follow the source's property order. Find collects the label and
            // editor of one property, and sorting by Tag puts the label before its editor: for
            // example, tags [1, 0] reorder the group to [label, editor]. Each control then gets
            // its z-order and tab order from the running index.
            foreach (PropertyInfo property in (DataSource as ISubTyped).GetProperties())
            {
                Control[] group = flowLayoutPanel.Controls.Find(property.Name, false);
                int[] order = Array.ConvertAll(group, delegate(Control c) { return (int)c.Tag; });

                // sort within the group
                Array.Sort(order, group);
                
                // assign z-index and tab-order within the group
                foreach (Control control in group)
                {
                    flowLayoutPanel.Controls.SetChildIndex(control, next_index);
                    control.TabIndex = next_index;
                    ++next_index;
                }
                next_index += group.Length;
            }

            flowLayoutPanel.ResumeLayout();
            flowLayoutPanel.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(300, 21);
            this.flowLayoutPanel.TabIndex = 0;
            this.flowLayoutPanel.WrapContents = false;
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // SubTypedDataControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "SubTypedDataControl";
            this.Size = new System.Drawing.Size(300, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        [System.ComponentModel.DefaultValue(null)]
        public WhizzEdit.Components.Views.IndexTreeView IndexTreeView
        {
            get
            {
                return this.index_tree_view;
            }
            // Setting this does not rebuild editors that already exist.
            set
            {
                this.index_tree_view = value;
            }
        }
    }
}
