/*
 * Exposes the Translate values of a string-keyed dictionary as a non-generic collection, ignoring
 * the keys. The constructor keeps the given reference, so later changes to that dictionary show
 * through here. A null dictionary is allowed, and every member then acts as an empty collection.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data;

namespace WhizzEdit.Data.Interface.Collections
{
    internal class TranslatesMapCollection : ITranslatesCollection
    {
        private Dictionary<string, Translate> translates_map;

        public TranslatesMapCollection(Dictionary<string, Translate> translates_map)
        {
            this.translates_map = translates_map;
        }

        public Translate[] ToArray()
        {
            if (translates_map == null)
            {
                return new Translate[0];
            }

            // The array is sized from the value count and then filled, so its order follows the
            // dictionary's enumeration order.
            Translate[] array = new Translate[translates_map.Values.Count];
            translates_map.Values.CopyTo(array, 0);
            return array;
        }

        /// <summary>
        /// Copies only the Translate values, not key/value pairs, starting at index in the target
        /// array; a null map copies nothing.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            if (translates_map == null)
            {
                return;
            }

            ((ICollection)translates_map.Values).CopyTo(array, index);
        }

        /// <summary>
        /// Each key holds one value, so the dictionary count equals the number of Translate values
        /// exposed.
        /// </summary>
        public int Count
        {
            get
            {
                if (translates_map == null)
                {
                    return 0;
                }

                return translates_map.Count;
            }
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                if (translates_map == null)
                {
                    return false;
                }
                return ((ICollection)translates_map).IsSynchronized;
            }
        }

        /// <summary>
        /// Returns null when there is no map, so callers must not lock on it in that case.
        /// </summary>
        object ICollection.SyncRoot
        {
            get
            {
                if (translates_map == null)
                {
                    return null;
                }
                return ((ICollection)translates_map).SyncRoot;
            }
        }

        /// <summary>
        /// Enumerates Translate values, not KeyValuePair entries, so the output matches ToArray and
        /// CopyTo.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            if (translates_map == null)
            {	// Send an empty enumerator
                return new Misc.EmptyEnumerator();
            }

            return translates_map.Values.GetEnumerator();
        }
    }
}
