/*
 * Enumerates an ITreeNodesCollection by asking it for successive integer indices from zero, and
 * ends at the first index its TryGetValue rejects.
 */
using System.Collections;

namespace WhizzEdit.Data.Interface.Collections {
    internal class TreeNodesCollectionEnumeratorUsingIndex : IEnumerator {
        public TreeNodesCollectionEnumeratorUsingIndex(ITreeNodesCollection base_collection) {
            this.base_collection = base_collection;
            this.index = -1;
        }

        #region IEnumerator Members

        public object Current {
            get {
                return current;
            }
        }

        public bool MoveNext() {
            index++;

            // A single missing index ends the enumeration, even if higher indices would return
            // values.
            return base_collection.TryGetValue(index, out current);
        }

        public void Reset() {
            index = -1;
        }

        #endregion IEnumerator Members

        private ITreeNodesCollection base_collection;
        private int index;
        private ITreeNode current;
    }
}
