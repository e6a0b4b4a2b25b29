// Stand-in for the event-manager server, which is not in the tree: it drives the source plug-ins as
// ISource, keeps the events they fire and the bindings of those events to sink actions, serves both
// to clients as IEventManager, and runs the bound actions when a source fires.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting.Messaging;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.GALRILOR.Server.Shared;

namespace EventHost
{
    public class EventManager : MarshalByRefObject, IEventManager
    {
        readonly object SyncObj_ = new object();
        readonly TextWriter Log_;
        readonly Dictionary<string, ISource> Sources_ = new Dictionary<string, ISource>();
        readonly Dictionary<string, ISink> Sinks_ = new Dictionary<string, ISink>();
        // Keyed by EventDescriptor.ToString(), the source and event names joined.
        readonly Dictionary<string, EventDescriptor> Events_ = new Dictionary<string, EventDescriptor>();
        readonly List<BindingDescriptor> Bindings_ = new List<BindingDescriptor>();
        // Goes up with every change, so a client's watcher can tell whether its data is stale.
        long DataVersion_ = 0;

        public EventManager(TextWriter log)
        {
            Log_ = log;
        }

        // Published for the life of the process.
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #region Plug-ins
        /// <summary>
        /// The source fires into Dispatch from then on; a Start that fails (a Win32 call that does
        /// not exist here) is logged, and the source's signals then come from typed commands.
        /// </summary>
        public void AddSource(ISource source)
        {
            lock (SyncObj_)
                Sources_[source.Descriptor.Name] = source;
            source.OnEventFired = Dispatch;
            try
            {
                source.Start();
            }
            catch (Exception ex)
            {
                Log_.WriteLine(source.Descriptor.Name + ": Start failed (" + ex.GetType().Name + ": " + ex.Message + ")");
            }
        }

        public void AddSink(ISink sink)
        {
            lock (SyncObj_)
                Sinks_[sink.Descriptor.Name] = sink;
            sink.Start();
        }

        public ISource GetSource(string sourceName)
        {
            lock (SyncObj_)
            {
                if (!Sources_.ContainsKey(sourceName))
                    throw new GALRILORException("Unknown source " + sourceName);
                return Sources_[sourceName];
            }
        }

        public void Stop()
        {
            foreach (ISource source in new List<ISource>(Sources_.Values))
            {
                try { source.Stop(); }
                catch (Exception ex) { Log_.WriteLine(source.Descriptor.Name + ": Stop failed (" + ex.Message + ")"); }
            }
            foreach (ISink sink in Sinks_.Values)
                sink.Stop();
        }
        #endregion

        #region Data-change watcher
        /// <summary>
        /// Checks the caller's watcher, which travels in its CallContext; callers without one (the
        /// host's own commands) always pass. False: the caller's data is stale and it may not change it.
        /// </summary>
        bool CheckCaller(bool changesData)
        {
            GALRILORDataChangeWatcher watcher = CallContext.GetData(GALRILORDataChangeWatcher.DATA_CHANGE_WATCHER_KEY) as GALRILORDataChangeWatcher;
            return watcher == null || watcher.Check(DataVersion_, changesData);
        }

        void DataChanged()
        {
            DataVersion_++;
            GALRILORDataChangeWatcher watcher = CallContext.GetData(GALRILORDataChangeWatcher.DATA_CHANGE_WATCHER_KEY) as GALRILORDataChangeWatcher;
            if (watcher != null)
                watcher.Changed(DataVersion_);
        }
        #endregion

        #region IEventManager
        public SourceDescriptor[] GetSources()
        {
            lock (SyncObj_)
            {
                CheckCaller(false);
                List<SourceDescriptor> sources = new List<SourceDescriptor>();
                foreach (ISource source in Sources_.Values)
                    sources.Add(source.Descriptor);
                return sources.ToArray();
            }
        }

        public SinkDescriptor[] GetSinks()
        {
            lock (SyncObj_)
            {
                CheckCaller(false);
                List<SinkDescriptor> sinks = new List<SinkDescriptor>();
                foreach (ISink sink in Sinks_.Values)
                    sinks.Add(sink.Descriptor);
                return sinks.ToArray();
            }
        }

        public EventDescriptor[] GetSourceEvents(SourceDescriptor sourceDescriptor)
        {
            lock (SyncObj_)
            {
                CheckCaller(false);
                return new List<EventDescriptor>(Events_.Values).FindAll(e => e.SourceName == sourceDescriptor.Name).ToArray();
            }
        }

