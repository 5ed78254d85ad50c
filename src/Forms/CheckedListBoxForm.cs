/*
 * Borderless popup form around a CheckedListBox. Text holds the ValueMember values of the checked
 * items, each followed by "; ", and setting Text checks the matching items. Size, Width and Height
 * act on the list, and both resize handlers snap the form to the list's size. The form closes when
 * it loses activation. ValueMember must be set, and DataSource bound, before Text is assigned or
 * an item is checked while visible, because both paths read the property by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace WhizzEdit.Forms
{
    public partial class CheckedListBoxForm : Form
    {

        public CheckedListBoxForm()
        {
            InitializeComponent();
        }

        public object DataSource
        {
            get
            {
                return checkedListBox.DataSource;
            }
            set
            {
                checkedListBox.DataSource = value;

                // The list is only ever shrunk to fit its items, never grown. For example, 5 items
                // of 15 pixels need 79 pixels, which is below 287, so the height becomes 79 and
                // the form follows through checkedListBox_ClientSizeChanged.
                if (value == null || checkedListBox.Items.Count == 0)
                {
                    return;
                }

                int itemHeight = checkedListBox.GetItemRectangle(0).Height;
                int totalHeight = itemHeight * checkedListBox.Items.Count + 4;
                if (totalHeight < checkedListBox.Height)
                {
                    checkedListBox.Height = totalHeight;
                }

            }
        }

        /// <summary>
        /// Name of the item property, read by reflection, whose value goes into Text; unlike
        /// DisplayMember it is not passed to the list.
        /// </summary>
        private string value_member = null;

        public string ValueMember
        {
            get
            {
                return value_member;
            }
            set
            {
                value_member = value;
            }
        }
        
        public string DisplayMember
        {
            get
            {
                return checkedListBox.DisplayMember;
            }
            set
            {
                checkedListBox.DisplayMember = value;
            }
        }
        
        /// <summary>
        /// These hide the Form members and act on the list instead; the form adopts the new size
        /// through the list's ClientSizeChanged handler.
        /// </summary>
        public new Size Size
        {
            get
            {
                return checkedListBox.Size;
            }
            set
            {
                checkedListBox.Size = value;
            }
        }
        
        public new int Width
        {
            get
            {
                return checkedListBox.Width;
            }
            set
            {
                checkedListBox.Width = value;
            }
        }
        
        public new int Height
        {
            get
            {
                return checkedListBox.Height;
            }
            set
            {
                checkedListBox.Height = value;
            }
        }

        private void checkedListBox_ClientSizeChanged(object sender, EventArgs e)
        {
            if (base.Size != checkedListBox.Size)
            {
                base.Size = checkedListBox.Size;
            }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            // Closing on deactivation makes the form behave like a drop-down that disappears on
            // any click elsewhere.
            this.Close();
        }

        private void checkedListBox_MouseMove(object sender, MouseEventArgs e)
        {
            // IndexFromPoint gives -1 away from any item, which clears the selection, so the
            // highlight tracks the pointer.
            int index = checkedListBox.IndexFromPoint(e.Location);
            checkedListBox.SelectedIndex = index;
        }

        private void checkedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {

            // Checks made while hidden, such as those from the Text setter before the form is
            // shown, leave Text as assigned.
            if (!this.Visible)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            // ItemCheck fires before CheckedIndices changes, so the new state is applied to a
            // copy. Sorting keeps Text in item order. For example, with item 2 checked, checking
            // item 0 gives "v0; v2; ".
            ArrayList cic = new ArrayList(checkedListBox.CheckedIndices);
            if (e.NewValue == CheckState.Checked)
            {
                cic.Add(e.Index);
            }
            else
            {
                cic.Remove(e.Index);
            }
            cic.Sort();
            object item, val;
            foreach (int index in cic)
            {
                item = checkedListBox.Items[index];
                val = item.GetType().GetProperty(ValueMember).GetValue(item, null);
                sb.Append(val.ToString());
                sb.Append("; ");
            }

            // Written through base.Text so the overridden setter does not re-check items from the
            // text it just built.
            base.Text = sb.ToString();
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;

                // The dictionary serves as a set of trimmed, non-empty values. "a; b;" yields {a,
                // b}, and each item is then checked only if its value's ToString is in that set.
                Dictionary<string, bool> checkedValues = new Dictionary<string, bool>();
                string[] splitValues = this.Text.Split(';');
                foreach (string k in splitValues)
                {
                    string k_trimmed = k.TrimStart().TrimEnd();
                    if (k_trimmed == "")
                    {
                        continue;
                    }
                    checkedValues[k_trimmed] = true;
                }
                // Text with no values leaves every check mark as it was, rather than unchecking
                // all items.
                if (checkedValues.Count == 0)
                {
                    return;
                }

                object item, val;
                for (int i = 0; i < checkedListBox.Items.Count; i++)
                {
                    item = checkedListBox.Items[i];
                    val = item.GetType().GetProperty(ValueMember).GetValue(item, null);
                    checkedListBox.SetItemChecked(i, checkedValues.ContainsKey(val.ToString()));
                }

            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Any resize of the form itself is undone, so only the list's size decides the form's
            // size.
            if (base.Size != checkedListBox.Size)
            {
                base.Size = checkedListBox.Size;
            }
        }
        
    }

}
