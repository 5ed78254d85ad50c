/*
 * A quest giver whose Type is a QuestGiverType. It names a character, or a marker and sector with
 * a range, plus TypeEx and a RemoveTime.
 */
using System;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	public interface INodeQuestGiver : INodeQuestItem, ISubTyped<QuestGiverType, INodeQuestGiver> 
	{
		INodeRef<INodeCharacter> Character { get; set; }

		string Marker { get; set; }

		string Sector { get; set; }

		int Range { get; set; }

		QuestGiverTypeEx TypeEx { get; set; }

		QuestGiverRemoveTime RemoveTime { get; set; }
	}
}
