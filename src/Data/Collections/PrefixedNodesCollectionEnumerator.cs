/*
 * Enumerates every item of a prefix enumerator and then every item of a base enumerator as one
 * sequence, with Current read from whichever one is active.
 */
using System.Collections.Generic;
using WhizzEdit.Data.Collections;
using System.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Collections
{
	public class PrefixedNodesCollectionEnumerator : IEnumerator
	{
		IEnumerator base_collection_enumerator;
		IEnumerator prefix_enumerator;
		/// <summary>
		/// True while items still come from the prefix; once the prefix is used up it stays false
		/// until Reset.
		/// </summary>
		bool use_prefix;

		public PrefixedNodesCollectionEnumerator(IEnumerator base_collection_enumerator, IEnumerator prefix_enumerator)
		{
			this.base_collection_enumerator = base_collection_enumerator;
			this.prefix_enumerator = prefix_enumerator;
			use_prefix = true;
		}

		public object Current
		{
			get { return use_prefix ? prefix_enumerator.Current : base_collection_enumerator.Current; }
		}

		public bool MoveNext()
		{
			// The check on use_prefix comes first, so the used-up prefix is not moved again after
			// the switch to the base.
			if(use_prefix && prefix_enumerator.MoveNext())
				return true;
			use_prefix = false;
			return base_collection_enumerator.MoveNext();
		}

		public void Reset()
		{
			prefix_enumerator.Reset();
			base_collection_enumerator.Reset();
			use_prefix = true;
		}

	}
}
