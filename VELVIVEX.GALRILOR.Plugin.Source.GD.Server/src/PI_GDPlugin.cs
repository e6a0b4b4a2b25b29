/*
 * Exposes graphics-driver notifications as a GALRILOR event source. StartFiringEvent records a
 * GDEventDescriptor and registers a MyGDAction with the shared GDManager under the descriptor's
 * GDObjectType. Start builds the PI_GDMonitor, whose wait thread later calls FireAction, which
 * runs MyGDAction.Handle and raises OnEventFired with a GDEvent. Actions fire only when
 * GDObjectType matches one of the monitor's five names.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.GALRILOR.Server.Shared;
using VELVIVEX.GALRILOR.Plugin.Source.GD.Shared;

namespace VELVIVEX.GALRILOR.Plugin.Source.GD.Server
{
    [System.Serializable]
    public class PI_GDPlugin : ISource
    {
        protected SourceDescriptor Descriptor_;
        private SourceDescriptor.SourceStateChanger SourceStateChanger_;
        protected EventHandler<BaseGALRILOREvent> OnFireEvent_;
        protected StateChanged OnModeChanged_;
        private List<EventDescriptor> suportedEvents;
        private IGDManagerSettings _IGD;
        public PI_GDPlugin()
        {
            Descriptor_ = new SourceDescriptor("GD source", true, true, out SourceStateChanger_); 
            suportedEvents = new List<EventDescriptor>();
            _IGD = GDManagerLocator.GetIGD();
        }

        #region mandatory interface implementation
        public bool StartFiringEvent(EventDescriptor eventDescriptor)
        {
            // Duplicates are matched by Name only, so a descriptor with a new Name but an existing
            // GDObjectType is still added, though the manager keeps just the first action for that
            // type.
            foreach (EventDescriptor ed in suportedEvents)
            {
                if (eventDescriptor.Name.Equals(ed.Name))
                {                           
                    return false;   // false if event already registered
                }
            }

            // The cast comes before Add, so a descriptor of another type throws
            // InvalidCastException without changing the list.
            GDEventDescriptor gdEventDescriptor = (GDEventDescriptor)eventDescriptor;
            suportedEvents.Add(eventDescriptor);
            MyGDAction myAction = new MyGDAction(this, gdEventDescriptor);
            _IGD.RegisterGDACtion(myAction);
            return true; // true if event successfully registered.
        }       

        public EventDescriptor CreateEvent(string eventDescription)
        {
            throw new NotImplementedException("TestOSSourcePlugin.StartFiringEvent");           
        }

        public void StopFiringEvent(EventDescriptor eventDescriptor)
        {    
        }


        /// <summary>
        /// This returns the live list, not a copy, so changes made by callers affect the duplicate
        /// check.
        /// </summary>
        public List<EventDescriptor> GetEvents() { return suportedEvents; }

        private PI_GDMonitor GDMonitor;
        public void Start()
        {
            // Constructing the monitor creates and registers the driver events and starts its wait
            // thread.
            GDMonitor = new PI_GDMonitor();
        }

        public void Stop()
        {
            // This does nothing before Start; otherwise it wakes and ends the monitor's wait
            // thread.
            if (GDMonitor != null)
                GDMonitor.StopThreads();
        }

        //******************  MANDATORY Definitions ********************************

        public SourceDescriptor.SourceStateChanger SourceStateChanger
        {
            get
            {
                return SourceStateChanger_;
            }
        }

        public EventHandler<BaseGALRILOREvent> OnEventFired
        {
            set
            {
                // The setter adds rather than replaces, so each assignment subscribes another
                // handler.
                OnFireEvent_ += value;
            }
        }

        public StateChanged OnStateChanged
        {
            set
            {
                OnModeChanged_ += value;
            }
        }
        public SourceDescriptor Descriptor
        {
            get
            {
                return Descriptor_;
            }
        }

        public bool Enabled { set { SourceStateChanger_(value); } }
        #endregion

        class MyGDAction : GDAction
        {
            private PI_GDPlugin _SourcePlugin;
            private GDEventDescriptor _EventDescriptor;
            public MyGDAction(PI_GDPlugin sourcePlugin, GDEventDescriptor eventDescriptor)
                : base(eventDescriptor.GDObjectType)
            {
                // Handle is bound on this instance by name, so renaming Handle makes this throw at
                // runtime.
                Action = Delegate.CreateDelegate(typeof(GDActionHandler), this, "Handle") as GDActionHandler;
                _SourcePlugin = sourcePlugin;
                _EventDescriptor = eventDescriptor;
            }
            public void Handle()
            {
                // This runs on the monitor's wait thread inside FireAction's catch-all, so
                // exceptions thrown here are dropped there.
                _SourcePlugin.OnFireEvent_(_SourcePlugin, new GDEvent(_EventDescriptor));
            }
        }

    }
}
