/*
 * Internal contract for a wizard page: it exposes a name, its Control and a settable parent,
 * registers help text with a status strip label, and receives calibration load and unload,
 * refresh, and before and after deactivation and activation hooks.
 */
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    interface IWizardUserControl
    {
        string WizardName { get; }
        Control UIControl { get; }
        IWizardUserControlParent UIParent { get; set; }

        void RegisterHelpText(StatusStripHelpLabel extender);
        void UnregisterHelpText(StatusStripHelpLabel extender);

        void RefreshNonDataBindingUI();
        void RefreshDatabaseRelatedUI();

        void LoadCalibration();
        void UnloadCalibration();
        void RefreshLiveData();

        void DoBeforeDisactive();
        void DoAfterDisactive();
        void DoBeforeActive();
        void DoAfterActive();
    }
}
