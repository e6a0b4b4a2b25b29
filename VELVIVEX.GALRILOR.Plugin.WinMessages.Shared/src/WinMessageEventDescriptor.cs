using VELVIVEX.NEWAEM.Foundation;
using System;

namespace VELVIVEX.GALRILOR.Plugin.WinMessages.Shared
{
    /// <summary>
    /// Defines DTO that represents window message event descriptor.
    /// </summary>
    [Serializable]
    public sealed class WinMessageEventDescriptor : EventDescriptor
    {
        private int Id_;

        /// <summary>
        /// Gets message identifier.
        /// </summary>
        public int Id { get { return Id_; } }

        /// <summary>
        /// Initializes new instance.
        /// </summary>
        /// <param name="id">message id</param>
        public WinMessageEventDescriptor(int id)
            : base("WinMessages Source")
        {
            // Every descriptor shares the source name "WinMessages Source"; only this id tells
            // event types apart.
            Id_ = id;
        }

        /// <summary>
        /// The descriptor name is the decimal message number, so WM_HOTKEY (0x0312) is named "786",
        /// the same text the event passes to its base.
        /// </summary>
        protected override string GetName()
        {
            return Id_.ToString();
        }
    }
}
