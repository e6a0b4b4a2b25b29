/*
 * Watches registry keys for value changes and raises a source event for each change. Callers add
 * and remove locations through StartFiringEvent and StopFiringEvent. These update a shared list
 * under SyncObj_ and, once Start has run, pass the descriptor to a single listening thread through
 * a field and a Win32 signal, then block until that thread confirms. The listening thread owns the
 * table of notification handles and open keys, waits on all of them at once, and re-arms each key
 * after reporting a change. Stop signals the thread to close every handle it holds and waits for
 * it to finish.
 */
#define TRACE
#define DEBUG
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.GALRILOR.Server.Shared;
using VELVIVEX.GALRILOR.Plugin.REG.Shared;
using System.Runtime.InteropServices;
using System.Threading;

namespace VELVIVEX.GALRILOR.Plugin.Source.Kit.Server.REG
{
    [Serializable]
    public class REG_Plugin : ISource
    {
        private SourceDescriptor Descriptor_;
        private SourceDescriptor.SourceStateChanger SourceStateChanger_;        
        private EventHandler<BaseGALRILOREvent> OnFireEvent_;
        private StateChanged OnModeChanged_;
        /// <summary>
        /// Every location being watched or waiting for Start. It is guarded by SyncObj_ and holds
        /// at most MAXIMUM_WAIT_OBJECTS entries.
        /// </summary>
        private List<EventDescriptor> SuportedEvents_;
        /// <summary>
        /// Serialises the public calls. It is held while a caller waits for the listening thread,
        /// and that thread never takes it, so the thread can answer without a deadlock.
        /// </summary>
        private object SyncObj_;
        bool DisabledByClient_;

        /// <summary>
        /// Empty names events
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms682396(v=vs.85).aspx
        /// </summary>
        nint StopListeningThreadSignal_;
        nint SupportedEventAddedSignal_;
        nint SupportedEventRemovedSignal_;

        /// <summary>
        /// Handshake Events
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms682655(v=vs.85).aspx
        /// </summary>
        ManualResetEvent ListeningThreadStartedConfirmationEvent_;
        ManualResetEvent ListeningThreadStoppedConfirmationEvent_;
        ManualResetEvent ListeningThreadEventAddedConfirmationEvent_;
        ManualResetEvent ListeningThreadEventRemovedConfirmationEvent_;

        /// <summary>
        /// Hand-off slot: the caller stores the descriptor here before signalling, and the
        /// listening thread reads it and sets it back to null once handled.
        /// </summary>
        REGEventDescriptor AddedRegEvent_;
        REGEventDescriptor RemovedRegEvent_;

        /// <summary>
        /// Positions of the three control signals at the front of the wait array; any higher index
        /// returned by WaitForMultipleObjects is a registry notification.
        /// </summary>
        static int STOP_SIGNAL_INDEX = 0;
        static int ADDED_EVENT_INDEX = 1;
        static int REMOVED_EVENT_INDEX = 2;
        /// <summary>
        /// 61 locations plus the three control signals make 64 handles, the most
        /// WaitForMultipleObjects accepts in one call.
        /// </summary>
        static int MAXIMUM_WAIT_OBJECTS = 61;
        /// <summary>
        /// Wait timeout value meaning the wait never times out.
        /// </summary>
        static uint INFINITE = 0xFFFFFFFF;
        /// <summary>
        /// Pairs a watched descriptor with the registry key handle opened for it. The listening
        /// thread stores these in regIndex under the notification event that
        /// RegNotifyChangeKeyValue signals.
        /// </summary>
        private class RegEventKeyAssociation
        {
            private REGEventDescriptor RegEventDescriptor_;
            public REGEventDescriptor RegEventDescriptor
            {
                get
                {
                    return RegEventDescriptor_;
                }
            }

            nint RegKey_ = IntPtr.Zero;
            public nint RegKey
            {
                get
                {
                    return RegKey_;
                }
            }

