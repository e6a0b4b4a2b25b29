/*
 * A progress bar whose native window is created with one extra style bit ORed into the base
 * creation parameters.
 */
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public class VerticalProgressBar : ProgressBar
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style |= 0x04;
                return cp;
            }
        }

    }
}