        public ActionDescriptor[] GetSinkActions(SinkDescriptor sinkDescriptor)
        {
            lock (SyncObj_)
            {
                CheckCaller(false);
                return Sinks_[sinkDescriptor.Name].GetActions().ToArray();
            }
        }

        public BindingDescriptor[] GetBoundEvents(ActionDescriptor actionDescriptor)
        {
            lock (SyncObj_)
            {
                CheckCaller(false);
                return Bindings_.FindAll(b => b.SinkName == actionDescriptor.SinkName && b.ActionName == actionDescriptor.Name).ToArray();
            }
        }

        public BindingDescriptor[] GetBoundActions(EventDescriptor eventDescriptor)
        {
            lock (SyncObj_)
            {
                CheckCaller(false);
                return Bindings_.FindAll(b => b.SourceName == eventDescriptor.SourceName && b.EventName == eventDescriptor.Name).ToArray();
            }
        }

        /// <summary>
        /// Where the source's own watch needs a Win32 call that does not exist here, the source
        /// has taken the event before that call fails: the event is kept, and its signal comes from
        /// a typed command.
        /// </summary>
        public void StartFiringEvent(EventDescriptor eventDescriptor, VisibilityLevel visibility)
        {
            lock (SyncObj_)
            {
                if (!CheckCaller(true) || Events_.ContainsKey(eventDescriptor.ToString()))
                    return;
                ISource source = GetSource(eventDescriptor.SourceName);
                try
                {
                    source.StartFiringEvent(eventDescriptor);
                }
                catch (TypeLoadException ex)
                {
                    Log_.WriteLine(eventDescriptor + ": the source's watch is not available here (" + ex.GetType().Name + ": " + ex.Message + ")");
                }
                Events_[eventDescriptor.ToString()] = eventDescriptor;
                DataChanged();
            }
        }

        /// <summary>
        /// The event's bindings go with it.
        /// </summary>
        public void StopFiringEvent(EventDescriptor eventDescriptor)
        {
            lock (SyncObj_)
            {
                if (!CheckCaller(true) || !Events_.Remove(eventDescriptor.ToString()))
                    return;
                ISource source = GetSource(eventDescriptor.SourceName);
                try
                {
                    source.StopFiringEvent(eventDescriptor);
                }
                catch (TypeLoadException ex)
                {
                    Log_.WriteLine(eventDescriptor + ": the source's watch is not available here (" + ex.GetType().Name + ": " + ex.Message + ")");
                }
                Bindings_.RemoveAll(b => b.SourceName == eventDescriptor.SourceName && b.EventName == eventDescriptor.Name);
                DataChanged();
            }
        }

        public void Bind(BindingDescriptor bindingDescriptor)
        {
            lock (SyncObj_)
            {
                if (!CheckCaller(true) || Bindings_.Contains(bindingDescriptor))
                    return;
                if (!new List<EventDescriptor>(Events_.Values).Exists(e => e.SourceName == bindingDescriptor.SourceName && e.Name == bindingDescriptor.EventName))
                    throw new GALRILORException("Unknown event " + bindingDescriptor.SourceName + "." + bindingDescriptor.EventName);
                if (!Sinks_.ContainsKey(bindingDescriptor.SinkName)
                    || !Sinks_[bindingDescriptor.SinkName].GetActions().Exists(a => a.Name == bindingDescriptor.ActionName))
                    throw new GALRILORException("Unknown action " + bindingDescriptor.SinkName + "." + bindingDescriptor.ActionName);
                Bindings_.Add(bindingDescriptor);
                DataChanged();
            }
        }

        public void Unbind(BindingDescriptor bindingDescriptor)
        {
            lock (SyncObj_)
            {
                if (CheckCaller(true) && Bindings_.Remove(bindingDescriptor))
                    DataChanged();
            }
        }
        #endregion

        /// <summary>
        /// A source fired (on its own monitor thread): each enabled action bound to the event runs
        /// on its sink. Failures are logged, never thrown back into the source.
        /// </summary>
        void Dispatch(object sender, BaseGALRILOREvent firedEvent)
        {
            try
            {
                string sourceName = ((ISource)sender).Descriptor.Name;
                List<BindingDescriptor> bindings;
                lock (SyncObj_)
                    bindings = Bindings_.FindAll(b => b.Enabled && b.SourceName == sourceName && b.EventName == firedEvent.Name);
                foreach (BindingDescriptor binding in bindings)
                    Sinks_[binding.SinkName].PerformAction(new ActionDescriptor(binding.SinkName, binding.ActionName), firedEvent);
            }
            catch (Exception ex)
            {
                Log_.WriteLine("Dispatch failed (" + ex.Message + ")");
            }
        }
    }
}
