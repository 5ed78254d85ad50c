/*
 * A quest dialog that is both a quest item and a dialog. It holds a read-only player lector, a
 * settable NPC lector, a QuestDialogType, and switches for active start, active end and optional
 * greeting cases.
 */
using System;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	public interface INodeQuestDialog : INodeQuestItem, INodeDialog
	{
		INodeRef<INodeLector> LectorPlayer { get; }

		INodeRef<INodeLector> LectorNPC { get; set; }

		QuestDialogType Type { get; set; }

		bool ActiveStart { get; set; }

		bool ActiveEnd { get; set; }

		bool IncludeFirstTime { get; set; }

		bool IncludeQuestFailed { get; set; }

		bool IncludeLowReputation { get; set; }
	}
}
