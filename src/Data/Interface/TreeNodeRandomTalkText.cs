/*
 * A dialog text node type that adds nothing to TreeNodeDialogText.
 */
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Interface
{
    public class TreeNodeRandomTalkText : TreeNodeDialogText
    {
        public TreeNodeRandomTalkText(Node node) : base(node) { }
    }
}
