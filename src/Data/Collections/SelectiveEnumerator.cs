/*
 * Wraps an enumerator and passes on only the items that are a TItem, skipping all others.
 */
using System.Collections.Generic;
using WhizzEdit.Data.Collections;

namespace WhizzEdit.Data.Collections
{
	internal class SelectiveEnumerator<TItem> : System.Collections.IEnumerator
	{
		private System.Collections.IEnumerator base_enumerator;

		public SelectiveEnumerator(System.Collections.IEnumerator base_enumerator)
		{
			this.base_enumerator = base_enumerator;
		}

		#region IEnumerator Members

		object System.Collections.IEnumerator.Current
		{
			get { return base_enumerator.Current; }
		}

		public bool MoveNext()
		{
			bool result;
			// Advances until the current item is a TItem or the base runs out; a null item fails
			// the is test and is skipped.
			do
				result = base_enumerator.MoveNext();
			while (result && !(base_enumerator.Current is TItem));
			return result;
		}

		public void Reset()
		{
			base_enumerator.Reset();
		}

		#endregion
	}
}
