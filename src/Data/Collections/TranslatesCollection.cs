/*
 * Wraps a Translate array as an ITranslatesCollection in which a null array behaves as empty.
 * Count is 0, enumeration yields nothing, CopyTo does nothing, ToArray returns a new empty array
 * and SyncRoot is null.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace WhizzEdit.Data.Collections {
	class TranslatesCollection : ITranslatesCollection {

		public TranslatesCollection(Translate[] translates) {
			this.translates = translates;
		}

		private Translate[] translates;

		public Translate[] ToArray() {
			if (translates == null) {
				return new Translate[0];
			}
			// Clone is shallow: callers get their own array but share the Translate objects.
			return translates.Clone() as Translate[];
		}

		public void CopyTo(Array array, int index) {
			if (translates == null) {
				return;
			}
			translates.CopyTo(array, index);
		}

		public int Count {
			get {
				if (translates == null) {
					return 0;
				}
				return translates.Length;
			}
		}

		bool System.Collections.ICollection.IsSynchronized {
			get {
				if (translates == null) {
					return false;
				}
				return translates.IsSynchronized;
			}
		}

		object System.Collections.ICollection.SyncRoot {
			get {
				if (translates == null) {
					return null;
				}
				return translates.SyncRoot;
			}
		}

		public IEnumerator GetEnumerator() {
			if (translates == null) {
				return new Misc.EmptyEnumerator();
			}
			return translates.GetEnumerator();
		}
	}
}
