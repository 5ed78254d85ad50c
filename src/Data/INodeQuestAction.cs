/*
 * A quest item whose Type is a QuestActionType. It carries every parameter field any action kind
 * may use: character, location, party, object, dialog, container, enemy, effect and multiplayer
 * map references, plus marker, sector, angle, range, coordinates, count and a delay. Quantity and
 * experience level appear twice, as CustomizableValue presets and as nullable plain ints.
 */
using System;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	public interface INodeQuestAction : INodeQuestItem, ISubTyped<QuestActionType, INodeQuestAction>
	{
		QuestActionTime Time { get; set; }

		INodeRef<INodeCharacter> Character { get; set; }

		INodeRef<INodeLocation> Location { get; set; }

		INodeRef<INodeParty> Party { get; set; }

		string Marker { get; set; }

		string Sector { get; set; }

		AngleType Angle { get; set; }

		int Range { get; set; }

		INodeRef<INodeObject> Object { get; set; }

		int Count { get; set; }

		INodeRef<INodeDialog> Dialog { get; set; }

		/// <summary>
		/// A second pair of party references beside Party, declared next to RelationType.
		/// </summary>
		INodeRef<INodeParty> Party1 { get; set; }

		INodeRef<INodeParty> Party2 { get; set; }

		RelationType RelationType { get; set; }

		INodeRef<INodeContainer> Container { get; set; }

		INodeRef<INodeEnemy> Enemy { get; set; }

		CustomizableValue<QuantityType, int> Quantity { get; set; }

		CustomizableValue<ExpType, int> ExpLevel { get; set; }

		/// <summary>
		/// Nullable, so null marks an unset value as distinct from zero; SimpleExpLevel below
		/// follows the same rule.
		/// </summary>
		int? SimpleQuantity { get; set; }

		int? SimpleExpLevel { get; set; }

		INodeRef<INodeEffect> Effect { get; set; }

		int X { get; set; }

		int Y { get; set; }

		int Delay { get; set; }

		INodeRef<INodeMultiplayerMap> MultiplayerMap { get; set; }
	}
}
