namespace VELVIVEX.NEWAEM.Foundation
{
    /// <summary>
    /// Who may see an event a client creates.
    /// </summary>
    public enum VisibilityLevel
    {
        Private,
        Public
    }

    /// <summary>
    /// The event-manager server as clients reach it by remoting. The calls that change data return
    /// nothing, since the Event Manager dialog queues them and replays them on Apply.
    /// </summary>
    public interface IEventManager
    {
        SourceDescriptor[] GetSources();
        SinkDescriptor[] GetSinks();
        EventDescriptor[] GetSourceEvents(SourceDescriptor sourceDescriptor);
        ActionDescriptor[] GetSinkActions(SinkDescriptor sinkDescriptor);
        BindingDescriptor[] GetBoundEvents(ActionDescriptor actionDescriptor);
        BindingDescriptor[] GetBoundActions(EventDescriptor eventDescriptor);

        void StartFiringEvent(EventDescriptor eventDescriptor, VisibilityLevel visibility);
        void StopFiringEvent(EventDescriptor eventDescriptor);
        void Bind(BindingDescriptor bindingDescriptor);
        void Unbind(BindingDescriptor bindingDescriptor);
    }
}
