/*
 * A status strip that takes its renderer from ToolStripManager.
 */
using System.Windows.Forms;

namespace WhizzEdit.Controls
{
	class WhizzStatusStrip : StatusStrip
	{
		public WhizzStatusStrip()
		{
			this.RenderMode = ToolStripRenderMode.ManagerRenderMode;
		}
	}
}