            public RegEventKeyAssociation(REGEventDescriptor regEventDescriptor, nint regKey)
            {
                RegEventDescriptor_ = regEventDescriptor;
                RegKey_ = regKey;
            }
        }

        #region PInvokes
        /// <summary>
        /// This four-argument extern does not clash with the one-argument ISource.CreateEvent
        /// below, which builds descriptors instead of handles.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern nint CreateEvent(nint lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);
        [DllImport("kernel32.dll")]
        static extern uint WaitForMultipleObjects(int nCount, nint[] hHandle, bool bWaitAll, uint dwMilliseconds);
        [DllImport("kernel32.dll")]
        static extern bool SetEvent(nint hHandle);
        [DllImport("kernel32.dll")]
        static extern bool ResetEvent(nint hHandle);
        [DllImport("kernel32.dll")]
        static extern bool CloseHandle(nint hHandle);
        [DllImport("advapi32.dll")]
        static extern nint RegOpenKey(nint key, string subKey, out nint resultSubKey);
        /// The RegNotifyChangeKeyValue function notifies the calling process of changes to the specified key.
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms724892(v=vs.85).aspx
        [DllImport("advapi32.dll")]
        static extern long RegNotifyChangeKeyValue(nint key,
            bool watchSubTree,
            int notifyFilter,
            nint regEvent,
            bool async);
        /// Closes the handle to a subkey that has been opened by using the RegOpenKey function.
        [DllImport("advapi32.dll")]
        static extern int RegCloseKey(nint hKey);
        #endregion
        /// A handle to an open registry key.
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms724844(v=vs.85).aspx
        const long HKEY_LOCAL_MACHINE = 0x80000002L;
        const long HKEY_CURRENT_USER = 0x80000001L;
        /// Notifies the caller about changes to a value of the specified key.
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms724892(v=vs.85).aspx
        const long REG_NOTIFY_CHANGE_LAST_SET = 0x00000004L;

        /// <summary>
        /// The Win32 signals stay zero until Start creates them and again after Stop, so an event
        /// added or removed meanwhile only changes the list, which Start watches.
        /// </summary>
        public REG_Plugin()
        {
            Descriptor_ = new SourceDescriptor("REG source", true, true, out SourceStateChanger_);
            SuportedEvents_ = new List<EventDescriptor>();            
            DisabledByClient_ = false;
            SyncObj_ = new Object();

            StopListeningThreadSignal_ = IntPtr.Zero;
            SupportedEventAddedSignal_ = IntPtr.Zero;
            SupportedEventRemovedSignal_ = IntPtr.Zero;

            // Manual-reset confirmations: the sender resets one before signalling and then waits
            // on it, and the listening thread sets it when the request is done.
            ListeningThreadStartedConfirmationEvent_ = new ManualResetEvent(false);
            ListeningThreadStoppedConfirmationEvent_ = new ManualResetEvent(false);
            ListeningThreadEventAddedConfirmationEvent_ = new ManualResetEvent(false);
            ListeningThreadEventRemovedConfirmationEvent_ = new ManualResetEvent(false);
        }

