/*
 * Shows a Save button next to a red warning icon and a message about invalid model data. Clicks on
 * the button are raised again as SaveButtonClicked, and the host switches the warning on or off
 * through HasInvalidData.
 */
namespace GALRILOR.InfinityTuner.Wizard.UI
{
    using System;
    using System.Windows.Forms;
    /// <summary>
    /// 
    /// </summary>
    public partial class SaveButtonPanel : UserControl
    {
        /// <summary>
        /// 
        /// </summary>
        public SaveButtonPanel()
        {
            this.InitializeComponent();
            this.button1.Click += (o, e) =>
                {
                    // Copying the delegate to a local keeps an unsubscribe that happens between
                    // the check and the call from leaving it null. The button, not the panel, is
                    // passed on as sender.
                    EventHandler handler = this.SaveButtonClicked;
                    if (handler != null)
                    {
                        handler(o, e);
                    }
                };
        }

        /// <summary>
        /// 
        /// </summary>
        public event EventHandler SaveButtonClicked;

        // Does data model has invalid configuration?
        private bool _hasInvalidData = true;

        /// <summary>
        /// 
        /// </summary>
        public bool HasInvalidData
        {
            get { return _hasInvalidData; }
            // The icon and the message both follow the flag. Both start visible, which matches the
            // initial value of true.
            set
            {
                _hasInvalidData = value;
                pictureBox1.Visible = HasInvalidData;
                label_hasInvalidData.Visible = HasInvalidData;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool SaveButtonEnabled
        {
            get { return button1.Enabled; }
            set { button1.Enabled = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public Button SaveButton
        {
            get { return button1; }
        }
    }
}
