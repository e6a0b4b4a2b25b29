namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public enum WizardStates
    {
        /// <summary>
        /// The wizard's operating mode: normal, upgrade or import.
        /// </summary>
        Normal,
        Upgrade,
        Import
    }
}
