using VELVIVEX.NEWAEM.Foundation;
using System;


namespace VELVIVEX.GALRILOR.Plugin.WinMessages.Shared
{
    /// <summary>
    /// Defines DTO that represents window massage event.
    /// </summary>
    [Serializable]
    public class WinMessageEvent : BaseGALRILOREvent
    {
        private int Id_;
        /// <summary>
        /// IntPtr is 4 bytes in a 32-bit process and 8 in a 64-bit one, so a serialized event is
        /// tied to the bitness of the process that made it.
        /// </summary>
        private IntPtr WParam_;
        private IntPtr LParam_;

        /// <summary>
        /// Gets message id.
        /// </summary>
        public int Id { get { return Id_; } }
        /// <summary>
        /// Gets WParam.
        /// </summary>        
        public IntPtr WParam { get { return WParam_; } }
        /// <summary>
        /// Gets LParam.
        /// </summary>
        public IntPtr LParam { get { return LParam_; } }

        /// <summary>
        /// Initializes new instance.
        /// </summary>
        /// <param name="id">message id</param>
        /// <param name="wParam">WParam</param>
        /// <param name="lParam">LParam</param>
        public WinMessageEvent(int id, IntPtr wParam, IntPtr lParam)
            : base(id.ToString())
        {
            Id_ = id;
            // WParam and LParam are stored as raw values, and what they mean depends on the
            // message id.
            WParam_ = wParam;
            LParam_ = lParam;
        }
    }
}
