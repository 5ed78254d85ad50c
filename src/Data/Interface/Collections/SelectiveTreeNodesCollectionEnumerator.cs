/*
 * Wraps an enumerator and passes on only items whose runtime type is item_type or derives from or
 * implements it, with the type given at run time.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace WhizzEdit.Data.Interface.Collections
{
	internal class SelectiveTreeNodesCollectionEnumerator : IEnumerator
	{
		IEnumerator base_enumerator;
		Type item_type;

		public SelectiveTreeNodesCollectionEnumerator(IEnumerator base_enumerator, Type item_type)
		{
			this.base_enumerator = base_enumerator;
			this.item_type = item_type;
		}

		#region IEnumerator Members

		public object Current
		{
			get { return base_enumerator.Current; }
		}

		public bool MoveNext()
		{
			bool result;
			do
			{
				result = base_enumerator.MoveNext();
			}
			while (result && !item_type.IsAssignableFrom(base_enumerator.Current.GetType()));
			return result;
		}

		public void Reset()
		{
			base_enumerator.Reset();
		}

		#endregion
	}
}
