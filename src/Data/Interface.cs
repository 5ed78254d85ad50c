/*
 * Defines the interfaces of the editor's node model. INode gives each node a read-only ID, an
 * editable IID and name, a state, an optional timestamp and child nodes, and AsNode returns the
 * backing Node. Derived interfaces add the fields of each kind of node, with links to other nodes,
 * such as Lector, Party or Parent, held as INodeRef values rather than as nodes. Several
 * interfaces combine parent dependence and text through multiple interface inheritance.
 */
using System;
using System.Windows.Forms;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Helpers;

namespace WhizzEdit.Data
{
	public interface INode
	{
		string ID { get; }
		string IID { get; set; }
		string Name { get; set; }
		ItemState State { get; set; }
		DateTime? TimeStamp { get; set; }
		INodesCollection Nodes { get; set; }

		Node AsNode();

	}

	public interface INodeContainer : INode
	{
		string Marker { get; set; }
		string Sector { get; set; }
		bool RandomStuff { get; set; }
		/// <summary>
		/// NodeContainer keeps these as an array of IDs and builds new references on each get.
		/// </summary>
		INodeRef<INodeObject>[] Objects { get; set; }
	}

	public interface INodeCharacter : INodeContainer, INodeText
	{
		INodeRef<INodeLector> Lector { get; set; }
		INodeRef<INodeParty> Party { get; set; }
		INodeRef<INodeGuild> Guild { get; set; }
		CustomizableValue<ExpType, int> ExpLevel { get; set; }
		AngleType Angle { get; set; }
		bool RemoveFromMap { get; set; }
		string CreateString { get; set; }
		int RumorsDialog { get; set; }
		string Notes { get; set; }
	}

	public interface INodeLector : INode
	{
		int GameID { get; set; }
	}

	public interface INodeLocation : INodeText
	{
		int X { get; set; }
		int Y { get; set; }
		/// <summary>
		/// NodeLocation passes this through Misc.CheckSector, so a malformed sector throws
		/// FormatException on set.
		/// </summary>
		string Sector { get; set; }
		/// <summary>
		/// NodeLocation starts this at -1.
		/// </summary>
		int Range { get; set; }
		INodeRef<INodeMapSign> MapSign { get; set; }
		ZoomType ZoomMin { get; set; }
		ZoomType ZoomMax { get; set; }
	}

	public interface INodeParty : INode
	{
		/// <summary>
		/// NodeParty keeps PartyFlags bits here, starting with IsMain alone.
		/// </summary>
		int Flags { get; set; }
	}

	public interface INodeParentDependent : INode
	{
		INodeRef Parent { get; set; }
	}

	public interface INodeDialogItem : INodeParentDependent
	{
		INodeRef<INodeLector> Lector { get; set; }
		string[] NextIIDs { get; set; }
		int[] Cameras { get; set; }
		int Anim { get; set; }
		int Flags { get; set; }
		string SoundFileIID { get; set; }
	}

	public interface INodePrivateFolder : INode
	{
		string Owner { get; }
	}

	public interface INodeMapSign : INode
	{
		int GameID { get; set; }
	}

	public interface INodeMultiplayerMap : INodeText
	{
		MultiplayerMapType Type { get; set; }
		string[] Sectors { get; set; }
		INodeRef<INodeMultiplayerHub> Hub { get; set; }
	}

	public interface INodeGameLevel : INode
	{
		string Sector { get; set; }
	}

	public interface INodeGameLevelMarker : INode
	{
		string TypeName { get; set; }
		string Sector { get; set; }
		int Number { get; set; }
		int PosX { get; set; }
		int PosY { get; set; }
		int PosZ { get; set; }
		/// <summary>
		/// A byte, so it holds 0 to 255, unlike the AngleType that INodeCharacter uses.
		/// </summary>
		byte Angle { get; set; }
		string Data { get; set; }
		string Comment { get; set; }
	}

	public interface INodeObject : INodeText
	{
	}

	public interface INodeGuild : INodeText
	{
	}

	public interface INodeGroup : INodeText
	{
	}

	public interface INodeEnemy : INode
	{
	}

	public interface INodeEffect : INode
	{
	}

	public interface INodeFolder : INode
	{
	}

	public interface INodeSharedFolder : INode
	{
	}

	public interface INodeDialog : INode
	{
	}

	/// <summary>
	/// Adds no members, so a hub differs from a multiplayer map only by its type.
	/// </summary>
	public interface INodeMultiplayerHub : INodeMultiplayerMap
	{
	}

	public interface INodeQuestItem : INodeParentDependent
	{
	}

	public interface INodeParentDependentText : INodeParentDependent, INodeText
	{
	}

	/// <summary>
	/// INodeParentDependent is reached through both parents but is one interface, so Parent is a
	/// single member.
	/// </summary>
	public interface INodeDialogText : INodeDialogItem, INodeParentDependentText
	{
	}

	public interface INodeQuestDialogText : INodeQuestDialogItem, INodeDialogText
	{
	}

	public interface INodeRumorsDialogText : INodeRumorsDialogItem, INodeDialogText
	{
	}

	public interface INodeQuestText : INodeQuestItem, INodeParentDependentText
	{
	}
}
