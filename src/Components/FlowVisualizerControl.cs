using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WhizzEdit.Components
{
	/// <summary>
	/// Draws an arrow from every input to every output, between each control's vertical middle.
	/// </summary>
	public class FlowVisualizerControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		Control[] inputs;
		Control[] outputs;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		public Control[] Inputs
		{
			get { return inputs; }
			set {
				inputs = value;
				Invalidate();
			}
		}

		public Control[] Outputs
		{
			get { return outputs; }
			set {
				outputs = value;
				Invalidate();
			}
		}

		public FlowVisualizerControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Maps the control's mid-left point into this control's client coordinates, since it can
		/// sit in another container.
		/// </summary>
		int Control2VisIO(Control c)
		{
			return PointToClient(c.PointToScreen(new Point(0, c.Height / 2))).Y;
		}

		Point[] Connect(Control input, Control output)
		{
			Point pi = new Point(1, Control2VisIO(input));
			Point po = new Point(Size.Width - 2, Control2VisIO(output));
 
			int w = po.X - pi.X;
			int h = po.Y - pi.Y;

			// When the rise exceeds the run, both ends move toward each other by h2 in all, worked
			// out from ch, the excess capped at a quarter of the combined heights. For example, w
			// 100, h 300, heights 20 and 20: ch = 10, h2 = 10*300/110 = 27. The start moves down
			// 13 and the end moves up 14.
			int th = Math.Abs(h) - Math.Abs(w);
			if (th < 0) th = 0;
			
			if(th > 0)
			{
				int ichs = (input.Height + output.Height) / 4;
				int ch = Math.Min(th, ichs);
			
				int w2 = w + ch;
				int h2 = ch * h / w2;

				pi.Offset(0, h2 / 2);
				po.Offset(0, h2 / 2 - h2);
			}

			return new Point[] { pi, po };
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// Nothing is drawn until both arrays are set.
			if (inputs == null || outputs == null)
				return;

			Pen pen = new Pen(SystemColors.ActiveBorder);
			System.Drawing.Drawing2D.AdjustableArrowCap cap = new System.Drawing.Drawing2D.AdjustableArrowCap(3, 3, true);
			pen.CustomEndCap = cap;

			foreach (Control ci in inputs)
				foreach (Control co in outputs)
					e.Graphics.DrawLines(pen, Connect(ci, co));
			pen.Dispose();
			cap.Dispose();
		}
	}
}
