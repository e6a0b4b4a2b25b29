using System.Drawing;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// A small tool window with a progress bar and one line of status text, shown while the wizard
    /// works. The title is the form's Text; callers drive progressBar1 directly.
    /// </summary>
    public class StatusBarForm : Form
    {
        public ProgressBar progressBar1;
        private Label _label;

        public StatusBarForm()
        {
            progressBar1 = new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Top, Height = 23 };
            _label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Visible = false };
            Controls.Add(_label);
            Controls.Add(progressBar1);
            Padding = new Padding(9);
            ClientSize = new Size(320, 70);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Sets the status line and whether it shows; the text is painted at once, since callers
        /// often keep the UI thread busy afterwards.
        /// </summary>
        public void SetLabelText(string text, bool show)
        {
            _label.Text = text;
            _label.Visible = show;
            _label.Refresh();
        }
    }
}
