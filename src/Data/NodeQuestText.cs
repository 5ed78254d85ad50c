/*
 * A quest text entry that keeps its own IID, its parent's ID and a translatable text value. Its ID
 * is built from the two, and its Name is a fixed description chosen by IID.
 */
using System;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	[Serializable]
	public class NodeQuestText : NodeQuestItem, INodeQuestText
	{
		private string iid = null;
		private string parent = null;

		private string tid = null;
		private string tiid = null;
		private string text = null;

		public TextValue Translate
		{
			get
			{
				// Packs this node's ID with the stored text and its tid/tiid; the setter unpacks a
				// TextValue back into those three fields.
				return new TextValue(ID, text, tid, tiid);
			}

			set
			{
				this.tid = value.TID;
				this.tiid = value.TIID;
				this.text = value.Text;
			}
		}

		public override INodeRef Parent
		{
			get
			{
				// Only the parent's ID is stored, so a new ID-only reference is returned on each
				// read.
				return new NodeRefByID<INode>(parent);
			}

			set
			{
				this.parent = Misc.Ref2ID(value);
			}
		}

		public override string ID
		{
			get
			{
				// Joins the parent reference's text and IID with "_". For example, parent "Q7" and
				// IID "QSD" give "Q7_QSD"; with no parent the result is "_QSD".
				return Parent + "_" + IID;
			}
		}

		public override string IID
		{
			get
			{
				return iid;
			}

			set
			{
				this.iid = value;
			}
		}

		public override string Name
		{
			get
			{
				// Unknown IIDs give a null Name, and Name can't be set.
				switch (IID)
				{
					case "QTD_C1":
						return "Quest taken description - 1st console line";
					case "QTD_C2":
						return "Quest taken description - 2nd console line";
					case "QTD":
						return "Quest taken description";
					case "QSD_C1":
						return "Quest solved description - 1st console line";
					case "QSD_C2":
						return "Quest solved description - 2nd console line";
					case "QSD":
						return "Quest solved description";
					case "GBD_C1":
						return "Go Back description - 1st console line";
					case "GBD_C2":
						return "Go Back description - 2nd console line";
					case "GBD":
						return "Go Back description";
					case "QCD_C1":
						return "Quest closed description - 1st console line";
					case "QCD_C2":
						return "Quest closed description - 2nd console line";
					case "QCD":
						return "Quest closed description";
					default:
						return null;
				}
			}

			set
			{
				throw new NotSupportedException();
			}
		}

	}
}
