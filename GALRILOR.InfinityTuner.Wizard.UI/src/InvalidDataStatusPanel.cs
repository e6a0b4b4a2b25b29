/*
 * Shows a status strip and message saying whether the current model holds invalid data: red with a
 * prompt to choose settings and click Save when it does, lime with a confirmation when it doesn't.
 * The HasInvalidData setter does all the updating, and the constructor puts the control into the
 * valid state.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public partial class InvalidDataStatusPanel : UserControl
    {
        #region Constructor

        public InvalidDataStatusPanel()
        {
            InitializeComponent();

            // The field is first set to the opposite value so that the setter's equality guard
            // can't skip the assignment below. The valid text and lime color therefore replace the
            // designer's red, invalid-state defaults.
            _hasInvalidData = true;
            HasInvalidData = false;
        }

        #endregion

        #region Properties

        private bool _hasInvalidData;

        public bool HasInvalidData
        {
            get { return _hasInvalidData; }
            set
            {
                // Repeated assignments of the same value do nothing, so the label and color are
                // only rewritten on a real change.
                if (_hasInvalidData == value)
                    return;

                _hasInvalidData = value;

                if (_hasInvalidData)
                {
                    label_hasInvalidData.Text = "It has been detected that current model contains invalid data.\r\nPlease choose the desired settings and click \"Save\" to commit the change to model.";
                    panel_status.BackColor = Color.Red;
                }
                else
                {
                    label_hasInvalidData.Text = "The data in current model is valid for this wizard.";
                    panel_status.BackColor = Color.Lime;
                }
            }
        }

        #endregion
    }
}
