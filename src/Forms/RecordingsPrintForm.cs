namespace WhizzEdit.Forms
{
	public class RecordingsPrintForm : System.Windows.Forms.Form
	{
		public WhizzEdit.Components.Views.IndexTreeView IndexTreeView;
	}
}
