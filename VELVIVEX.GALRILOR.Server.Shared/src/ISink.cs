using System.Collections.Generic;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.Server.Shared
{
    /// <summary>
    /// A sink plug-in as the event-manager server drives it: it lists its actions, and the server
    /// runs one for each enabled binding of an event that fired.
    /// </summary>
    public interface ISink
    {
        SinkDescriptor Descriptor
        {
            get;
        }

        List<ActionDescriptor> GetActions();

        void Start();
        void Stop();

        /// <summary>
        /// Runs the action for the event; called on the server's dispatch thread.
        /// </summary>
        void PerformAction(ActionDescriptor actionDescriptor, BaseGALRILOREvent firedEvent);
    }
}
