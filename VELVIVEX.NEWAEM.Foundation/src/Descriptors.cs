using System;

namespace VELVIVEX.NEWAEM.Foundation
{
    /// <summary>
    /// Anything the Event Manager lists by name: sources, sinks, events and actions.
    /// </summary>
    [Serializable]
    public abstract class AbstractDescriptor
    {
        public abstract string Name
        {
            get;
        }
    }

    /// <summary>
    /// An event a source can fire. The subclass names it through GetName; the event the source
    /// raises for it carries the same name.
    /// </summary>
    [Serializable]
    public abstract class EventDescriptor : AbstractDescriptor
    {
        private string SourceName_;

        public string SourceName
        {
            get { return SourceName_; }
        }

        public override string Name
        {
            get { return GetName(); }
        }

        protected EventDescriptor(string sourceName)
        {
            SourceName_ = sourceName;
        }

        protected abstract string GetName();

        /// <summary>
        /// The source and event names joined, used as the event's key.
        /// </summary>
        public override string ToString()
        {
            return SourceName_ + "." + Name;
        }
    }

    /// <summary>
    /// An action of a sink, e.g. sink "Log" with action "Write".
    /// </summary>
    [Serializable]
    public class ActionDescriptor : AbstractDescriptor
    {
        private string SinkName_;
        private string Name_;

        public string SinkName
        {
            get { return SinkName_; }
        }

        public override string Name
        {
            get { return Name_; }
        }

        public ActionDescriptor(string sinkName, string actionName)
        {
            SinkName_ = sinkName;
            Name_ = actionName;
        }

        /// <summary>
        /// The sink and action names joined, used as the action's key.
        /// </summary>
        public override string ToString()
        {
            return SinkName_ + "." + Name_;
        }
    }

    [Serializable]
    public class SinkDescriptor : AbstractDescriptor
    {
        private string Name_;

        public override string Name
        {
            get { return Name_; }
        }

        public SinkDescriptor(string name)
        {
            Name_ = name;
        }
    }

    /// <summary>
    /// A source plug-in as the Event Manager lists it. The source keeps the state changer its
    /// constructor hands out and calls it when it becomes usable or not.
    /// </summary>
    [Serializable]
    public class SourceDescriptor : AbstractDescriptor
    {
        public delegate void SourceStateChanger(bool enabled);

        private string Name_;
        private bool Enabled_;
        private bool ClientCanDisable_;

        public override string Name
        {
            get { return Name_; }
        }

        public bool Enabled
        {
            get { return Enabled_; }
        }

        /// <summary>
        /// Whether a client may switch the source off (ISource.Enabled).
        /// </summary>
        public bool ClientCanDisable
        {
            get { return ClientCanDisable_; }
        }

        public SourceDescriptor(string name, bool enabled, bool clientCanDisable, out SourceStateChanger stateChanger)
        {
            Name_ = name;
            Enabled_ = enabled;
            ClientCanDisable_ = clientCanDisable;
            stateChanger = SetEnabled;
        }

        private void SetEnabled(bool enabled)
        {
            Enabled_ = enabled;
        }
    }

    /// <summary>
    /// Binds an event of a source to an action of a sink. Two bindings are equal when the four
    /// names are; a default value has null names and binds nothing.
    /// </summary>
    [Serializable]
    public struct BindingDescriptor : IEquatable<BindingDescriptor>
    {
        private string SinkName_;
        private string ActionName_;
        private string SourceName_;
        private string EventName_;
        private bool Enabled_;

        public string SinkName { get { return SinkName_; } }
        public string ActionName { get { return ActionName_; } }
        public string SourceName { get { return SourceName_; } }
        public string EventName { get { return EventName_; } }
        public bool Enabled { get { return Enabled_; } }

        public BindingDescriptor(string sinkName, string actionName, string sourceName, string eventName, bool enabled)
        {
            SinkName_ = sinkName;
            ActionName_ = actionName;
            SourceName_ = sourceName;
            EventName_ = eventName;
            Enabled_ = enabled;
        }

        public BindingDescriptor(ActionDescriptor actionDescriptor, EventDescriptor eventDescriptor, bool enabled)
            : this(actionDescriptor.SinkName, actionDescriptor.Name, eventDescriptor.SourceName, eventDescriptor.Name, enabled)
        {
        }

        public BindingDescriptor(BindingDescriptor bindingDescriptor)
            : this(bindingDescriptor.SinkName_, bindingDescriptor.ActionName_, bindingDescriptor.SourceName_, bindingDescriptor.EventName_, bindingDescriptor.Enabled_)
        {
        }

        public bool Equals(BindingDescriptor other)
        {
            return SinkName_ == other.SinkName_ && ActionName_ == other.ActionName_
                && SourceName_ == other.SourceName_ && EventName_ == other.EventName_;
        }

        public override bool Equals(object obj)
        {
            return obj is BindingDescriptor && Equals((BindingDescriptor)obj);
        }

        public override int GetHashCode()
        {
            int hash = 17;
            foreach (string name in new string[] { SinkName_, ActionName_, SourceName_, EventName_ })
                hash = hash * 31 + (name == null ? 0 : name.GetHashCode());
            return hash;
        }
    }
}
