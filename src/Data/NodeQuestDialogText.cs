/*
 * Holds a quest dialog line in two forms: NodeQuestDialogText is the serializable data, and
 * TreeNodeQuestDialogText wraps it for the tree and grid, adding change notices and derived
 * values. Unset camera, anim and flags are stored as -1. For flags, -1 falls back to the base
 * class value, and a one-entry Cameras maps onto the single camera. The wrapper derives the lector
 * type from the parity of SubIID when none is set and resolves the lector through the parent
 * dialog. It also drops NextIIDs whose target is missing from the dialog, and rates State from the
 * line's type, duplicate IIDs and whether any sibling links to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{

    [Serializable]
    public class NodeQuestDialogText : NodeQuestDialogItem, INodeQuestDialogText
    {

        #region Fields (7)

        private string name;
        private string parent;
        private string tid;
        private string tiid;
        private string text;

        private QuestDialogItemType type;
        private QuestDialogItemNextType next_type;
        private QuestDialogItemLectorType lector_type;
        private string sound_file_iid;

        #endregion Fields

        #region Properties (15)

        public
        override
        string SoundFileIID
        {
            get { return sound_file_iid; }
            set { sound_file_iid = value; }
        }

        public int Camera
        {
            get { return this.camera; }
            set { this.camera = value; }
        }

        /// <summary>
        /// SubIID is stored in the private iid field declared at the end of the class.
        /// </summary>
        public
        override
        string SubIID
        {
            get { return this.iid; }
            set { this.iid = value; }
        }

        public
        override
        QuestDialogItemType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public
        override
        QuestDialogItemNextType NextType
        {
            get { return this.next_type; }
            set { this.next_type = value; }
        }

        public
        override
        QuestDialogItemLectorType LectorType
        {
            get { return this.lector_type; }
            set { this.lector_type = value; }
        }

        /// <summary>
        /// A text line stores no lector of its own; the tree wrapper derives one from LectorType
        /// and the parent dialog, so both accessors here throw.
        /// </summary>
        public
        override
        INodeRef<INodeLector> Lector
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Exposes the single camera as an array. -1 reads as null. Setting keeps only the first
        /// entry, so {3, 7} stores 3, and null or empty stores -1.
        /// </summary>
        public
        override
        int[] Cameras
        {
            get
            {
                if (this.camera == -1)
                {
                    return null;
                }
                else
                {
                    return new int[] { this.camera };
                }
            }
            set
            {
                if (value == null || value.Length == 0)
                {
                    this.camera = -1;
                    return;
                }
                this.camera = value[0];
            }
        }

        public
        override
        int Anim
        {
            get { return this.anim; }
            set { this.anim = value; }
        }

        public
        override
        int Flags
        {
            // -1 means no flags of its own were set, so the base value is returned; any other
            // value, including 0, overrides it.
            get
            {
                if (this.flags == -1)
                {
                    return base.Flags;
                }
                return this.flags;
            }
            set { this.flags = value; }
        }

        public TextValue Translate
        {
            get { return new TextValue(this.ID, text, tid, tiid); }
            // The incoming ID is not stored; the getter always uses this node's own ID.
            set { tid = value.TID; tiid = value.TIID; text = value.Text; }
        }

        public
        override
        INodeRef Parent
        {
            // Parent is kept as an ID string through Misc.Ref2ID and rebuilt as a new NodeRefByID
            // on every read.
            get { return new NodeRefByID<INode>(this.parent); }
            set { this.parent = Misc.Ref2ID(value); }
        }

        public override string Name
        {
            // A null name falls back to the base Name.
            get { return (name == null) ? base.Name : name; }
            set { name = value; }
        }

        #endregion

        private string iid = "";

        /// <summary>
        /// -1 marks an unset camera, animation or flags value; Cameras and Flags above test for it.
        /// </summary>
        private int camera = -1;
        private int anim = -1;

        private int flags = -1;

    }

}

namespace WhizzEdit.Data.Interface
{

    /// <summary>
    /// Wraps a NodeQuestDialogText, casting Data to it throughout, and raises change notices
    /// whenever a setter alters a value that other shown properties depend on.
    /// </summary>
    public class TreeNodeQuestDialogText : TreeNodeDialogText, INodeQuestDialogText, IGridNodeQuestDialogText
    {

        #region Constructors (1)

        public TreeNodeQuestDialogText(Node node)
            : base(node)
        {
        }

        #endregion Constructors

        #region Methods (1)

        protected override void OnPropertyChanged(string property_name)
        {
            base.OnPropertyChanged(property_name);
            // Camera is derived from the same stored value as Cameras, so a Cameras change also
            // announces Camera.
            if (property_name == "Cameras")
            {
                OnPropertyChanged("Camera");
            }
        }

        #endregion Methods

        #region Properties (20)

        public string SubIID
        {
            get { return (this.Data as NodeQuestDialogText).SubIID; }
            set { 
                // A new SubIID announces the properties that depend on it, including LectorType,
                // which is computed from SubIID's parity, and clears the sound file. SyncName runs
                // even when the value is unchanged.
                if ((this.Data as NodeQuestDialogText).SubIID != value)
                {
                    (this.Data as NodeQuestDialogText).SubIID = value;
                    OnPropertyChanged("SubIID");
                    OnPropertyChanged("NextIIDs");
                    OnPropertyChanged("LectorType");
                    OnPropertyChanged("Lector");
                    OnPropertyChanged("Camera");
                    this.SoundFileIID = null;
                }
                SyncName();
            }
        }

        public QuestDialogItemType Type
        {
            get { return (this.Data as NodeQuestDialogText).Type; }
            set { 
                // A new Type also announces NextIIDs and Flags; SyncName runs on every set.
                if ((this.Data as NodeQuestDialogText).Type != value)
                {
                    (this.Data as NodeQuestDialogText).Type = value;
                    OnPropertyChanged("Type");
                    OnPropertyChanged("NextIIDs");
                    OnPropertyChanged("Flags");
                }
                SyncName();
            }
        }

        public QuestDialogItemNextType NextType
        {
            get { return (this.Data as NodeQuestDialogText).NextType; }
            set { 
                if ((this.Data as NodeQuestDialogText).NextType != value)
                {
                    (this.Data as NodeQuestDialogText).NextType = value;
                    OnPropertyChanged("NextType");
                    OnPropertyChanged("NextIIDs");
                }
            }
        }

        public QuestDialogItemLectorType LectorType
        {
            get
            {
                QuestDialogItemLectorType lectorType = (this.Data as NodeQuestDialogText).LectorType;
                // An explicit lector type wins. For Default, a numeric SubIID picks the speaker by
                // parity: "4" gives NPC and "7" gives Hero. A non-numeric SubIID keeps Default.
                if (lectorType != QuestDialogItemLectorType.Default)
                    return lectorType;
                int iid = 0;
                if(int.TryParse(this.SubIID, out iid))
                {
                    if(iid % 2 == 0)
                        return QuestDialogItemLectorType.NPC;
                    else
                        return QuestDialogItemLectorType.Hero;
                }
                return lectorType;
            }
            set
            {
                if ((this.Data as NodeQuestDialogText).LectorType != value)
                {
                    (this.Data as NodeQuestDialogText).LectorType = value;
                    OnPropertyChanged("LectorType");
                    OnPropertyChanged("Lector");
                    // Changing who speaks clears the sound file, as a SubIID change does.
                    this.SoundFileIID = null;
                }
            }
        }

        public
        override
        ItemState State
        {
            get
            {
                // Checks run in this order: Error with no parent dialog; for SubIID "0", a fixed
                // rating for each listed Type; Error for a duplicate IID; Warning if the stored
                // NextIIDs all point outside the dialog; Unknown if some sibling links here;
                // otherwise Warning. SubIID "0" with an unlisted Type goes on to the later checks.
                INodeQuestDialog dialog = this.Parent.Target as INodeQuestDialog;
                if (dialog == null)
                {
                    return ItemState.Error;
                }

                if (this.SubIID == "0")
                {
                    switch (this.Type)
                    {
                        case QuestDialogItemType.Unknown:
                            return ItemState.Warning;

                        case QuestDialogItemType.Greetings_LowReputation:
                            return ItemState.Unknown;

                        case QuestDialogItemType.Greetings_FirstTime:
                            return ItemState.Unknown;

                        case QuestDialogItemType.Greetings_ActiveStartFirstTime:
                            return ItemState.Unknown;

                        case QuestDialogItemType.Greetings_QuestNotTaken:
                            return ItemState.Unknown;

                        case QuestDialogItemType.Greetings_QuestTaken:
                            return ItemState.Unknown;

                        case QuestDialogItemType.Greetings_ActiveEndQuestNotSolved:
                            return ItemState.Unknown;

                        case QuestDialogItemType.Greetings_ActiveEndQuestSolved:
                            return ItemState.Unknown;

                        case QuestDialogItemType.Greetings_QuestClosed:
                            return ItemState.Unknown;

                        case QuestDialogItemType.Greetings_QuestFailed:
                            return ItemState.Unknown;

                        case QuestDialogItemType.QuestTake_TakeNow:
                            return ItemState.Warning;

                        case QuestDialogItemType.QuestTake_No:
                            return ItemState.Warning;

                        case QuestDialogItemType.QuestTake_CloseNow:
                            return ItemState.Warning;

                        case QuestDialogItemType.QuestTake_FightNow:
                            return ItemState.Warning;

                        case QuestDialogItemType.QuestSolve_CloseNow:
                            return ItemState.Warning;

                        case QuestDialogItemType.QuestSolve_No:
                            return ItemState.Warning;

                        case QuestDialogItemType.QuestSolve_Lie:
                            return ItemState.Warning;

                        case QuestDialogItemType.QuestSolve_FightNow:
                            return ItemState.Warning;

                        case QuestDialogItemType.Main_Info1:
                            return ItemState.Warning;

                        case QuestDialogItemType.Main_Info2:
                            return ItemState.Warning;

                        case QuestDialogItemType.Main_Info3:
                            return ItemState.Warning;

                        case QuestDialogItemType.Main_Info4:
                            return ItemState.Warning;

                        case QuestDialogItemType.Main_Bye:
                            return ItemState.Warning;

                        case QuestDialogItemType.Main_FightNow:
                            return ItemState.Warning;
                    }
                }


                // foreach casts every child of the dialog, so each child must be a
                // TreeNodeQuestDialogText.
                foreach (TreeNodeQuestDialogText node in dialog.Nodes)
                {
                    // Casting to object compares references, so only another node object with the
                    // same IID counts as a duplicate.
                    if ((object)node != (object)this && node.IID == this.IID) { return ItemState.Error; }
                }

                if ((this.Data as INodeQuestDialogItem).NextIIDs != null && (this.Data as INodeQuestDialogItem).NextIIDs.Length > 0)
                {
                    if (this.NextIIDs == null || this.NextIIDs.Length == 0)
                    {
                        return ItemState.Warning;
                    }
                }

                foreach (TreeNodeQuestDialogText node in dialog.Nodes)
                {
                    string[] iids = (node.Data as INodeQuestDialogItem).NextIIDs;
                    if (iids != null)
                    {
                        foreach (string iid in iids)
                        {
                            // Entries starting with '-' never count as links to this line. A
                            // leading '+' is stripped, so "+5" and "5" both target IID "5".
                            if (iid[0] != '-')
                            {
                                string target_iid = (iid[0] == '+') ? iid.Substring(1) : iid;
                                if (target_iid == this.IID) { return ItemState.Unknown; }
                            }
                        }
                    }
                }
                return ItemState.Warning;
            }
        }

        public
        override
        INodeRef<INodeLector> Lector
        {
            get
            {
                INodeQuestDialog dialog = this.Parent.Target as INodeQuestDialog;
                if (dialog == null)
                {
                    // Without a parent dialog or an explicit Hero or NPC type, the result is a
                    // reference with a null ID rather than null.
                    return new NodeRefByID<INodeLector>(null);
                }
                switch (this.LectorType)
                {
                    case QuestDialogItemLectorType.Hero:
                        return dialog.LectorPlayer;
                    case QuestDialogItemLectorType.NPC:
                        return dialog.LectorNPC;
                    default:
                        return new NodeRefByID<INodeLector>(null);
                }
            }
        }
        
        public
        override
        string[] NextIIDs
        {
            get
            {
                // Keeps only the stored entries whose target exists in the parent dialog. A
                // leading '-' or '+' is ignored for the lookup but kept in the result: stored
                // {"+2", "-9", "3"} with children 2 and 3 gives {"+2", "3"}. With no dialog or no
                // stored list, the stored value is returned as is.
                string[] nextIIDs = (this.Data as INodeQuestDialogItem).NextIIDs;
                INodeQuestDialog dialog = this.Parent.Target as INodeQuestDialog;
                if (dialog == null || nextIIDs == null)
                {
                    return nextIIDs;
                }
                // The dictionary serves as a set of sibling IIDs; repeated IIDs just overwrite,
                // and null IIDs are skipped.
                Dictionary<string, bool> dict = new Dictionary<string, bool>(dialog.Nodes.Count);
                foreach (INode node in dialog.Nodes)
                {
                    if (node.IID != null)
                    {
                        dict[node.IID] = true;
                    }
                }
                {
                    List<string> list = new List<string>();
                    foreach (string nextIID in nextIIDs)
                    {
                        string target_iid = (nextIID[0] == '-' || nextIID[0] == '+') ? nextIID.Substring(1) : nextIID;
                        if (dict.ContainsKey(target_iid))
                        {
                            list.Add(nextIID);
                        }
                    }
                    return list.ToArray();
                }
            }
        }
        
        public int Camera
        {
            get
            {
                int camera = (this.Data as NodeQuestDialogText).Camera;
                // With no single camera stored and exactly one Cameras entry, that entry is
                // returned.
                if (camera == -1 && this.Cameras != null && this.Cameras.Length == 1)
                {
                    return this.Cameras[0];
                }
                return camera;
            }
            set { (this.Data as NodeQuestDialogText).Camera = value; }
        }

        public QuestDialogEventFlags Flags
        {
            // Casts the stored int both ways; a stored -1 has already been replaced by the base
            // value in NodeQuestDialogText.Flags.
            get { return (QuestDialogEventFlags)((this.Data as NodeQuestDialogText).Flags); }
            set { (this.Data as NodeQuestDialogText).Flags = (int)value; }
        }
        #endregion

        #region IGridNode Members (2)

        #region Swapped

        public System.Type DefaultGridInterface
        {
            get { return grid_interfaces[0]; }
        }

        public System.Type[] SupportedGridInterfaces
        {
            get { return grid_interfaces; }
        }

        /// <summary>
        /// DefaultGridInterface returns the first entry, so the quest-text interface is the
        /// default, ahead of the general dialog-text and simple-text ones.
        /// </summary>
        private static System.Type[] grid_interfaces = {
                typeof(IGridNodeQuestDialogText),
                typeof(IGridNodeDialogText),
                typeof(IGridNodeSimpleText<INodeText>)
            };

        #endregion

        #endregion IGridNode Members
    }

}
