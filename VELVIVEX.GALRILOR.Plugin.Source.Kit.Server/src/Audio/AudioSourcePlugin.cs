using VELVIVEX.GALRILOR.Plugin.Audio.Shared;
using VELVIVEX.GALRILOR.Server.Shared;
using VELVIVEX.CLI.Foundation.CoreAudioAPI;
using VELVIVEX.NEWAEM.Foundation;
using System;
using System.Collections.Generic;

namespace VELVIVEX.GALRILOR.Plugin.Source.Kit.Server.Audio
{
    /// <summary>
    /// Audio Source with subscriber messaging.
    /// </summary>
    [Serializable]
    public class AudioSourcePlugin : ISource
    {
        protected SourceDescriptor Descriptor_;
        protected SourceDescriptor.SourceStateChanger SourceStateChanger_;
        protected EventHandler<BaseGALRILOREvent> OnFireEvent_;
        protected StateChanged OnModeChanged_;

        private List<EventDescriptor> SuportedEvents_;

        //locking mechanism
        private object SyncObj_;

        //flag that indicates that the source state is changed by the user(from GUI)
        private bool DisabledByClient_;

        private MMDeviceEnumerator deviceEnumerator;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AudioSourcePlugin()
        {
            //register source descriptor and initial state to GALRILOR
            Descriptor_ = new SourceDescriptor("Audio source",
                                                true,
                                                true,
                                                out SourceStateChanger_);

            SuportedEvents_ = new List<EventDescriptor>();
            deviceEnumerator = new MMDeviceEnumerator();
            //not disabled by GALRILOR client by default
            DisabledByClient_ = false;
            //locking mechanism
            SyncObj_ = new object();
        }

        /// <summary>
        /// Start listening for audio device events.
        /// Register handler to receive audio device notifications.
        /// </summary>
        /// <param name="eventDescriptor">
        /// Descriptor that contains settings for start receiving audio events.
        /// </param>
        /// <returns>true, if StartFiringEvent operation is compleated successfully.</returns>
        public bool StartFiringEvent(EventDescriptor eventDescriptor)
        {
            // The 'as' cast yields null for any descriptor that is not an AudioEventDescriptor,
            // including a null argument, which turns into the exception below.
            AudioEventDescriptor AudioDescriptor = eventDescriptor as AudioEventDescriptor;
            if (AudioDescriptor == null)
            {
                throw new GALRILORException("Not supported event descriptor type.");
            }

            // SyncObj_ serializes start and stop so that concurrent callers cannot both pass the
            // duplicate check for the same name.
            lock (SyncObj_)
            {
                foreach (var item in SuportedEvents_)
                {
                    // Descriptors are unique by Name, using ordinal, case-sensitive string
                    // equality, so a second request with the same name is rejected and nothing is
                    // registered.
                    if(item.Name.Equals(AudioDescriptor.Name))
                    {
                        return false;
                    }           
                }

                // The descriptor is stored before registering, and all three steps run under the
                // lock so the list and the notification registration change together. Each
                // accepted request registers and adds the handler; StopFiringEvent takes both back.
                SuportedEvents_.Add(AudioDescriptor);
                //register(for audio device events) to receive notifications
                deviceEnumerator.RegisterNotifyClient();
                deviceEnumerator.OnDeviceEventsNotification += deviceEnumerator_OnDeviceEventsNotification;
            }

            return true;
        }

        /// <summary>
        /// This runs on the Core Audio notification callback, not under SyncObj_, and passes the
        /// device identifier through unchanged to every subscribed listener.
        /// </summary>
        void deviceEnumerator_OnDeviceEventsNotification(string audioDeviceID)
        {
            AudioEvent outEvent = new AudioEvent(audioDeviceID);
            OnFireEvent_(this,outEvent);
        }

        /// <summary>
        /// Stop listening for audio events.
        /// UnRegister handler in observer.
        /// </summary>
        /// <param name="eventDescriptor">Descriptor that contains settings for stop receiving audio events.</param>
        public void StopFiringEvent(EventDescriptor eventDescriptor)
        {
            lock (SyncObj_)
            {
                foreach (var item in SuportedEvents_)
                {
                    if (item.Name.Equals(eventDescriptor.Name))
                    {
                        // The break is required because the list is modified inside the foreach,
                        // and continuing the loop after Remove would make the enumerator throw. It
                        // also means only the first descriptor with a matching name is removed and
                        // unregistered per call.
                        SuportedEvents_.Remove(item);
                        deviceEnumerator.UnRegisterNotifyclient();
                        deviceEnumerator.OnDeviceEventsNotification -= deviceEnumerator_OnDeviceEventsNotification;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Create eventDescriptor
        /// </summary>
        /// <remarks>description parameter no used.</remarks>
        /// <param name="eventDescription">XML</param>
        public EventDescriptor CreateEvent(string eventDescription)
        {
            throw new NotImplementedException("AudioSourcePlugin.StartFiringEvent");
        }
        /// <summary>
        /// Get fired by this Source audio events
        /// </summary>
        public List<EventDescriptor> GetEvents()
        {
            // This is the same list instance the plug-in mutates, not a copy, so callers see later
            // additions and removals.
            return SuportedEvents_;
        }

        /// <summary>
        /// Start source
        /// </summary>
        public void Start()
        {
        }

        /// <summary>
        /// Stop source.
        /// </summary>
        public void Stop()
        {
            // Clear all suported event; StopFiringEvent takes back the registration and handler
            // each one added.
            lock (SyncObj_)
            {
                foreach (var item in SuportedEvents_.ToArray())
                    StopFiringEvent(item);
                SuportedEvents_.Clear();
            }
        }

        /// <summary>
        /// Property provide storing the source state in GALRILOR DB
        /// </summary>
        public SourceDescriptor.SourceStateChanger SourceStateChanger
        {
            get
            {
                return SourceStateChanger_;
            }
        }

        /// <summary>
        /// Enables or disables the source from the client
        /// </summary>
        public bool Enabled
        {
            set
            {
                // The stored flag is the inverse of the value that is set, so setting Enabled to
                // true clears DisabledByClient_.
                DisabledByClient_ = !value;
            }
        }

        /// <summary>
        /// Allows to add new event handles
        /// </summary>
        public EventHandler<BaseGALRILOREvent> OnEventFired
        {
            set
            {
                // The setter combines delegates rather than replacing them, so each assignment
                // adds one more handler and none are ever removed here.
                OnFireEvent_ += value;
            }
        }

        /// <summary>
        /// Allows to add new state change handles
        /// </summary>
        public StateChanged OnStateChanged
        {
            set
            {
                // Like OnEventFired, each assignment appends a handler.
                OnModeChanged_ += value;
            }
        }

        /// <summary>
        /// Provide source descriptor(static information).
        /// </summary>
        public SourceDescriptor Descriptor
        {
            get { return Descriptor_; }
        }
    }
}
