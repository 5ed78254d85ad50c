/*
 * Serializable enemy node that stores only an IID and a name, which start as "ENEMY" and "Enemy"
 * unless the constructor is given others.
 */
using System;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	[Serializable]
	public class NodeEnemy : Node, INodeEnemy
	{
		private string iid = "ENEMY";
		private string name = "Enemy";
		
		public NodeEnemy()
		{
		}

		public NodeEnemy(string iid, string name)
		{
			this.iid = iid;
			this.name = name;
		}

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
