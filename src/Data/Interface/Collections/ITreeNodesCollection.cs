using System.ComponentModel;
using WhizzEdit.Data.Collections;
namespace WhizzEdit.Data.Interface.Collections
{
    /// <summary>
    /// Typed overloads take TreeNodeEx while the indexer and lookups return ITreeNode, so reads and
    /// writes use different types.
    /// </summary>
    public interface ITreeNodesCollection : IBindingList, IRaiseItemChangedEvents
    {
        ITreeNode this[int index] { get; set; }

        int Add(TreeNodeEx value);
        void AddRange(TreeNodeEx[] values);
        bool Contains(TreeNodeEx value);
        int IndexOf(TreeNodeEx value);
        void Insert(int index, TreeNodeEx value);
        void Remove(TreeNodeEx value);

        /// <summary>
        /// Returns false instead of throwing when the index is out of range.
        /// </summary>
        bool TryGetValue(int index, out ITreeNode value);
        bool IsEmpty            {get;}

        TreeNodeEx[] ToArray();
        /// <summary>
        /// Hands back the node whose ItemDeleted notice is being raised; at any other time it throws.
        /// </summary>
        ITreeNode GetDeletedNode();
    }

}
