/*
 * Declares what an event manager offers: adding and removing events, binding or unbinding actions
 * to events, enabling or disabling bindings, and queries. Sources own events and sinks own
 * actions, and each query returns descriptors that link the two sides.
 */
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.UI.Shared
{
    public interface IUIEventManager
    {
        void CreateEvent(EventDescriptor eventDescriptor);
        void RemoveEvent(EventDescriptor eventDescriptor);
        void Bind(ActionDescriptor actionDescriptor, EventDescriptor eventDescriptor);
        void Unbind(ActionDescriptor actionDescriptor, EventDescriptor eventDescriptor);

        /// <summary>
        /// Enabling and disabling take a binding descriptor, not an event and action pair.
        /// </summary>
        void EnableBinding(BindingDescriptor bindingDescriptor);
        void DisableBinding(BindingDescriptor bindingDescriptor);

        // Queries
        SourceDescriptor[] GetSources();
        EventDescriptor[] GetSourceEvents(SourceDescriptor sourceDescriptor);

        SinkDescriptor[] GetSinks();
        ActionDescriptor[] GetSinkActions(SinkDescriptor sinkDescriptor);

        /// <summary>
        /// Returns the bindings that link the given action to events; the BySource form narrows
        /// them to one source.
        /// </summary>
        BindingDescriptor[] GetBoundEvents(ActionDescriptor actionDescriptor);
        BindingDescriptor[] GetBoundEventsBySource(ActionDescriptor actionDescriptor, SourceDescriptor sourceDescriptor);

        /// <summary>
        /// The mirror query runs from an event to the bindings of its actions.
        /// </summary>
        BindingDescriptor[] GetBoundActions(EventDescriptor eventDescriptor);
        BindingDescriptor[] GetBoundActionsBySink(EventDescriptor eventDescriptor, SinkDescriptor sinkDescriptor);

        bool AreBound(EventDescriptor eventDescriptor, ActionDescriptor actionDescriptor);

        /// <summary>
        /// Looks up descriptors by name pairs.
        /// </summary>
        EventDescriptor GetEventDescriptor(string sourceName, string eventName);
        ActionDescriptor GetActionDescriptor(string sinkName, string actionName);
    }
}
