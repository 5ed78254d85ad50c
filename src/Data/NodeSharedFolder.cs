/*
 * Serializable folder node, named "Shared Folder" by default, that keeps its children in a Node
 * array; Nodes wraps that array on read and replaces it on write.
 */
using System;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Interface;

namespace WhizzEdit.Data
{
	[Serializable]
	public class NodeSharedFolder : Node, INodeSharedFolder
	{
		string name = "Shared Folder";

		Node[] nodes;


		public NodeSharedFolder()
		{
		}

		public override string Name
		{
			get{ return name; }
			set{ name = value; }
		}

		
		public override INodesCollection Nodes
		{
			get { return new NodesCollection(nodes); }
			set { nodes = value.ToArray(); }
		}
	}
}
