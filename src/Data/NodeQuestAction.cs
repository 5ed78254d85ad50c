/*
 * Serializable data record for a quest action. Node references are stored as ID strings, converted
 * with Misc.Ref2ID on write and wrapped in a new NodeRefByID on each read. Many fields apply only
 * to some action types. Count is also the storage behind Quantity's custom value and Delay. Name
 * is derived from Type and cannot be set.
 */
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;
using System.Reflection;
using System;

namespace WhizzEdit.Data
{
	[Serializable()]
	public class NodeQuestAction : NodeQuestItem, INodeQuestAction
	{
		string parent;
		QuestActionType type;
		QuestActionTime time;
		string npc;
		string location;
		string party;
		string marker;
		string sector;
		AngleType angle;
		/// <summary>
		/// Defaults are range 16 and count 1; quantity and exp start as SMALL, and X and Y start at
		/// -1.
		/// </summary>
		int range = 16;
		string _object;
		int count = 1;
		string dialog;
		string party_1;
		string party_2;
		RelationType relation;
		string container;
		string enemy;
		public QuestActionType Type { get { return type; } set { type = value; } }
		public QuestActionTime Time { get { return time; } set { time = value; } }
		public INodeRef<INodeCharacter> Character { get { return new NodeRefByID<INodeCharacter>(npc); } set { npc = Misc.Ref2ID(value); } }
		public INodeRef<INodeLocation> Location { get { return new NodeRefByID<INodeLocation>(location); } set { location = Misc.Ref2ID(value); } }
		public INodeRef<INodeParty> Party { get { return new NodeRefByID<INodeParty>(party); } set { party = Misc.Ref2ID(value); } }
		public string Marker { get { return marker; } set { marker = value; } }
		/// <summary>
		/// The value passed in goes through Misc.CheckSector, and the result of that call is what
		/// gets stored.
		/// </summary>
		public string Sector { get { return sector; } set { sector = Misc.CheckSector(value); } }
		public AngleType Angle { get { return angle; } set { angle = value; } }
		public int Range { get { return range; } set { range = value; } }
		public INodeRef<INodeObject> Object { get { return new NodeRefByID<INodeObject>(_object); } set { _object = Misc.Ref2ID(value); } }
		public int Count { get { return count; } set { count = value; } }
		public INodeRef<INodeDialog> Dialog { get { return new NodeRefByID<INodeDialog>(dialog); } set { dialog = Misc.Ref2ID(value); } }
		public INodeRef<INodeParty> Party1 { get { return new NodeRefByID<INodeParty>(party_1); } set { party_1 = Misc.Ref2ID(value); } }
		public INodeRef<INodeParty> Party2 { get { return new NodeRefByID<INodeParty>(party_2); } set { party_2 = Misc.Ref2ID(value); } }
		public RelationType RelationType { get { return relation; } set { relation = value; } }
		public INodeRef<INodeContainer> Container { get { return new NodeRefByID<INodeContainer>(container); } set { container = Misc.Ref2ID(value); } }
		public INodeRef<INodeEnemy> Enemy { get { return new NodeRefByID<INodeEnemy>(enemy); } set { enemy = Misc.Ref2ID(value); } }
		QuantityType quantity = QuantityType.SMALL;
		int exp_level;
		ExpType exp = ExpType.SMALL;
		string effect;
		/// <summary>
		/// The custom value is the same count field that Count and Delay use, so assigning Quantity
		/// overwrites both of them.
		/// </summary>
		public CustomizableValue<QuantityType, int> Quantity { get { return new CustomizableValue<QuantityType, int>(quantity, count); } set { quantity = value.Value; count = value.CustomValue; } }
		public CustomizableValue<ExpType, int> ExpLevel { get { return new CustomizableValue<ExpType, int>(exp, exp_level); } set { exp = value.Value; exp_level = value.CustomValue; } }
		public int? SimpleQuantity
		{
			// Returns the custom number only when Quantity reports IsCustom, and null otherwise.
			get { return Quantity.IsCustom ? new Nullable<int>(Quantity.CustomValue) : null; }
			// Assigning null sets SMALL with count 0, not the field default of 1. Assigning 5
			// stores CUSTOM with count 5.
			set { if (value == null) Quantity = new CustomizableValue<QuantityType,int>(QuantityType.SMALL, 0); else Quantity = new CustomizableValue<QuantityType,int>(QuantityType.CUSTOM, value.Value); }
		}
		public int? SimpleExpLevel
		{
			// Works like SimpleQuantity, but over exp and exp_level.
			get { return ExpLevel.IsCustom ? new Nullable<int>(ExpLevel.CustomValue) : null; }
			// Assigning null sets SMALL with exp_level 0; any other value stores CUSTOM with that
			// number.
			set { if (value == null) ExpLevel = new CustomizableValue<ExpType,int>(ExpType.SMALL, 0); else ExpLevel = new CustomizableValue<ExpType,int>(ExpType.CUSTOM, value.Value); }
		}
		public INodeRef<INodeEffect> Effect { get { return new NodeRefByID<INodeEffect>(effect); } set { effect = Misc.Ref2ID(value); } }
		int x = -1;
		int y = -1;
		public int X { get { return x; } set { x = value; } }
		public int Y { get { return y; } set { y = value; } }
		public override INodeRef Parent { get { return new NodeRefByID<INode>(parent); } set { parent = Misc.Ref2ID(value); } }
		/// <summary>
		/// Name is the text Misc.EnumToName returns for Type; assigning to it throws
		/// NotSupportedException.
		/// </summary>
		public override string Name { get { return Misc.EnumToName(Type); } set { throw new NotSupportedException(); } }
		public PropertyInfo[] GetProperties() { return Misc.GetProperties<QuestActionType, INodeQuestAction>(this); }
		/// <summary>
		/// Both subscribing and unsubscribing throw NotSupportedException, so handlers cannot be
		/// attached to the data node itself.
		/// </summary>
		public event PropertiesChangedEventHandler PropertiesChanged { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
		/// <summary>
		/// Reads and writes the same field as Count.
		/// </summary>
		public int Delay { get { return count; } set { count = value; } }
		string multiplayer_map;
		public INodeRef<INodeMultiplayerMap> MultiplayerMap { get { return new NodeRefByID<INodeMultiplayerMap>(multiplayer_map); } set { multiplayer_map = Misc.Ref2ID(value); } }
	}
}
