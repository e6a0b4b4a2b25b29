/*
 * Adds keyboard stepping to a TrackBar: the main-keyboard minus and plus keys move it down or up
 * by SmallChange, or by LargeChange while Ctrl is held.
 */
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
	public static class Extensions
	{
		public static void SetupToUsePlusMinusKey(this TrackBar trackbar)
		{
			trackbar.KeyDown += (o, e) =>
			{
				if (e.KeyCode == Keys.OemMinus)
				{
					int smallChange = e.Control ? trackbar.LargeChange : trackbar.SmallChange;
					// A step that would pass Minimum is skipped rather than clamped, and the key
					// stays unhandled: Value 3, step 5, Minimum 0 leaves Value at 3.
					if (trackbar.Value - smallChange >= trackbar.Minimum)
					{
						trackbar.Value -= smallChange;
						e.Handled = true;
					}
				}
				else if (e.KeyCode == Keys.Oemplus)
				{
					int smallChange = e.Control ? trackbar.LargeChange : trackbar.SmallChange;
					if (trackbar.Value + smallChange <= trackbar.Maximum)
					{
						trackbar.Value += smallChange;
						e.Handled = true;
					}
				}
			};
		}
	}
}
