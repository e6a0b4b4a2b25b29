using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.GALRILOR.Plugin.Source.Kit.Server.REG
{
    /// <summary>
    /// Change events sit first in the wait array, followed by UpdateEvent and then ExitEvent, so a
    /// wait result below the list count is an index into the copy of _RegistryEvents the array was built from.
    /// </summary>
    class REG_Monitor
    {
        #region		Members

        // Various constants used by the registry and wait functions.
        private const long INFINITE = 0xFFFFFFFF;		// Infinite timeout
        /// <summary>
        /// Predefined root key handles. Casting them to int sign-extends them into the handle
        /// values the registry API expects.
        /// </summary>
        private const long HKEY_LOCAL_MACHINE = 0x80000002;
        private const long HKEY_CURRENT_USER = 0x80000001;
        private const long REG_NOTIFY_CHANGE_LAST_SET = 0x00000004;

        // Global variables
        List<RegistryEvent> _RegistryEvents;
        List<IntPtr> _KeyHandles;	// Open key handle for each entry in _RegistryEvents.

        /// <summary>
        /// Auto-reset, so each Set wakes the wait thread exactly once.
        /// </summary>
        AutoResetEvent ExitEvent;	// Signals that the user wants to exit.
        AutoResetEvent UpdateEvent;	// Signals that the vector has been updated.

        // Dll imports
        [DllImport("kernel32.dll")]
        static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, [MarshalAs(UnmanagedType.LPStr)] string lpName); //CreateEvent

        [DllImport("kernel32.dll")]
        static extern int WaitForSingleObject(IntPtr hHandle, long dwMilliseconds); //WaitForSingleObject

        [DllImport("kernel32.dll")]
        static extern uint WaitForMultipleObjects(uint nCount, IntPtr[] hHandle, bool bWaitAll, uint dwMilliseconds); //WaitForMultipleObjects

        [DllImport("advapi32.dll")]
        static extern IntPtr RegOpenKey(IntPtr key, string subKey, out IntPtr resultSubKey); //RegOpenKey

        [DllImport("advapi32.dll")]
        static extern long RegNotifyChangeKeyValue(IntPtr key, bool watchSubTree, int notifyFilter, IntPtr regEvent, bool async); //RegNotifyChangeKeyValue

        [DllImport("advapi32.dll")]
        static extern int RegCloseKey(IntPtr hKey); //RegCloseKey

        #endregion

        #region		Public member functions

        // This constructor creates a  thread that will wait for registry events.
        public REG_Monitor()
        {
            ExitEvent = new AutoResetEvent(false);
            UpdateEvent = new AutoResetEvent(false);
            _RegistryEvents = new List<RegistryEvent>();
            _KeyHandles = new List<IntPtr>();

            // The wait loop runs on its own thread from construction, so handles are waited on
            // before any key is added.
            Thread t = new Thread(new ThreadStart(WaitForEventTrigger));
            t.Start();			// Starts the wait thread
        }

        // This function is called when the user request the thread to exit.
        public void StopThread()
        {
            ExitEvent.Set();
            // Only this monitor's subkeys leave the shared manager; other monitors keep theirs.
            lock (_RegistryEvents)
                foreach (RegistryEvent regEvent in _RegistryEvents)
                    REG.GetIREG().UnRegisterREGAction(regEvent.Subkey);
        }

        /// <summary>
        /// RemoveEvent
        /// </summary>
        /// <param name="SubKey"></param>
        public void RemoveEvent(string RootKey, string SubKey)
        {
            lock (_RegistryEvents)
            {
                for (int iPos = 0; iPos < _RegistryEvents.Count; ++iPos)
                {
                    if (_RegistryEvents[iPos].Rootkey == RootKey && _RegistryEvents[iPos].Subkey == SubKey)
                    {
                        if (IntPtr.Zero != _KeyHandles[iPos])
                            RegCloseKey(_KeyHandles[iPos]);
                        _KeyHandles.RemoveAt(iPos);
                        // UpdateEvent makes the wait thread rebuild its handle array without the
                        // removed entry.
                        _RegistryEvents.Remove(_RegistryEvents[iPos]);
                        UpdateEvent.Set();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// SetEvent
        /// </summary>
        /// <param name="SubKey"></param>
        public void SetEvent(string RootKey, string SubKey)
        {
            RegistryEvent regEvent = new RegistryEvent();

            regEvent.Rootkey = RootKey;
            regEvent.Subkey = SubKey;
            regEvent.EventHandle = CreateOneEvent(regEvent.Subkey);

            lock (_RegistryEvents)
            {
                _RegistryEvents.Add(regEvent);
                _KeyHandles.Add(IntPtr.Zero);
            }

            // Every key is re-armed, not only the new one, and then UpdateEvent is set so the wait
            // array picks up the new handle.
            RegisterEvent();
        }

        #endregion

        #region		Private member functions

        // This function registers change notifications for all registry events.
        bool isEventRegistering = false;
        /// <summary>
        /// Each notification fires once, so every key has to be re-armed after it signals. The key
        /// handle is opened once and reused on each pass.
        /// </summary>
        public void RegisterEvent()
        {
            lock (_RegistryEvents)
            {
                isEventRegistering = true;
                for (int i = 0; i < _RegistryEvents.Count; i++)
                {
                    IntPtr resultSubKey = IntPtr.Zero;
                    IntPtr tmpHandle = IntPtr.Zero;
                    try
                    {
                        // Any root other than HKLM or HKCU falls back to HKEY_LOCAL_MACHINE.
                        long rootKey = HKEY_LOCAL_MACHINE;
                        switch (_RegistryEvents[i].Rootkey)
                        {
                            case "HKLM":
                                rootKey = HKEY_LOCAL_MACHINE;
                                break;
                            case "HKCU":
                                rootKey = HKEY_CURRENT_USER;
                                break;
                        }

                        tmpHandle = _RegistryEvents[i].EventHandle;

                        if (IntPtr.Zero == _KeyHandles[i])
                        {
                            RegOpenKey(new IntPtr((int)rootKey), _RegistryEvents[i].Subkey, out resultSubKey);
                            _KeyHandles[i] = resultSubKey;
                        }
                        resultSubKey = _KeyHandles[i];
                        // The final true makes the call asynchronous: it returns at once and signals
                        // EventHandle on the next value change anywhere in the subtree.
                        RegNotifyChangeKeyValue(resultSubKey, true, (int)REG_NOTIFY_CHANGE_LAST_SET, _RegistryEvents[i].EventHandle, true);
                    }
                    catch (Exception e)
                    {
                        if (IntPtr.Zero != resultSubKey && IntPtr.Zero != tmpHandle)
                        {
                            RegNotifyChangeKeyValue(resultSubKey, true, (int)REG_NOTIFY_CHANGE_LAST_SET, tmpHandle, true);
                        }
                        LogMessages.Exception(e, "Exception is thrown in RegisterEvent");
                    }
                }
                isEventRegistering = false;
            }
            UpdateEvent.Set();
        }

        // This function creates an event that is signaled when the registry key changes.
        IntPtr CreateOneEvent(string eventName)
        {
            IntPtr ps = IntPtr.Zero;

            // Backslashes are replaced because the kernel treats them as namespace separators in
            // event names. For example, Software\X becomes Software.X.
            eventName = eventName.Replace("\\",".");
            // Auto-reset and initially unsignaled. The event has no name: a named one would be
            // shared by every key and monitor with the same subkey, and wake only one of them.
            IntPtr iRValue = CreateEvent(ps, false, false, null);
            return iRValue;
        }

        static readonly int EXIT_EVENT = 0;
        static readonly int UPDATE_EVENT = 1;
        // This function waits for and processes registry events.
        void WaitForEventTrigger()
        {
            while (true)
            {
                // Two extra slots are added for UpdateEvent and ExitEvent. For 3 keys the length
                // is 5: indices 0-2 are keys, 3 is update and 4 is exit.
                RegistryEvent[] waitEvents;
                lock (_RegistryEvents)
                    waitEvents = _RegistryEvents.ToArray();
                IntPtr[] hMultiple = new IntPtr[waitEvents.Length + 2];
                // Fill an array with the events we will wait for.
                for (int i = 0; i < waitEvents.Length; i++)
                {
                    hMultiple[i] = waitEvents[i].EventHandle;
                }
                hMultiple[hMultiple.Length - 1 - EXIT_EVENT] = ExitEvent.Handle;
                hMultiple[hMultiple.Length - 1 - UPDATE_EVENT] = UpdateEvent.Handle;

                // Wait for the event to be signaled.
                int eventID = (int)WaitForMultipleObjects((uint)hMultiple.Length, hMultiple, false, (uint)INFINITE);

                // Exit is checked first because the wait reports the lowest signaled index.
                if (eventID == (hMultiple.Length - 1 - EXIT_EVENT))
                    return;

                // An update signal only loops back so the array is rebuilt with the current list.
                if (eventID != (hMultiple.Length - 1 - UPDATE_EVENT))
                {
                    // Skipped while another thread is re-arming, since the list may be changing.
                    // Keys are still re-armed afterwards.
                    if (!isEventRegistering && eventID >= 0 && eventID < waitEvents.Length)
                    {
                        lock (_RegistryEvents)
                            ProcessAction(_RegistryEvents.IndexOf(waitEvents[eventID]));
                    }
                    RegisterEvent();
                }
            }
        }

        /// <summary>
        /// ProcessAction
        /// </summary>
        /// <param name="eventID"></param>
        void ProcessAction(int eventID)
        {
            // -1 is the wait-failure value once cast to int.
            if (-1 != eventID)
            {
                IREGManagerSettings services = REG.GetIREG();
                try
                {
                    // Handlers are keyed by subkey, so FireAction looks one up by the same string.
                    services.FireAction(_RegistryEvents[eventID].Subkey);
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e, "Exception is thrown in ProcessAction");
                }
            }
         }
        #endregion
    }
}
