/*
 * Hosts the wizard UI in a tool-window form that also acts as the control observer.
 * Channel-modified notifications go to the single channel observer set last. GetELWindow returns
 * the regular window pointer or, failing that, the layout window. ManuallyCreateHandle lets a
 * caller create the window handle before the form is shown.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GALRILOR.InfinityTuner.Wizard.UI;

namespace GALRILOR.InfinityTuner
{
    public unsafe partial class WizardContainer : Form, IELControlObserver, IWizardContainer
    {
        private IChannelObserver _channelObserver;
        private ELWindowBase* _elWindow;
        private ELLayoutWindowBase* _elLayoutWindow;
        private ELControlBase* _elControl;

        public WizardContainer()
        {
            InitializeComponent();
            _channelObserver = null;
        }

        #region IELControl

        /// <summary>
        /// Returns the regular window when it is set, otherwise the layout window cast to the same
        /// type, so the result is null only when both are null.
        /// </summary>
        public ELWindow* GetELWindow()
        {
            if (_elWindow != null)
                return (ELWindow*)_elWindow;
            return (ELWindow*)_elLayoutWindow;
        }

        public virtual void ELControlRender()
        {
        }

        /// <summary>
        /// A notification that arrives before any observer is set, or after it is set to null, is
        /// dropped.
        /// </summary>
        public virtual void ELControlChannelModified(string channelName)
        {
            if (_channelObserver != null)
                _channelObserver.ChannelModified(channelName);
        }

        /// <summary>
        /// Replaces any earlier observer, so only one receives channel notifications.
        /// </summary>
        public virtual void SetChannelObserver(IChannelObserver channelObserver)
        {
            _channelObserver = channelObserver;
        }

        public virtual void Observe(string[] channelNames)
        {
            if (channelNames != null)
                RegisterChannels(channelNames);
        }

        public virtual void Unobserve()
        {
            UnregisterChannels();
        }

        public virtual void SetSavableInLayout([MarshalAs(UnmanagedType.U1)] bool savable)
        {
            _elWindow->m_bSavable = savable;
        }

        #endregion

        #region OnVisibleChanged

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            System.Diagnostics.Debug.WriteLine("OnVisibleChanged");
            System.Diagnostics.Debug.WriteLine(Visible);
        }

        #endregion

        /// <summary>
        /// Creates the window handle without showing the form, so code that needs a handle can run
        /// while the form stays hidden.
        /// </summary>
        public void ManuallyCreateHandle()
        {
            CreateHandle();
        }

        #region Visual Studio generated

        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "WizardContainer";
			this.ShowInTaskbar = false;
			this.Text = "WizardContainer";
			this.ResumeLayout(false);
        }
        #endregion
    }
}
