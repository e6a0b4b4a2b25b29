/*
 * Gathers Win32 message ids, the WParam codes used with WM_POWERBROADCAST and WM_DEVICECHANGE, and
 * two private codes into one int-backed enum, so a message's Id or WParam can be compared against
 * named values.
 */
namespace VELVIVEX.GALRILOR.Plugin.WinMessages.Shared
{
    public class WinMsgConstants
    {
        /// <summary> Enumeration winmessages Id's </summary>
        public enum WinMsgId : int
        {
            WM_DESTROY = 0x0002,
            WM_DISPLAYCHANGE = 0x007E,
            WM_SYSCOMMAND = 0x0112,
            WM_HOTKEY = 0x0312,
            WM_QUERYENDSESSION = 0x0011,
            WM_POWERBROADCAST = 0x0218,
            WM_DEVICECHANGE = 0x219,
            WM_WDST_MSG_DISCONNECTED = 0x1405,

            // WM_POWERBROADCAST message id's
            //WParam values
            PBT_APMQUERYSUSPEND = 0x0000,
            /// <summary>
            /// Same value as WM_DESTROY (0x0002), so read it only against a WM_POWERBROADCAST
            /// WParam, never a message Id.
            /// </summary>
            PBT_APMQUERYSUSPENDFAILED = 0x0002,
            PBT_APMRESUMEAUTOMATIC = 0x0012,
            PBT_APMRESUMECRITICAL = 0x0006,
            PBT_APMRESUMESUSPEND = 0x0007,
            PBT_APMSUSPEND = 0x0004,
            PBT_APMBATTERYLOW = 0x0009,
            PBT_APMPOWERSTATUSCHANGE = 0x000A,

            // WM_DEVICECHANGE message values
            //WParam values
            DBT_DEVICEARRIVAL = 0x8000,
            DBT_DEVICEREMOVECOMPLETE = 0x8004,
            /// <summary>
            /// Equals PBT_APMRESUMESUSPEND (7); its meaning depends on which message's WParam is
            /// read.
            /// </summary>
            DBT_DEVNODES_CHANGED = 0x0007,

            //Private message values
            PRIRETIA_MESSAGECODE_DAL_ACTION_SMARTSAVE_END = 17,
            PRIRETIA_MESSAGECODE_DAL_ACTION_ACESHOWTHERMALWARNING = 19,
        }
    }
}
