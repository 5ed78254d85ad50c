/*
 * Builds a grid combo-box column whose choices are the given tree nodes, with TreeNodeEx.Null
 * passed ahead of them as a prefix entry. The column binds through its own BindingSource, stores
 * each node's Ref as the cell value and shows DisplayName.
 */
using System.Windows.Forms;
using WhizzEdit.Data;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Interface.Collections;
using WhizzEdit.Controls;

namespace WhizzEdit.Controls
{
    /// <summary>
    /// Implements a NodeRef column for grids
    /// </summary>
    internal class DataGridViewNodeRefComboBoxColumn : DataGridViewComboBoxColumn
    {
        /// <summary>
        /// One shared prefix array, passed to every column's PrefixedTreeNodesCollection.
        /// </summary>
        private static ITreeNode[] prefix_nodes = new ITreeNode[] { TreeNodeEx.Null };
        /// <summary>
        /// The column owns this BindingSource and disposes it in Dispose.
        /// </summary>
        private BindingSource bs = new BindingSource();

        public DataGridViewNodeRefComboBoxColumn(ITreeNodesCollection nodes)
        {
            DataSource = bs;
            bs.DataSource = new PrefixedTreeNodesCollection<ITreeNode>(nodes, prefix_nodes);
            ValueMember = "Ref";
            DisplayMember = "DisplayName";
            this.MaxDropDownItems = 32;
            // A cleared cell writes an empty string back to the data source.
            CellTemplate.Style.DataSourceNullValue = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                bs.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
