using System;
using System.Runtime.Serialization;

namespace VELVIVEX.NEWAEM.Foundation
{
    /// <summary>
    /// A failed event-framework request; serializable so the server's refusals reach the client.
    /// </summary>
    [Serializable]
    public class GALRILORException : Exception
    {
        public GALRILORException(string message)
            : base(message)
        {
        }

        protected GALRILORException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
