/*
 * Turns window messages delivered to a dedicated thread into plugin events. PI_EEUMonitor starts a
 * background thread that installs MyFilter, records the thread's id in settings and runs a message
 * loop. MyFilter reads an event id from WParam and an extra id from LParam. It hands them to the
 * single EEUManager kept by SettingsHolder, which looks up the handler registered for that event
 * type and id. PI_EEUPlugin registers one such handler per event through StartFiringEvent, and the
 * handler raises the plugin's OnEventFired subscribers with an EEUEvent.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.GALRILOR.Plugin.Source.EEU.Shared;
using VELVIVEX.GALRILOR.Server.Shared;
using VELVIVEX.LOG.Foundation.Private;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace VELVIVEX.GALRILOR.Plugin.Source.EEU.Server
{
    class PI_EEUMonitor
    {
        [DllImport("Kernel32.dll", EntryPoint = "GetCurrentThreadId", SetLastError = true)]
        static extern int GetCurrentThreadId();

        /// <summary>
        /// Constructing the monitor is what starts the loop. The thread is a background thread, so
        /// it does not keep the process alive once the foreground threads end.
        /// </summary>
        public PI_EEUMonitor()
        {
            Thread monitorThread = new Thread(new ThreadStart(EEUMonitor));
            monitorThread.IsBackground = true;
            monitorThread.Start();
        }

        private void EEUMonitor()
        {

            // The id is read on the loop thread itself, so the stored value identifies the thread
            // that pumps the messages.
            int theThreadId = AppDomain.GetCurrentThreadId();
            // The filter is installed before the id is published and before Run starts pumping, so
            // every message the loop delivers passes through MyFilter.
            Application.AddMessageFilter(new MyFilter());
            WriteThreadIDtoRegistry(theThreadId);
            // Run without a form blocks this thread, pumping its messages until the loop is
            // exited.
            Application.Run();

        }

        public void WriteThreadIDtoRegistry(int threadID)
        {
            // Any failure while writing the setting is swallowed, so the loop still starts but the
            // id may be missing from settings.
            try
            {
                string[] category = { "GALRILOR" };
                string key = "EEUThreadID";
                Settings.WriteSetting(category, key, threadID.ToString());
            }
            catch { }
        }

    }

    public class MyFilter : IMessageFilter
    {
        static readonly int EEUMessageID = 1028;
        static readonly int ERecordMessageID = 1029;
        /// <summary>
        /// Both message numbers are handled alike apart from the event type passed on. Returning
        /// false lets every message, handled or not, go on to normal dispatch.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == EEUMessageID)
            {
                IEEUManagerSettings iee = SettingsHolder.GetIEE();
                int eventID = m.WParam.ToInt32();
                int extraID = m.LParam.ToInt32();
                // Extra ids outside 1 to 20 become -1. For example, LParam 25 or 0 gives -1, while
                // 7 passes through unchanged.
                if (extraID < 1 || extraID > 20)
                    extraID = -1;
                iee.FireAction(EventType.EEU, eventID, extraID);
            }

            if (m.Msg == ERecordMessageID)
            {
                IEEUManagerSettings iee = SettingsHolder.GetIEE();
                int eventID = m.WParam.ToInt32();
                int extraID = m.LParam.ToInt32();
                if (extraID < 1 || extraID > 20)
                    extraID = -1;
                iee.FireAction(EventType.ERecord, eventID, extraID);
            }
            return false;
        }
    }

    public class EEUAction
    {
        public EventType EventType;
        public int EventID;
        public EEUActionHandler Action;
        public EEUAction(EventType eventType, int eventID)
        {
            EventType = eventType;
            EventID = eventID;
        }
    }

    public class EEUManager : IEEUManagerSettings
    {
        /// <summary>
        /// Handlers keyed by event id, with one map per event type, so the same id can have
        /// separate EEU and ERecord handlers.
        /// </summary>
        public Dictionary<int, EEUActionHandler> EEUActions = new Dictionary<int, EEUActionHandler>();
        public Dictionary<int, EEUActionHandler> ERecordActions = new Dictionary<int, EEUActionHandler>();

        /// <summary>
        /// Only the first handler registered for a given type and id is kept, and later ones with
        /// the same pair are ignored without notice. Event types other than EEU and ERecord are
        /// dropped.
        /// </summary>
        public void RegisterEEUAction(EEUAction eAction)
        {
            switch (eAction.EventType)
            {
                case EventType.EEU:
                    {
                        if (!(EEUActions.ContainsKey(eAction.EventID)))
                            EEUActions.Add(eAction.EventID, eAction.Action);
                        break;
                    }
                case EventType.ERecord:
                    {
                        if (!(ERecordActions.ContainsKey(eAction.EventID)))
                            ERecordActions.Add(eAction.EventID, eAction.Action);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Unregistered ids do nothing. Any exception thrown by a handler is caught and discarded,
        /// so a failing handler does not propagate into the message filter that calls this.
        /// </summary>
        public void FireAction(EventType eventType, int eventID, int extraID)
        {
            try
            {
                switch (eventType)
                {
                    case EventType.EEU:
                        {
                            if (EEUActions.ContainsKey(eventID))
                                EEUActions[eventID](extraID);
                            break;
                        }
                    case EventType.ERecord:
                        {
                            if (ERecordActions.ContainsKey(eventID))
                                ERecordActions[eventID](extraID);
                            break;
                        }
                    default:
                        break;
                }
            }
            catch { }
        }
    }

    public static class SettingsHolder
    {
        /// <summary>
        /// One manager shared by every plugin instance and by MyFilter. Because of this, the
        /// handlers that plugins register are the ones the filter fires.
        /// </summary>
        static IEEUManagerSettings _IEE;
        static SettingsHolder()
        {
            _IEE = new EEUManager();
        }
        public static IEEUManagerSettings GetIEE()
        {
            return _IEE;
        }
    }

    [Serializable]
    public class PI_EEUPlugin : ISource
    {
        protected SourceDescriptor Descriptor_;
        protected SourceDescriptor.SourceStateChanger SourceStateChanger_;
        protected EventHandler<BaseGALRILOREvent> OnFireEvent_;
        protected StateChanged OnModeChanged_;

        List<EventDescriptor> supportedEvents;
        IEEUManagerSettings _IEE;
        /// <summary>
        /// Not serialized, so a deserialized plugin has no monitor until Start runs on it.
        /// </summary>
        [NonSerialized]
        PI_EEUMonitor monitor_;

        public PI_EEUPlugin()
        {
            Descriptor_ = new SourceDescriptor("EEU source", true, true, out SourceStateChanger_);
            supportedEvents = new List<EventDescriptor>();
            _IEE = SettingsHolder.GetIEE();
        }

        /// <summary>
        /// Duplicates are detected by descriptor name only. The descriptor must be an
        /// EEUEventDescriptor, or the cast throws before the name is recorded. The method returns
        /// true once the name is recorded, even if the manager already held a handler for the same
        /// type and id and so ignores this one.
        /// </summary>
        public bool StartFiringEvent(EventDescriptor eventDescriptor)
        {
            string eventName = eventDescriptor.Name;

            foreach (EventDescriptor d in supportedEvents)
            {
                // already monitoring for this event
                if (eventDescriptor.Name.Equals(d.Name))
                {
                    return false;
                }
            }

            EEUEventDescriptor desc = (EEUEventDescriptor)eventDescriptor;
            supportedEvents.Add(eventDescriptor);

            MyEEUAction action = new MyEEUAction(this, desc);
            _IEE.RegisterEEUAction(action);

            return true;
        }

        private class MyEEUAction : EEUAction
        {
            private PI_EEUPlugin _SourcePlugin;
            private EEUEventDescriptor _EventDescriptor;

            public MyEEUAction(PI_EEUPlugin sourcePlugin, EEUEventDescriptor eventDescriptor)
                : base(eventDescriptor.EventType, eventDescriptor.EventID)
            {
                // The delegate is bound by name to this instance's Handle method, so firing it
                // calls Handle with the extra id.
                EEUActionHandler action = Delegate.CreateDelegate(typeof(EEUActionHandler), this, "Handle") as EEUActionHandler;
                Action = action;
                _SourcePlugin = sourcePlugin;
                _EventDescriptor = eventDescriptor;
            }

            public void Handle(int extraID)
            {
                // Raises the plugin's subscribers with the plugin as sender and an event built
                // from the stored descriptor and the extra id. It runs on the message loop thread.
                _SourcePlugin.OnFireEvent_(_SourcePlugin, new EEUEvent(_EventDescriptor, extraID));
            }
        }

        public EventDescriptor CreateEvent(string eventDescription)
        {
            throw new System.NotImplementedException("PI_EEUPlugin.StartFiringEvent");
        }

        public void StopFiringEvent(EventDescriptor eventDescriptor)
        {
            return;
        }

        public List<EventDescriptor> GetEvents()
        {
            return supportedEvents;
        }

        public void Start()
        {
            // Only the first call starts the loop thread with its filter and stores its thread id;
            // later calls reuse the running loop.
            if (monitor_ == null)
                monitor_ = new PI_EEUMonitor();
        }

        public void Stop()
        {
            return;
        }

        public SourceDescriptor.SourceStateChanger SourceStateChanger
        {
            get { return SourceStateChanger_; }
        }

        // Fire events to the Manager
        public EventHandler<BaseGALRILOREvent> OnEventFired
        {
            // Each assignment adds a subscriber rather than replacing the earlier ones.
            set { OnFireEvent_ += value; }
        }

        public StateChanged OnStateChanged
        {
            // As with OnEventFired, assignments accumulate.
            set { OnModeChanged_ += value; }
        }

        public SourceDescriptor Descriptor
        {
            get { return Descriptor_; }
        }

        /// <summary>
        /// Passes the flag to the state changer handed out by the SourceDescriptor constructor.
        /// </summary>
        public bool Enabled { set { SourceStateChanger_(value); } }
    }


    /// <summary>
    /// Receives the extra id as MyFilter passes it on: a value from 1 to 20, or -1.
    /// </summary>
    public delegate void EEUActionHandler(int extraID);

    /// <summary>
    /// Implemented by EEUManager. MyFilter and PI_EEUPlugin reach the manager only through this
    /// interface.
    /// </summary>
    public interface IEEUManagerSettings
    {
        void RegisterEEUAction(EEUAction action);
        void FireAction(EventType eventType, int eventID, int extraID);
    }
}
