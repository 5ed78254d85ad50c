/*
 * Lets the user build a row filter from five condition controls, joined under an ALL or ANY mode
 * that can be negated, and publishes it as an emitted FilterDelegate. The NOT checkbox and the two
 * radio buttons keep the dfat field in step with the chosen mode. Apply collects one IDataFilter
 * per condition control, wraps them in a DataFilterArray and emits the delegate. Remove clears it.
 * Both buttons raise FilterUpdated so listeners read DataFilter again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using FilterBuilder;
using System.Reflection;

namespace WhizzEdit.Forms
{
    /// <summary>
    /// Represents a form used to filter the rows of the current data view.
    /// </summary>
    public class FilterForm : System.Windows.Forms.Form, WhizzEdit.Data.Interface.Collections.INodesFilter
    {
        /// <summary>
        /// Occures when filter has been updated.
        /// </summary>
        public event EventHandler FilterUpdated;

        /// <summary>
        /// Gets the current filter.
        /// </summary>
        internal FilterDelegate DataFilter
        {
            // Null until Apply is pressed and again after Remove, so callers must treat null as no
            // filtering.
            get { return data_filter; }
        }

        /// <summary>
        /// Changing NOT moves the selection to the other radio button, whose CheckedChanged handler
        /// then recomputes dfat from the new NOT state. For example, with ALL selected, ticking NOT
        /// leaves ANY selected and dfat = NotMatchAny.
        /// </summary>
        private void checkBoxNot_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAll.Checked)
                radioButtonAny.Checked = true; // will trigger other event
            else
                radioButtonAll.Checked = true; // other event
        }

        /// <summary>
        /// Runs both when this button is checked and when it is unchecked, so only the newly
        /// checked side writes dfat.
        /// </summary>
        private void radioButtonAll_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAll.Checked)
            {
                if (checkBoxNot.Checked) dfat = DataFilterArrayType.NotMatchAll;
                else dfat = DataFilterArrayType.MatchAll;
            }
        }

        private void radioButtonAny_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAny.Checked)
            {
                if (checkBoxNot.Checked) dfat = DataFilterArrayType.NotMatchAny;
                else dfat = DataFilterArrayType.MatchAny;
            }
        }

        /// <summary>
        /// The radio handlers are attached after radioButtonAll is checked in InitializeComponent,
        /// so dfat keeps the enum's default value until a radio or NOT change runs a handler.
        /// </summary>
        private DataFilterArrayType dfat;
        private FilterDelegate data_filter;
        private PropertyInfo[] data_properties;

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterForm"/> class.
        /// </summary>
        public FilterForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent because the setter pushes the array into the five
            // condition controls, which exist only after it.
            DataProperties = typeof(WhizzEdit.Data.Interface.IGridNodeSimpleText<WhizzEdit.Data.INodeText>).GetProperties();
        }

        /// <summary>
        /// Hiding rather than closing keeps this instance, its conditions and data_filter for the
        /// next time the form is shown.
        /// </summary>
        private void FilterForm_Deactivate(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Gets or sets the list of properties used to build filters.
        /// </summary>
        /// <value>An array of <see cref="PropertyInfo"/> objects.</value>
        public PropertyInfo[] DataProperties
        {
            get { return data_properties; }
            set
            {
                // Compares references only, so assigning an equal but different array pushes it to
                // every control again.
                if (data_properties == value) return;
                data_properties = value;

                filterConditionControl1.DataProperties = DataProperties;
                filterConditionControl2.DataProperties = DataProperties;
                filterConditionControl3.DataProperties = DataProperties;
                filterConditionControl4.DataProperties = DataProperties;
                filterConditionControl5.DataProperties = DataProperties;
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            List<IDataFilter> dfl = new List<IDataFilter>();
            dfl.Add(filterConditionControl1.GetDataFilter());
            dfl.Add(filterConditionControl2.GetDataFilter());
            dfl.Add(filterConditionControl3.GetDataFilter());
            dfl.Add(filterConditionControl4.GetDataFilter());
            dfl.Add(filterConditionControl5.GetDataFilter());
            // All five conditions are passed every time, in control order, and combined under the
            // mode currently held in dfat.
            data_filter = FilterDelegateGenerator.Emit(new DataFilterArray(this.dfat, dfl.ToArray()));
            // Remove is enabled only while a filter exists.
            buttonCancel.Enabled = true;
            if (FilterUpdated != null) FilterUpdated(this, new EventArgs());
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            data_filter = null;
            buttonCancel.Enabled = false;
            if (FilterUpdated != null) FilterUpdated(this, new EventArgs());
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.RadioButton radioButtonAny;
        private WhizzEdit.Components.FilterConditionControl filterConditionControl1;
        private WhizzEdit.Components.FilterConditionControl filterConditionControl2;
        private WhizzEdit.Components.FilterConditionControl filterConditionControl3;
        private WhizzEdit.Components.FilterConditionControl filterConditionControl4;
        private WhizzEdit.Components.FilterConditionControl filterConditionControl5;
        private System.Windows.Forms.CheckBox checkBoxNot;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.radioButtonAny = new System.Windows.Forms.RadioButton();
            this.checkBoxNot = new System.Windows.Forms.CheckBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.filterConditionControl5 = new WhizzEdit.Components.FilterConditionControl();
            this.filterConditionControl4 = new WhizzEdit.Components.FilterConditionControl();
            this.filterConditionControl3 = new WhizzEdit.Components.FilterConditionControl();
            this.filterConditionControl2 = new WhizzEdit.Components.FilterConditionControl();
            this.filterConditionControl1 = new WhizzEdit.Components.FilterConditionControl();
            this.SuspendLayout();
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Checked = true;
            this.radioButtonAll.Location = new System.Drawing.Point(92, 11);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(145, 17);
            this.radioButtonAll.TabIndex = 0;
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.Text = "Match ALL of the follwing";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            this.radioButtonAll.CheckedChanged += new System.EventHandler(this.radioButtonAll_CheckedChanged);
            // 
            // radioButtonAny
            // 
            this.radioButtonAny.AutoSize = true;
            this.radioButtonAny.Location = new System.Drawing.Point(243, 11);
            this.radioButtonAny.Name = "radioButtonAny";
            this.radioButtonAny.Size = new System.Drawing.Size(148, 17);
            this.radioButtonAny.TabIndex = 0;
            this.radioButtonAny.Text = "Match ANY of the follwing";
            this.radioButtonAny.UseVisualStyleBackColor = true;
            this.radioButtonAny.CheckedChanged += new System.EventHandler(this.radioButtonAny_CheckedChanged);
            // 
            // checkBoxNot
            // 
            this.checkBoxNot.AutoSize = true;
            this.checkBoxNot.Location = new System.Drawing.Point(37, 12);
            this.checkBoxNot.Name = "checkBoxNot";
            this.checkBoxNot.Size = new System.Drawing.Size(49, 17);
            this.checkBoxNot.TabIndex = 2;
            this.checkBoxNot.Text = "NOT";
            this.checkBoxNot.UseVisualStyleBackColor = true;
            this.checkBoxNot.CheckedChanged += new System.EventHandler(this.checkBoxNot_CheckedChanged);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(296, 200);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 3;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Enabled = false;
            this.buttonCancel.Location = new System.Drawing.Point(377, 200);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Remove";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // filterConditionControl5
            // 
            this.filterConditionControl5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.filterConditionControl5.DataProperties = null;
            this.filterConditionControl5.Location = new System.Drawing.Point(12, 167);
            this.filterConditionControl5.Name = "filterConditionControl5";
            this.filterConditionControl5.Size = new System.Drawing.Size(440, 27);
            this.filterConditionControl5.TabIndex = 1;
            // 
            // filterConditionControl4
            // 
            this.filterConditionControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.filterConditionControl4.DataProperties = null;
            this.filterConditionControl4.Location = new System.Drawing.Point(12, 134);
            this.filterConditionControl4.Name = "filterConditionControl4";
            this.filterConditionControl4.Size = new System.Drawing.Size(440, 27);
            this.filterConditionControl4.TabIndex = 1;
            // 
            // filterConditionControl3
            // 
            this.filterConditionControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.filterConditionControl3.DataProperties = null;
            this.filterConditionControl3.Location = new System.Drawing.Point(12, 101);
            this.filterConditionControl3.Name = "filterConditionControl3";
            this.filterConditionControl3.Size = new System.Drawing.Size(440, 27);
            this.filterConditionControl3.TabIndex = 1;
            // 
            // filterConditionControl2
            // 
            this.filterConditionControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.filterConditionControl2.DataProperties = null;
            this.filterConditionControl2.Location = new System.Drawing.Point(12, 68);
            this.filterConditionControl2.Name = "filterConditionControl2";
            this.filterConditionControl2.Size = new System.Drawing.Size(440, 27);
            this.filterConditionControl2.TabIndex = 1;
            // 
            // filterConditionControl1
            // 
            this.filterConditionControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.filterConditionControl1.DataProperties = null;
            this.filterConditionControl1.Location = new System.Drawing.Point(12, 35);
            this.filterConditionControl1.Name = "filterConditionControl1";
            this.filterConditionControl1.Size = new System.Drawing.Size(440, 27);
            this.filterConditionControl1.TabIndex = 1;
            // 
            // FilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 234);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.filterConditionControl5);
            this.Controls.Add(this.filterConditionControl4);
            this.Controls.Add(this.filterConditionControl3);
            this.Controls.Add(this.filterConditionControl2);
            this.Controls.Add(this.filterConditionControl1);
            this.Controls.Add(this.radioButtonAny);
            this.Controls.Add(this.radioButtonAll);
            this.Controls.Add(this.checkBoxNot);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FilterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Deactivate += new System.EventHandler(this.FilterForm_Deactivate);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
