/*
 * Serializable container node whose IID and name start as "BOX" and "Container". Its sector is
 * normalized on set, and its object references are kept as plain IDs.
 */
using System;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	[Serializable]
	public class NodeContainer : Node, INodeContainer
	{
		private string iid = "BOX";
		private string name = "Container";
		private string marker;
		private string sector;
		private bool random_stuff;
		/// <summary>
		/// Holds IDs, not references, so only strings are serialized; the Objects property converts
		/// in both directions.
		/// </summary>
		private string[] objects;

		#region INodeContainer Members

		public string Marker
		{
			get { return marker; }
			set { marker = value; }
		}

		public string Sector
		{
			get { return sector; }
			// CheckSector normalizes the value, so " b03_0 " is stored as "B3", and it throws
			// FormatException for a sector outside A1 to I12 with level 0 to 3.
			set { sector = Misc.CheckSector(value); }
		}

		public bool RandomStuff
		{
			get { return random_stuff; }
			set { random_stuff = value; }
		}

		public INodeRef<INodeObject>[] Objects
		{
			get { return NodeRefByID<INodeObject>.FromIDsArray(objects, false); }
			set { objects = NodeRefByID<INodeObject>.ToIDsArray(value, true); }
		}

		#endregion

		#region Node Members

		public override string IID
		{
			get { return iid; }
			set { iid = value; }
		}

		public override string Name
		{
			get { return name; }
			set { name = value; }
		}


		#endregion
	}
}
