/*
 * A quest finishing condition whose Type is a QuestFinishingConditionType. It holds character,
 * location, party, marker, sector, range, object and count fields.
 */
using System;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	public interface INodeQuestFC : INodeQuestItem, ISubTyped<QuestFinishingConditionType, INodeQuestFC>
	{
		INodeRef<INodeCharacter> Character { get; set; }

		INodeRef<INodeLocation> Location { get; set; }

		INodeRef<INodeParty> Party { get; set; }

		string Marker { get; set; }

		string Sector { get; set; }

		int Range { get; set; }

		INodeRef<INodeObject> Object { get; set; }

		int Count { get; set; }
	}
}
