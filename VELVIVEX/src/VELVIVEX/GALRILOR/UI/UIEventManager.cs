using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.UI
{
    internal sealed class UIEventManager : GALRILOR.UI.Shared.IUIEventManager
    {
        static readonly string GALRILOR_PUBLISH_KEY = "GALRILOR";

        // This real event manager will perform all the work.
        IEventManager RealEventManager_ = null;
        // The proxy event manager is returned to the client.
        IEventManager RequestCacherEventManager_ = null;
        // The above proxy will cache method calls here during a bindings dialog session.
        RequestCacher RequestCacher_ = null;

        #region Data Structures
        Dictionary<string, SinkRecord> Sinks_ = null;
        sealed class SinkRecord
        {
            SinkDescriptor Descriptor_ = null;
            public SinkDescriptor Descriptor { get { return Descriptor_; } }
            Dictionary<string, ActionDescriptor> Actions_ = null;
            public Dictionary<string, ActionDescriptor> Actions { get { return Actions_; } set { Actions_ = value; } }
            public SinkRecord(SinkDescriptor sinkDescriptor)
            {
                Descriptor_ = sinkDescriptor;
            }
        }

        Dictionary<string, SourceRecord> Sources_ = null;
        sealed class SourceRecord
        {
            SourceDescriptor Descriptor_ = null;
            public SourceDescriptor Descriptor { get { return Descriptor_; } }
            Dictionary<string, EventDescriptor> Events_ = null;
            public Dictionary<string, EventDescriptor> Events { get { return Events_; } set { Events_ = value; } }
            public SourceRecord(SourceDescriptor sourceDescriptor)
            {
                Descriptor_ = sourceDescriptor;
            }
        }

        // Data structures related to bindings - note that the shape of these structures is somewhat complex.
        // The reason is to minimize the ammount of overhead when looking up bindings by event or action
        // that is repeatedly performed for many functions in managed recipes.

        // BindingsByActions_ is a map of ActionDescriptors to lists of BindingDescriptors that are bound to
        // all events corresponding to that action.  To further increase speed, the key is the concatenation
        // of the sink name and the action name.
        Dictionary<string, List<BindingDescriptor>> BindingsByActions_ = new Dictionary<string, List<BindingDescriptor>>();

        // BindingsByEvents_ is a map of EventDescriptors to lists of BindingDescriptors that are bound to
        // all actions corresponding to that event.  To further increase speed, the key is the concatenation
        // of the source name and event name.
        Dictionary<string, List<BindingDescriptor>> BindingsByEvents_ = new Dictionary<string, List<BindingDescriptor>>();

        // BindingSet_ is an unordered collection of binding descriptors which is used mainly as a quick lookup
        // for determining if a pair of events and actions are bound, given only their names.
        Dictionary<BindingDescriptor, object> BindingSet_ = new Dictionary<BindingDescriptor, object>();

        // This is a flag that is true during bindings dialogs.  Changes to bindings during a dialog are cached and then
        // later applied to GALRILOR if the user decides to save the changes.
        bool InBindingsDialog_ = false;

        // After a bindings dialog completes and the user decides to cancel the changes, the UIEventManager must restore
        // its data structures.  The following fields are used to cache them in case of this occurance.
        Dictionary<string, List<BindingDescriptor>> CacheBindingsByActions_ = null;
        Dictionary<string, List<BindingDescriptor>> CacheBindingsByEvents_ = null;
        Dictionary<BindingDescriptor, object> CacheBindingSet_ = null;
        #endregion

        #region Initializtation
        /// <summary>
        /// The watcher is stored in this thread's CallContext, so CheckSynchronization only sees it
        /// on calls made from this thread's logical call context.
        /// </summary>
        public UIEventManager()
        {
            // Update the CallContext of this thread with an GALRILORDataChange watcher.
            GALRILORDataChangeWatcher galrilorDataChangeWatcher = new GALRILORDataChangeWatcher(SynchronizationPolicy.LAX);
            CallContext.SetData(GALRILORDataChangeWatcher.DATA_CHANGE_WATCHER_KEY, galrilorDataChangeWatcher);

            // Connect to the real GALRILOR and store a reference to it.
            RealEventManager_ = Communications.ConnectToObject(GALRILOR_PUBLISH_KEY) as IEventManager;
            Assert(RealEventManager_ != null, "Failed to connect to EventManager_.");

            // Create a request caching, forwarding proxy to return to the client.
            RequestCacher_ = new RequestCacher(RealEventManager_, this);
            // Clients get this proxy, so their calls are recorded rather than sent to GALRILOR at once.
            RequestCacherEventManager_ = RequestCacher_.GetTransparentProxy() as IEventManager;
        }
        #endregion

        #region Locators
        /// <summary>
        /// The first call loads from GALRILOR and caches; later calls rebuild the array from the cache,
        /// so the order may differ from GALRILOR's and descriptors are never refreshed.
        /// </summary>
        public SinkDescriptor[] GetSinks()
        {
            SinkDescriptor[] sinks = null;
            if (Sinks_ == null)
            {
                sinks = RealEventManager_.GetSinks();
                CheckSynchronization();

                Sinks_ = new Dictionary<string, SinkRecord>();
                // A duplicate name overwrites the earlier record, so the cache can hold fewer
                // sinks than the array returned on this first call.
                foreach (SinkDescriptor sink in sinks)
                    Sinks_[sink.Name] = new SinkRecord(sink);
            }
            else
            {
                sinks = new SinkDescriptor[Sinks_.Values.Count];
                int index = 0;
                foreach (SinkRecord sinkRecord in Sinks_.Values)
                    sinks[index++] = sinkRecord.Descriptor;
            }

            return sinks;
        }

        public SourceDescriptor[] GetSources()
        {
            SourceDescriptor[] sources;
            if (Sources_ == null)
            {
                sources = RealEventManager_.GetSources();
                CheckSynchronization();

                Sources_ = new Dictionary<string, SourceRecord>();
                foreach (SourceDescriptor src in sources)
                    Sources_[src.Name] = new SourceRecord(src);
            }
            else
            {
                sources = new SourceDescriptor[Sources_.Values.Count];
                int index = 0;
                foreach (SourceRecord sourceRecord in Sources_.Values)
                    sources[index++] = sourceRecord.Descriptor;
            }

            return sources;
        }

        /// <summary>
        /// Requires Sources_ and the source's event map to be loaded already; otherwise this throws
        /// a null reference before the asserts run.
        /// </summary>
        public void CreateEvent(EventDescriptor eventDescriptor)
        {
            Assert(Sources_.ContainsKey(eventDescriptor.SourceName), "Event Source {0} does not exist.",
                eventDescriptor.SourceName);

            SourceRecord sourceRecord = Sources_[eventDescriptor.SourceName];
            string eventName = eventDescriptor.Name;

            Assert(!sourceRecord.Events.ContainsKey(eventName), "Event {0} already exists.", eventName);

            RequestCacherEventManager_.StartFiringEvent(eventDescriptor, VisibilityLevel.Private);

            CheckSynchronization();

            // Update the local data structures.
            sourceRecord.Events[eventName] = eventDescriptor;
            
            // Note, although this event will now have action bindings in GALRILOR, we are ok here with just adding the
            // new entries to the list of events for the string name.
            BindingsByEvents_[eventDescriptor.ToString()] = new List<BindingDescriptor>();
        }

        public void RemoveEvent(EventDescriptor eventDescriptor)
        {
            Assert(Sources_.ContainsKey(eventDescriptor.SourceName), "Event Source {0} does not exist.",
                eventDescriptor.SourceName);

            SourceRecord sourceRecord = Sources_[eventDescriptor.SourceName];

            Assert(sourceRecord.Events.ContainsKey(eventDescriptor.Name), "Event {0} does not exist.", eventDescriptor.Name);

            sourceRecord.Events.Remove(eventDescriptor.Name);
            
            // Since this method is requested to remove an Event, we must take care of the bindings.
            foreach (BindingDescriptor bindingDescriptor in GetBoundActionsInternal(eventDescriptor))
            {
                // Remove this binding from the appropriate data structures.
                GetBoundEventsInternal(new ActionDescriptor(bindingDescriptor.SinkName, bindingDescriptor.ActionName)).Remove(bindingDescriptor);
                BindingSet_.Remove(bindingDescriptor);
            }
            BindingsByEvents_.Remove(eventDescriptor.ToString());
            // Sent after the local maps are updated; the call is only queued, so it cannot fail
            // here.
            RequestCacherEventManager_.StopFiringEvent(eventDescriptor);

            CheckSynchronization();
        }

        public void Bind(ActionDescriptor actionDescriptor, EventDescriptor eventDescriptor)
        {
            // Create the binding to be added.
            BindingDescriptor toAdd = new BindingDescriptor(actionDescriptor.SinkName, 
                actionDescriptor.Name, eventDescriptor.SourceName, eventDescriptor.Name, true);

            // The set check only sees loaded bindings, so a duplicate held only in GALRILOR can slip
            // past until the two lists below are loaded.
            Assert(!BindingSet_.ContainsKey(toAdd), "Action {0}.{1} and Event {2}.{3} are already bound",
                actionDescriptor.SinkName, actionDescriptor.Name, eventDescriptor.SourceName, eventDescriptor.Name);
                        
            List<BindingDescriptor> boundActions = GetBoundActionsInternal(eventDescriptor);
            List<BindingDescriptor> boundEvents = GetBoundEventsInternal(actionDescriptor);

            // Update local data structures.
            boundActions.Add(toAdd);
            boundEvents.Add(toAdd);
            BindingSet_[toAdd] = null;

            // Note, forward to GALRILOR through the Request Cacher.
            RequestCacherEventManager_.Bind(toAdd);

            CheckSynchronization();
        }

        public void Unbind(ActionDescriptor actionDescriptor, EventDescriptor eventDescriptor)
        {
            List<BindingDescriptor> boundActions = GetBoundActionsInternal(eventDescriptor);
            List<BindingDescriptor> boundEvents = GetBoundEventsInternal(actionDescriptor);

            // Need to find the binding that we are going to remove.
            BindingDescriptor toRemove = new BindingDescriptor();
            // Searches the event's list only for the action's sink and name; the event is already
            // fixed by the list being searched.
            foreach (BindingDescriptor bindingDescriptor in boundActions)
            {
                if (bindingDescriptor.ActionName.Equals(actionDescriptor.Name) && bindingDescriptor.SinkName.Equals(actionDescriptor.SinkName))
                {
                    toRemove = bindingDescriptor;
                    break;
                }
            }

            Assert(toRemove.SinkName != null, "Action {0}.{1} and Event {2}.{3} are not bound",
                actionDescriptor.SinkName, actionDescriptor.Name, eventDescriptor.SourceName, eventDescriptor.Name);

            // Update local data structures.
            boundActions.Remove(toRemove);
            boundEvents.Remove(toRemove);
            BindingSet_.Remove(toRemove);

            // Note, forward to GALRILOR through the Request Cacher.
            RequestCacherEventManager_.Unbind(toRemove);

            CheckSynchronization();
        }

        public void EnableBinding(BindingDescriptor bindingDescriptor)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DisableBinding(BindingDescriptor bindingDescriptor)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public EventDescriptor[] GetSourceEvents(SourceDescriptor sourceDescriptor)
        {
            if (Sources_ == null)
                GetSources();

            Assert(Sources_.ContainsKey(sourceDescriptor.Name), "Event Source {0} does not exist.", sourceDescriptor.Name);

            EventDescriptor[] events = null;
            // A null Events map means not yet loaded; an empty map means loaded with no events and
            // is not fetched again.
            if (Sources_[sourceDescriptor.Name].Events == null)
            {
                events = RealEventManager_.GetSourceEvents(Sources_[sourceDescriptor.Name].Descriptor);
                CheckSynchronization();

                Dictionary<string, EventDescriptor> eventMap = new Dictionary<string, EventDescriptor>();
                foreach (EventDescriptor eventDescriptor in events)
                    eventMap[eventDescriptor.Name] = eventDescriptor;
                Sources_[sourceDescriptor.Name].Events = eventMap;
            }

            // Null here means the cache was used; a fresh fetch returns GALRILOR's array as it came.
            if (events == null)
            {
                events = new EventDescriptor[Sources_[sourceDescriptor.Name].Events.Count];
                Sources_[sourceDescriptor.Name].Events.Values.CopyTo(events, 0);
            }

            return events;
        }

        public ActionDescriptor[] GetSinkActions(SinkDescriptor sinkDescriptor)
        {
            if (Sinks_ == null)
                GetSinks();

            Assert(Sinks_.ContainsKey(sinkDescriptor.Name), "Actions Sink {0} does not exist.", sinkDescriptor.Name);

            SinkRecord sinkRecord = Sinks_[sinkDescriptor.Name];

            ActionDescriptor[] actions = null;
            if (Sinks_[sinkDescriptor.Name].Actions == null)
            {
                actions = RealEventManager_.GetSinkActions(Sinks_[sinkDescriptor.Name].Descriptor);
                CheckSynchronization();

                Dictionary<string, ActionDescriptor> actionMap = new Dictionary<string, ActionDescriptor>();
                foreach (ActionDescriptor actionDescriptor in actions)
                    actionMap[actionDescriptor.Name] = actionDescriptor;
                sinkRecord.Actions = actionMap;
            }

            if (actions == null)
            {
                actions = new ActionDescriptor[sinkRecord.Actions.Values.Count];
                sinkRecord.Actions.Values.CopyTo(actions, 0);
            }

            return actions;
        }

        public BindingDescriptor[] GetBoundEvents(ActionDescriptor actionDescriptor)
        {
            List<BindingDescriptor> actions = GetBoundEventsInternal(actionDescriptor);
            BindingDescriptor[] ret = new BindingDescriptor[actions.Count];
            actions.CopyTo(ret);
            return ret;
        }

        public BindingDescriptor[] GetBoundEventsBySource(ActionDescriptor actionDescriptor, SourceDescriptor sourceDescriptor)
        {
            if (Sources_ == null)
                GetSources();

            Assert(Sources_.ContainsKey(sourceDescriptor.Name), "Event Source {0} does not exist.", sourceDescriptor.Name);

            List<BindingDescriptor> events = new List<BindingDescriptor>();
            foreach (BindingDescriptor binding in GetBoundEvents(actionDescriptor))
            {
                if (binding.SourceName.Equals(sourceDescriptor.Name))
                    events.Add(binding);
            }

            return events.ToArray();
        }

        public BindingDescriptor[] GetBoundActions(EventDescriptor eventDescriptor)
        {
            List<BindingDescriptor> actions = GetBoundActionsInternal(eventDescriptor);
            BindingDescriptor[] ret = new BindingDescriptor[actions.Count];
            actions.CopyTo(ret);
            return ret;
        }

        public BindingDescriptor[] GetBoundActionsBySink(EventDescriptor eventDescriptor, SinkDescriptor sinkDescriptor)
        {
            if (Sinks_ == null)
                GetSinks();

            Assert(Sinks_.ContainsKey(sinkDescriptor.Name), "Actions Sink {0} does not exist.", sinkDescriptor.Name);

            List<BindingDescriptor> actions = new List<BindingDescriptor>();
            foreach (BindingDescriptor binding in GetBoundActions(eventDescriptor))
            {
                if (binding.SinkName.Equals(sinkDescriptor.Name))
                    actions.Add(binding);
            }

            return actions.ToArray();
        }

        /// <summary>
        /// BindingSet_ holds only bindings already loaded, so the event's list is loaded first;
        /// without this call an unloaded binding would read as unbound.
        /// </summary>
        public bool AreBound(EventDescriptor eventDescriptor, ActionDescriptor actionDescriptor)
        {
            // Perform this call to set up the BindingSet_ data structure.
            GetBoundActions(eventDescriptor);

            CheckSynchronization();

            return BindingSet_.ContainsKey(new BindingDescriptor(actionDescriptor, eventDescriptor, true));
        }

        /// <summary>
        /// Loads the sources and the source's events first where they are not loaded yet.
        /// </summary>
        public EventDescriptor GetEventDescriptor(string sourceName, string eventName)
        {
            if (Sources_ == null)
                GetSources();
            Assert(Sources_.ContainsKey(sourceName), "Event Source {0} does not exist.", sourceName);

            SourceRecord sourceRecord = Sources_[sourceName];
            if (sourceRecord.Events == null)
                GetSourceEvents(sourceRecord.Descriptor);

            Assert(sourceRecord.Events.ContainsKey(eventName), "Event {0} does not exist.", eventName);

            return sourceRecord.Events[eventName];
        }

        /// <summary>
        /// Loads the sinks and the sink's actions first, like GetEventDescriptor.
        /// </summary>
        public ActionDescriptor GetActionDescriptor(string sinkName, string actionName)
        {
            if (Sinks_ == null)
                GetSinks();
            Assert(Sinks_.ContainsKey(sinkName), "Event Sink {0} does not exist.", sinkName);

            SinkRecord sinkRecord = Sinks_[sinkName];
            if (sinkRecord.Actions == null)
                GetSinkActions(sinkRecord.Descriptor);

            Assert(sinkRecord.Actions.ContainsKey(actionName), "Action {0} does not exist.", actionName);

            CheckSynchronization();

            return sinkRecord.Actions[actionName];
        }
        #endregion

        #region Edit Model, Synchronization
        /// <summary>
        /// Snapshots all three binding maps before any change, so cancelling can restore them; the
        /// lists are copied as new objects so later edits to the live lists do not reach the
        /// snapshot.
        /// </summary>
        public void StartBindingsDialog()
        {
            InBindingsDialog_ = true;

            // Cache the data structures in case edit model comes into play.
            CacheBindingsByActions_ = DuplicateBindings(BindingsByActions_);
            CacheBindingsByEvents_ = DuplicateBindings(BindingsByEvents_);
            // BindingSet_ is rebuilt key by key; its values are always null, since only membership
            // is used.
            CacheBindingSet_ = new Dictionary<BindingDescriptor, object>();
            foreach (BindingDescriptor bindingDescriptor in BindingSet_.Keys)
                CacheBindingSet_[bindingDescriptor] = null;
        }

        /// <summary>
        /// On cancel the maps saved by StartBindingsDialog replace the live ones and the held
        /// binding calls are discarded; on apply the held calls join the pending list. The
        /// snapshots are dropped either way, so this must follow a StartBindingsDialog call.
        /// </summary>
        public void StopBindingDialog(bool applyBindingChanges)
        {
            InBindingsDialog_ = false;
            if (!applyBindingChanges)
            {
                // Swaps in the snapshot objects themselves rather than copying, which is why the
                // snapshot fields are set to null below.
                this.BindingsByActions_ = CacheBindingsByActions_;
                this.BindingsByEvents_ = CacheBindingsByEvents_;
                this.BindingSet_ = CacheBindingSet_;
                this.RequestCacher_.ClearBindingRequests();
            }
            else
            {
                // Since the changes are applied, promote the binding requests to the default list.
                this.RequestCacher_.PromoteBindingRequests();
            }
            CacheBindingsByActions_ = null;
            CacheBindingsByEvents_ = null;
            CacheBindingSet_ = null;
        }

        public void ApplyChanges()
        {
            // Replays every queued call against the real manager in the order it was recorded, so
            // a create, bind and unbind sequence reaches GALRILOR unchanged; a sync failure mid-way
            // throws and leaves the whole list queued, including calls already applied.
            List<InvocationRequest>.Enumerator requests = RequestCacher_.Requests;
            while (requests.MoveNext())
            {
                requests.Current.MethodBase.Invoke(RealEventManager_, requests.Current.Arguments);
                CheckSynchronization();
            }

            // Cleared only after every call succeeded; binding-dialog requests are not in this
            // list unless promoted.
            RequestCacher_.Clear();
        }

        public event OnNotSynchronized NotSynchronized
        {
            add { NotSynchronized_ += value; }
            remove { NotSynchronized_ -= value; }
        }
        event OnNotSynchronized NotSynchronized_;

        /// <summary>
        /// Throws when the watcher reports local data out of date; the exception carries the
        /// NotSynchronized handlers so the catcher can notify them. With no watcher in the call
        /// context nothing is checked.
        /// </summary>
        private void CheckSynchronization()
        {
            GALRILORDataChangeWatcher watcher = CallContext.GetData(GALRILORDataChangeWatcher.DATA_CHANGE_WATCHER_KEY) as GALRILORDataChangeWatcher;
            if (watcher != null && !watcher.IsSynchronized)
                throw new GALRILORNotSynchronizedException(NotSynchronized_);
        }

        public event OnDataChanged DataChanged
        {
            add { RequestCacher_.DataChanged += value; }
            remove { RequestCacher_.DataChanged -= value; }
        }
        #endregion

        #region Utility
        /// <summary>
        /// Loads the bindings for an action from GALRILOR on first use and caches them under the
        /// action's ToString key. Every loaded binding is also put in BindingSet_, so AreBound
        /// stays correct only for actions or events whose lists have already been loaded.
        /// </summary>
        List<BindingDescriptor> GetBoundEventsInternal(ActionDescriptor actionDescriptor)
        {
            string boundAction = actionDescriptor.ToString();
            if (!BindingsByActions_.ContainsKey(boundAction))
            {
                BindingsByActions_[boundAction] = new List<BindingDescriptor>(RealEventManager_.GetBoundEvents(actionDescriptor));
                CheckSynchronization();

                foreach (BindingDescriptor binding in BindingsByActions_[boundAction])
                    BindingSet_[binding] = null;
            }
            return BindingsByActions_[boundAction];
        }

        /// <summary>
        /// Same as GetBoundEventsInternal but keyed by the event's ToString; each returned list is
        /// the live cached one, so callers that change it change the cache.
        /// </summary>
        List<BindingDescriptor> GetBoundActionsInternal(EventDescriptor eventDescriptor)
        {
            string boundEvent = eventDescriptor.ToString();
            if (!BindingsByEvents_.ContainsKey(boundEvent))
            {
                BindingsByEvents_[boundEvent] = new List<BindingDescriptor>(RealEventManager_.GetBoundActions(eventDescriptor));
                CheckSynchronization();

                foreach (BindingDescriptor binding in BindingsByEvents_[boundEvent])
                    BindingSet_[binding] = null;
            }
            return BindingsByEvents_[boundEvent];
        }

        /// <summary>
        /// This method creates deep copies of the bindings maps.
        /// It is necessary to do this so if the user cancels an
        /// edit model transaction we can restore the bindings to
        /// an accurate state.
        /// </summary>
        Dictionary<string, List<BindingDescriptor>> DuplicateBindings(Dictionary<string, List<BindingDescriptor>> bindings)
        {
            Dictionary<string, List<BindingDescriptor>> ret = new Dictionary<string, List<BindingDescriptor>>();

            foreach (KeyValuePair<string, List<BindingDescriptor>> kvp in bindings)
            {
                List<BindingDescriptor> bindingList = new List<BindingDescriptor>();
                ret[kvp.Key] = bindingList;

                foreach (BindingDescriptor bindingDescriptor in kvp.Value)
                {
                    BindingDescriptor bindingCopy = new BindingDescriptor(bindingDescriptor);
                    bindingList.Add(bindingCopy);
                }
            }

            return ret;
        }

        void Assert(bool condition, string message)
        {
            if (!condition)
                throw new GALRILORException(message);
        }

        /// <summary>
        /// Formats only on failure, so passing asserts pay no formatting cost.
        /// </summary>
        void Assert(bool condition, string msgFormat, params string[] values)
        {
            if (!condition)
            {
                String message = String.Format(msgFormat, values);
                Assert(condition, message);
            }
        }
        #endregion
                
        sealed class InvocationRequest
        {
            MethodBase MethodBase_ = null;
            public MethodBase MethodBase { get { return MethodBase_; } }

            object[] Arguments_ = null;
            public object[] Arguments { get { return Arguments_; } }

            public InvocationRequest(IMethodCallMessage mesageCall)
            {
                MethodBase_ = mesageCall.MethodBase;
                Arguments_ = mesageCall.Args;
            }
        }

        sealed class RequestCacher : RealProxy
        {
            IEventManager EventManager_ = null;
            UIEventManager UIEventManager_ = null;
            string Uri_ = null;
            IMessageSink MessageSink_ = null;
            List<InvocationRequest> Requests_ = new List<InvocationRequest>();
            List<InvocationRequest> BindingsRequests_ = new List<InvocationRequest>();

            public List<InvocationRequest>.Enumerator Requests { get { return Requests_.GetEnumerator(); } }
            public List<InvocationRequest>.Enumerator BindingsRequests { get { return BindingsRequests_.GetEnumerator(); } }

            #region Method Calls
            public override IMessage Invoke(IMessage msg)
            {
                // The call message must carry the real object's URI so that, when ApplyChanges
                // replays it, it targets the same remote object.
                msg.Properties["__Uri"] = Uri_;
                IMethodCallMessage call = msg as IMethodCallMessage;                
                MethodBase mi = call.MethodBase;

                // Calls made outside a dialog go straight to the pending list and raise
                // DataChanged; calls during a dialog are held apart so a cancel can drop them
                // without touching earlier pending work.
                if (!UIEventManager_.InBindingsDialog_)
                {
                    Requests_.Add(new InvocationRequest(call));

                    if (DataChanged_ != null)
                        DataChanged_();
                }
                else
                    BindingsRequests_.Add(new InvocationRequest(call));

                // Returns an empty result at once: proxied calls are only queued here, so callers
                // never see a value from GALRILOR and must read results through the local caches.
                return new ReturnMessage(null, call);
            }

            /// <summary>
            /// This method merges the binding requests into the normal
            /// request list.
            /// </summary>
            public void PromoteBindingRequests()
            {
                bool anyBindings = false;

                foreach (InvocationRequest bindingRequest in BindingsRequests_)
                {
                    Requests_.Add(bindingRequest);
                    anyBindings = true;
                }

                if (anyBindings && DataChanged_ != null)
                    DataChanged_();

                ClearBindingRequests();
            }
            public void Clear()
            {
                Requests_.Clear();
            }

            public void ClearBindingRequests()
            {
                BindingsRequests_.Clear();
            }
            #endregion

            public RequestCacher(IEventManager eventManager, UIEventManager uiEventManager) : base(typeof(IEventManager))
            {
                EventManager_ = eventManager;
                // The cast requires the connected manager to be a remoting proxy; a plain local
                // object would fail the envoy lookup.
                Uri_ = RemotingServices.GetObjectUri((MarshalByRefObject)(EventManager_));
                MessageSink_ = RemotingServices.GetEnvoyChainForProxy((MarshalByRefObject)(EventManager_));
                UIEventManager_ = uiEventManager;
            }

            event OnDataChanged DataChanged_;
            public event OnDataChanged DataChanged
            {
                add { DataChanged_ += value; }
                remove { DataChanged_ -= value; }
            }
        }
    }
    
    public class GALRILORNotSynchronizedException : Exception
    {
        public GALRILORNotSynchronizedException(OnNotSynchronized notSynchronizedHandler)
            : base("The client is out of synchronization with GALRILOR data.")
        {
            NotSynchronized_ = notSynchronizedHandler;
        }

        event OnNotSynchronized NotSynchronized_;

        /// <summary>
        /// Does nothing, not even show the box, when no handler was attached at the time it was
        /// thrown.
        /// </summary>
        public void HandleNotSynchronizedCondition()
        {
            if (NotSynchronized_ != null)
            {
                MessageBox.Show(StringHolder.NotSynchronizedMessageText,
                    StringHolder.ErrorMessageCaptionText,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);

                VELVIVEX.LOG.Foundation.LogMessages.Exception(this);
                NotSynchronized_();
            }
        }
    }
}
