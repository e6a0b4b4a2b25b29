/*
 * Control bound to one calibration option; WizardPanel.Clear calls Unbind on such children.
 */
using GALRILOR.InfinityTuner.Wizard;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public interface IOptionControl
    {
        void BindToOption(ICalibrationOptionBase option);
        void Unbind();
        ICalibrationOptionBase Option { get; }
    }
}