        #region ISource interface
        /// The parameter has the format HKEY_CURRENT_USER\Path ...
        public EventDescriptor CreateEvent(String eventDescription)
        {
            EventDescriptor toReturn = null;
            // Splits at the first backslash only. HKCU\Software\App gives root HKCU and subkey
            // Software\App, HKCU\ gives an empty subkey, and a string with no backslash is
            // rejected.
            int i = eventDescription.IndexOf('\\');
            if (i != -1)
            {
                String RegRootKey = eventDescription.Substring(0, i);
                String RegSubKey = eventDescription.Substring(i + 1);
                toReturn = new REGEventDescriptor(RegRootKey, RegSubKey);
            }
            else
            {
                throw new GALRILORException("Invalid event descriptor " + eventDescription);
            }
            return toReturn;
        }
        public List<EventDescriptor> GetEvents()
        {
            List<EventDescriptor> ret = null;
            lock (SyncObj_) 
            {
                // A copy taken under the lock, so the caller can enumerate it while other threads
                // add or remove locations.
                ret = new List<EventDescriptor>(SuportedEvents_.Count);
                foreach (EventDescriptor ed in SuportedEvents_)
                {
                    ret.Add(ed);
                }
            }
            return ret;
        }
        /// <summary>
        /// A duplicate location (compared case-insensitively on root and subkey) is ignored and
        /// gives false; a successful add gives true.
        /// </summary>
        public Boolean StartFiringEvent(EventDescriptor eventDescriptor)
        {
            Boolean ret = false;
            // Anything other than a REGEventDescriptor, including null, becomes null through as
            // and is rejected below.
            REGEventDescriptor regEvent = eventDescriptor as REGEventDescriptor;
            if (regEvent == null)
            {
                throw new GALRILORException("Not supported event descriptor type.");
            }
            //Lock will not allow add of event because stop method can stop the listeningthread that is wating for add events.
            lock (SyncObj_)
            {
                if (FindSupportedEvent(regEvent) != null)
                {
                    ret = false;
                }
                else if (SuportedEvents_.Count < MAXIMUM_WAIT_OBJECTS)
                {
                    // Runs with the lock held. If the listening thread is running, this blocks
                    // until that thread has opened and armed the key.
                    AddSupportedEvent(regEvent);
                    ret = true;
                }
                else
                {
                    throw new GALRILORException("Current implementation does not support more than 61 registry locations");
                }
            }

            return ret;
        }
        public void StopFiringEvent(EventDescriptor eventDescriptor)
        {
            REGEventDescriptor regEvent = eventDescriptor as REGEventDescriptor;
            if (regEvent == null)
            {
                throw new GALRILORException("Not supported event descriptor type.");
            }

            lock (SyncObj_)
            {
                // Removal uses the stored instance, found by the same case-insensitive match, so a
                // different descriptor object for the same location still removes it. An unknown
                // location is ignored.
                REGEventDescriptor foundRegEvent = FindSupportedEvent(regEvent);
                if (foundRegEvent != null)
                {
                    RemoveSupportedEvent(foundRegEvent);
                }
            }
        }
        public void Start()
        {
            //Lock will not allow add of event because stop method can stop the listeningthread that is wating for add events.
            lock (SyncObj_)
            {
                // Returns only after the listening thread has armed every listed location, because
                // StartListeningThread waits for its confirmation.
                StartListeningThread();
            }
        }
        public void Stop()
        {
            //Lock will not allow add of event because stop method can stop the listeningthread that is wating for add events.
            lock (SyncObj_)
            {
                // Returns after the thread has closed its handles, or at once if no thread was
                // started.
                StopListeningThread();
            }
        }
        #endregion

        #region ISource
        public SourceDescriptor.SourceStateChanger SourceStateChanger
        {
            get
            {
                return SourceStateChanger_;
            }
        }
        /// <summary>
        /// The handler is called on the listening thread for each change, not on the thread that
        /// registered it.
        /// </summary>
        public EventHandler<BaseGALRILOREvent> OnEventFired
        {
            set
            {
                OnFireEvent_ = value;
            }
        }

        public StateChanged OnStateChanged
        {
            set
            {
                OnModeChanged_ = value;
            }
        }

        public SourceDescriptor Descriptor
        {
            get
            {
                return Descriptor_;
            }
        }

        public bool Enabled {
            set
            {
                DisabledByClient_ = !value;
            }
        }
        #endregion

        #region Supported Event Managment
        /// <summary>
        /// Linear scan matching root and subkey case-insensitively. It returns the stored instance
        /// or null, and callers hold SyncObj_.
        /// </summary>
        private REGEventDescriptor FindSupportedEvent(REGEventDescriptor regEvent)
        {
            REGEventDescriptor toReturn = null;            
            foreach (REGEventDescriptor evt in SuportedEvents_)
            {
                if (evt.regRootKey.Equals(regEvent.regRootKey, StringComparison.InvariantCultureIgnoreCase) &&
                    evt.regSubKey.Equals(regEvent.regSubKey, StringComparison.InvariantCultureIgnoreCase))
                {
                    toReturn = evt;
                    break;
                }
            }            
            return toReturn;
        }

