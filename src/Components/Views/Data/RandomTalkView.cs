/*
 * Edits one random talk node. Twelve multiline boxes hold three starts, three answers and two ends
 * per answer, and the ID and two lector boxes are bound to properties of the node. Setting
 * DataSource binds the top-level tagged boxes and fills the twelve boxes from child text nodes,
 * matching each node's IID against a fixed id list. OnValidated writes the twelve boxes back as
 * child nodes. Focus handlers tell the two flow visualizers which starts lead to which answers and
 * ends, and empty boxes are tinted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using WhizzEdit.Controls;
using WhizzEdit.Data;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Interface.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Components.Views.Data
{
    public partial class RandomTalkView : UserControl
    {
        /// <summary>
        /// Joined with an id it gives the designer Name of a box, e.g. "textBox" + "A1E2" =
        /// "textBoxA1E2".
        /// </summary>
        private const string TEXT_BOX_NAME_PREFIX = "textBox";
        /// <summary>
        /// Position matters: entry i is paired with text_boxes[i] in PullAllData and PushAllData.
        /// The same strings are stored as IIDs in the child text nodes.
        /// </summary>
        private static readonly string[] text_boxes_ids = new string[]{
            "S1","S2","S3",
            "A1","A2","A3",
            "A1E1","A1E2","A2E1","A2E2","A3E1","A3E2",
        };

        /// <summary>
        /// Filled in the constructor in the same order as text_boxes_ids.
        /// </summary>
        private readonly TextBox[] text_boxes;
        
        /// <summary>
        /// Holds the node only when it is a TreeNodeRandomTalk; any other ITreeNode assigned to
        /// DataSource leaves this null.
        /// </summary>
        private TreeNodeRandomTalk data_source;
        
        public static ReadOnlyCollection<string> TextBoxesIDs
        {
            get
            {
                return Array.AsReadOnly(text_boxes_ids);
            }
        }
        protected ReadOnlyCollection<TextBox> TextBoxes
        {
            get
            {
                return Array.AsReadOnly(text_boxes);
            }
        }

        public string TalkID
        {
            get
            {
                return this.textBoxID.Text;
            }
            set
            {
                this.textBoxID.Text = value;
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because the lookups below search the controls it
        /// creates.
        /// </summary>
        public RandomTalkView()
        {
            this.InitializeComponent();

            // The search is recursive because the boxes sit inside nested table panels; indexing
            // [0] throws if no control has the built name.
            this.text_boxes = Array.ConvertAll(text_boxes_ids, 
                text_box_id => this.Controls.Find(TEXT_BOX_NAME_PREFIX + text_box_id, true)[0] as TextBox);

            List<TextBox> text_box_list = new List<TextBox>();
            // The lector boxes get the same tint and focus handlers but are left out of TextBoxes,
            // so ClearControl and the pull/push code never touch them.
            text_box_list.AddRange(new TextBox[] { this.textBoxStartEndLector, this.textBoxAnswerLector });
            text_box_list.AddRange(this.TextBoxes);

            foreach (TextBox text_box in text_box_list)
            {
                text_box.TextChanged += this.TextBox_TextChanged;
                text_box.GotFocus += this.TextBox_GotFocus;
                text_box.LostFocus += this.TextBox_LostFocus;

                // Runs the handler once by hand so each box starts with the right tint; an empty
                // box turns MistyRose at once.
                this.TextBox_TextChanged(text_box, null);
            }
        }

        /// <summary>
        /// Clearing fires TextChanged, so every cleared box is also tinted as empty.
        /// </summary>
        public void ClearControl()
        {
            foreach (TextBox text_box in this.TextBoxes)
            {
                text_box.Text = string.Empty;
            }
        }


        /// <summary>
        /// Clears both visualizers so no flow is shown until another box gets focus.
        /// </summary>
        private void TextBox_LostFocus(object sender, EventArgs e)
        {
            this.flowVisualizerStartAnswer.Inputs = null;
            this.flowVisualizerStartAnswer.Outputs = null;
            this.flowVisualizerAnswerEnd.Inputs = null;
            this.flowVisualizerAnswerEnd.Outputs = null;
        }

        /// <summary>
        /// The Tag picks the flow to show. A start box links to all three answers. An answer box
        /// links from all starts and to its own two ends. An end box links from its answer only.
        /// </summary>
        private void TextBox_GotFocus(object sender, EventArgs e)
        {
            TextBox text_box = sender as TextBox;
            if (text_box == null)
                return;

            // A start box sets only the left visualizer; the right one stays as LostFocus left it.
            if (text_box.Tag as string == "S")
            {
                this.flowVisualizerStartAnswer.Inputs = new Control[] { text_box };
                this.flowVisualizerStartAnswer.Outputs = new Control[] { this.textBoxA1, this.textBoxA2, this.textBoxA3 };
            }

            if (text_box.Tag as string == "A")
            {
                this.flowVisualizerStartAnswer.Inputs = new Control[] { this.textBoxS1, this.textBoxS2, this.textBoxS3 };
                this.flowVisualizerStartAnswer.Outputs = new Control[] { text_box };

                this.flowVisualizerAnswerEnd.Inputs = new Control[] { text_box };

                // The answer's Name picks its end pair; a name outside these three cases leaves
                // the right visualizer's outputs as they were.
                switch (text_box.Name)
                {
                    case "textBoxA1":
                        this.flowVisualizerAnswerEnd.Outputs = new Control[] { this.textBoxA1E1, this.textBoxA1E2 };
                        break;
                    case "textBoxA2":
                        this.flowVisualizerAnswerEnd.Outputs = new Control[] { this.textBoxA2E1, this.textBoxA2E2 };
                        break;
                    case "textBoxA3":
                        this.flowVisualizerAnswerEnd.Outputs = new Control[] { this.textBoxA3E1, this.textBoxA3E2 };
                        break;
                }
            }

            if (text_box.Tag as string == "E")
            {
                // Dropping the last two characters gives the parent answer's name, e.g.
                // "textBoxA2E1" becomes "textBoxA2". The recursive Find returns that box as the
                // input array.
                this.flowVisualizerAnswerEnd.Inputs = this.Controls.Find(text_box.Name.Remove(text_box.Name.Length - 2), true);
                this.flowVisualizerAnswerEnd.Outputs = new Control[] { text_box };
            }
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            TextBox text_box = sender as TextBox;
            if (text_box == null)
                return;

            if (text_box.TextLength == 0)
            {
                text_box.BackColor = System.Drawing.Color.MistyRose;
            }
            else
            {
                text_box.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        #region Control binding
        /// <summary>
        /// Setting the same reference does nothing. Otherwise the old bindings are removed, and
        /// only a TreeNodeRandomTalk is bound and read into the boxes.
        /// </summary>
        [DefaultValue(null)]
        internal ITreeNode DataSource
        {
            get
            {
                return this.data_source;
            }
            set
            {
                if (this.data_source == value)
                    return;

                if (this.DataSource != null)
                    this.UnbindControls();

                this.data_source = value as TreeNodeRandomTalk;

                if (this.DataSource != null)
                {
                    this.BindControls();
                    this.PullAllData();
                }
            }
        }
        #endregion

        #region Data Source Read
        /// <summary>
        /// Boxes are cleared first, so an id with no matching node shows empty. Nodes with a null
        /// or unknown IID are skipped. If two nodes share an IID, the one enumerated last sets the
        /// text.
        /// </summary>
        private void PullAllData()
        {
            this.ClearControl();

            Dictionary<string, TextBox> talk_dictionary = new Dictionary<string, TextBox>();
            for (int i = 0; i < TextBoxesIDs.Count; ++i)
            {
                talk_dictionary[TextBoxesIDs[i]] = this.TextBoxes[i];
            }

            // Enumerates the TreeNodeRandomTalkText entries built from the node's children.
            SelectiveTreeNodesCollection<TreeNodeRandomTalkText> talk_collection = new SelectiveTreeNodesCollection<TreeNodeRandomTalkText>(this.DataSource.TreeNodes);
            foreach (TreeNodeRandomTalkText talk in talk_collection)
            {
                TextValue translate = talk.Translate;
                if (talk.IID != null && talk_dictionary.ContainsKey(talk.IID))
                {
                    talk_dictionary[talk.IID].Text = translate.Text;
                }
            }
        }
        #endregion

        #region Data Source Write
        /// <summary>
        /// Each id is processed against the node carrying that IID. A non-empty, enabled box
        /// creates or reuses its node and writes its text. An empty or disabled box detaches any
        /// existing node by clearing its Parent.
        /// </summary>
        private void PushAllData()
        {
            Dictionary<TextBox, string> id_dictionary = new Dictionary<TextBox, string>();
            Dictionary<string, TreeNodeRandomTalkText> talk_dictionary = new Dictionary<string, TreeNodeRandomTalkText>();
            for (int i = 0; i < TextBoxesIDs.Count; ++i)
            {
                id_dictionary[this.TextBoxes[i]] = TextBoxesIDs[i];
            }

            SelectiveTreeNodesCollection<TreeNodeRandomTalkText> talk_collection = new SelectiveTreeNodesCollection<TreeNodeRandomTalkText>(this.DataSource.TreeNodes);
            foreach (TreeNodeRandomTalkText talk in talk_collection)
            {
                if (talk.IID != null)
                {
                    // If several nodes share an IID, only the last one is kept here and updated;
                    // earlier duplicates stay as they are.
                    talk_dictionary[talk.IID] = talk;
                }
            }

            for (int i = 0; i < this.TextBoxes.Count; i++)
            {
                TextBox text_box = this.TextBoxes[i];
                TreeNodeRandomTalkText talk = null;
                string id = TextBoxesIDs[i];

                // Leaves talk null when no node has this id.
                talk_dictionary.TryGetValue(id, out talk);

                if (text_box.Enabled && text_box.Text.Length > 0)
                {
                    if (talk == null)
                        talk = TreeNodeEx.CreateFrom(new NodeRandomTalkText()) as TreeNodeRandomTalkText;

                    talk.IID = this.GetFullIID(id);

                    // Only new or detached nodes are inserted. Existing ones keep their place in
                    // the tree. The text is set once the node is in the tree, since a text node
                    // reaches the translation map through its tree.
                    if ((talk as TreeNodeEx).Parent == null)
                        this.InsertToDialog(talk);
                    talk.Translate = new TextValue(null, text_box.Text, null, null);
                }
                else if (talk != null)
                {
                    (talk as TreeNodeEx).Parent = null;
                }
            }
        }

        /// <summary>
        /// Scans the children in order and stops at the first one that compares greater. If none
        /// does, insert_index ends at Count and the node is appended.
        /// </summary>
        private void InsertToDialog(TreeNodeRandomTalkText talk_text)
        {
            int insert_index = 0;
            while (insert_index < this.DataSource.TreeNodes.Count)
            {
                // Replacing 'S' with '0' makes start ids sort ahead of answer ids: "S3" compares
                // as "03", which is less than "A1". The node goes in front of the first sibling
                // whose id compares greater, so the S, A, E order is kept. A node with no id
                // compares as empty, so the new node goes after it.
                if ((this.DataSource.TreeNodes[insert_index].IID ?? string.Empty).Replace('S', '0').CompareTo(talk_text.IID.Replace('S', '0')) > 0)
                    break;

                insert_index++;
            }

            // Attaches the node to the talk node at the computed position.
            talk_text.SetParent(this.DataSource, insert_index, false);
        }

        /// <summary>
        /// Returns the id unchanged, so stored IIDs are the short ids such as "A1E2".
        /// </summary>
        private string GetFullIID(string iid)
        {
            return iid;
        }
        #endregion

        /// <summary>
        /// Write-back happens only here, after the control validates; edits are not pushed while
        /// typing.
        /// </summary>
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);

            if (this.DataSource != null)
            {
                this.PushAllData();
            }
        }

        #region Control Binding
        /// <summary>
        /// Only direct children are visited, so boxes nested in the table panels are never unbound
        /// here.
        /// </summary>
        private void UnbindControls()
        {
            foreach (Control contorl in this.Controls)
            {
                if (!(contorl is Label))
                    this.UnbindControl(contorl);
            }
        }
        private void UnbindControl(Control control)
        {
            // Setting Never before clearing stops a binding that is being removed from writing
            // control values into the old source.
            foreach (Binding binding in control.DataBindings)
                binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            control.DataBindings.Clear();
        }

        /// <summary>
        /// Only the ID and lector boxes carry property-name tags at the top level. The table panel
        /// has no Tag and is skipped by BindControl, so the nested S, A and E boxes are never
        /// bound.
        /// </summary>
        private void BindControls()
        {
            foreach (Control contorl in this.Controls)
            {
                if (!(contorl is Label))
                    this.BindControl(contorl);
            }
        }
        /// <summary>
        /// The Tag names the source property. The first matching control type picks the bound
        /// control property, and any other control binds Text; formatting is enabled for every
        /// binding.
        /// </summary>
        private void BindControl(Control control)
        {
            string tag = control.Tag as string;
            if (tag == null || tag == string.Empty)
                return;

            if (control is CustomizableValueControl || control is NumericUpDown)
            {
                Binding binding = new System.Windows.Forms.Binding("Value", this.data_source, tag, true);
                binding.BindingComplete += this.Binding_BindingComplete;
                control.DataBindings.Add(binding);
                return;
            }
            if (control is CheckBox)
            {
                Binding binding = new System.Windows.Forms.Binding("Checked", this.data_source, tag, true);
                binding.BindingComplete += this.Binding_BindingComplete;
                control.DataBindings.Add(binding);
                return;
            }
            if (control is ComboBox)
            {
                Binding binding = new System.Windows.Forms.Binding("SelectedValue", this.data_source, tag, true);
                binding.BindingComplete += this.Binding_BindingComplete;
                control.DataBindings.Add(binding);
                return;
            }
            {
                Binding binding = new System.Windows.Forms.Binding("Text", this.data_source, tag, true);
                binding.BindingComplete += this.Binding_BindingComplete;
                control.DataBindings.Add(binding);
            }
        }

        /// <summary>
        /// On a failed binding the text turns red, and TextChanged is hooked to undo it. The red
        /// check keeps the handler from being added twice. Success, or a failure on an already red
        /// control, sets e.Cancel to false.
        /// </summary>
        private void Binding_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            if (e.BindingCompleteState != BindingCompleteState.Success && e.Binding.Control.ForeColor != System.Drawing.Color.Red)
            {

                e.Binding.Control.ForeColor = System.Drawing.Color.Red;
                e.Binding.Control.TextChanged += this.Control_TextChanged;
            }
            else
            {
                e.Cancel = false;
            }
        }
        /// <summary>
        /// The first text change after a failure restores the normal color and unhooks itself, so
        /// red stays until the user edits.
        /// </summary>
        private void Control_TextChanged(object sender, EventArgs e)
        {
            (sender as Control).ForeColor = System.Drawing.SystemColors.WindowText;
            (sender as Control).TextChanged -= this.Control_TextChanged;
        }
        #endregion
    }
}
