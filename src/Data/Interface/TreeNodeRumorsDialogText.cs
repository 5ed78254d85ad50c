/*
 * Presents a rumors-dialog text line in the tree and grid on top of a NodeRumorsDialogText held in
 * Data. Several values are derived rather than stored. Lector falls back to the parent dialog's
 * NPC or player lector by item type, NextIIDs keeps only targets present in the parent dialog, and
 * Camera uses the single entry of Cameras when none is set. The SubIID and Type setters therefore
 * raise notifications for the derived properties too, and clear the sound file, which depends on
 * them.
 */
using System;
using System.Collections.Generic;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Interface
{
    public class TreeNodeRumorsDialogText : TreeNodeDialogText, INodeRumorsDialogText, IGridNodeRumorsDialogText
    {
        public TreeNodeRumorsDialogText(Node node) : base(node) { }

        protected override void OnPropertyChanged(string property_name)
        {
            base.OnPropertyChanged(property_name);
            // Camera is read from Cameras, so a change to Cameras is also reported as a change to
            // Camera.
            if (property_name == "Cameras")
            {
                OnPropertyChanged("Camera");
            }
        }

        #region INodeRumorsDialogText Members

        public string SubIID
        {
            get
            {
                return (Data as NodeRumorsDialogText).SubIID;
            }
            set
            {
                if ((Data as NodeRumorsDialogText).SubIID != value)
                {
                    (Data as NodeRumorsDialogText).SubIID = value;
                    // Lector (through the Shop case), NextIIDs and Camera may read differently
                    // after SubIID changes, so they are notified too. The sound file reference is
                    // cleared because it no longer matches.
                    OnPropertyChanged("SubIID");
                    OnPropertyChanged("NextIIDs");
                    OnPropertyChanged("Lector");
                    OnPropertyChanged("Camera");
                    SoundFileIID = null;
                }
                // The name is resynced on every assignment, even when the value is unchanged.
                SyncName();
            }
        }

        public RumorsDialogItemType Type
        {
            get
            {
                return (Data as NodeRumorsDialogText).Type;
            }
            set
            {
                if ((Data as NodeRumorsDialogText).Type != value)
                {
                    (Data as NodeRumorsDialogText).Type = value;
                    OnPropertyChanged("Type");
                    OnPropertyChanged("NextIIDs");
                    OnPropertyChanged("Flags");
                    SoundFileIID = null;
                }
                SyncName();
            }
        }

        public override Types.INodeRef<INodeLector> Lector
        {
            get
            {
                Types.INodeRef<INodeLector> result = (Data as INodeDialogItem).Lector;
                // An explicitly set lector, one with a non-null ID, always wins over the dialog
                // defaults.
                if (result.ID != null)
                {
                    return result;
                }
                INodeRumorsDialog dialog = Parent.Target as INodeRumorsDialog;
                if (dialog == null)
                {
                    // Without a rumors-dialog parent, the unset reference is returned as is.
                    return result;
                }
                switch (Type)
                {
                    case RumorsDialogItemType.Greetings: return dialog.LectorNPC;
                    case RumorsDialogItemType.QuestionA: return dialog.LectorPlayer;
                    case RumorsDialogItemType.QuestionB: return dialog.LectorPlayer;
                    case RumorsDialogItemType.QuestionC: return dialog.LectorPlayer;
                    case RumorsDialogItemType.QuestionX1: return dialog.LectorPlayer;
                    case RumorsDialogItemType.QuestionX2: return dialog.LectorPlayer;
                    case RumorsDialogItemType.RumorA: return dialog.LectorNPC;
                    case RumorsDialogItemType.RumorB: return dialog.LectorNPC;
                    case RumorsDialogItemType.RumorC: return dialog.LectorNPC;
                    case RumorsDialogItemType.RumorX1: return dialog.LectorNPC;
                    case RumorsDialogItemType.RumorX2: return dialog.LectorNPC;
                    // Shop items alternate speaker by SubIID: "2" is spoken by the NPC and any
                    // other value by the player.
                    case RumorsDialogItemType.Shop: return (SubIID == "2") ? dialog.LectorNPC : dialog.LectorPlayer;
                    case RumorsDialogItemType.Bye: return dialog.LectorPlayer;
                    default: return result;
                }
            }
        }

        public override string[] NextIIDs 
        {
            get
            {
                string[] result = (Data as INodeRumorsDialogItem).NextIIDs;

                INodeRumorsDialog dialog = Parent.Target as INodeRumorsDialog;
                // The stored list is returned unfiltered when it is null or the parent is not a
                // rumors dialog.
                if (dialog == null || result == null)
                {
                    return result;
                }

                // Collects the IIDs of the parent dialog's nodes, skipping null IIDs, so each
                // target can be looked up in constant time.
                System.Collections.Generic.Dictionary<string, bool> iids = new System.Collections.Generic.Dictionary<string, bool>(dialog.Nodes.Count);

                foreach (INode node in dialog.Nodes)
                {
                    if (node.IID != null)
                    {
                        iids[node.IID] = true;
                    }
                }

                System.Collections.Generic.List<string> lst = new System.Collections.Generic.List<string>();
                foreach (string s in result)
                {
                    string key;
                    // A leading '-' or '+' is kept in the output but ignored for the lookup. For
                    // example, ["+5","7"] with dialog IIDs {"5"} yields ["+5"]. Order and
                    // duplicates are preserved.
                    if (s[0] == '-' || s[0] == '+')
                    {
                        key = s.Substring(1);
                    }
                    else {
                        key = s;
                    }
                    if (iids.ContainsKey(key))
                    {
                        lst.Add(s);
                    }
                }

                return lst.ToArray();
            }
        }

        public int Camera
        {
            get
            {
                int c = (Data as NodeRumorsDialogText).Camera;
                // A stored camera of -1 means unset; in that case a Cameras list of exactly one
                // entry supplies the value, and otherwise -1 is returned.
                if (c == -1 && Cameras != null && Cameras.Length == 1)
                {
                    return Cameras[0];
                }
                return c;
            }
            set
            {
                (Data as NodeRumorsDialogText).Camera = value;
            }
        }

        #endregion

        #region INodeDialogItem Members

        public RumorsDialogEventFlags Flags
        {
            get
            {
                // Going through uint keeps the 32-bit pattern unchanged between the int storage
                // and the flags enum in both directions.
                return (RumorsDialogEventFlags)(uint)(Data as NodeRumorsDialogText).Flags;
            }
            set
            {
                (Data as NodeRumorsDialogText).Flags = (int)(uint)value;
            }
        }

        #endregion

        /// <summary>
        /// Three grid views are supported, the first being the default; the others show the line as
        /// a general dialog text or a simple text.
        /// </summary>
        private static Type[] grid_interfaces = new Type[] 
        {
            typeof(IGridNodeRumorsDialogText), typeof(IGridNodeDialogText), typeof(IGridNodeSimpleText<INodeText>)
        };

        public Type DefaultGridInterface { get { return grid_interfaces[0]; } }

        public Type[] SupportedGridInterfaces { get { return grid_interfaces; } }

    }
}
