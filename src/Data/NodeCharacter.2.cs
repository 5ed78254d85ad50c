using System;
using System.Linq;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Enums;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace WhizzEdit.Data
{
	[Serializable]
	public class NodeCharacter : Node, INodeCharacter
	{
		private string iid = "NPC";
		private string name;
		private string tid;
		private string text;
		private string marker;
		private string sector;
		private bool random_stuff;
		private string[] objects;
		private string lector;
		private string party;
		private string guild;
		private string exp_level;
		private AngleType angle = AngleType.North;
		private bool remove_from_map = false;
		private string create_str;
		private int rumors_dialog;
		private string notes;
		private Node[] nodes;

		#region INodeCharacter Members

		public INodeRef<INodeLector> Lector
		{
			get { return new NodeRefByID<INodeLector>(lector); }
			set { lector = Misc.Ref2ID(value); }
		}

		public INodeRef<INodeParty> Party
		{
			get { return new NodeRefByID<INodeParty>(party); }
			set { party = Misc.Ref2ID(value); }
		}

		public INodeRef<INodeGuild> Guild
		{
			get { return new NodeRefByID<INodeGuild>(guild); }
			set { guild = Misc.Ref2ID(value); }
		}

		public CustomizableValue<ExpType, int> ExpLevel
		{
			get 
			{
				if (exp_level == null)
					return new CustomizableValue<ExpType, int>();
				return (CustomizableValue<ExpType, int>)(new BinaryFormatter()).Deserialize(new MemoryStream(Convert.FromBase64String(exp_level))); 
			}
			set
			{
				BinaryFormatter formatter = new BinaryFormatter();
				MemoryStream stream = new System.IO.MemoryStream();
				formatter.Serialize(stream, value);
				stream.Flush();
				stream.Seek(0, SeekOrigin.Begin);
				exp_level = Convert.ToBase64String(stream.ToArray());
			}
		}

		public AngleType Angle
		{
			get { return angle; }
			set { angle = value; }
		}

		public bool RemoveFromMap
		{
			get { return remove_from_map; }
			set { remove_from_map = value; }
		}

		public string CreateString
		{
			get { return create_str; }
			set { create_str = value; }
		}

		public int RumorsDialog
		{
			get { return rumors_dialog; }
			set { rumors_dialog = value; }
		}

		public string Notes
		{
			get { return notes; }
			set { notes = value; }
		}

		public string Marker
		{
			get { return marker; }
			set { marker = value; }
		}

		public string Sector
		{
			get { return sector; }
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

		#region INodeText Members

		TextValue INodeText.Translate
		{
			get { return new TextValue(ID, text, tid); }
			set
			{
				if (value.IsLocalLink)
					throw new NotSupportedException();
				tid = value.TID;
				text = value.Text;
			}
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
