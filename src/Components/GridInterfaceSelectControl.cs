/*
 * Shows one toggle-style radio button per Type in TypeList and exposes the user's pick as
 * SelectedType, raising SelectedTypeChanged when it changes. Setting TypeList runs UpdateControls,
 * which reuses existing buttons by position, creates more through AddNewControl when needed,
 * stores each type in the button's Tag, names the button with TypeToName and hides any surplus
 * buttons. Checking a button writes SelectedType. Writing SelectedType raises the event, then
 * checks the button found under that name, or unchecks every button when the value is null.
 * ImageList must be set before TypeList holds any types, because AddNewControl reads its
 * ImageSize.
 */
using System;
using System.Windows.Forms;
using WhizzEdit.Data;

namespace WhizzEdit.Components
{
    public class GridInterfaceSelectControl : UserControl
    {
		public GridInterfaceSelectControl()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Each new button is sized 8 pixels larger than an image in both directions, so 16x16
        /// images give 24x24 buttons. The buttons share one parent, so checking one unchecks the
        /// others.
        /// </summary>
        private void AddNewControl()
        {
            RadioButton control = new RadioButton();

            control.Appearance = Appearance.Button;
            control.AutoSize = false;
            control.Size = ImageList.ImageSize + new System.Drawing.Size(8, 8);
            control.ImageList = ImageList;
            control.Margin = new Padding(0);
            control.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);

            flowLayoutPanel.Controls.Add(control);
            // Keeps the new button last, so child index i in UpdateControls lines up with
            // TypeList[i].
            flowLayoutPanel.Controls.SetChildIndex(control, flowLayoutPanel.Controls.Count - 1);
        }

        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton control = sender as RadioButton;

            // Only the newly checked button acts. The sibling being unchecked at the same moment
            // must not clear the selection.
            if (control == null || !control.Checked)
            {
                return;
            }

            SelectedType = control.Tag as Type;
        }

        public event EventHandler SelectedTypeChanged;

        /// <summary>
        /// For a generic type, the last two characters of Name (the backtick and the arity) are
        /// dropped and only the first type argument is appended. For example, IGridNodeSimpleText`1
        /// over INodeText becomes "IGridNodeSimpleText&lt;INodeText&gt;". The SelectedType setter
        /// finds buttons by this name.
        /// </summary>
        protected string TypeToName(Type type)
        {
            if (type.IsGenericType)
            {
                return type.Name.Substring(0, type.Name.Length - 2) + '<' + type.GetGenericArguments()[0].Name + '>';
            }
            else
            {
                return type.Name;
            }
        }

        protected void UpdateControls()
        {
            flowLayoutPanel.SuspendLayout();
            int i;
            // A null list clears the selection, which also unchecks every existing button.
            if (TypeList == null)
            {
                SelectedType = null;
            }
            for (i = 0; (TypeList != null) && (i < TypeList.Length); ++i)
            {
                // Buttons are created only when the list is longer than any earlier one and are
                // never removed.
                if (i >= flowLayoutPanel.Controls.Count)
                {
                    AddNewControl();
                }

                RadioButton control = flowLayoutPanel.Controls[i] as RadioButton;
                control.Tag = TypeList[i];
                control.Name = TypeToName(TypeList[i]);
                // The image list must hold an image keyed by the same display name. It is set by
                // index, which Mono draws; an image set by key it does not.
                control.ImageIndex = ImageList.Images.IndexOfKey(control.Name);
                // Checking here fires CheckedChanged, which writes back the same SelectedType; the
                // equality guard in the setter turns that into a no-op.
                control.Checked = (TypeList[i] == SelectedType);

                string tooltip = null;
                // Names with no match pass null to SetToolTip, so a reused button does not keep
                // the caption it had for an earlier type.
                switch (control.Name)
                {
                    case "IGridNodeQuest": tooltip = "Quests"; break;
                    case "IGridNodeCharacter": tooltip = "Characters"; break;

                    case "IGridNodeSimpleText<INodeText>": tooltip = "Translates"; break;
                    case "IGridNodeSimpleText<INodeObject>": tooltip = "Objects"; break;
                    case "IGridNodeSimpleText<INodeGroup>": tooltip = "Groups"; break;
                    case "IGridNodeSimpleText<INodeGuild>": tooltip = "Guilds"; break;
                    case "IGridNodeQuestText": tooltip = "Quest Texts"; break;

                    case "IGridNodeLocation": tooltip = "Locations"; break;

                    case "IGridNodeSimple<INodeDialog>": tooltip = "Dialogs"; break;
                    case "IGridNodeQuestDialog": tooltip = "Quest Dialogs"; break;
                    case "IGridNodeDialogText": tooltip = "Dialog Texts"; break;
                    case "IGridNodeQuestDialogText": tooltip = "Quest Dialog Texts"; break;
                }
                toolTip1.SetToolTip(control, tooltip);

                control.Visible = true;
            }

            // Buttons past the end of the list are hidden, not disposed, so a later, longer list
            // can reuse them.
            for (; i < flowLayoutPanel.Controls.Count; ++i)
            {
                flowLayoutPanel.Controls[i].Visible = false;
            }
            flowLayoutPanel.ResumeLayout();
        }

        private ImageList image_list;

        /// <summary>
        /// Replacing the image list does not refresh existing buttons; they keep the list and image
        /// index they were given.
        /// </summary>
        public ImageList ImageList
        {
            get
            {
                return image_list;
            }
            set
            {
                if (image_list == value)
                {
                    return;
                }
                image_list = value;
            }
        }

        private Type[] type_list;

        public Type[] TypeList
        {
            get
            {
                return type_list;
            }
            // The change check compares references only, so changing the same array in place and
            // assigning it again does not rebuild the buttons.
            set
            {
                if (type_list == value)
                {
                    return;
                } 
                type_list = value;

                UpdateControls();             
            }
        }

        protected virtual void OnSelectedTypeChanged()
        {
            if (SelectedTypeChanged != null)
                SelectedTypeChanged(this, new EventArgs());
        }

        private Type selected_type;

        public Type SelectedType
        {
            get
            {
                return selected_type;
            }
            // The event fires before the buttons are brought in line, so handlers still see the
            // old checked state.
            set
            {
                if (selected_type == value)
                {
                    return;
                }
                selected_type = value;

                OnSelectedTypeChanged();

                if (selected_type == null)
                {
                    // Unchecking fires CheckedChanged, but RadioButton_CheckedChanged ignores
                    // unchecked buttons.
                    foreach (RadioButton control in flowLayoutPanel.Controls)
                    {
                        control.Checked = false;
                    }
                }
                else
                {
                    // Looks the button up by the name TypeToName gives. If no button carries that
                    // name, the buttons are left as they are.
                    RadioButton selected_control = flowLayoutPanel.Controls[TypeToName(selected_type)] as RadioButton;
                    if ((selected_control != null) && (!selected_control.Checked))
                    {
                        selected_control.Checked = true;
                    }
                }
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private FlowLayoutPanel flowLayoutPanel;
        private ToolTip toolTip1;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(150, 24);
            this.flowLayoutPanel.TabIndex = 0;
            this.flowLayoutPanel.WrapContents = false;
            // 
            // GridInterfaceSelectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "GridInterfaceSelectControl";
            this.Size = new System.Drawing.Size(150, 24);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
