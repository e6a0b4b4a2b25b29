namespace GALRILOR.Plugin.HotKeys.Shared
{
    /// <summary>
    /// Indicates the system write a WAAlert error message when a hotkey is pressed to close 
    /// file participating in event management with suppress set to True.    Setting this value
    /// to false will disable these error messages and they will begin to show again.
    /// </summary>
    public interface IHotkeySource
    {
        /// <summary>
        /// Set to true to mute the error message raised when a shortcut closes a suppressed file;
        /// false shows it again.
        /// </summary>
        bool SilentlyDisabled
        {
            get;
            set;
        }

    }
}
