/*
 * Declares party flag bits, a case-change choice, and interfaces for finding and listing property
 * names of node data.
 */
using System;
using System.Collections.Generic;
using WhizzEdit.Data.Interface;
using System.Drawing;
using WhizzEdit.Data.Collections;

namespace WhizzEdit.Data.Enums
{
	[Flags]
	public enum PartyFlags
	{
		/// <summary>
		/// Separate bits, so a party can have both: 0x40 | 0x80 gives 0xC0.
		/// </summary>
		IsMain = 0x40,
		IsPublic = 0x80
	}

	public enum StringCaseChange
	{
		ToUpper,
		ToLower,
		Unknown
	}

	public interface INodeDataGetPropertyName
	{
		bool TryGetPropertyName(object type, out INodePropertyWithName result);
		System.Collections.IEnumerator GetPropertiesNames(ItemState state);
	}

	public interface INodePropertyWithName
	{
		string PropertyName { get; }
	}
}
