using WhizzEdit.Data.Collections;
using System.Windows.Forms;

namespace WhizzEdit.Data.Interface
{
	public class TreeNodeParty : TreeNodeEx, INodeParty
	{
		public TreeNodeParty(Node node)
			: base(node)
		{
		}

		public override bool AllowEdit
		{
			get
			{
				return false;
			}
		}
	}
}
