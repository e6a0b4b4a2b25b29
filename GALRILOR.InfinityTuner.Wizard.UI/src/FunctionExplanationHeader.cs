using System.Drawing;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// The header at the top of the older pages: a bold title line over a wrapped explanation.
    /// </summary>
    public class FunctionExplanationHeader : UserControl
    {
        private readonly Label _title = new Label();
        private readonly Label _content = new Label();

        public FunctionExplanationHeader()
        {
            _title.Dock = DockStyle.Top;
            _title.AutoSize = true;
            _title.Font = new Font(Font, FontStyle.Bold);
            _content.Dock = DockStyle.Fill;
            Controls.Add(_content);
            // The title is added last, so it docks first and takes the top strip, and the Fill
            // content gets what remains. Adding it before the content would let the content cover
            // it.
            Controls.Add(_title);
        }

        public string Title
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }

        public string Content
        {
            get { return _content.Text; }
            set { _content.Text = value; }
        }

        public bool TitleVisible
        {
            get { return _title.Visible; }
            set { _title.Visible = value; }
        }
    }
}
