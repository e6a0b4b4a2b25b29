using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace GALRILOR.InfinityTuner
{
    /// <summary>
    /// The half of the container that faces the host: the pane's window record and the channels
    /// the host is asked to report through ELControlChannelModified.
    /// </summary>
    public unsafe partial class WizardContainer
    {
        private readonly HashSet<string> _observedChannels = new HashSet<string>();

        /// <summary>
        /// The container the host reaches (side pane, channel reports); set by Init.
        /// </summary>
        public static WizardContainer Current { get; private set; }

        /// <summary>
        /// The channels whose changes the host must report, as last registered.
        /// </summary>
        public string[] ObservedChannels
        {
            get { lock (_observedChannels) { return _observedChannels.ToArray(); } }
        }

        /// <summary>
        /// Creates the pane's window record, savable in the host's layout until the wizard says
        /// otherwise, and its window on this (the wizard's UI) thread, and publishes this
        /// container to the host.
        /// </summary>
        public void Init()
        {
            ManuallyCreateHandle();
            if (_elWindow == null)
            {
                // Lives as long as the process, like the host's window it stands for.
                _elWindow = (ELWindowBase*)Marshal.AllocHGlobal(sizeof(ELWindowBase));
                _elWindow->m_bSavable = true;
            }
            Current = this;
        }

        /// <summary>
        /// The given channels replace the ones observed before.
        /// </summary>
        private void RegisterChannels(string[] channelNames)
        {
            lock (_observedChannels)
            {
                _observedChannels.Clear();
                _observedChannels.UnionWith(channelNames);
            }
        }

        private void UnregisterChannels()
        {
            lock (_observedChannels)
            {
                _observedChannels.Clear();
            }
        }
    }
}
