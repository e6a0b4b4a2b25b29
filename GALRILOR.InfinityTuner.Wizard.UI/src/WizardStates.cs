namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public enum WizardStates
    {
        /// <summary>
        /// The wizard's operating mode: normal, upgrade or import.
        /// </summary>
        Normal,
        Upgrade,
        Import,
        // the host's names for the same states (ELMediator: upgrade, import, back to normal)
        Enable = Normal,
        ProhibitedSelf = Upgrade,
        ProhibitedAll = Import
    }
}
