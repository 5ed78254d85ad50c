/*
 * Holds the serialized data of one rumors-dialog text line: its sub-ID, type, lector, parent,
 * camera, animation, flags, name, sound file and translation parts. References to other nodes are
 * stored as ID strings and rebuilt as NodeRefByID objects on each read. A value of -1 in camera,
 * anim or flags, or null in name, marks a field as unset; unset flags and name fall back to the
 * base class values.
 */
using System;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
    [Serializable]
    public class NodeRumorsDialogText : NodeRumorsDialogItem, INodeRumorsDialogText
    {
        /// <summary>
        /// Backs SubIID; it starts as an empty string rather than null.
        /// </summary>
        private string iid = "";
        private string name = null;
        private int camera = -1;
        private int anim = -1;
        /// <summary>
        /// Left at -1, the Flags getter returns base.Flags instead.
        /// </summary>
        private int flags = -1;
        private string parent = null;
        private string tid = null;
        private string tiid = null;
        private string text = null;
        private string lector = null;
        /// <summary>
        /// Backs Type; with no initializer it starts at the enum's zero value.
        /// </summary>
        private WhizzEdit.Data.Enums.RumorsDialogItemType type;
        private string sound_file_iid = null;

        public override string SoundFileIID
        {
            get
            {
                return sound_file_iid;
            }
            set
            {
                sound_file_iid = value;
            }
        }

        #region INodeRumorsDialogText Members

        public int Camera
        {
            get
            {
                return camera;
            }
            set
            {
                camera = value;
            }
        }

        #endregion

        #region INodeRumorsDialogItem Members

        public override string SubIID
        {
            get
            {
                return iid;
            }
            set
            {
                iid = value;
            }
        }

        public override WhizzEdit.Data.Enums.RumorsDialogItemType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public override Types.INodeRef<INodeLector> Lector
        {
            get
            {
                // A new reference object is built on every read, so changes made to a returned
                // reference are not kept.
                return new WhizzEdit.Data.Types.NodeRefByID<INodeLector>(lector);
            }
            set
            {
                // Only the referenced ID is stored, taken from the reference by Misc.Ref2ID.
                lector = Misc.Ref2ID(value);
            }
        }

        public override int[] Cameras 
        {
            get
            {
                // The single camera field is exposed as a list: -1 reads as null, and any other
                // value as a one-element array.
                if (camera == -1)
                {
                    return null;
                }
                return new int[] { camera };
            }
            set
            {
                // A null or empty list stores -1. Otherwise only the first element is kept, so {4,
                // 9} is stored as 4 and later reads back as {4}.
                if (value == null || value.Length == 0)
                {
                    camera = -1;
                    return;
                }
                camera = value[0];
            }
        }

        public override int Anim
        {
            get
            {
                return anim;
            }
            set
            {
                anim = value;
            }
        }

        public override int Flags
        {
            get
            {
                if (flags == -1)
                {
                    return base.Flags;
                }
                return flags;
            }
            set
            {
                flags = value;
            }
        }

        #endregion

        #region INodeDialogItem Members

        public WhizzEdit.Data.Types.TextValue Translate
        {
            get
            {
                // The TextValue is assembled from the node's ID and the stored text, TID and TIID.
                return new WhizzEdit.Data.Types.TextValue(ID, text, tid, tiid);
            }
            set
            {
                // Only TID, TIID and Text are copied; the incoming value's ID is not stored.
                tid = value.TID;
                tiid = value.TIID;
                text = value.Text;
            }
        }

        #endregion

        #region INodeParentDependent Members

        public override WhizzEdit.Data.Types.INodeRef Parent
        {
            get
            {
                return new WhizzEdit.Data.Types.NodeRefByID<INode>(parent);
            }
            set
            {
                parent = Misc.Ref2ID(value);
            }
        }

        #endregion

        public override string Name
        {
            get
            {
                // A null name falls through to the base class name.
                if (name == null)
                {
                    return base.Name;
                }
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
}