        /// <summary>
        /// The list is updated first; the listening thread then reads AddedRegEvent_, opens the key
        /// and sets the confirmation. Resetting the confirmation before signalling keeps an earlier
        /// Set from releasing this wait early. Without a listening thread (a zero signal) there is
        /// no confirmation to wait for.
        /// </summary>
        private void AddSupportedEvent(REGEventDescriptor regEvent)
        {
            SuportedEvents_.Add(regEvent);
            AddedRegEvent_ = regEvent;
            ListeningThreadEventAddedConfirmationEvent_.Reset();

            if (SetEvent(SupportedEventAddedSignal_))
                ListeningThreadEventAddedConfirmationEvent_.WaitOne();
        }

        /// <summary>
        /// Mirrors AddSupportedEvent for removal: the list changes first, then the thread closes
        /// the matching key handle and notification event.
        /// </summary>
        private void RemoveSupportedEvent(REGEventDescriptor regEvent)
        {
            SuportedEvents_.Remove(regEvent);
            RemovedRegEvent_ = regEvent;
            ListeningThreadEventRemovedConfirmationEvent_.Reset();

            if (SetEvent(SupportedEventRemovedSignal_))
                ListeningThreadEventRemovedConfirmationEvent_.WaitOne();
        }

        #endregion

        #region ListeningThread Managment        

        /// <summary>
        /// Creates three unnamed, auto-reset, initially unsignalled events for stop, add and
        /// remove. They must exist before the thread starts, because the thread copies them into
        /// its wait array on entry.
        /// </summary>
        private void StartListeningThread()
        {
            /**
             * http://msdn.microsoft.com/en-us/library/windows/desktop/ms682396(v=vs.85).aspx
             */
            StopListeningThreadSignal_ = CreateEvent(IntPtr.Zero, false, false, null);
            SupportedEventAddedSignal_ = CreateEvent(IntPtr.Zero, false, false, null);
            SupportedEventRemovedSignal_ = CreateEvent(IntPtr.Zero, false, false, null);

            Thread listeningThead = new Thread(ListeningThreadRunner);
            // Reset before the thread starts so that a confirmation left over from an earlier run
            // cannot release the wait below.
            ListeningThreadStartedConfirmationEvent_.Reset();
            listeningThead.Start();

            ListeningThreadStartedConfirmationEvent_.WaitOne();
        }

        /// <summary>
        /// Body of the listening thread. regIndex and the wait array live only here, so only this
        /// thread touches the key and notification handles.
        /// </summary>
        private void ListeningThreadRunner()
        {
            try
            {
                Dictionary<nint, RegEventKeyAssociation> regIndex;
                nint[] hSignals = InitializeListOfSignals(out regIndex);
                // Events added before Start, or kept over a Stop, are watched again.
                foreach (REGEventDescriptor regEvent in SuportedEvents_)
                {
                    // This pass runs while Start still holds SyncObj_, so the list cannot change
                    // during it.
                    AddedRegEvent_ = regEvent;
                    hSignals = StartListeningForNewKey(regIndex);
                }
                ListeningThreadStartedConfirmationEvent_.Set();
                while (true)
                {
                    // Blocks until any one handle is signalled and returns its index in hSignals.
                    // When several are signalled the lowest index wins, so stop takes precedence
                    // over add, remove and registry changes.
                    uint res = WaitForMultipleObjects(hSignals.Length, hSignals, false, INFINITE);
                    if (res == STOP_SIGNAL_INDEX)
                    {
                        ListeningThreadStoppedHandler(regIndex);
                        break;
                    }
                    else if (res == ADDED_EVENT_INDEX)
                    {
                        hSignals = StartListeningForNewKey(regIndex);
                    }
                    else if (res == REMOVED_EVENT_INDEX)
                    {
                        hSignals = StopListenningForKey(regIndex);
                    }
                    else
                    {
                        // Any index from 3 up is a registry notification, and its handle is a key
                        // of regIndex.
                        hSignals = HandleRegistryChangeEvent(regIndex, hSignals[res]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception escaping the loop is logged, and the thread then ends.
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex);
            }
        }

        private nint[] HandleRegistryChangeEvent(Dictionary<nint, RegEventKeyAssociation> regIndex, nint signal)
        {            
            // signal is the handle WaitForMultipleObjects reported, which is how the change is
            // traced back to its descriptor and open key.
            RegEventKeyAssociation regEventKeyAssociation = regIndex[signal];
            // A handler that is unset or throws must not end the listening thread.
            try
            {
                OnFireEvent_(this, new REGEvent(regEventKeyAssociation.RegEventDescriptor));
            }
            catch (Exception ex)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex);
            }
            ResetEvent(signal);
            // With async set, RegNotifyChangeKeyValue signals the event only once per
            // registration, so the key is registered again with the same event to catch the next
            // change. The true argument also watches subkeys.
            RegNotifyChangeKeyValue(regEventKeyAssociation.RegKey, true, (int)REG_NOTIFY_CHANGE_LAST_SET, signal, true);

            // The wait array is rebuilt from regIndex.Keys, into which the three control signals
            // were inserted first.
            nint[] hSignals = new nint[regIndex.Count];
            regIndex.Keys.CopyTo(hSignals, 0);
            return hSignals;
        }

