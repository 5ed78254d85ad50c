using System;
using WhizzEdit.Data.Collections;

namespace WhizzEdit.Data
{
	[Serializable]
	public class NodeLector : Node, INodeLector
	{
		private string iid = "LECTOR";
		private string name = "WhizzEdit.Data.Lector";
		private int game_id;

		#region INodeLector Members

		public int GameID
		{
			get { return game_id; }
			set { game_id = value; }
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
