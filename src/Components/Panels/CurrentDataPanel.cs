/*
 * Hosts a toolbar over three views that share table row 2 (a data grid, a random-talk view and a
 * quest view) and decides which one shows the node selected in the attached IndexTreeView. A
 * selection in the tree reaches SelectedNode, whose change runs OnSelectedNodeChanged; that picks
 * the view and the grid interface type, and GridInterfaceSelectControl_SelectedTypeChanged then
 * builds the grid's DataSource. Most toolbar events (flat view, filter, marks) end by calling that
 * same handler to rebuild the grid. Behaviour splits on the static TreeViewPanel.TRANSLATOR flag:
 * translator mode only drives the grid, while client mode also creates, swaps and disposes the
 * quest view. IndexTreeView must be set before any selection change, since the selection logic
 * dereferences it without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WhizzEdit.Components.Views;
using WhizzEdit.Components.Views.Data;
using WhizzEdit.Data;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Interface.Collections;

namespace WhizzEdit.Components.Panels
{
    public partial class CurrentDataPanel : UserControl
    {
        /// <summary>
        /// Tree whose selection drives the panel; assign it only through the IndexTreeView property
        /// so the SelectedNodeChanged subscription moves with it.
        /// </summary>
        private IndexTreeView index_tree_view;
        /// <summary>
        /// Last node given to SelectedNode; compared by reference there to skip a repeated
        /// selection.
        /// </summary>
        private ITreeNode selected_node;

        /// <summary>
        /// Bounds of the quest view, saved when client mode disposes it and reapplied when it is
        /// rebuilt so it comes back in the same place; starts empty.
        /// </summary>
        private Rectangle questView1_Bounds = new Rectangle();

        public CurrentDataPanel()
        {
            InitializeComponent();
            // The grid is the view shown at start; the other two start hidden.
            this.currentDataView1.Visible = true;
            this.randomTalkControl1.Visible = false;
            if (this.questView1 != null)
            {
                this.questView1.Visible = false;
            }
            // Each view reorders itself within the table when it becomes visible; see
            // View_VisibleChanged.
            this.currentDataView1.VisibleChanged += this.View_VisibleChanged;
            this.randomTalkControl1.VisibleChanged += this.View_VisibleChanged;
            if (this.questView1 != null)
            {
                this.questView1.VisibleChanged += this.View_VisibleChanged;
            }
            // Run once by hand for the grid, which is already visible and so raises no
            // VisibleChanged, so that it sits first in row 2 before any other view is toggled.
            this.View_VisibleChanged(this.currentDataView1, null);
            // Type, flat-view and quest-dialog toolbar changes all feed back into grid or view
            // selection.
            this.currentDataToolbar1.GridInterfaceSelectControl.SelectedTypeChanged += this.GridInterfaceSelectControl_SelectedTypeChanged;
            this.currentDataToolbar1.FlatViewCheckBox.CheckedChanged += this.FlatViewCheckBox_CheckedChanged;
            this.currentDataToolbar1.QuestDialogCheckBox.CheckedChanged += QuestDialogCheckBox_CheckedChanged;
            // LangSelect forwards to the toolbar's selector, so this hooks the language change
            // that decides grid editability.
            this.LangSelect.TextFileNameChanged += this.LangSelect_TextFileNameChanged;
            currentDataToolbar1.filter_form.FilterUpdated += filter_form_FilterUpdated;
        }

        /// <summary>
        /// Mono's table layout gives hidden controls a cell too, and the first control placed at
        /// row 2 takes it, so the view being shown is moved first.
        /// </summary>
        private void View_VisibleChanged(object sender, EventArgs e)
        {
            // Only a view that is becoming visible and still belongs to the table is moved; index
            // 2 comes after the toolbar and separator, which were added first.
            if ((sender as Control).Visible && (sender as Control).Parent == this.tableLayoutPanel)
            {
                this.tableLayoutPanel.Controls.SetChildIndex(sender as Control, 2);
            }
        }

        /// <summary>
        /// Reacts only to the box being checked; unchecking it, including the unchecks done in code
        /// elsewhere in this class, does nothing.
        /// </summary>
        private void QuestDialogCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.currentDataToolbar1.QuestDialogCheckBox.Checked)
            {
                if (this.questView1 == null || !this.questView1.Visible)
                {
                    // Hiding the grid first defeats the early return in OnSelectedNodeChanged,
                    // which does nothing while the grid is visible and already lists the node, so
                    // the view choice is redone for the current node.
                    this.currentDataView1.Visible = false;
                    this.OnSelectedNodeChanged();
                }
            }
        }

        /// <summary>
        /// Sets grid editability for the current mode whenever the language text file changes; a
        /// super client skips the mode logic and keeps whatever ReadOnly state the grid already
        /// has.
        /// </summary>
        private void LangSelect_TextFileNameChanged(object sender, EventArgs e)
        {
            if (!TreeViewPanel.SUPER_CLIENT)
            {
                // Translator with a text file: the grid is editable, but only the TextValue and
                // TextState columns are writable. Translator without one: the whole grid is
                // read-only.
                if (TreeViewPanel.TRANSLATOR)
                {
                    if (this.LangSelect.TextFileName != null)
                    {
                        this.currentDataView1.dataGridView.ReadOnly = false;
                        foreach (DataGridViewColumn c in this.currentDataView1.dataGridView.Columns)
                        {
                            if (c.ValueType == typeof(WhizzEdit.Data.Types.TextValue))
                            {
                                c.ReadOnly = false;
                            }
                            else if (c.ValueType == typeof(WhizzEdit.Data.Enums.TextState))
                            {
                                c.ReadOnly = false;
                            }
                            else
                            {
                                c.ReadOnly = true;
                            }
                        }
                    }
                    else
                    {
                        this.currentDataView1.dataGridView.ReadOnly = true;
                    }
                }
                else
                {
                    // Other modes are the inverse: read-only while a language text file is chosen,
                    // editable on the base data.
                    if (this.LangSelect.TextFileName != null)
                    {
                        this.currentDataView1.dataGridView.ReadOnly = true;
                    }
                    else
                    {
                        this.currentDataView1.dataGridView.ReadOnly = false;
                    }
                }
            }
            this.Invalidate(true);
            // Mono's Invalidate(true) reaches the direct children only, and the grid below them
            // went on showing the previous language's texts and states.
            this.currentDataView1.dataGridView.Invalidate();
        }

        #region index_tree_view_events

        /// <summary>
        /// Mirrors the tree's selection into SelectedNode, whose setter ignores the node it already
        /// holds.
        /// </summary>
        private void IndexTreeView_SelectedNodeChanged(object sender, EventArgs e)
        {
            this.SelectedNode = this.IndexTreeView.SelectedNode;
        }

        #endregion

        #region grid_interface_select_control_events

        /// <summary>
        /// Rebuilds the grid's DataSource from the mode, the flat-view box, the filter flag and the
        /// selected type; sender and e are never read, so internal callers pass nulls.
        /// </summary>
        private void GridInterfaceSelectControl_SelectedTypeChanged(object sender, EventArgs e)
        {
            // In translator flat view the grid always lists IGridNodeSimpleText nodes from the
            // whole tree, whatever type the toolbar shows.
            if (TreeViewPanel.TRANSLATOR)
            {
                // translator mode
                if (this.currentDataToolbar1.FlatViewCheckBox.Checked)
                {
                    // flat
                    if (this.currentDataView1.UseFilter)
                    {
                        // In the filtered flat view, only nodes that PassesDataFilter accepts are
                        // shown.
                        this.currentDataView1.DataSource =
                            new SelectiveTreeNodesCollection
                            <IGridNodeSimpleText<WhizzEdit.Data.INodeText>>(
                                this.IndexTreeView.FlatTreeNodes, this.PassesDataFilter);
                    }
                    else
                    {
                        this.currentDataView1.DataSource = this.IndexTreeView.GetTypedTreeNodes(typeof(IGridNodeSimpleText<WhizzEdit.Data.INodeText>));
                    }
                }
                else
                {
                    // not flat
                    // use the selected node's default interface if it is a grid node
                    // use the selected type otherwise
                    IGridNode node = this.IndexTreeView.SelectedNode as IGridNode;
                    // A grid node's DefaultGridInterface replaces the toolbar type even when it is
                    // null, which empties the grid; the toolbar type is used only when the
                    // selection is not a grid node.
                    Type type = this.currentDataToolbar1.GridInterfaceSelectControl.SelectedType;
                    if (node != null)
                    {
                        type = node.DefaultGridInterface; // may be null
                    }
                    if (type == null)
                    {
                        this.currentDataView1.DataSource = null;
                    }
                    else
                    {
                        // When the view is not flat, the grid shows the nodes of the chosen type
                        // taken from the selected node's parent, that is, the node and its
                        // siblings.
                        this.currentDataView1.DataSource =
                            this.SelectedNode.Parent.GetTreeNodes(type);
                    }
                }
            }
            else
            {
                // client mode

                Type selected_type =
                    this.currentDataToolbar1.GridInterfaceSelectControl.SelectedType;
                // Client mode with no type empties the grid but leaves whichever view is visible
                // as it is.
                if (selected_type == null)
                {
                    this.currentDataView1.DataSource = null;
                }
                else
                {
                    // This uncheck is a no-op in QuestDialogCheckBox_CheckedChanged, which acts
                    // only on checking.
                    this.currentDataToolbar1.QuestDialogCheckBox.Checked = false;

                    // The filter applies only to the simple text interface; in flat view any other
                    // type lists every node of that type in the tree.
                    if (this.currentDataToolbar1.FlatViewCheckBox.Checked)
                    {
                        // flatview
                        if (this.currentDataView1.UseFilter &&
                            selected_type ==
                            typeof(
                                IGridNodeSimpleText
                                    <WhizzEdit.Data.INodeText>)
                        )
                        {
                            this.currentDataView1.DataSource =
                                new SelectiveTreeNodesCollection
                                <IGridNodeSimpleText<WhizzEdit.Data.INodeText>>(
                                    this.IndexTreeView.FlatTreeNodes, this.PassesDataFilter);
                        }
                        else
                        {
                            this.currentDataView1.DataSource =
                                this.IndexTreeView.GetTypedTreeNodes(
                                    selected_type);
                        }
                    }
                    else
                    {
                        this.currentDataView1.DataSource = this.SelectedNode.Parent.GetTreeNodes(selected_type);
                    }

                    // Every rebuild with a non-null type in client mode switches the panel back to
                    // the grid.
                    this.randomTalkControl1.Visible = false;
                    if (this.questView1 != null)
                    {
                        this.questView1.Visible = false;
                    }
                    this.currentDataView1.Visible = true;
                }
            }
        }

        #endregion

        public ToolbarLangSelect LangSelect
        {
            get { return this.currentDataToolbar1.LangSelect; }
        }

        [DefaultValue(null)]
        public IndexTreeView IndexTreeView
        {
            get { return this.index_tree_view; }
            // Moves the SelectedNodeChanged subscription from the old tree to the new one, so only
            // one tree drives the panel and reassigning the same tree does not subscribe twice.
            set
            {
                if (this.IndexTreeView != null)
                {
                    this.IndexTreeView.SelectedNodeChanged -=
                        this.IndexTreeView_SelectedNodeChanged;
                }

                this.index_tree_view = value;

                if (this.IndexTreeView != null)
                {
                    this.IndexTreeView.SelectedNodeChanged +=
                        this.IndexTreeView_SelectedNodeChanged;
                }
                // The child views get the same tree; a quest view created later gets it in
                // OnSelectedNodeChanged.
                this.currentDataView1.IndexTreeView = this.IndexTreeView;
                if (this.questView1 != null)
                {
                    this.questView1.IndexTreeView = this.IndexTreeView;
                }
                // Translator mode forces flat view; if the box actually changes,
                // FlatViewCheckBox_CheckedChanged rebuilds the grid.
                if (TreeViewPanel.TRANSLATOR)
                {
                    this.currentDataToolbar1.FlatViewCheckBox.Checked = true;
                }
            }
        }

        [DefaultValue(null)]
        internal ITreeNode SelectedNode
        {
            get { return this.selected_node; }
            set
            {
                // Reference equality stops the change from running again when the same node is
                // assigned a second time.
                if (this.selected_node == value)
                {
                    return;
                }

                this.selected_node = value;
                this.OnSelectedNodeChanged();
            }
        }

        /// <summary>
        /// Chooses the view that shows the selected node and the grid type to use, then leaves the
        /// grid rebuild to GridInterfaceSelectControl_SelectedTypeChanged.
        /// </summary>
        protected virtual void OnSelectedNodeChanged()
        {
            if (!TreeViewPanel.TRANSLATOR) // if CLIENT mode
            {
                // In client mode an empty dialog, quest dialog or rumors dialog node gets one
                // matching text child inserted (position -1) before it is shown.
                if (this.SelectedNode is TreeNodeDialog && this.SelectedNode.TreeNodes.IsEmpty)
                {
                    this.IndexTreeView.InsertNewNode(this.SelectedNode, -1, typeof(NodeDialogText));
                }
                if (this.SelectedNode is TreeNodeQuestDialog && this.SelectedNode.TreeNodes.IsEmpty)
                {
                    this.IndexTreeView.InsertNewNode(this.SelectedNode, -1, typeof(NodeQuestDialogText));
                }
                if (this.SelectedNode is TreeNodeRumorsDialog && this.SelectedNode.TreeNodes.IsEmpty)
                {
                    this.IndexTreeView.InsertNewNode(this.SelectedNode, -1, typeof(NodeRumorsDialogText));
                }
            }
            // Pushes the panel's selection into the tree so that both agree; node is then read
            // back from the tree.
            this.IndexTreeView.SelectedNode = this.SelectedNode;
            IGridNode node = this.IndexTreeView.SelectedNode as IGridNode;
            // In client mode the quest-dialog box is offered only for quest nodes.
            if (!TreeViewPanel.TRANSLATOR)
            {
                // enable controls if it is a quest dialog
                if (node is TreeNodeQuest)
                {
                    this.currentDataToolbar1.QuestDialogCheckBox.Visible = true;
                }
                else
                {
                    this.currentDataToolbar1.QuestDialogCheckBox.Visible = false;
                }
            }
            // With no grid node, the grid is cleared and the type list is emptied.
            if (node == null)
            {
                this.currentDataView1.DataSource = null;
                this.currentDataToolbar1.GridInterfaceSelectControl.TypeList = null;
            }
            else
            {
                this.currentDataToolbar1.GridInterfaceSelectControl.TypeList =
                    node.SupportedGridInterfaces;
                // If the visible grid already contains the node (for example, a row in a flat
                // list), nothing else changes and the grid keeps its current list.
                if (this.currentDataView1.Visible && this.currentDataView1.DataSource != null &&
                    this.currentDataView1.DataSource.Contains(node))
                {
                    return;
                }
            }
            // In translator mode the grid type is reset or set to the node's default and the grid
            // is rebuilt; no view switching happens.
            if (TreeViewPanel.TRANSLATOR)
            {
                if (!this.currentDataView1.Visible || node == null)
                {
                    this.currentDataToolbar1.GridInterfaceSelectControl.SelectedType = null;
                    this.GridInterfaceSelectControl_SelectedTypeChanged(null, null);
                }
                else if (this.currentDataToolbar1.GridInterfaceSelectControl.SelectedType !=
                         node.DefaultGridInterface)
                {
                    // When the type differs, only SelectedType is assigned, and the rebuild goes
                    // through the toolbar's SelectedTypeChanged subscription; when it already
                    // matches, the rebuild is called directly below.
                    this.currentDataToolbar1.GridInterfaceSelectControl.SelectedType =
                        node.DefaultGridInterface;
                }
                else
                {
                    this.GridInterfaceSelectControl_SelectedTypeChanged(null, null);
                }

                return;
            }

            // Client logic!
            if (this.IndexTreeView.SelectedNode is TreeNodeQuest)
            {
                // build QuestView if it is null
                if (this.questView1 == null)
                {
                    // The quest view is built on demand with the designer's settings and the saved
                    // bounds, then added to row 2 with the same VisibleChanged reordering.
                    this.questView1 = new QuestView();
                    this.questView1.Anchor = ((AnchorStyles) (((AnchorStyles.Top
                                                                | AnchorStyles.Bottom)
                                                               | AnchorStyles.Left)
                                                              | AnchorStyles.Right));
                    this.questView1.AutoScroll = true;
                    this.questView1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    this.questView1.BackColor = System.Drawing.Color.WhiteSmoke;
                    this.questView1.Margin = new Padding(0);
                    this.questView1.Name = "questView1";
                    this.questView1.TabIndex = 3;
                    this.questView1.Bounds = this.questView1_Bounds;
                    this.questView1.Visible = false;
                    this.questView1.IndexTreeView = this.IndexTreeView;
                    this.questView1.VisibleChanged += this.View_VisibleChanged;
                    this.tableLayoutPanel.Controls.Add(this.questView1, 0, 2);
                }
                this.questView1.DataSource = this.IndexTreeView.SelectedNode;
            }
            else if (this.IndexTreeView.SelectedNode is INodeGroup ||
                     this.IndexTreeView.SelectedNode is INodeQuestItem ||
                     this.IndexTreeView.SelectedNode is INodeQuestDialogItem)
            {
                // Groups and quest or quest-dialog items keep the quest view alive but empty; it
                // is torn down only for other node types below.
                if (this.questView1 != null)
                {
                    this.questView1.DataSource = null;
                }
            }
            else
            {
                if (this.questView1 != null)
                {
                    this.questView1.DataSource = null;
                    // Bounds are saved after removal from the table and before Dispose, then the
                    // field is nulled so the null checks elsewhere in this class see no quest
                    // view.
                    this.tableLayoutPanel.Controls.Remove(this.questView1);
                    // remember the bounds of questView
                    this.questView1_Bounds = this.questView1.Bounds;
                    this.questView1.Dispose();
                    this.questView1 = null;
                }
            }
            // The random-talk view is given every selected node; the choice below reads its
            // DataSource back after this assignment.
            this.randomTalkControl1.DataSource = this.IndexTreeView.SelectedNode;
            // Priority order: a quest view with data, then random talk with data, then the grid.
            if (this.questView1 != null && this.questView1.DataSource != null)
            {
                this.currentDataView1.Visible = false;
                this.randomTalkControl1.Visible = false;
                this.questView1.Visible = true;
                // Set after questView1 is shown, so the checkbox handler sees a visible quest view
                // and does not re-enter OnSelectedNodeChanged.
                this.currentDataToolbar1.QuestDialogCheckBox.Checked = true;
            }
            else if (this.randomTalkControl1.DataSource != null)
            {
                this.currentDataView1.Visible = false;
                if (this.questView1 != null)
                {
                    this.questView1.Visible = false;
                }
                this.randomTalkControl1.Visible = true;
                // select random talk
                this.currentDataToolbar1.QuestDialogCheckBox.Checked = false;
            }
            else
            {
                this.randomTalkControl1.Visible = false;
                if (this.questView1 != null)
                {
                    this.questView1.Visible = false;
                }
                this.currentDataView1.Visible = true;
                // select data grid
                this.currentDataToolbar1.QuestDialogCheckBox.Checked = false;
            }

            // Same type selection as in translator mode. With the grid hidden, the type is
            // cleared, and the rebuild with a null type only nulls DataSource, which keeps the
            // quest or random-talk view on screen because only a non-null type switches back to
            // the grid.
            if (!this.currentDataView1.Visible || node == null)
            {
                this.currentDataToolbar1.GridInterfaceSelectControl.SelectedType = null;
                this.GridInterfaceSelectControl_SelectedTypeChanged(null, null);
            }
            else if (this.currentDataToolbar1.GridInterfaceSelectControl.SelectedType !=
                     node.DefaultGridInterface)
            {
                this.currentDataToolbar1.GridInterfaceSelectControl.SelectedType =
                    node.DefaultGridInterface;
            }
            else
            {
                this.GridInterfaceSelectControl_SelectedTypeChanged(null, null);
            }
        }

        /// <summary>
        /// Any flat-view toggle rebuilds the grid.
        /// </summary>
        private void FlatViewCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.GridInterfaceSelectControl_SelectedTypeChanged(null, null);
        }

        #region toolbar events

        /// <summary>
        /// Search runs only while the grid is the view shown.
        /// </summary>
        private void currentDataToolbar1_Search(object sender, EventArgs e)
        {
            if (this.currentDataView1.Visible)
            {
                this.currentDataView1.Search(this.currentDataToolbar1.SearchText);
            }
        }

        private void currentDataToolbar1_SearchNotTranslated(object sender, EventArgs e)
        {
            if (this.currentDataView1.Visible)
            {
                this.currentDataView1.SearchNotTranslated();
            }
        }

        private void currentDataToolbar1_SearchUpdated(object sender, EventArgs e)
        {
            // Unlike the searches above, this call is forwarded even when the grid is hidden.
            this.currentDataView1.SearchUpdated();
        }

        private void currentDataToolbar1_MarkNotTranslated(object sender, bool e)
        {
            // Rebuilds only while filtering, since only the filtered source goes through
            // PassesDataFilter.
            if (this.currentDataView1.UseFilter)
            {
                this.GridInterfaceSelectControl_SelectedTypeChanged(null, null);
            }
        }

        private void currentDataToolbar1_MarkUpdated(object sender, bool e)
        {
            if (this.currentDataView1.UseFilter)
            {
                this.GridInterfaceSelectControl_SelectedTypeChanged(null, null);
            }
        }

        private void currentDataToolbar1_UseColors(object sender, bool e)
        {
            this.currentDataView1.UseColors = e;
        }

        void filter_form_FilterUpdated(object sender, EventArgs e)
        {
            // The new filter is copied to the grid first, because PassesDataFilter reads it from
            // there during the rebuild.
            this.currentDataView1.DataFilter = currentDataToolbar1.filter_form.DataFilter;
            if (this.currentDataView1.UseFilter)
            {
                this.GridInterfaceSelectControl_SelectedTypeChanged(null, null);
            }
        }

        private void currentDataToolbar1_UseFilter(object sender, bool e)
        {
            // Always rebuilds, since in flat view this flag chooses between the filtered
            // collection and the plain typed list.
            this.currentDataView1.UseFilter = e;
            this.GridInterfaceSelectControl_SelectedTypeChanged(null, null);
        }
#endregion

        /// <summary>
        /// Returns the current DataFilter's verdict; without a filter every node passes.
        /// </summary>
        private bool PassesDataFilter(IGridNodeSimpleText<WhizzEdit.Data.INodeText> node)
        {
            if (this.currentDataView1.DataFilter != null)
            {
                return this.currentDataView1.DataFilter.Invoke(node);
            }

            return true;
        }
    }
}
