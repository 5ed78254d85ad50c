/*
 * ComboBox subclass whose constructor adds nothing to the base behaviour.
 */
using System.Windows.Forms;

namespace WhizzEdit.Controls
{
	class ComboBoxEx : ComboBox
	{
		public ComboBoxEx()
		{
		}
	}
}
