using System;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// A label that folds and unfolds the rows below it on click. The rows bind their Visible to
    /// Expanded or VisibleAndExpanded, which the ...Changed events below notify.
    /// </summary>
    public class ExpanderLabel : Label
    {
        private bool _expanded;
        private bool _ownVisible = true;

        public ExpanderLabel()
        {
            Cursor = Cursors.Hand;
        }

        public string TextExpanded { get; set; }

        public string TextFolded { get; set; }

        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (_expanded == value) { return; }
                _expanded = value;
                RefreshText();
                OnChanged(ExpandedChanged);
                OnChanged(VisibleAndExpandedChanged);
            }
        }

        /// <summary>
        /// Uses the label's own Visible setting, not the parents', so a page that is not shown yet
        /// does not fold its rows.
        /// </summary>
        public bool VisibleAndExpanded
        {
            get { return _ownVisible && _expanded; }
        }

        public event EventHandler ExpandedChanged;
        public event EventHandler VisibleAndExpandedChanged;

        public void RefreshText()
        {
            var text = _expanded ? TextExpanded : TextFolded;
            if (text != null) { Text = text; }
        }

        protected override void OnClick(EventArgs e)
        {
            Expanded = !Expanded;
            base.OnClick(e);
        }

        protected override void SetVisibleCore(bool value)
        {
            bool changed = _ownVisible != value;
            _ownVisible = value;
            base.SetVisibleCore(value);
            if (changed) { OnChanged(VisibleAndExpandedChanged); }
        }

        private void OnChanged(EventHandler handler)
        {
            if (handler != null) { handler(this, EventArgs.Empty); }
        }
    }
}
