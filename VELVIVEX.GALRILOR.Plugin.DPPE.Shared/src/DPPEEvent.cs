using System;
using System.Linq;
using System.Runtime.InteropServices;

using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.Plugin.DPPE.Shared
{
    public sealed class DPPEEvent : BaseGALRILOREvent
    {
        const int WM_POWERBROADCAST = 0x218;
        #region Properties
        private nint LParam_;
        private nint WParam_;
        private int MessageId_;

        /// <summary>
        /// Only the GUID and length header are declared; any data bytes after it are not read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        internal struct POWERBROADCAST_SETTING
        {
            public Guid PowerSetting;
            public Int32 DataLength;
        }

        public DPPEEventType EventType
        {
            get
            {
                // Casting wParam to int drops the upper half on 64-bit, which is harmless for
                // these small codes.
                return (DPPEEventType)(int)WParam_;
            }
        }
        public nint WParam { get { return WParam_; } }
        public nint LParam { get { return LParam_; } }
        public int MessageId { get { return MessageId_; } }
        private Guid PowerSetting_ = Guid.Empty;

        public Guid PowerSetting
        {
            get
            {
                // The structure is read from lParam only for a power setting change under
                // WM_POWERBROADCAST, since only then does lParam point to a
                // POWERBROADCAST_SETTING. An empty GUID means not yet read, so a setting whose
                // GUID is empty would be read again on each call.
                if (PowerSetting_ == Guid.Empty && MessageId_ == WM_POWERBROADCAST && (int)WParam_ == (int)DPPEEventType.PBT_POWERSETTINGCHANGE)
                {
                    var data = (POWERBROADCAST_SETTING)Marshal.PtrToStructure(LParam_, typeof(POWERBROADCAST_SETTING));
                    PowerSetting_ = data.PowerSetting;
                }
                return PowerSetting_;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Handles data for the DPPE event raised by the DPPE Source
        /// </summary>
        /// <param name="msgId">the internal event id for the event raised from WndProc in Message class</param>
        /// <param name="wParam">the event code for the event raised from WndProc in Message class</param>
        /// <param name="lParam">additional event data raised from WndProc in Message class</param>
        public DPPEEvent(int msgId, nint wParam, nint lParam) : base("")
        {
            MessageId_ = msgId;
            LParam_ = lParam;
            WParam_ = wParam;
            // Power setting changes are named by their GUID. Every other message, whatever its
            // wParam, gets the power status change name, so the event name matches the descriptor
            // names.
            if (MessageId_ == WM_POWERBROADCAST && (int)WParam_ == (int)DPPEEventType.PBT_POWERSETTINGCHANGE)
                Name_ = "DPPE:" + PowerSetting.ToString();
            else
                Name_ = "DPPE:" + Enum.GetName(typeof(DPPEEventType), DPPEEventType.PBT_APMPOWERSTATUSCHANGE);
        }
        #endregion
    }
}