        private nint[] StopListenningForKey(Dictionary<nint, RegEventKeyAssociation> regIndex)
        {
            nint[] hSignals = null;
            try
            {
                //Search index for element 
                nint key = IntPtr.Zero;
                // Matches the removed location in the same case-insensitive way as
                // FindSupportedEvent. Entries with a null value are the control signals and are
                // skipped.
                foreach (KeyValuePair<nint, RegEventKeyAssociation> item in regIndex)
                {
                    if (item.Value != null &&
                        item.Value.RegEventDescriptor.regRootKey.Equals(RemovedRegEvent_.regRootKey, StringComparison.InvariantCultureIgnoreCase) &&
                        item.Value.RegEventDescriptor.regSubKey.Equals(RemovedRegEvent_.regSubKey, StringComparison.InvariantCultureIgnoreCase))
                    {
                        key = item.Key;
                        break;
                    }
                }
                //If found stop it and remove it
                if (key != IntPtr.Zero)
                {
                    RegEventKeyAssociation subscs = regIndex[key];
                    regIndex.Remove(key);
                    // Both the registry key and its notification event are closed, since the entry
                    // owns both handles.
                    RegCloseKey(subscs.RegKey);
                    CloseHandle(key);
                }

                hSignals = new nint[regIndex.Count];
                regIndex.Keys.CopyTo(hSignals, 0);
                ResetEvent(hSignals[REMOVED_EVENT_INDEX]);
                RemovedRegEvent_ = null;
            }
            finally 
            {
                // Set in finally so the caller in RemoveSupportedEvent is released even if this
                // method throws.
                ListeningThreadEventRemovedConfirmationEvent_.Set();
            }
            return hSignals;
        }

