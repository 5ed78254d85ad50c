/*
 * Serializable data for one dialog line, kept as plain fields. Speaker and parent are stored as ID
 * strings produced by Misc.Ref2ID and handed back as new NodeRefByID wrappers on each read.
 * Translate packs the node ID and the stored text, TID and TIID into one TextValue.
 */
using System;

using WhizzEdit.Components.Panels;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;
using WhizzEdit.Properties;
using WhizzEdit.Data.Interface;

namespace WhizzEdit.Data
{
    [Serializable()]
    public class NodeDialogText : NodeDialogItem, INodeDialogText
    {
        /// <summary>
        /// Starts empty rather than null, so a new line has a non-null IID.
        /// </summary>
        private string iid = "";
        private string name;
        private string parent;
        private string tid;
        private string tiid;
        private string text;

        private string lector;
        private string[] next;
        private int[] cameras;
        private int anim;
        private int flags;
        private string sound_file_iid;

        public override string SoundFileIID
        {
            get { return sound_file_iid; }
            set { sound_file_iid = value; }
        }

        /// <summary>
        /// Each read creates a new reference from the stored ID, so changes to the returned object
        /// are not stored.
        /// </summary>
        public override INodeRef<INodeLector> Lector
        {
            get { return new NodeRefByID<INodeLector>(lector); }
            set { lector = Misc.Ref2ID(value); }
        }

        public override string[] NextIIDs
        {
            get { return next; }
            set { next = value; }
        }

        public override int[] Cameras
        {
            get { return cameras; }
            set { cameras = value; }
        }

        public override int Anim
        {
            get { return anim; }
            set { anim = value; }
        }

        public override int Flags
        {
            get { return flags; }
            set { flags = value; }
        }

        /// <summary>
        /// The setter stores Text, TID and TIID only; the ID in the value is ignored because the
        /// getter always uses the node's own ID.
        /// </summary>
        public TextValue Translate { get { return new TextValue(ID, text, tid, tiid); } set { tid = value.TID; tiid = value.TIID; text = value.Text; } }

        public override INodeRef Parent
        {
            get { return new NodeRefByID<INode>(parent); }
            set { parent = Misc.Ref2ID(value); }
        }

        public override string IID
        {
            get { return iid; }
            set { iid = value; }
        }

        public override string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
