// Stand-in for VELVIVEX.CLI.Foundation.CoreAudioAPI's MMDeviceEnumerator (a wrapper of Windows Core
// Audio's IMMDeviceEnumerator and its notification client): only the members 016's AudioSourcePlugin
// calls. Core Audio is COM and absent here, so the operating system's part, telling every registered
// client that a device changed, is the static DeviceChanged.
using System.Collections.Generic;

namespace VELVIVEX.CLI.Foundation.CoreAudioAPI
{
    public delegate void DeviceEventsNotificationHandler(string audioDeviceID);

    public class MMDeviceEnumerator
    {
        static readonly List<MMDeviceEnumerator> Registered_ = new List<MMDeviceEnumerator>();

        public event DeviceEventsNotificationHandler OnDeviceEventsNotification;

        /// <summary>
        /// Registers this enumerator's notification client; each call needs its own unregister.
        /// </summary>
        public void RegisterNotifyClient()
        {
            lock (Registered_)
                Registered_.Add(this);
        }

        public void UnRegisterNotifyclient()
        {
            lock (Registered_)
                Registered_.Remove(this);
        }

        /// <summary>
        /// The device with this id was added, removed or changed state: each registered
        /// enumerator raises its notification once.
        /// </summary>
        public static void DeviceChanged(string audioDeviceID)
        {
            List<MMDeviceEnumerator> enumerators;
            lock (Registered_)
                enumerators = new List<MMDeviceEnumerator>(new HashSet<MMDeviceEnumerator>(Registered_));
            foreach (MMDeviceEnumerator enumerator in enumerators)
            {
                DeviceEventsNotificationHandler handler = enumerator.OnDeviceEventsNotification;
                if (handler != null)
                    handler(audioDeviceID);
            }
        }
    }
}
