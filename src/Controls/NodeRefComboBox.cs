/*
 * A drop-down list for choosing a node reference from a tree node collection, with TreeNodeEx.Null
 * inserted as the first entry. The items reach the combo box through a BindingSource that wraps
 * the collection with that prefix. Each item shows its DisplayName and has Ref as its value. The
 * background turns MistyRose while the null entry or nothing is selected.
 */
using System;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Interface.Collections;
using System.Windows.Forms;

namespace WhizzEdit.Controls
{
    internal class NodeRefComboBox : ComboBoxEx
    {
        private ITreeNodesCollection data_source;
        private BindingSource bs = new BindingSource();

        public NodeRefComboBox()
        {
            // The combo box keeps this one BindingSource for its whole life. A new node collection
            // replaces only the BindingSource's inner data source.
            base.DataSource = bs;

            DropDownStyle = ComboBoxStyle.DropDownList;
            AutoCompleteSource = AutoCompleteSource.ListItems;
            AutoCompleteMode = AutoCompleteMode.Append;

			ValueMember = "Ref";
            DisplayMember = "DisplayName";

            MaxDropDownItems = 32;

            Width = 75;
        }

        public NodeRefComboBox(ITreeNodesCollection nodes)
            : this()
        {
            DataSource = nodes;
            // Passing null applies the starting background colour without raising
            // SelectedIndexChanged.
            OnSelectedIndexChanged(null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                bs.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides the base DataSource so callers supply a node collection, not the BindingSource the
        /// combo box is really bound to.
        /// </summary>
        public new ITreeNodesCollection DataSource
        {
            get
            {
                return data_source;
            }
            set
            {
                if (data_source == value)
                {
                    return;
                }
                data_source = value;

                bs.DataSource = new PrefixedTreeNodesCollection<ITreeNode>(data_source, prefix_nodes);
            }
        }

        /// <summary>
        /// One static array shared by every instance. It puts the null entry at index 0.
        /// </summary>
        static ITreeNode[] prefix_nodes = new ITreeNode[] {
			TreeNodeEx.Null
		};

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (e != null)
            {
                base.OnSelectedIndexChanged(e);
            }

            // Index 0 is the prefixed null entry and -1 means no selection; both count as empty.
            if (SelectedIndex == 0 || SelectedIndex == -1)
            {
                BackColor = System.Drawing.Color.MistyRose;
            }
            else
            {
                BackColor = System.Drawing.SystemColors.Window;
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            // The list shows a normal background while open, and the colour is worked out again
            // after it closes.
            this.BackColor = System.Drawing.SystemColors.Window;
            base.OnDropDown(e);
        }
        
        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);

            if (SelectedIndex == 0 || SelectedIndex == -1)
            {
                this.BackColor = System.Drawing.Color.MistyRose;
            }
            else
            {
                this.BackColor = System.Drawing.SystemColors.Window;
            }        
        }
    }
}
