/*
 * Calibration load and unload, plus refresh of UI outside data binding.
 */
using GALRILOR.InfinityTuner.Wizard;
namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public interface IPredefinedControl
    {
        void RefreshNonDataBindingUI();
        void LoadCalibration();
        void UnloadCalibration();
    }
}
