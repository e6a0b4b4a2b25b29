using System;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.Plugin.Audio.Shared
{
    [Serializable]
    public sealed class AudioEventDescriptor : EventDescriptor
    {
        public AudioEventDescriptor() : base("Audio source") { }

        /// <summary>
        /// Returns <see cref="string.Empty"/>. We don't need the name.
        /// </summary>
        protected override string GetName()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Event that carries only the audio device identifier given at construction; the base event is
    /// handed an empty string.
    /// </summary>
    [Serializable]
    public class AudioEvent : BaseGALRILOREvent
    {
        /// <summary>
        /// Set once in the constructor and never changed, so AudioDeviceID returns exactly what was
        /// passed in, including null.
        /// </summary>
        private string audioDeviceID;

        public AudioEvent(string deviceID)
            : base(string.Empty)
        {
            audioDeviceID = deviceID;
        }

        public string AudioDeviceID
        {
            get { return audioDeviceID; }
        }
    }
}
