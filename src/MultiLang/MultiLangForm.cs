namespace WhizzEdit.MultiLang
{
	public class MultiLangForm : System.Windows.Forms.Form
	{
		internal bool[] languages = new bool[8];
		public MultiLangForm(WhizzEdit.Components.Panels.TreeViewPanel panel) { }
	}
}
