/*
 * Declares a node reference carrying a string ID and its target, plus a generic form that narrows
 * the target's type.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace WhizzEdit.Data.Types
{
    public interface INodeRef
    {
        INode Target { get; }
        String ID { get; }

    }

    public interface INodeRef<TTarget> : INodeRef where TTarget : INode
    {
        /// <summary>
        /// Hides the base Target with a narrower type; callers holding only INodeRef still get the
        /// INode version.
        /// </summary>
        TTarget Target { get; }

    }
}
