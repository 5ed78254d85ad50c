/*
 * Serializable location node holding coordinates, a normalized sector, a range, a map sign kept as
 * an ID, zoom limits, translatable text and child nodes. The IID starts as "LOC".
 */
using System;
using System.Linq;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Types;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data
{
	[Serializable]
	public class NodeLocation : Node, INodeLocation, INodeText
	{
		private string iid = "LOC";
		private string name;
		private string tid;
		private string text;
		private Node[] nodes;
		private int x;
		private int y;
		private string sector;
		/// <summary>
		/// Starts at -1 rather than 0.
		/// </summary>
		private int range = -1;
		private string map_sign;
		private ZoomType zoom_min;
		private ZoomType zoom_max;

		#region INodeLocation Members

		public int X
		{
			get { return x; }
			set { x = value; }
		}

		public int Y
		{
			get { return y; }
			set { y = value; }
		}

		public string Sector
		{
			get { return sector; }
			set { sector = Misc.CheckSector(value); }
		}

		public int Range
		{
			get { return range; }
			set { range = value; }
		}

		public INodeRef<INodeMapSign> MapSign
		{
			// A new reference is built from the stored ID on each get; on set, Ref2ID turns a null
			// reference into a null ID.
			get { return new NodeRefByID<INodeMapSign>(map_sign); }
			set { map_sign = Misc.Ref2ID(value); }
		}

		public Enums.ZoomType ZoomMin
		{
			get { return zoom_min; }
			set { zoom_min = value; }
		}

		public Enums.ZoomType ZoomMax
		{
			get { return zoom_max; }
			set { zoom_max = value; }
		}

		public TextValue Translate
		{
			// The TextValue is built from the node's ID, text and TID. On set, a local-link value
			// is rejected with NotSupportedException, and only TID and text are kept.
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

		public override Collections.INodesCollection Nodes
		{
			get { return new NodesCollection(nodes); }
			set { nodes = value.ToArray(); }
		}


		#endregion
	}
}
