/*
 * A serializable guild node holding a name, an IID that defaults to "GUILD", child nodes, and a
 * text with its id. Translate builds a TextValue from ID, text and tid on each read. Writing
 * Translate stores its TID and Text, but rejects a local link.
 */
using System;
using System.Windows.Forms;

using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Interface;
using WhizzEdit.Data.Interface.Collections;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	[Serializable]
	public class NodeGuild : Node, INodeGuild, INodeText
	{
		public TextValue Translate
		{
			// A new TextValue is built on every read, passing null as the fourth argument.
			get { return new TextValue(ID, text, tid, null); }
			set
			{
				if (value.IsLocalLink)
					throw new NotSupportedException();

				tid = value.TID;
				text = value.Text;				
			}
		}


		public override string IID
		{
			get { return iid; }
			set { iid = value; }
		}
		private string iid = "GUILD";

		public override string Name
		{
			get { return name; }
			set { name = value; }
		}
		private string name;

		public override INodesCollection Nodes
		{
			// Each read wraps the array in a new NodesCollection; the setter replaces the array.
			get { return new NodesCollection(nodes); }
			set { nodes = value.ToArray(); }
		}
		private Node[] nodes;

		private string tid;
		private string text;
	}
}
