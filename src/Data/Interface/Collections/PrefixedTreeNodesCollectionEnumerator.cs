/*
 * Enumerates every item of a prefix enumerator and then every item of a base enumerator as one
 * sequence for the tree node collections.
 */
using System.Collections.Generic;
using System.Collections;

namespace WhizzEdit.Data.Interface.Collections
{
	internal class PrefixedTreeNodesCollectionEnumerator : IEnumerator
	{
		IEnumerator base_collection_enumerator;
		IEnumerator prefix_enumerator;
		/// <summary>
		/// True while the prefix still has items; it turns false once the prefix is used up and
		/// stays so until Reset.
		/// </summary>
		bool use_prefix;

		public PrefixedTreeNodesCollectionEnumerator(IEnumerator base_collection_enumerator, IEnumerator prefix_enumerator)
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
			if(use_prefix && prefix_enumerator.MoveNext())
				return true;
			use_prefix = false;
			return base_collection_enumerator.MoveNext();
		}

		public void Reset()
		{
			// Both inner enumerators are reset and the flag is set back, so the next pass starts
			// again with the prefix.
			prefix_enumerator.Reset();
			base_collection_enumerator.Reset();
			use_prefix = true;
		}

	}
}
