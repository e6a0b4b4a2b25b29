using System;
using System.Collections.Generic;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.Server.Shared
{
    /// <summary>
    /// Raised by a source when it becomes usable or not.
    /// </summary>
    public delegate void StateChanged(SourceDescriptor sourceDescriptor, bool enabled);

    /// <summary>
    /// A source plug-in as the event-manager server drives it: the server sets OnEventFired, calls
    /// Start, then StartFiringEvent for each event to watch. The source raises a BaseGALRILOREvent
    /// named as the event's descriptor, with itself as sender.
    /// </summary>
    public interface ISource
    {
        /// <summary>
        /// False when the source already fires an event of that name.
        /// </summary>
        bool StartFiringEvent(EventDescriptor eventDescriptor);
        void StopFiringEvent(EventDescriptor eventDescriptor);

        /// <summary>
        /// Builds a descriptor from the source's own text form of an event.
        /// </summary>
        EventDescriptor CreateEvent(string eventDescription);
        List<EventDescriptor> GetEvents();

        void Start();
        void Stop();

        SourceDescriptor.SourceStateChanger SourceStateChanger
        {
            get;
        }

        EventHandler<BaseGALRILOREvent> OnEventFired
        {
            set;
        }

        StateChanged OnStateChanged
        {
            set;
        }

        SourceDescriptor Descriptor
        {
            get;
        }

        /// <summary>
        /// Switches the source on or off from a client.
        /// </summary>
        bool Enabled
        {
            set;
        }
    }
}
