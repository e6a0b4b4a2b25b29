using System;
using VELVIVEX.GALRILOR.Plugin.REG.Shared;

namespace VELVIVEX.GALRILOR.Plugin.Source.Kit.Server.REG
{
    // A delegate type for hooking up change notifications.
    public delegate void REGActionHandler(string actionName);

    /// <summary>
    /// This is a value type, so the list indexer returns copies. Fields must be set before the
    /// struct is added to the list.
    /// </summary>
    public struct RegistryEvent
    {
        /// <summary>
        /// Named auto-reset event that the registry signals when the key changes.
        /// </summary>
        public IntPtr EventHandle;
        /// <summary>
        /// Expected to be "HKLM" or "HKCU". Any other value is treated as HKLM.
        /// </summary>
        public string Rootkey;
        /// <summary>
        /// Used as the event name (with backslashes replaced by dots) and as the handler key.
        /// </summary>
        public string Subkey;
    };

    /// <summary>
    /// IREGManagerSettings
    /// </summary>
    public interface IREGManagerSettings
    {
        /// <summary>
        /// RegisterREGAction
        /// </summary>
        /// <param name="eventDescriptor"></param>
        /// <param name="actionHandle"></param>
        void RegisterREGAction(REGEventDescriptor eventDescriptor, REGActionHandler actionHandle);

        /// <summary>
        ///  UnRegisterREGAction
        /// </summary>
        /// <param name="actionName"></param>
        void UnRegisterREGAction(string actionName);

        /// <summary>
        /// FireAction
        /// </summary>
        /// <param name="actionName"></param>
        void FireAction(string actionName);

        /// <summary>
        /// Clear
        /// </summary>
        void Clear();
    }
}
