/*
 * Parent whose read-write flag records whether its form may close.
 */
namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public interface IWizardUserControlParent
    {
        bool CanCloseThisForm { get; set; }
    }
}
