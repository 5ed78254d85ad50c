/*
 * Wraps data nodes in Windows Forms tree nodes so the editor's tree can show and edit them.
 * TreeNodeEx holds a Node in Tag and mirrors its children as tree nodes. Its Sync methods keep
 * Text, image keys and parent references in step with the data. CreateFrom picks a matching
 * subclass by type name. Parent-dependent nodes take their Parent reference from their place in
 * the tree, and the quest finishing condition node forwards each property to its data and notifies
 * listeners when its type changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Interface.Collections;
using System.ComponentModel;
using WhizzEdit.Data.Enums;
using System.Drawing;
using System.Drawing.Design;

namespace WhizzEdit.Data.Interface
{
    public class TreeNodeEx : TreeNode, ITreeNode, INode
    {
        #region static members
        /// <summary>
        /// CreateFrom appends a data node's type name to this prefix to find the tree node class
        /// that wraps it.
        /// </summary>
        protected const string TREE_NODE_TYPE_PREFIX = "WhizzEdit.Data.Interface.Tree";

        // prenech si jeden null
        private static NullTreeNode null_tree_node = new NullTreeNode();

        public static NullTreeNode Null { get { return null_tree_node; } }
        #endregion static members


        #region members
        /// <summary>
        /// Wraps base.Nodes, so it is the same child list the TreeView draws; both TreeNodes and
        /// Nodes return it.
        /// </summary>
        private TreeNodesCollection tree_nodes;

        /// <summary>
        /// The node's own map; when it is null, the TranslatesMap getter falls back to the tree
        /// view's map.
        /// </summary>
        private TranslatesMap translates_map;

        private bool read_only = false;


        public bool ReadOnly
        {
            get { return read_only; }
            set { read_only = value; }
        }


        /// <summary>
        /// Totals stored by the Total* getters, with -1 meaning not yet computed. DisplayName
        /// appends a statistic only once its getter has run on this node.
        /// </summary>
        private int wc = -1;
        private int rwc = -1;
        private int anc = -1;
        private int cc = -1;
        /// <summary>
        /// Recomputed on every read as this node's own word count, if it is a text node, plus each
        /// child's total, recursively. For a text node with 3 words and two children totalling 4
        /// and 5, the result is 12, and each child also stores its own total.
        /// </summary>
        public int TotalWordCount
        {
            get
            {
                wc = 0;
                if (this is TreeNodeText)
                    wc += (this as TreeNodeText).WordCount;
                foreach (TreeNodeEx n in TreeNodes)
                    wc += n.TotalWordCount;
                return wc;
            }
        }
        /// <summary>
        /// Same recursion as TotalWordCount, but it counts only the recording word counts of dialog
        /// text nodes.
        /// </summary>
        public int TotalRecordingsWordCount
        {
            get
            {
                rwc = 0;
                if (this is TreeNodeDialogText)
                    rwc += (this as TreeNodeDialogText).RecordingsWordCount;
                foreach (TreeNodeEx n in TreeNodes)
                    rwc += n.TotalRecordingsWordCount;
                return rwc;
            }
        }
        public int TotalAlphaNumCount
        {
            get
            {
                anc = 0;
                if (this is TreeNodeText)
                    anc += (this as TreeNodeText).AlphaNumCount;
                foreach (TreeNodeEx n in TreeNodes)
                    anc += n.TotalAlphaNumCount;
                return anc;
            }
        }
        public int TotalCharacterCount
        {
            get
            {
                cc = 0;
                if (this is TreeNodeText)
                    cc += (this as TreeNodeText).CharacterCount;
                foreach (TreeNodeEx n in TreeNodes)
                    cc += n.TotalCharacterCount;
                return cc;
            }
        }

        /// <summary>
        /// The node's own map wins. Otherwise it returns the map of the tree view if that view is a
        /// TreeRootNode, and null if the node is in no tree or in another kind of view.
        /// </summary>
        public TranslatesMap TranslatesMap
        {
            get
            {
                if (translates_map != null)
                    return translates_map;
                TreeRootNode root = TreeView as TreeRootNode;
                if (root == null)
                    return null;
                return root.TranslatesMap;
            }
            set
            {
                translates_map = value;
            }
        }

        /// <summary>
        /// Setting the data stores it in Tag and, unless it is null, refreshes text, image and the
        /// whole child subtree from it. The getter is protected, so outside code reaches the data
        /// through AsNode.
        /// </summary>
        public Node Data
        {
            protected get
            {
                return Tag as Node;
            }
            set
            {
                Tag = value;
                if (Tag != null)
                    SyncAll();
            }
        }




        /// <summary>
        /// The setter replaces every child with the nodes of the given collection and then
        /// refreshes the image key.
        /// </summary>
        public ITreeNodesCollection TreeNodes
        {
            get
            {
                return tree_nodes;
            }
            set   // nevim jestli se to pouziva
            {
                TreeNodes.Clear();
                TreeNodes.AddRange(value.ToArray());
                SyncImageKey();
            }
        }
        /// <summary>
        /// Builds, by reflection, a SelectiveTreeNodesCollection closed over node_type and passes
        /// this node's TreeNodes to its constructor. MakeGenericType throws if node_type breaks
        /// that generic type's constraints.
        /// </summary>
        public ITreeNodesCollection GetTreeNodes(Type node_type)
        {
            Type sel_collection_type = typeof(SelectiveTreeNodesCollection<>).MakeGenericType(node_type);
            return Activator.CreateInstance(sel_collection_type, TreeNodes) as ITreeNodesCollection;
        }

        #endregion members


        #region constructors
        /// <summary>
        /// The child collection must exist before Data is set, because setting Data runs SyncNodes,
        /// which fills it. The WinForms Name is set to the type name of Node for every instance.
        /// </summary>
        public TreeNodeEx(Node node)
        {
            tree_nodes = new TreeNodesCollection(base.Nodes);
            Data = node;
            base.Name = typeof(Node).Name;
        }

        /// <summary>
        /// Wraps a data node in the tree node class named by the prefix plus its runtime type name;
        /// for example, a NodeFolder becomes a WhizzEdit.Data.Interface.TreeNodeFolder. That class
        /// needs a constructor that takes the node. A null input yields a folder node labelled as
        /// an error.
        /// </summary>
        internal static TreeNodeEx CreateFrom(INode node)
        {
            if (node == null)
                return CreateFrom(new NodeFolder("Error !!!!"));
            Node n = node.AsNode();

            try // vytvori instanci soucasneho typu 
            {
                string type_name = TREE_NODE_TYPE_PREFIX + n.GetType().Name;
                return Activator.CreateInstance(Type.GetType(type_name), n) as TreeNodeEx;
            }
            catch  // pokud neexistuje tak vytvorit jakoze vse rozumi INode
            {
                // Any failure falls back to a plain TreeNodeEx, such as an unknown type name that
                // leaves Type.GetType returning null, or a constructor that throws.
                return new TreeNodeEx(n);
            }
        }
        #endregion constructors


        /// <summary>
        /// Writes the current tree children back into the data node before returning it, so edits
        /// made in the tree reach the data. A child of the wrong kind surfaces as
        /// InvalidCastException, which is shown to the user, and the data is returned anyway. The
        /// parent reference of parent-dependent data is then refreshed from the tree position.
        /// </summary>
        public Node AsNode()
        {
            try
            {
                Data.Nodes = Nodes;
            }
            catch (InvalidCastException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message.TrimEnd('.') + " inside '" + DisplayName + "'.", "WhizzEdit");
            }
            if (Data is INodeParentDependent)
                (Data as INodeParentDependent).Parent = (this as INodeParentDependent).Parent;
            return Data;
        }

        public TreeNodeEx AsTreeNode()
        {
            return this;
        }

        /// <summary>
        /// Moves this node under parent, appending when index is -1 and inserting at index
        /// otherwise; a null parent only detaches the node, which then stays unselected. After the
        /// move, parent-dependent data gets its new Parent reference and the subtree's text is
        /// resynced, since a dialog item's ID includes its parent's ID. Selection is restored if
        /// the node was selected or if select is true.
        /// </summary>
        public virtual void SetParent(ITreeNode parent, int index, bool select)
        {
            // Workaround :
            // na kompu s 256MB RAM casem padal multi set parent
            // pokud je node selected a octne se v multi set parent
            // se neznamo proc zacehl WndProc, tak radeji deselect
            bool selected = TreeView != null && TreeView.SelectedNode == this;
            if (selected)
                TreeView.SelectedNode = null;

            if (this.Parent != null)
                this.Parent.TreeNodes.Remove(this);
            if (parent != null)
            {
                if (index == -1)
                    parent.TreeNodes.Add(this);
                else parent.TreeNodes.Insert(index, this);

                if (Data is INodeParentDependent)
                {
                    (Data as INodeParentDependent).Parent = (this as INodeParentDependent).Parent;
                    SyncIID();
                }

                if (selected || select)
                    TreeView.SelectedNode = this;
            }
        }




        #region members ITreeNode interface
        /// <summary>
        /// The tree view itself when it implements ITreeNode, and null otherwise.
        /// </summary>
        public ITreeNode Root
        {
            get
            {
                return TreeView as ITreeNode;
            }
        }

        /// <summary>
        /// Hides TreeNode.Parent. A top-level node reports the tree view as its parent when that
        /// view is an ITreeNode, so parent-dependent data on top-level nodes still gets a
        /// reference. Setting it appends the node at the end without selecting it.
        /// </summary>
        public new ITreeNode Parent
        {
            get
            {
                if (base.Parent == null)
                {
                    if (TreeView is ITreeNode)
                        return TreeView as ITreeNode;
                    return null;
                }
                return base.Parent as ITreeNode;
            }
            set
            {
                SetParent(value, -1, false);
            }
        }

        public string ID
        {
            get
            {
                return Data.ID;
            }
        }

        /// <summary>
        /// The setter also raises ID and Name changes, because an ID can be built from the IID and
        /// the displayed text falls back to the ID.
        /// </summary>
        public string IID
        {
            get
            {
                return Data.IID;
            }
            set
            {
                Data.IID = value;
                SyncIID();
                // vyvolani eventu
                OnPropertyChanged("IID");
                OnPropertyChanged("ID");
                OnPropertyChanged("Name");
            }
        }

        // soubeuzí Name by měl mít ten který se aktuálně používá!!
        // obsolette - pouziva se Label namisto samotneho Name
        public string Name
        {
            get
            {
                return Data.Name;
            }
            set
            {
                Data.Name = value;
                SyncName();
                // vyvolani eventu
                OnPropertyChanged("Name");
            }
        }


        // toto se ted pouziva uprostred Name
        // prevzato z Data - viz. SyncAll
        public string Label
        {
            get
            {
                if (Name == null)
                    return string.Empty;
                return Name;
            }
            // Empty and null mean the same thing here: an empty value stores null in Name, and a
            // null Name reads back as empty.
            set
            {
                if (value == string.Empty)
                    Name = null;
                else Name = value;
            }
        }


        // aktuální zobrazovaný text
        // zobrazuji se na strome
        public virtual string DisplayName
        {
            // Returns the label plus any stored statistics, or the ID when the label is empty. For
            // example, label Intro after TotalWordCount returned 12 gives Intro; WC=12.
            get
            {
                string stat = string.Empty;
                if (wc != -1) stat += "; WC=" + wc;
                if (rwc != -1) stat += "; RWC=" + rwc;
                if (cc != -1) stat += "; CC=" + cc;
                if (anc != -1) stat += "; ANC=" + anc;

                if (Label == string.Empty)
                    return ID + stat;
                return Label + stat;
            }
        }


        // nahrazeno state pro node, ktery obsahuje TextRef
        private ItemState item_state = ItemState.Unknown;
        public virtual ItemState State
        {
            get
            {
                return item_state;
            }
            set
            {
                item_state = value;
            }
        }


        public DateTime? TimeStamp
        {
            get
            {
                return Data.TimeStamp;
            }
            set
            {
                Data.TimeStamp = value;
            }
        }

        /// <summary>
        /// Reading returns the tree child collection. Setting converts each data node through
        /// CreateFrom, so every child gets its matching wrapper class, and then updates the text of
        /// parent-dependent children, whose displayed ID depends on their parent.
        /// </summary>
        public INodesCollection Nodes
        {
            get
            {
                return tree_nodes;
            }
            set
            {
                TreeNodes.Clear();
                TreeNodes.AddRange(Array.ConvertAll<Node, TreeNodeEx>(value.ToArray(), CreateFrom));

                //aby se zaktualizovala
                foreach (TreeNodeEx node in TreeNodes)
                    if (node is INodeParentDependent)
                        node.SyncName();
                SyncImageKey();
            }
        }
        #endregion members ITreeNode interface


        /// <summary>
        /// Refreshes everything from Data in this order: text, image key, then children. Each child
        /// is built through CreateFrom and syncs its own subtree as its Data is set.
        /// </summary>
        protected void SyncAll()
        {
            SyncName();
            SyncImageKey();
            SyncNodes();
        }
        /// <summary>
        /// Assigns Text only when it differs from DisplayName, which avoids a needless Text
        /// assignment.
        /// </summary>
        internal void SyncName()
        {
            if (Text != DisplayName)
                Text = DisplayName;
        }

        /// <summary>
        /// Refreshes this node's text, then walks only the parent-dependent children. Each one has
        /// its data Parent reset from its tree position and then recurses, so a changed IID reaches
        /// every ID built from it. Children that are not parent-dependent are not descended into.
        /// </summary>
        protected void SyncIID()
        {
            if (Text != DisplayName)
                Text = DisplayName;


            foreach (TreeNodeEx node in TreeNodes)
                if (node is INodeParentDependent)
                {
                    (node.Data as INodeParentDependent).Parent = (node as INodeParentDependent).Parent;
                    node.SyncIID();
                }
        }


        /// <summary>
        /// this.ImageKey is the hiding property below, which returns the data's type name. It is
        /// copied to both the base image key and the selected image key, so the icon stays the same
        /// when the node is selected.
        /// </summary>
        protected void SyncImageKey()
        {
            SelectedImageKey = base.ImageKey = this.ImageKey;
        }
        internal virtual string ImageKey
        {
            get
            {
                return this.Data.GetType().Name;
            }
        }
        public System.Drawing.Image Image
        {
            get
            {
                // Null while the node is in no TreeView, as QuestView's unattached items are:
                // Windows bindings caught the exception that Mono's let through.
                return TreeView == null ? null : TreeView.ImageList.Images[ImageKey];
            }
        }
        /// <summary>
        /// Looks up an image keyed StateItem followed by the State name, for example
        /// StateItemUnknown for the default state.
        /// </summary>
        public virtual System.Drawing.Image StateImage
        {
            get
            {
                return TreeView == null ? null : TreeView.ImageList.Images["StateItem" + State];
            }
        }

        /// <summary>
        /// Pulls the child list from the data through the Nodes setter, which rebuilds every child
        /// tree node.
        /// </summary>
        protected void SyncNodes()
        {
            Nodes = Data.Nodes;
        }




        #region INotifyPropertyChanged interface
        /// <summary>
        /// delegat pro notifikaci zmen properties pro updatovani controlu
        /// </summary>
        /// <param name="property_name">jmeno property ze ktere prisel event</param>
        protected virtual void OnPropertyChanged(string property_name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property_name));
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion


        #region members ITreeNode
        /// <summary>
        /// Returns a fresh reference wrapping this tree node, built on each read.
        /// </summary>
        public virtual WhizzEdit.Data.Types.INodeRef Ref
        {
            get
            {
                return new WhizzEdit.Data.Types.NodeRefByNode<INode>(this);
            }
        }

        #endregion members ITreeNode



        /// <summary>
        /// Works depth-first. This node's text state is replaced if it equals textStateFind, then
        /// every descendant reached through TreeNodes is checked the same way. Nodes that are not
        /// text nodes are only passed through.
        /// </summary>
        internal void ReplaceStates(TextState textStateFind, TextState textStateReplace)
        {
            TreeNodeText tnt = this as TreeNodeText;
            if (tnt != null && tnt.TextState == textStateFind)
            {
                tnt.TextState = textStateReplace;
            }

            foreach (TreeNodeEx tn in TreeNodes)
            {
                tn.ReplaceStates(textStateFind, textStateReplace);
            }
        }
    }

    /// <summary>
    /// Tree node whose data needs a reference to its parent; that reference comes from the node's
    /// current position in the tree.
    /// </summary>
    public abstract class TreeNodeParentDependent : TreeNodeEx, INodeParentDependent
    {
        public TreeNodeParentDependent(Node node)
            : base(node)
        {

        }

        public WhizzEdit.Data.Types.INodeRef Parent
        {
            get
            {
                // The parent is read through ITreeNode, so a top-level node gets a reference to
                // the tree view, and a node in no tree gets null.
                ITreeNode parent = (this as ITreeNode).Parent;
                return parent == null ? null : parent.Ref;
            }
            // Moves the node under the reference's target, appending it at the end. A target that
            // is not an ITreeNode becomes null, which detaches the node.
            set
            {
                (this as ITreeNode).Parent = value.Target as ITreeNode;
            }
        }
    }
    public abstract class TreeNodeQuestItem : TreeNodeParentDependent, INodeQuestItem
    {
        public TreeNodeQuestItem(Node node)
            : base(node)
        {

        }
    }

    public abstract class TreeNodeSubTypedQuestItem : TreeNodeQuestItem, ISubTyped
    {
        /// <summary>
        /// Subclasses return the properties that apply to their current sub-type, and
        /// PropertiesChanged tells listeners when that answer may have changed.
        /// </summary>
        public abstract System.Reflection.PropertyInfo[] GetProperties();

        public TreeNodeSubTypedQuestItem(Node node) : base(node) { }


        #region members ISubTyped
        protected virtual void OnPropertiesChanged()
        {
            if (PropertiesChanged != null)
                PropertiesChanged(this, new EventArgs());
        }

        /// <summary>
        /// delegat pro notifikaci zmen properties pro updatovani controlu
        /// </summary>
        public event PropertiesChangedEventHandler PropertiesChanged;
        #endregion members ISubTyped
    }

    /// <summary>
    /// Quest finishing condition in the tree. Every property reads and writes the INodeQuestFC data
    /// directly, so the tree node keeps no copy of its own.
    /// </summary>
    public class TreeNodeQuestFC : TreeNodeSubTypedQuestItem, INodeQuestFC, ISubTyped<QuestFinishingConditionType, INodeQuestFC>, IGridNodeQuestFC
    {
        public TreeNodeQuestFC(Node node)
            : base(node)
        {

        }


        #region members TreeNodeQuestFC
        public QuestFinishingConditionType Type
        {
            get
            {
                return (Data as INodeQuestFC).Type;
            }
            // Property listeners are told only of real changes, but the text is resynced even when
            // the type is unchanged.
            set
            {
                if ((Data as INodeQuestFC).Type != value)
                {
                    (Data as INodeQuestFC).Type = value;

                    // volani delegata pro to aby se updatovala gridview
                    // the delegate calling for updating grid data (property)
                    OnPropertiesChanged();

                    OnPropertyChanged("Type");
                }
                SyncName(); // aktualizuje Name
                // aplicates on Name
            }
        }
        public INodeRef<INodeCharacter> Character
        {
            get
            {
                return (Data as INodeQuestFC).Character;
            }
            set
            {
                (Data as INodeQuestFC).Character = value;
            }
        }
        public INodeRef<INodeLocation> Location
        {
            get
            {
                return (Data as INodeQuestFC).Location;
            }
            set
            {
                (Data as INodeQuestFC).Location = value;
            }
        }
        public INodeRef<INodeParty> Party
        {
            get
            {
                return (Data as INodeQuestFC).Party;
            }
            set
            {
                (Data as INodeQuestFC).Party = value;
            }
        }
        public string Marker
        {
            get
            {
                return (Data as INodeQuestFC).Marker;
            }
            set
            {
                (Data as INodeQuestFC).Marker = value;
            }
        }
        public string Sector
        {
            get
            {
                return (Data as INodeQuestFC).Sector;
            }
            set
            {
                (Data as INodeQuestFC).Sector = value;
            }
        }
        public int Range
        {
            get
            {
                return (Data as INodeQuestFC).Range;
            }
            set
            {
                (Data as INodeQuestFC).Range = value;
            }
        }
        public INodeRef<INodeObject> Object
        {
            get
            {
                return (Data as INodeQuestFC).Object;
            }
            set
            {
                (Data as INodeQuestFC).Object = value;
            }
        }
        public int Count
        {
            get
            {
                return (Data as INodeQuestFC).Count;
            }
            set
            {
                (Data as INodeQuestFC).Count = value;
            }
        }

        /// <summary>
        /// Delegates to Misc.GetProperties, with the condition type and the interface as type
        /// arguments.
        /// </summary>
        public override System.Reflection.PropertyInfo[] GetProperties()
        {
            return Misc.GetProperties<QuestFinishingConditionType, INodeQuestFC>(this);
        }
        #endregion members TreeNodeQuestFC


        #region members IGridNode
        /// <summary>
        /// Exactly one grid interface is supported, and it is also the default.
        /// </summary>
        private static Type[] grid_interfaces = new Type[] { typeof(IGridNodeQuestFC) };
        public Type DefaultGridInterface { get { return grid_interfaces[0]; } }
        public Type[] SupportedGridInterfaces { get { return grid_interfaces; } }

        /// <summary>
        /// Derived from Sector on each read through WhizzEdit.Misc.ToGlobalLocation.
        /// </summary>
        public System.Drawing.Point MapLocation
        {
            get
            {
                return WhizzEdit.Misc.ToGlobalLocation(Sector, 32, 32);
            }
        }
        #endregion
    }
}
