namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// The wizard core's own message texts.
    /// </summary>
    internal static class Resources
    {
        internal const string MessageBoxTextCannotReadFromECUFMT = "Cannot read the harness pin names from the ECU.";
    }
}
