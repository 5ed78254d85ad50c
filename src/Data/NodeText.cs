/*
 * Serializable text node with an IID starting as "ID", a name, and translatable text stored as a
 * TID plus text.
 */
using System;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	[Serializable]
	public class NodeText : Node, INodeText
	{
		private string iid = "ID";
		private string name;
		private string tid;
		private string text;

		public NodeText()
		{
		}

		public NodeText(string iid)
		{
			this.iid = iid;
		}

		#region INodeText Members

		public TextValue Translate
		{
			// Built from the node's ID, text and TID. On set, a local-link value throws
			// NotSupportedException, and only TID and text are kept.
			get { return new TextValue(ID, text, tid, null); }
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
