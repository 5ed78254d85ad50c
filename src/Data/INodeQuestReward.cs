/*
 * A quest reward whose Type is a QuestRewardType, timed by a QuestActionTime. It holds a count,
 * Quantity and Impact presets built on QuantityType, and object and guild references.
 */
using System;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	public interface INodeQuestReward : INodeQuestItem, ISubTyped<QuestRewardType, INodeQuestReward>
	{
		QuestActionTime Time { get; set; }

		int Count { get; set; }

		CustomizableValue<QuantityType, int> Quantity { get; set; }

		CustomizableValue<QuantityType, int> Impact { get; set; }

		INodeRef<INodeObject> Object { get; set; }

		INodeRef<INodeGuild> Guild { get; set; }
	}
}
