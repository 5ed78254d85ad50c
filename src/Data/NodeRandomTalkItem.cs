/*
 * Abstract base for random-talk items whose role comes only from their IID: three starts S1 to S3,
 * three answers A1 to A3 and two ends per answer. The IID fixes both the successors listed by
 * NextIIDs and the display Name. Dialog fields this type does not use read as null or -1, and
 * every setter defined here throws NotSupportedException.
 */
using System;
using WhizzEdit.Components.Views;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
    [Serializable]
    public abstract class NodeRandomTalkItem : Node, INodeDialogItem, INodeParentDependent, INode
    {
        /// <summary>
        /// Each start leads to all three answers, and answer An leads to AnE1 and AnE2; for
        /// example, IID "A2" gives {"A2E1", "A2E2"}. Ends return an empty array, and an IID outside
        /// the twelve returns null.
        /// </summary>
        public virtual string[] NextIIDs
        {
            get
            {
                switch (this.IID)
                {
                    case "S1":
                        return new[] {"A1", "A2", "A3"};
                    case "S2":
                        return new[] {"A1", "A2", "A3"};
                    case "S3":
                        return new[] {"A1", "A2", "A3"};
                    case "A1":
                        return new[] {"A1E1", "A1E2"};
                    case "A2":
                        return new[] {"A2E1", "A2E2"};
                    case "A3":
                        return new[] {"A3E1", "A3E2"};
                    case "A1E1":
                        return new string[0];
                    case "A1E2":
                        return new string[0];
                    case "A2E1":
                        return new string[0];
                    case "A2E2":
                        return new string[0];
                    case "A3E1":
                        return new string[0];
                    case "A3E2":
                        return new string[0];
                }

                return null;
            }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Fixed values for unused dialog data: no cameras (null), and -1 for Anim and Flags.
        /// </summary>
        public int[] Cameras
        {
            get { return null; }
            set { throw new NotSupportedException(); }
        }

        public int Anim
        {
            get { return -1; }
            set { throw new NotSupportedException(); }
        }

        public int Flags
        {
            get { return -1; }
            set { throw new NotSupportedException(); }
        }
        
        public abstract INodeRef<INodeLector> Lector { get; set; }
        public abstract string SoundFileIID { get; set; }
        public abstract INodeRef Parent { get; set; }

        /// <summary>
        /// Joins the parent reference's string form and the IID with an underscore; a null Parent
        /// concatenates as an empty string, so IID "S1" then gives "_S1".
        /// </summary>
        public override string ID
        {
            get { return this.Parent + "_" + this.IID; }
        }

        /// <summary>
        /// Label derived from the IID, null for an unknown IID; names cannot be set.
        /// </summary>
        public override string Name
        {
            get
            {
                switch (this.IID)
                {
                    case "S1": return "1st Random start";
                    case "S2": return "2nd Random start";
                    case "S3": return "3rd Random start";
                    case "A1": return "1st Random answer";
                    case "A2": return "2nd Random answer";
                    case "A3": return "3rd Random answer";
                    case "A1E1": return "1st Random end for 1st answer";
                    case "A1E2": return "2nd Random end for 1st answer";
                    case "A2E1": return "1st Random end for 2nd answer";
                    case "A2E2": return "2nd Random end for 2nd answer";
                    case "A3E1": return "1st Random end for 3rd answer";
                    case "A3E2": return "2nd Random end for 3rd answer";
                }
                return null;
            }
            set { throw new NotSupportedException(); }
        }
    }
}
