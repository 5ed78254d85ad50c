/*
 * Tree-side wrapper for a quest action. Each property forwards to the wrapped data node cast as
 * INodeQuestAction, so reads and writes land on the underlying data. Only the Type setter raises
 * change notifications; the other setters write without any event. GetProperties passes this node
 * to Misc.GetProperties with QuestActionType as the type argument, the same call the data class
 * makes.
 */
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;
using System.Reflection;
using System;

namespace WhizzEdit.Data.Interface
{
	public class TreeNodeQuestAction : TreeNodeSubTypedQuestItem, INodeQuestAction, IGridNodeQuestAction
	{
		public TreeNodeQuestAction(Node node) : base(node) { }
		/// <summary>
		/// The two events fire only when the value really changes, but SyncName runs on every
		/// assignment. If Data is not an INodeQuestAction, the cast yields null and every accessor
		/// in this class throws NullReferenceException.
		/// </summary>
		public QuestActionType Type { get { return (Data as INodeQuestAction).Type; } set { if ((Data as INodeQuestAction).Type != value) { (Data as INodeQuestAction).Type = value; OnPropertyChanged("Type"); OnPropertiesChanged(); } SyncName(); } }
		public QuestActionTime Time { get { return (Data as INodeQuestAction).Time; } set { (Data as INodeQuestAction).Time = value; } }
		public INodeRef<INodeCharacter> Character { get { return (Data as INodeQuestAction).Character; } set { (Data as INodeQuestAction).Character = value; } }
		public INodeRef<INodeLocation> Location { get { return (Data as INodeQuestAction).Location; } set { (Data as INodeQuestAction).Location = value; } }
		public INodeRef<INodeParty> Party { get { return (Data as INodeQuestAction).Party; } set { (Data as INodeQuestAction).Party = value; } }
		public string Marker { get { return (Data as INodeQuestAction).Marker; } set { (Data as INodeQuestAction).Marker = value; } }
		public string Sector { get { return (Data as INodeQuestAction).Sector; } set { (Data as INodeQuestAction).Sector = value; } }
		public AngleType Angle { get { return (Data as INodeQuestAction).Angle; } set { (Data as INodeQuestAction).Angle = value; } }
		public int Range { get { return (Data as INodeQuestAction).Range; } set { (Data as INodeQuestAction).Range = value; } }
		public INodeRef<INodeObject> Object { get { return (Data as INodeQuestAction).Object; } set { (Data as INodeQuestAction).Object = value; } }
		/// <summary>
		/// On NodeQuestAction, Count, Delay and Quantity's custom value share one field, so writing
		/// any of them through this wrapper changes the others.
		/// </summary>
		public int Count { get { return (Data as INodeQuestAction).Count; } set { (Data as INodeQuestAction).Count = value; } }
		public INodeRef<INodeDialog> Dialog { get { return (Data as INodeQuestAction).Dialog; } set { (Data as INodeQuestAction).Dialog = value; } }
		public INodeRef<INodeParty> Party1 { get { return (Data as INodeQuestAction).Party1; } set { (Data as INodeQuestAction).Party1 = value; } }
		public INodeRef<INodeParty> Party2 { get { return (Data as INodeQuestAction).Party2; } set { (Data as INodeQuestAction).Party2 = value; } }
		public RelationType RelationType { get { return (Data as INodeQuestAction).RelationType; } set { (Data as INodeQuestAction).RelationType = value; } }
		public INodeRef<INodeContainer> Container { get { return (Data as INodeQuestAction).Container; } set { (Data as INodeQuestAction).Container = value; } }
		public INodeRef<INodeEnemy> Enemy { get { return (Data as INodeQuestAction).Enemy; } set { (Data as INodeQuestAction).Enemy = value; } }
		public CustomizableValue<QuantityType, int> Quantity { get { return (Data as INodeQuestAction).Quantity; } set { (Data as INodeQuestAction).Quantity = value; } }
		public CustomizableValue<ExpType, int> ExpLevel { get { return (Data as INodeQuestAction).ExpLevel; } set { (Data as INodeQuestAction).ExpLevel = value; } }
		/// <summary>
		/// SimpleQuantity and Quantity read and write the same data, so a change through one shows
		/// up in the other.
		/// </summary>
		public int? SimpleQuantity { get { return (Data as INodeQuestAction).SimpleQuantity; } set { (Data as INodeQuestAction).SimpleQuantity = value; } }
		public int? SimpleExpLevel { get { return (Data as INodeQuestAction).SimpleExpLevel; } set { (Data as INodeQuestAction).SimpleExpLevel = value; } }
		public INodeRef<INodeEffect> Effect { get { return (Data as INodeQuestAction).Effect; } set { (Data as INodeQuestAction).Effect = value; } }
		public int X { get { return (Data as INodeQuestAction).X; } set { (Data as INodeQuestAction).X = value; } }
		public int Y { get { return (Data as INodeQuestAction).Y; } set { (Data as INodeQuestAction).Y = value; } }
		/// <summary>
		/// Overrides the base lookup so the property list is computed for a quest action rather
		/// than taken from the base class.
		/// </summary>
		public override PropertyInfo[] GetProperties() { return Misc.GetProperties<QuestActionType, INodeQuestAction>(this); }
		public Type DefaultGridInterface { get { return grid_interfaces[0]; } }
		public Type[] SupportedGridInterfaces { get { return grid_interfaces; } }
		/// <summary>
		/// Only one grid interface is listed, so it is also the default.
		/// </summary>
		static Type[] grid_interfaces = new Type[] { typeof(IGridNodeQuestAction) };
		public int Delay { get { return (Data as INodeQuestAction).Delay; } set { (Data as INodeQuestAction).Delay = value; } }
		public INodeRef<INodeMultiplayerMap> MultiplayerMap { get { return (Data as INodeQuestAction).MultiplayerMap; } set { (Data as INodeQuestAction).MultiplayerMap = value; } }
	}
}
