/*
 * Defines the data-side node base and the base for dialog items. Node gives its optional members
 * read-only defaults whose setters throw NotSupportedException, and it clones deeply through its
 * child list. NodeDialogItem builds its ID from its parent's ID and its own IID, and it leaves its
 * other fields to subclasses.
 */
using System;
using System.Xml.Serialization;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
    [System.SerializableAttribute()]
    public abstract class Node : INode, ICloneable
    {
        #region public members
        
        public abstract string Name { get; set; }
        /// <summary>
        /// Defaults to the IID, which is null unless a subclass stores one.
        /// </summary>
        public virtual string ID { get { return IID; } }


        public virtual string IID
        { 
            get { return null; } 
            set { throw new NotSupportedException(); }
        }


        public virtual ItemState State
        {
            get { return ItemState.Unknown; }
            set { throw new NotSupportedException(); }
        }


        public virtual DateTime? TimeStamp
        {
            get { return null; }
            set { throw new NotSupportedException(); }
        }

        
        /// <summary>
        /// The leaf default has no children. Assigning an empty collection is accepted and ignored,
        /// which lets Clone assign to leaves, while any non-empty collection throws.
        /// </summary>
        public virtual INodesCollection Nodes
        {
            get { return NodesCollection.Empty; }
            set 
            {
                if (value.IsEmpty)
                    return;
                throw new NotSupportedException();
            }
        }


        public Node AsNode()
        {
            return this;
        }
        #endregion public members



        #region ICloneable implementation
        public object Clone()
        {
            // podle toho https://msdn.microsoft.com/en-us/library/system.object.memberwiseclone(v=vs.110).aspx
            // je tohle spravny prinicp pro klonovani objektu
            Node new_node = this.MemberwiseClone() as Node;
            // MemberwiseClone copies fields shallowly, so the child list is replaced with clones
            // of each child, recursively. For a leaf, this assigns an empty collection, which the
            // base setter accepts.
            new_node.Nodes = new NodesCollection(Array.ConvertAll<Node, Node>(Nodes.ToArray(), node => node.Clone() as Node));
            return new_node;
        }
        #endregion ICloneable implementation
    }

    [System.SerializableAttribute()]
    public abstract class NodeDialogItem : Node, INodeDialogItem, INodeParentDependent
    {
        #region members INodeDialogItem

        /// <summary>
        /// Returns null when either part is missing; otherwise it joins the parent ID, an
        /// underscore and the IID, so parent D1 and IID 3 give D1_3.
        /// </summary>
        public override string ID
        {
            get
            {
                if (Parent.ID == null || IID == null)
                    return null;
                return Parent.ID + '_' + IID;
            }
        }

        public abstract INodeRef<INodeLector> Lector { get; set; }
        public abstract string[] NextIIDs { get; set; }
        public abstract int[] Cameras { get; set; }
        public abstract int Anim { get; set; }
        public abstract int Flags { get; set; }
        public abstract string SoundFileIID { get; set; }
        #endregion members INodeDialogItem


        #region members INodeParentDependent

        public abstract INodeRef Parent { get; set; }
        #endregion members INodeParentDependent
    }
}
