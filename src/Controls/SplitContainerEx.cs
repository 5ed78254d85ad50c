/*
 * A split container that keeps its own copies of the splitter distance and the first panel's
 * minimum size, and pushes them to the base control only while the first panel is shown.
 * Collapsing sets both base values to zero, and expanding restores the stored copies. A
 * double-click toggles the collapsed state. A user drag records the new distance and expands the
 * panel. A resize moves the splitter so the second panel keeps its minimum size.
 */
using System.Windows.Forms;

namespace WhizzEdit.Controls
{
	class SplitContainerEx : SplitContainer
	{
		/// <summary>
		/// These are the values wanted while the first panel is shown; the base control holds the
		/// live ones, which are zero while collapsed.
		/// </summary>
		bool panel_1_collapsed = false;
		int panel_1_min_size = 25;
		int splitter_distance = 50;

		public SplitContainerEx()
		{
			SplitterMoved += new SplitterEventHandler(SplitContainerEx_SplitterMoved);
		}

		/// <summary>
		/// Zero is the distance that collapsing sets, so returning here keeps the stored distance
		/// and the collapsed state. Any other distance is the user's drag: it becomes the stored
		/// distance and expands the panel.
		/// </summary>
		void SplitContainerEx_SplitterMoved(object sender, SplitterEventArgs e)
		{
			if (base.SplitterDistance == 0)
				return;

			if(SplitterDistance != base.SplitterDistance)
				SplitterDistance = base.SplitterDistance;
			
			Panel1Collapsed = false;
		}

		public int Panel1MinSize
		{
			get { return panel_1_min_size; }
			set
			{
				if (panel_1_min_size == value)
					return;
				panel_1_min_size = value;
				OnPanel1MinSizeChanged();
			}
		}

		public int SplitterDistance
		{
			get { return splitter_distance; }
			set
			{
				if (splitter_distance == value)
					return;
				splitter_distance = value;
				OnSplitterDistanceChanged();
			}
		}

		public bool Panel1Collapsed
		{
			get { return panel_1_collapsed; }
			set
			{
				if (panel_1_collapsed == value)
					return;
				panel_1_collapsed = value;
				OnPanel1CollapsedChanged();
			}
		}

		/// <summary>
		/// While collapsed, only the stored value changes; expanding applies it later.
		/// </summary>
		protected virtual void OnPanel1MinSizeChanged()
		{
			if(!Panel1Collapsed && base.Panel1MinSize != Panel1MinSize)
				base.Panel1MinSize = Panel1MinSize;
		}

		protected virtual void OnSplitterDistanceChanged()
		{
			if (!Panel1Collapsed && base.SplitterDistance != SplitterDistance)
				base.SplitterDistance = SplitterDistance;
		}

		/// <summary>
		/// Expanding restores the distance before the minimum size, so the base control gets back
		/// the stored layout.
		/// </summary>
		protected virtual void OnPanel1CollapsedChanged()
		{
			if (Panel1Collapsed) {
				base.Panel1MinSize = 0;
				base.SplitterDistance = 0;
			} else {
				base.SplitterDistance = SplitterDistance;
				base.Panel1MinSize = Panel1MinSize;
			}
		}

		protected override void OnDoubleClick(System.EventArgs e)
		{
			base.OnDoubleClick(e);

			Panel1Collapsed = !Panel1Collapsed;
		}

		/// <summary>
		/// For example, vertical, width 200, distance 180, splitter width 4 and second minimum 25
		/// give a second panel of 16; the distance drops by 9 to 171, then is raised to the base
		/// first minimum if below it.
		/// </summary>
		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);

			if(Width == 0 || Height == 0)
				return;

			int sd = base.SplitterDistance;
			int panel_2_size = this.Panel2MinSize;
			switch(Orientation)
			{
				case Orientation.Horizontal:
					panel_2_size = Height - base.SplitterDistance - SplitterWidth;
					break;
				case Orientation.Vertical:
					panel_2_size = Width - base.SplitterDistance - SplitterWidth;
					break;
			}

			if (panel_2_size < Panel2MinSize)
				sd -= Panel2MinSize - panel_2_size;

			if (sd < base.Panel1MinSize)
				sd = base.Panel1MinSize;

			base.SplitterDistance = sd;
		}
	}
}
