using System;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.Plugin.DPPE.Shared
{
    /// <summary>
    /// This is the definition of a Event message bus event so it can be communicated to
    /// different instances of GALRILOR and other software
    /// this event can be sent between instances of GALRILOR using the ESB so EventBusModules can send them, GALRILOR itself, etc
    /// </summary>
    public sealed class DPPEEvent : BaseGALRILOREvent
    {
        private readonly int messageId;
        /// <summary>
        /// Held as a raw IntPtr, so it is only meaningful inside the process that produced it.
        /// </summary>
        private readonly IntPtr lParam;

        public int MessageId { get => messageId; }
        public IntPtr LParam { get => lParam; }

        public DPPEEvent(int msgId, IntPtr lParam) : base("DPPE Event")
        {
            messageId = msgId;
            this.lParam = lParam;
        }
    }

    [Serializable]
    public sealed class DPPEEventDescriptor : EventDescriptor
    {
        /// <summary>
        /// The source name differs from the event name returned by GetName.
        /// </summary>
        public DPPEEventDescriptor() : base("DPPE Source")
        {
        }

        protected override string GetName()
        {
            // Must stay equal to the name passed to the DPPEEvent base constructor, since the
            // descriptor and the event are matched by this shared string.
            return "DPPE Event";
        }
    }
}