        /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms724892(v=vs.85).aspx
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms724875(v=vs.85).aspx
        private nint[] StartListeningForNewKey(Dictionary<nint, RegEventKeyAssociation> regIndex)
        {
            nint[] hSignals = null;
            try
            {
                // The descriptor keeps the root upper-case; any root other than HKLM or HKCU (short
                // or long name) falls back to HKEY_LOCAL_MACHINE.
                long regRoot = HKEY_LOCAL_MACHINE;
                nint pointerKey = IntPtr.Zero;
                nint regEvent = IntPtr.Zero;
                switch (AddedRegEvent_.regRootKey)
                {
                    case "HKLM":
                        regRoot = HKEY_LOCAL_MACHINE;
                        break;
                    case "HKCU":
                    case "HKEY_CURRENT_USER":
                        regRoot = HKEY_CURRENT_USER;
                        break;
                }
                //http://msdn.microsoft.com/en-us/library/windows/desktop/ms724875(v=vs.85).aspx
                RegOpenKey(new IntPtr((int)regRoot), AddedRegEvent_.regSubKey, out pointerKey);
                // A zero handle means the key could not be opened. The location then stays in the
                // list unwatched, and only an error is logged.
                if (pointerKey != IntPtr.Zero)
                {
                    regEvent = CreateEvent(IntPtr.Zero, false, false, null);
                    if (regEvent != IntPtr.Zero)
                    {
                        /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms724892(v=vs.85).aspx
                        RegNotifyChangeKeyValue(pointerKey, true, (int)REG_NOTIFY_CHANGE_LAST_SET, regEvent, true);
                        // Indexed by the notification event so that a wait result maps straight
                        // back to the key and descriptor.
                        regIndex[regEvent] = new RegEventKeyAssociation(AddedRegEvent_, pointerKey);
                    }
                }
                else
                {
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("Failed to subscrive to " + AddedRegEvent_.regRootKey + Path.PathSeparator + AddedRegEvent_.regSubKey);
                }

                // Rebuilt even when nothing was added, so the returned array always reflects
                // regIndex.
                hSignals = new nint[regIndex.Count];
                regIndex.Keys.CopyTo(hSignals, 0);
                ResetEvent(hSignals[ADDED_EVENT_INDEX]);
                AddedRegEvent_ = null;
            }
            finally
            {
                // Set in finally so AddSupportedEvent is released even when opening or arming the
                // key throws.
                ListeningThreadEventAddedConfirmationEvent_.Set();
            }
            return hSignals;
        }

        private void ListeningThreadStoppedHandler(Dictionary<nint, RegEventKeyAssociation> regIndex)
        {
            try
            {
                // Closes every handle the thread owns: each open registry key and every event in
                // regIndex, including the three control signals.
                foreach (KeyValuePair<nint, RegEventKeyAssociation> item in regIndex)
                {
                    if (item.Value != null && item.Value.RegKey != IntPtr.Zero)
                    {
                        RegCloseKey(item.Value.RegKey);
                    }
                    CloseHandle(item.Key);
                }
            }
            finally
            {                
                // Set in finally so that Stop returns even if closing a handle throws.
                ListeningThreadStoppedConfirmationEvent_.Set();
            }
        }

        private nint[] InitializeListOfSignals(out Dictionary<nint, RegEventKeyAssociation> regIndex)
        {
            // Three slots, for stop, add and remove, in the order given by the *_INDEX constants.
            nint[] hSignals = new nint[3];            
            regIndex = new Dictionary<nint, RegEventKeyAssociation>();

            hSignals[STOP_SIGNAL_INDEX] = StopListeningThreadSignal_;
            hSignals[ADDED_EVENT_INDEX] = SupportedEventAddedSignal_;
            hSignals[REMOVED_EVENT_INDEX] = SupportedEventRemovedSignal_;

            // The control signals go into regIndex with null values so that later rebuilds from
            // regIndex.Keys keep them. The null marks an entry that has no registry key.
            regIndex[StopListeningThreadSignal_] = null;
            regIndex[SupportedEventAddedSignal_] = null;
            regIndex[SupportedEventRemovedSignal_] = null;

            return hSignals;
        }

        /// <summary>
        /// Stop called without a prior Start signals a zero handle and does not wait. The closed
        /// signals are zeroed, so later adds and removes do not wait either.
        /// </summary>
        private void StopListeningThread()
        {
            // Reset before signalling so that a confirmation left from an earlier Stop cannot end
            // this wait early.
            ListeningThreadStoppedConfirmationEvent_.Reset();
            if (SetEvent(StopListeningThreadSignal_))
                ListeningThreadStoppedConfirmationEvent_.WaitOne();
            StopListeningThreadSignal_ = SupportedEventAddedSignal_ = SupportedEventRemovedSignal_ = IntPtr.Zero;
        }
        #endregion
    }
}
