using System;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// IWizardForm for the tool forms that only show data: LoadData fills the form before it shows
    /// and again when a calibration loads; a user close only hides it, as with the other forms.
    /// </summary>
    public class WizardFormBase : Form, IWizardForm
    {
        public event EventHandler ShowFormFinished;
        public event EventHandler HideFormFinished;

        /// <summary>
        /// Returns false when there is nothing to show, which keeps the form hidden.
        /// </summary>
        protected virtual bool LoadData()
        {
            return true;
        }

        public bool BringToFrontIfVisible()
        {
            if (!this.Visible)
            {
                return false;
            }
            Activate();
            this.Focus();
            return true;
        }

        public bool ShowForm()
        {
            if (!LoadData())
            {
                return false;
            }
            Show();
            Activate();
            Raise(ShowFormFinished);
            return true;
        }

        public virtual void HideForm()
        {
            Hide();
            Raise(HideFormFinished);
        }

        public virtual void HandleLiveDataRefreshed(object sender, EventArgs e)
        {
        }

        public virtual void HandleELModelDisonnected(object sender, EventArgs e)
        {
        }

        public virtual void HandleCalibrationLoaded(object sender, EventArgs e)
        {
            ThreadSafeUtility.DoActionInUIThread(this, () => LoadData());
        }

        public virtual void HandleDiagnosticsCalibrationLoaded(object sender, EventArgs e)
        {
        }

        public virtual void HandleUnitsChanged(object sender, EventArgs e)
        {
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // closing by the user only hides the form so it can be shown again
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                HideForm();
            }
            base.OnFormClosing(e);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }
    }
}
