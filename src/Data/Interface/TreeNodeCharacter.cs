/*
 * A tree node for character data that exposes character and container fields to grids by
 * forwarding each property to Data. Character fields go through a cast to INodeCharacter,
 * container fields through a cast to INodeContainer. Both casts use `as`, so a Data object lacking
 * either interface makes the matching properties throw NullReferenceException. Three grid
 * interfaces are offered, with the character one as the default. The grid-side IID properties are
 * read-only views of Data.ID.
 */
using System;
using System.Windows.Forms;

using WhizzEdit.Data;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Interface.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface
{
	public class TreeNodeCharacter : TreeNodeText, INodeCharacter, IGridNodeCharacter, IGridNodeContainer, IGridNodeSimpleText<INodeText>, IMapNode
	{
		public TreeNodeCharacter(Node node)
			: base(node)
		{}

		/// <summary>
		/// With IID "X" and base name "Y", this returns "X: Y". With a null IID, the base name is
		/// returned unchanged.
		/// </summary>
		public override string DisplayName
		{
			get
			{
				if (this.IID != null)
					return this.IID + ": " + base.DisplayName;
				return base.DisplayName;
			}
		}


		public INodeRef<INodeLector> Lector
		{
			get { return (this.Data as INodeCharacter).Lector; }
			set { (this.Data as INodeCharacter).Lector = value; }
		}

		public INodeRef<INodeParty> Party
		{
			get { return (this.Data as INodeCharacter).Party; }
			set { (this.Data as INodeCharacter).Party = value; }
		}

		public INodeRef<INodeGuild> Guild
		{
			get { return (this.Data as INodeCharacter).Guild; }
			set { (this.Data as INodeCharacter).Guild = value; }
		}		

		public CustomizableValue<ExpType, int> ExpLevel
		{
			get { return (this.Data as INodeCharacter).ExpLevel; }
			set { (this.Data as INodeCharacter).ExpLevel = value; }
		}

		public AngleType Angle
		{
			get { return (this.Data as INodeCharacter).Angle; }
			set { (this.Data as INodeCharacter).Angle = value; }
		}

		public bool RemoveFromMap
		{
			get { return (this.Data as INodeCharacter).RemoveFromMap; }
			set { (this.Data as INodeCharacter).RemoveFromMap = value; }
		}

		public string CreateString
		{
			get { return (this.Data as INodeCharacter).CreateString; }
			set { (this.Data as INodeCharacter).CreateString = value; }
		}

		public int RumorsDialog
		{
			get { return (this.Data as INodeCharacter).RumorsDialog; }
			set { (this.Data as INodeCharacter).RumorsDialog = value; }
		}

		public string Notes
		{
			get { return (this.Data as INodeCharacter).Notes; }
			set { (this.Data as INodeCharacter).Notes = value; }
		}



		/// <summary>
		/// These read the same Data object through INodeContainer, so it must implement both
		/// interfaces.
		/// </summary>
		public string Marker
		{
			get { return (this.Data as INodeContainer).Marker; }
			set { (this.Data as INodeContainer).Marker = value; }
		}

		public string Sector
		{
			get { return (this.Data as INodeContainer).Sector; }
			set { (this.Data as INodeContainer).Sector = value; }
		}

		public bool RandomStuff
		{
			get { return (this.Data as INodeContainer).RandomStuff; }
			set { (this.Data as INodeContainer).RandomStuff = value; }
		}

		public INodeRef<INodeObject>[] Objects
		{
			get { return (this.Data as INodeContainer).Objects; }
			set { (this.Data as INodeContainer).Objects = value; }
		}


		/// <summary>
		/// The default is the first array entry, IGridNodeCharacter.
		/// </summary>
		public Type DefaultGridInterface
		{
			get { return grid_interfaces[0]; }
		}

		public Type[] SupportedGridInterfaces
		{
			get { return grid_interfaces; }
		}
		/// <summary>
		/// Static and returned as-is by SupportedGridInterfaces, so every character node shares
		/// this one array instance.
		/// </summary>
		private static Type[] grid_interfaces = { typeof(IGridNodeCharacter), typeof(IGridNodeContainer), typeof(IGridNodeSimpleText<INodeText>) };



		/// <summary>
		/// Both explicit IIDs read Data.ID rather than this.IID, and writing either one throws.
		/// </summary>
		string IGridNodeSimpleText<INodeText>.IID
		{
			get { return this.Data.ID; }
			set { throw new NotSupportedException(); }
		}

		string IGridNodeContainer.IID
		{
			get { return this.Data.ID; }
			set { throw new NotSupportedException(); }
		}





		/// <summary>
		/// Read-only and derived only from Sector, with both offsets passed as 0.
		/// </summary>
		public System.Drawing.Point MapLocation
		{
			get { return Misc.ToGlobalLocation(this.Sector, 0, 0); }
		}
	}
}
