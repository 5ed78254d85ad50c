/*
 * Extends the non-generic ICollection with a typed copy of its Translate entries into an array.
 */
using System.Collections.Generic;

namespace WhizzEdit.Data.Collections
{
	public interface ITranslatesCollection : System.Collections.ICollection
	{
		Translate[] ToArray();
	}
}
