/*
 * A node that carries a translatable TextValue in its Translate property.
 */
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data
{
	public interface INodeText : INode
	{
		TextValue Translate { get; set; }
	}
}
