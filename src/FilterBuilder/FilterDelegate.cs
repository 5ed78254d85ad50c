using System;

namespace FilterBuilder
{
	/// <summary>
	/// Delegate used to call the dynamic filter method.
	/// </summary>
	public delegate bool FilterDelegate(object data);
}
