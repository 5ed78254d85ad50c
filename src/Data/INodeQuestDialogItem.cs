/*
 * A quest dialog item adding a SubIID string, its slot type, its next-link type and its lector
 * choice.
 */
using System;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	public interface INodeQuestDialogItem : INodeDialogItem
	{
		string SubIID { get; set; }

		QuestDialogItemType Type { get; set; }

		QuestDialogItemNextType NextType { get; set; }

		QuestDialogItemLectorType LectorType { get; set; }
	}
}
