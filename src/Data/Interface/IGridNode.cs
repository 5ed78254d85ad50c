/*
 * Lets a node name its default grid interface and the grid interfaces it supports.
 */
using System;

namespace WhizzEdit.Data.Interface
{
	public interface IGridNode
	{
		Type DefaultGridInterface { get; }

		Type[] SupportedGridInterfaces { get; }
	}
}
