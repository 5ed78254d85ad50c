// Stand-in for Microsoft.Reporting.WinForms.ReportViewer, the report viewer control that
// Forms/MapForm.cs hosts; no package registry here serves it. It is a plain empty Control with the
// one member MapForm calls, so the form builds and opens; it renders no report.
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
	public class ReportViewer : Control
	{
		public void RefreshReport()
		{
			Invalidate();
		}
	}
}
