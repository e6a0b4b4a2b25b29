using System;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.Plugin.DPPE.Shared
{
    /// <summary>
    /// Describes a DPPE event
    /// </summary>
    [Serializable]
    public sealed class DPPEEventDescriptor : EventDescriptor
    {
        /// <summary>
        /// Initializes a new instance of the DPPEEventDescriptor class.
        /// </summary>
        public DPPEEventDescriptor() : base("DPPE Source")
        {
        }

        /// <summary>
        /// Gets the name of a dppe event
        /// </summary>
        /// <returns>The name of a dppe event</returns>
        protected override string GetName() => "DPPE Event";
    }

    public sealed partial class DPPEEvent : BaseGALRILOREvent
    {
        /// <summary>
        /// Carries the raw message parameter pointer as received; this class never reads through
        /// it, so its meaning depends on the message identified by MessageId.
        /// </summary>
        public IntPtr LParam => LParam_;

        public int MessageId => MessageId_;

        /// <summary>
        /// Every instance reports the same event name, "DPPE Event", to the base class.
        /// </summary>
        public DPPEEvent(int msgId, IntPtr lParam) : base("DPPE Event")
        {
            MessageId_ = msgId;
            LParam_ = lParam;
        }
    }
}
