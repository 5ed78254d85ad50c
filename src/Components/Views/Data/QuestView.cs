/*
 * Edits one quest node through the designer-built form. Assigning DataSource unbinds the previous
 * quest and binds the header, activation, option and notes controls by their Tag names. It then
 * fills the description boxes from the quest's text child nodes and gives each sub-typed control
 * an existing child node or a fresh, unattached one. When the view is validated, PushAllData
 * writes the texts back, attaches or detaches the child nodes, sets the dialog's lector and syncs
 * the quest giver. Which description groups are enabled follows the quest log checkbox and the
 * giver and finishing-condition types. OnLayout stretches every main-panel child to the view's
 * width.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace WhizzEdit.Components.Views.Data {
    public partial class QuestView : UserControl {
        /// <summary>
        /// Joined with each entry of text_boxes_ids to find a designer control by name, so renaming
        /// one of those text boxes makes the constructor's Find return an empty array and the [0]
        /// index throw.
        /// </summary>
        private const string TEXT_BOX_NAME_PREFIX = "textBox";

        /// <summary>
        /// Each entry is both the suffix of a designer text box name and the IID stored on the
        /// matching quest text node. The entries come in groups of three per description: two
        /// console lines, then the main text.
        /// </summary>
        private static readonly string[] text_boxes_ids = {
            "QTD_C1", "QTD_C2", "QTD", "QSD_C1", "QSD_C2", "QSD", "GBD_C1", "GBD_C2", "GBD", "QCD_C1", "QCD_C2", "QCD"
        };
        /// <summary>
        /// Parallel to text_boxes_ids, so text_boxes[i] is the box whose IID is text_boxes_ids[i].
        /// </summary>
        private readonly TextBox[] text_boxes;
        /// <summary>
        /// Set by the DataSource setter to the quest's first dialog child, or to a new unattached
        /// dialog node. PushAllData reads it only after that has happened.
        /// </summary>
        private WhizzEdit.Data.Interface.TreeNodeQuestDialog quest_dialog;
        /// <summary>
        /// Null whenever the assigned value is not a TreeNodeQuest. Every Tag-based binding targets
        /// this object.
        /// </summary>
        private WhizzEdit.Data.Interface.TreeNodeQuest data_source;

        public static ReadOnlyCollection<String> TextBoxesIDs {
            get { return Array.AsReadOnly(text_boxes_ids); }
        }
        /// <summary>
        /// Indexes match TextBoxesIDs, which both text methods rely on when pairing a box with its
        /// IID.
        /// </summary>
        protected ReadOnlyCollection<TextBox> TextBoxes {
            get { return Array.AsReadOnly(text_boxes); }
        }

        public QuestView() {
            // Must run before the lookup below, because Find can only see controls that
            // InitializeComponent has created.
            InitializeComponent();
            text_boxes = Array.ConvertAll(text_boxes_ids, delegate(String text_box_id) {
                // Searches recursively because the boxes sit inside group boxes inside the
                // descriptions table. The first match found is the one used.
                return Controls.Find(TEXT_BOX_NAME_PREFIX + text_box_id, true)[0] as TextBox;
            });
            // The designer leaves EnumType null, so the combo gets its QuestState entries here,
            // before any binding to its SelectedValue.
            enumComboBoxQuestState.EnumType = typeof(WhizzEdit.Data.Enums.QuestState);
            // attach handler for mouse wheel
            nodeRefComboBoxGroup.MouseWheel += new MouseEventHandler(control_MouseWheel);
            nodeRefComboBoxGuild.MouseWheel += new MouseEventHandler(control_MouseWheel);
            numericUpDownMinReputation.MouseWheel += new MouseEventHandler(control_MouseWheel);
            numericUpDownQuestActivation.MouseWheel += new MouseEventHandler(control_MouseWheel);
            controlQuestGiver.MouseWheel += new MouseEventHandler(control_MouseWheel);
            controlQuestFC.MouseWheel += new MouseEventHandler(control_MouseWheel);
            controlQuestAOQ.MouseWheel += new MouseEventHandler(control_MouseWheel);
            controlQuestAction.MouseWheel += new MouseEventHandler(control_MouseWheel);
            controlQuestReward.MouseWheel += new MouseEventHandler(control_MouseWheel);
            // suspend layout until the end
            SuspendLayout();
            // create additional AOQ data controls
            for (int i = 1; i < 6; i++) {
                // Each of the three loops runs for i = 1 to 5 and adds five controls after the
                // designer's one, so AOQ, actions and rewards each get six slots. The DataSource
                // setter fills slots by index, so a quest with more than six children of one kind
                // shows only the first six.
                SubTypedDataControl c = new SubTypedDataControl();
                c.MinimumSize = new Size(400, 21);
                c.AutoSize = true;
                c.MouseWheel += new MouseEventHandler(control_MouseWheel);
                // Adding the control to the flow panel is what makes the IndexTreeView setter, the
                // DataSource setter and PushAllData reach it, since they all iterate the panel's
                // Controls.
                flowLayoutPanelQuestAOQ.Controls.Add(c);
            }
            // create additional Action data controls
            for (int i = 1; i < 6; i++) {
                SubTypedDataControl c = new SubTypedDataControl();
                c.MinimumSize = new Size(400, 21);
                c.AutoSize = true;
                c.MouseWheel += new MouseEventHandler(control_MouseWheel);
                flowLayoutPanelQuestActions.Controls.Add(c);
            }
            // create additional Reward data controls
            for (int i = 1; i < 6; i++) {
                SubTypedDataControl c = new SubTypedDataControl();
                c.MinimumSize = new Size(400, 21);
                c.AutoSize = true;
                c.MouseWheel += new MouseEventHandler(control_MouseWheel);
                flowLayoutPanelQuestRewards.Controls.Add(c);
            }
            // resume paused layout
            ResumeLayout(false);
        }

        /// <summary>
        /// Raises this view's own wheel handling with the same event arguments, so wheel input over
        /// the child controls is handled by the scrollable view as well.
        /// </summary>
        void control_MouseWheel(object sender, MouseEventArgs e) {
            OnMouseWheel(e);
        }

        [DefaultValue(null)]
        public Components.Views.IndexTreeView IndexTreeView {
            get {
                // Reads back from the giver control only. The setter writes the same value to
                // every sub-typed control, so any one of them would give the same result.
                return controlQuestGiver.IndexTreeView;
            }
            set {
                controlQuestGiver.IndexTreeView = value;
                controlQuestFC.IndexTreeView = value;
                // The casts assume these panels hold only SubTypedDataControl instances: the
                // designer's one plus the five added in the constructor.
                foreach (Component c in flowLayoutPanelQuestAOQ.Controls) {
                    (c as SubTypedDataControl).IndexTreeView = value;
                }
                foreach (Component c in flowLayoutPanelQuestActions.Controls) {
                    (c as SubTypedDataControl).IndexTreeView = value;
                }
                foreach (Component c in flowLayoutPanelQuestRewards.Controls) {
                    (c as SubTypedDataControl).IndexTreeView = value;
                }
                // The getter is called here, so the tree that was just assigned is the one
                // queried. The designer sets ValueMember to Ref, so a Group bound through
                // SelectedValue stores a node reference, not a display name.
                nodeRefComboBoxGroup.DataSource = IndexTreeView.GetTreeNodes(typeof(WhizzEdit.Data.INodeGroup));
                nodeRefComboBoxGuild.DataSource = IndexTreeView.GetTreeNodes(typeof(WhizzEdit.Data.INodeGuild));
            }
        }

        /// <summary>
        /// Decides whether one child node belongs under the quest. Data that is not ISubTyped, or
        /// that reports more than one property, is attached if it is not already a child. ISubTyped
        /// data with one property or none is detached if it is a child. Null data is ignored.
        /// </summary>
        private void PushData(object data) {
            if (data == null)
                return;
            WhizzEdit.Data.ISubTyped sub_typed = data as WhizzEdit.Data.ISubTyped;
            // Example: a reward slot whose node reports a single property falls into the else
            // branch and is removed from the quest's children on push. The same node with two
            // properties is attached.
            if (sub_typed == null || sub_typed.GetProperties().Length > 1) {
                // The Contains check keeps an existing child from being re-parented, which would
                // reset it for no reason.
                if (!((System.Collections.IList)DataSource.TreeNodes).Contains(data)) {
                    (data as WhizzEdit.Data.Interface.TreeNodeEx).Parent = DataSource;
                }
            }
            else {
                if (((System.Collections.IList)DataSource.TreeNodes).Contains(data)) {
                    (data as WhizzEdit.Data.Interface.TreeNodeEx).Parent = null;
                }
            }
        }

        /// <summary>
        /// Walks the same control sets as BindControls, so every binding that was added is removed.
        /// Labels never get bindings and are skipped.
        /// </summary>
        private void UnbindControls() {
            foreach (Control control in tableLayoutPanelHeader.Controls) {
                if (control is Label)
                    continue;
                UnbindControl(control);
            }

            foreach (Control control in flowLayoutPanelActivation.Controls) {
                if (control is Label)
                    continue;
                UnbindControl(control);
            }

            foreach (Control control in flowLayoutPanelQuestOptions.Controls) {
                if (control is Label)
                    continue;
                UnbindControl(control);
            }

            UnbindControl(textBoxNotes);
        }
        private void UnbindControl(Control control) {
            // Bindings are switched to Never before they are cleared, so nothing more from the
            // control is written into the quest that is being left.
            foreach (Binding binding in control.DataBindings)
                binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            control.DataBindings.Clear();
        }

        /// <summary>
        /// Binds every non-label control in the header, activation and options panels, plus the
        /// notes box. Each one is bound only if its Tag holds a property name.
        /// </summary>
        private void BindControls() {
            foreach (Control control in tableLayoutPanelHeader.Controls) {
                if (control is Label)
                    continue;
                BindControl(control);
            }

            foreach (Control control in flowLayoutPanelActivation.Controls) {
                if (control is Label)
                    continue;
                BindControl(control);
            }

            foreach (Control control in flowLayoutPanelQuestOptions.Controls) {
                if (control is Label)
                    continue;
                BindControl(control);
            }

            BindControl(textBoxNotes);
        }
        /// <summary>
        /// The Tag names the data_source property. Controls with no Tag, an empty Tag or a
        /// non-string Tag stay unbound. The control's type picks which of its properties is bound.
        /// </summary>
        private void BindControl(Control control) {
            string field_name;
            // get text box field name from Tag
            field_name = control.Tag as string;
            // field name is either null or empty string
            if (field_name == null || field_name == string.Empty)
                return;
            // attach bindings for fields to defined controls
            if (control is CustomizableValueControl || control is NumericUpDown || control is WhizzEdit.Controls.TextValueControl) {
                Binding b;
                // The fourth argument turns formatting on, which the BindingComplete handler
                // depends on to learn about failed conversions.
                b = new Binding("Value", data_source, field_name, true);
                b.BindingComplete += Binding_BindingComplete;
                control.DataBindings.Add(b);
            }
            else if (control is CheckBox) {
                Binding b;
                b = new Binding("Checked", data_source, field_name, true);
                b.BindingComplete += Binding_BindingComplete;
                control.DataBindings.Add(b);
            }
            else if (control is ComboBox) {
                Binding b;
                // The combo boxes bind SelectedValue, so a Group, Guild or QuestState is stored as
                // the item's ValueMember (Ref or Value), not as its text.
                b = new Binding("SelectedValue", data_source, field_name, true);
                b.BindingComplete += Binding_BindingComplete;
                control.DataBindings.Add(b);
            }
            else {
                Binding b;
                b = new Binding("Text", data_source, field_name, true);
                b.BindingComplete += Binding_BindingComplete;
                control.DataBindings.Add(b);
            }
        }
        /// <summary>
        /// A failed transfer colours the control red and hooks TextChanged once. The check against
        /// Red stops a second failure from adding the handler twice.
        /// </summary>
        private void Binding_BindingComplete(object sender, BindingCompleteEventArgs e) {
            if (e.BindingCompleteState != BindingCompleteState.Success && e.Binding.Control.ForeColor != Color.Red) {
                e.Binding.Control.ForeColor = Color.Red;
                e.Binding.Control.TextChanged += Control_TextChanged;
            }
            else {
                e.Cancel = false;
            }
        }
        /// <summary>
        /// Removes itself after the first edit, so the red marker lasts only until the user changes
        /// the text.
        /// </summary>
        private void Control_TextChanged(object sender, EventArgs e) {
            (sender as Control).ForeColor = SystemColors.WindowText;
            (sender as Control).TextChanged -= Control_TextChanged;
        }

        /// <summary>
        /// Text nodes are written first, then the giver, the dialog, the finishing condition and
        /// the slot nodes, and only then SyncQuestGiver. The dialog is pushed only for ACTIVE or
        /// PASSIVE givers.
        /// </summary>
        private void PushAllData() {
            PushAllTextData();
            PushData(controlQuestGiver.DataSource);
            // for lector IID is the same as quest giver IID
            WhizzEdit.Data.INodeQuestGiver qg = controlQuestGiver.DataSource as WhizzEdit.Data.INodeQuestGiver;
            if (qg != null) {
                if (qg.Type == WhizzEdit.Data.Enums.QuestGiverType.ACTIVE ||
                    qg.Type == WhizzEdit.Data.Enums.QuestGiverType.PASSIVE) {
                    // The lector is reset to an empty reference first. If no character ID matches
                    // the giver's character, the dialog keeps no lector.
                    quest_dialog.LectorNPC = new WhizzEdit.Data.Types.NodeRefByID<WhizzEdit.Data.INodeLector>(null);
                    // This needs IndexTreeView to have been set before validation. If several
                    // characters share the ID, the last match wins.
                    foreach (WhizzEdit.Data.INodeCharacter item in IndexTreeView.GetTreeNodes(typeof(WhizzEdit.Data.INodeCharacter))) {
                        if (item.ID == qg.Character.ID)
                            this.quest_dialog.LectorNPC = item.Lector;
                    }
                    // The dialog goes through the same property-count rule as every other child,
                    // so a dialog created by the setter becomes a child only if it qualifies.
                    PushData(quest_dialog);
                }
            }
            PushData(controlQuestFC.DataSource);
            foreach (SubTypedDataControl ci in flowLayoutPanelQuestAOQ.Controls) {
                PushData(ci.DataSource);
            }
            foreach (SubTypedDataControl ci in flowLayoutPanelQuestActions.Controls) {
                PushData(ci.DataSource);
            }
            foreach (SubTypedDataControl ci in flowLayoutPanelQuestRewards.Controls) {
                PushData(ci.DataSource);
            }
            data_source.SyncQuestGiver();
        }
        /// <summary>
        /// Maps each IID to its box and clears every box, so boxes with no matching text node stay
        /// empty. Text nodes with a null or unknown IID are ignored.
        /// </summary>
        private void PullAllTextData() {
            Dictionary<string, TextBox> map = new Dictionary<string, TextBox>();
            // fill all text boxes with blank, editable again after a previous quest's split text
            for (int i = 0; i < TextBoxesIDs.Count; i++) {
                TextBoxes[i].Text = string.Empty;
                TextBoxes[i].ReadOnly = false;
                map[TextBoxesIDs[i]] = TextBoxes[i];
            }
            foreach (WhizzEdit.Data.Interface.TreeNodeQuestText node in new WhizzEdit.Data.Interface.Collections.SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestText>(DataSource.TreeNodes)) {
                WhizzEdit.Data.Types.TextValue tv = node.Translate;
                if (node.IID != null && map.ContainsKey(node.IID)) {
                    if (string.IsNullOrEmpty(tv.Text)) {
                        map[node.IID].Text = string.Empty;
                    }
                    else {
                        // Splits the stored text at '\0'. Example: "A\0B" gives ["A", "B"], so the
                        // box shows "B" and becomes read-only. "AB" gives ["AB"] and stays
                        // editable.
                        string[] parts = tv.Text.Replace('\0', '\uE000').Split('\uE000');
                        if (parts.Length > 1) {
                            map[node.IID].Text = parts[1];
                            map[node.IID].ReadOnly = true;
                        }
                        else {
                            map[node.IID].Text = parts[0];
                            map[node.IID].ReadOnly = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes the boxes back to quest text nodes, matched by IID. A box that is enabled,
        /// non-empty and editable creates or updates its node. A read-only box leaves its node
        /// untouched. An empty or disabled box detaches its node.
        /// </summary>
        private void PushAllTextData() {
            Dictionary<TextBox, string> map_from_control = new Dictionary<TextBox, string>();
            Dictionary<string, WhizzEdit.Data.Interface.TreeNodeQuestText> map_from_IID = new Dictionary<string, WhizzEdit.Data.Interface.TreeNodeQuestText>();
            for (int i = 0; i < TextBoxesIDs.Count; i++) {
                map_from_control[TextBoxes[i]] = TextBoxesIDs[i];
            }
            // If two text nodes share an IID, the later one overwrites the earlier one in this map
            // and is the only one updated.
            foreach (WhizzEdit.Data.Interface.TreeNodeQuestText node in new WhizzEdit.Data.Interface.Collections.SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestText>(DataSource.TreeNodes)) {
                if (node.IID != null)
                    map_from_IID[node.IID] = node;
            }
            // add new items
            for (int i = 0; i < TextBoxes.Count; i++) {
                TextBox text_box = TextBoxes[i];
                string iid = TextBoxesIDs[i];
                WhizzEdit.Data.Interface.TreeNodeQuestText node;
                map_from_IID.TryGetValue(iid, out node);
                // Enabled is false when a parent group is disabled. Example: with the quest log
                // unchecked, the Taken and Closed groups are off, so their six boxes count as
                // disabled and any nodes they had are detached.
                if (text_box.Enabled && text_box.Text.Length > 0) {
                    if (!text_box.ReadOnly) {
                        if (node == null) {
                            // A new node is parented to the quest at once, so the next
                            // PullAllTextData finds it by IID.
                            node = (WhizzEdit.Data.Interface.TreeNodeEx.CreateFrom(new WhizzEdit.Data.NodeQuestText()) as WhizzEdit.Data.Interface.TreeNodeQuestText);
                            (node as WhizzEdit.Data.Interface.TreeNodeEx).Parent = DataSource;
                        }
                        // set ID in case old style node was created (with binding)
                        node.IID = iid;
                        // set text
                        node.Translate = new WhizzEdit.Data.Types.TextValue(null, text_box.Text, null, null);
                    }
                }
                else {
                    // remove
                    if (node != null) {
                        (node as WhizzEdit.Data.Interface.TreeNodeEx).Parent = null;
                    }
                }
            }
        }

        [DefaultValue(null)]
        internal WhizzEdit.Data.Interface.ITreeNode DataSource {
            get {
                return data_source;
            }
            set {
                // Assigning the same node again skips all rebinding. Reloading the same quest
                // therefore needs a different value, such as null, assigned first.
                if (data_source == value)
                    return;
                // Still reads the previous quest, because data_source has not been replaced yet.
                if (DataSource != null)
                    UnbindControls();
                // expecting node to be TreeNodeQuest otherwise abort
                data_source = value as WhizzEdit.Data.Interface.TreeNodeQuest;
                // check null first
                if (data_source != null) {
                    // if not readonly then you can modify controls
                    if (data_source.ReadOnly) {
                        // The view's own Controls holds only flowLayoutPanelMain, so this enables
                        // or disables the whole form at once.
                        foreach (Control control in Controls) {
                            control.Enabled = false;
                        }
                    }
                    else {
                        foreach (Control control in Controls) {
                            control.Enabled = true;
                        }
                    }
                }
                // Handlers are detached from the previous giver and condition nodes before the
                // controls get new ones, so edits to the old nodes no longer update this view.
                if (controlQuestGiver.DataSource is WhizzEdit.Data.Interface.TreeNodeQuestGiver)
                    (controlQuestGiver.DataSource as WhizzEdit.Data.Interface.TreeNodeQuestGiver).PropertyChanged -= QuestGiver_PropertyChanged;
                if (controlQuestFC.DataSource is WhizzEdit.Data.Interface.TreeNodeQuestFC)
                    (controlQuestFC.DataSource as WhizzEdit.Data.Interface.TreeNodeQuestFC).PropertyChanged -= QuestFC_PropertyChanged;
                // still not a valid node
                if (DataSource == null) {
                    // clear all data
                    controlQuestGiver.DataSource = null;
                    // On a non-quest value every slot is cleared and the method returns.
                    // quest_dialog keeps its previous node.
                    controlQuestFC.DataSource = null;
                    foreach (SubTypedDataControl ci in flowLayoutPanelQuestAOQ.Controls) {
                        ci.DataSource = null;
                    }
                    foreach (SubTypedDataControl ci in flowLayoutPanelQuestActions.Controls) {
                        ci.DataSource = null;
                    }
                    foreach (SubTypedDataControl ci in flowLayoutPanelQuestRewards.Controls) {
                        ci.DataSource = null;
                    }
                    return;
                }
                // for valid DataSource do following input
                // attach bindings to data control
                BindControls();
                // set text box data
                PullAllTextData();
                // bind quest data (quest giver and such to specific controls)
                WhizzEdit.Data.Interface.Collections.SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestGiver> quest_givers = new WhizzEdit.Data.Interface.Collections.SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestGiver>(DataSource.TreeNodes);
                WhizzEdit.Data.Interface.Collections.SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestFC> quest_fcs = new WhizzEdit.Data.Interface.Collections.SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestFC>(DataSource.TreeNodes);
                WhizzEdit.Data.Interface.Collections.SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestAOQ> quest_aoqs = new WhizzEdit.Data.Interface.Collections.SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestAOQ>(DataSource.TreeNodes);
                WhizzEdit.Data.Interface.Collections.SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestAction> quest_actions = new WhizzEdit.Data.Interface.Collections.SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestAction>(DataSource.TreeNodes);
                WhizzEdit.Data.Interface.Collections.SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestReward> quest_rewards = new WhizzEdit.Data.Interface.Collections.SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestReward>(DataSource.TreeNodes);
                WhizzEdit.Data.Interface.Collections.SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestDialog> quest_dialogs = new WhizzEdit.Data.Interface.Collections.SelectiveTreeNodesCollection<WhizzEdit.Data.Interface.TreeNodeQuestDialog>(DataSource.TreeNodes);
                if (quest_givers.Count > 0) {
                    controlQuestGiver.DataSource = quest_givers[0];
                }
                else {
                    // A new giver is not parented here. PushAllData attaches it only if PushData's
                    // property-count rule keeps it.
                    controlQuestGiver.DataSource = WhizzEdit.Data.Interface.TreeNodeEx.CreateFrom(new WhizzEdit.Data.NodeQuestGiver()) as WhizzEdit.Data.Interface.IGridNode;
                }
                if (quest_fcs.Count > 0) {
                    controlQuestFC.DataSource = quest_fcs[0];
                }
                else {
                    controlQuestFC.DataSource = WhizzEdit.Data.Interface.TreeNodeEx.CreateFrom(new WhizzEdit.Data.NodeQuestFC()) as WhizzEdit.Data.Interface.IGridNode;
                }
                if (quest_dialogs.Count > 0) {
                    quest_dialog = quest_dialogs[0];
                }
                else {
                    quest_dialog = WhizzEdit.Data.Interface.TreeNodeEx.CreateFrom(new WhizzEdit.Data.NodeQuestDialog()) as WhizzEdit.Data.Interface.TreeNodeQuestDialog;
                }
                // Slot ci takes the quest's ci-th AOQ child. Example: with two AOQ children, slots
                // 0 and 1 show them and slots 2 to 5 get fresh nodes.
                for (int ci = 0; ci < flowLayoutPanelQuestAOQ.Controls.Count; ci++) {
                    SubTypedDataControl c = flowLayoutPanelQuestAOQ.Controls[ci] as SubTypedDataControl;
                    if (quest_aoqs.Count > ci)
                        c.DataSource = quest_aoqs[ci];
                    else
                        c.DataSource = WhizzEdit.Data.Interface.TreeNodeEx.CreateFrom(new WhizzEdit.Data.NodeQuestAOQ()) as WhizzEdit.Data.Interface.IGridNode;
                }
                for (int ci = 0; ci < flowLayoutPanelQuestActions.Controls.Count; ci++) {
                    SubTypedDataControl c = flowLayoutPanelQuestActions.Controls[ci] as SubTypedDataControl;
                    if (quest_actions.Count > ci)
                        c.DataSource = quest_actions[ci];
                    else
                        c.DataSource = WhizzEdit.Data.Interface.TreeNodeEx.CreateFrom(new WhizzEdit.Data.NodeQuestAction()) as WhizzEdit.Data.Interface.IGridNode;
                }
                for (int ci = 0; ci < flowLayoutPanelQuestRewards.Controls.Count; ci++) {
                    SubTypedDataControl c = flowLayoutPanelQuestRewards.Controls[ci] as SubTypedDataControl;
                    if (quest_rewards.Count > ci)
                        c.DataSource = quest_rewards[ci];
                    else
                        c.DataSource = WhizzEdit.Data.Interface.TreeNodeEx.CreateFrom(new WhizzEdit.Data.NodeQuestReward()) as WhizzEdit.Data.Interface.IGridNode;
                }
                // Subscribes after the slots are filled, so only the nodes now on screen drive
                // UpdateEnabledTextBoxes.
                if (controlQuestGiver.DataSource is WhizzEdit.Data.Interface.TreeNodeQuestGiver)
                    (controlQuestGiver.DataSource as WhizzEdit.Data.Interface.TreeNodeQuestGiver).PropertyChanged += QuestGiver_PropertyChanged;
                if (controlQuestFC.DataSource is WhizzEdit.Data.Interface.TreeNodeQuestFC)
                    (controlQuestFC.DataSource as WhizzEdit.Data.Interface.TreeNodeQuestFC).PropertyChanged += QuestFC_PropertyChanged;
                // Called directly with null arguments, which the handler does not read. This
                // brings the description groups in line with the Checked value just bound.
                checkBoxAddToQuestLog_CheckedChanged(null, null);
                UpdateEnabledTextBoxes();
            }
        }

        /// <summary>
        /// Only the solved group is handled here. The taken and closed groups follow the checkbox
        /// alone, in checkBoxAddToQuestLog_CheckedChanged. qg or fc is null when the control holds
        /// a node of a different type.
        /// </summary>
        private void UpdateEnabledTextBoxes() {
            WhizzEdit.Data.Interface.TreeNodeQuestGiver qg = controlQuestGiver.DataSource as WhizzEdit.Data.Interface.TreeNodeQuestGiver;
            WhizzEdit.Data.Interface.TreeNodeQuestFC fc = controlQuestFC.DataSource as WhizzEdit.Data.Interface.TreeNodeQuestFC;
            // The solved description needs the quest log option, a giver whose type is not NONE or
            // MARKER and that does not auto-close on solve, and a finishing condition that is not
            // BRING_GOLD or BRING_OBJECT. A missing condition node leaves it enabled.
            if (!checkBoxAddToQuestLog.Checked) {
                groupBoxQuestSolvedDescription.Enabled = false;
            }
            else if (qg == null) {
                groupBoxQuestSolvedDescription.Enabled = false;
            }
            else if (qg.Type == WhizzEdit.Data.Enums.QuestGiverType.NONE || qg.Type == WhizzEdit.Data.Enums.QuestGiverType.MARKER) {
                groupBoxQuestSolvedDescription.Enabled = false;
            }
            else if (qg.TypeEx == WhizzEdit.Data.Enums.QuestGiverTypeEx.AUTO_CLOSE_ON_SOLVE) {
                groupBoxQuestSolvedDescription.Enabled = false;
            }
            else if (fc == null) {
                groupBoxQuestSolvedDescription.Enabled = true;
            }
            else if (fc.Type == WhizzEdit.Data.Enums.QuestFinishingConditionType.BRING_GOLD ||
                     fc.Type == WhizzEdit.Data.Enums.QuestFinishingConditionType.BRING_OBJECT) {
                groupBoxQuestSolvedDescription.Enabled = false;
            }
            else {
                groupBoxQuestSolvedDescription.Enabled = true;
            }
        }
        void QuestFC_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Only a change of the condition's Type can alter the solved group, so other property
            // changes are ignored.
            if (e.PropertyName == "Type") {
                UpdateEnabledTextBoxes();
            }
        }
        void QuestGiver_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Only Type and TypeEx take part in the giver checks.
            if (e.PropertyName == "Type" || e.PropertyName == "TypeEx") {
                UpdateEnabledTextBoxes();
            }
        }

        protected override void OnValidated(EventArgs e) {
            base.OnValidated(e);
            // Validated is raised only after validation succeeds, so edits reach the quest nodes
            // only when focus leaves the view that way. Nothing is pushed when no quest is loaded.
            if (DataSource != null)
                PushAllData();
        }

        protected override void OnLayout(LayoutEventArgs e) {
            foreach (Control c in flowLayoutPanelMain.Controls) {
                // Example: with a client width of 620, no scroll margin, the main panel's margin
                // of 0 and a child margin of 3 on each side, the width is 620 - 3 - 3 = 614.
                int new_width = ClientSize.Width - AutoScrollMargin.Width;
                new_width -= flowLayoutPanelMain.Margin.Left;
                new_width -= flowLayoutPanelMain.Margin.Right;
                new_width -= c.Margin.Left;
                new_width -= c.Margin.Right;
                // MinimumSize is raised as well, so children that size themselves cannot shrink
                // narrower than the view.
                c.MinimumSize = new Size(new_width, c.MinimumSize.Height);
                c.Size = new Size(new_width, c.Size.Height);
            }
            // Sizes are set before the base layout runs, so the flow panel lays out the stretched
            // widths.
            base.OnLayout(e);
        }

        private void checkBoxAddToQuestLog_CheckedChanged(object sender, EventArgs e) {
            // The taken and closed groups follow the checkbox directly. Through PushAllTextData,
            // disabling them also drops their text nodes on the next push.
            groupBoxQuestTakenDescription.Enabled = checkBoxAddToQuestLog.Checked;
            groupBoxQuestClosedDescription.Enabled = checkBoxAddToQuestLog.Checked;
            UpdateEnabledTextBoxes();
        }
    }
}
