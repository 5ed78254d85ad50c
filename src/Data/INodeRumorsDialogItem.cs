/*
 * A rumors dialog item holding a SubIID string and a RumorsDialogItemType slot.
 */
using System;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	public interface INodeRumorsDialogItem : INodeDialogItem
	{
		string SubIID { get; set; }

		RumorsDialogItemType Type { get; set; }
	}
}
