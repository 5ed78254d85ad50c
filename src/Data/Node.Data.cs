/*
 * Two serializable node kinds that keep their own identifier and name in fields behind the IID and
 * Name overrides; a lector also carries a game number.
 */
using System;
using System.Xml.Serialization;

namespace WhizzEdit.Data
{
	[Serializable]
	public class NodeLector : Node, INodeLector
	{
		#region Members
		/// <summary> Lector identifier. </summary>
		private string iid = "LECTOR";
		/// <summary> Lector name. </summary>
		private string name = "Lector";
		/// <summary>
		/// Stays -1 when built with the parameterless constructor.
		/// </summary>
		private int game_id = -1;
		#endregion
		#region Lector Overrides
		public NodeLector() : base() {}
		public NodeLector(string iid, string name, int game_id)
		{
			this.iid = iid;
			this.name = name;
			this.game_id = game_id;
		}
		public int GameID { get { return game_id; } set { game_id = value; } }
		public override string IID { get { return iid; } set { iid = value; } }
		public override string Name { get { return name; } set { name = value; } }
		#endregion
	}

	[Serializable]
	public class NodeEffect : Node, INodeEffect
	{
		#region Members
		private string iid = "ID";
		/// <summary>
		/// Left null until set, unlike iid, which starts as "ID".
		/// </summary>
		private string name;
		#endregion
		#region Effect Overrides
		public override string IID { get { return iid; } set { iid = value; } }
		public override string Name { get { return name; } set { name = value; } }
		#endregion
	}
}
