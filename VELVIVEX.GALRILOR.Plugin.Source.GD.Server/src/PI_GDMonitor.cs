/*
 * Bridges Win32 event objects signalled by the graphics driver to the shared GDManager actions.
 * The constructor creates five named auto-reset events, hooks a DEM callback that registers them
 * for an adapter, starts a wait thread, then registers them once with adapter index -1. The index
 * of the handle that wakes the thread selects a name that is passed to FireAction. StopThreads
 * sets a flag and signals the events to end the loop.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using VELVIVEX.DEM.Graphics;
namespace VELVIVEX.GALRILOR.Plugin.Source.GD.Server
{
    class PI_GDMonitor
    {   
        /// <summary>
        /// These bit values are passed as the event type to RegisterEvent, and each one is paired
        /// with a fixed handle index in DEMCallbackRegisterEventtoDriver.
        /// </summary>
        static readonly uint POWERPLAY = 512u;
        static readonly uint OVERDRIVER = 1024u;
        static readonly uint GAMMARAMP = 2048u;
        static readonly uint OTM = 4096u;
        static readonly uint VIDEOMODE = 32768u;

        static readonly int NUMBEREVENTS = 5;
        /// <summary>
        /// The wait result indexes this array, so its order must match _AllEventHandles: for
        /// example, a signal on handle 2 fires the action under "Overdriver".
        /// </summary>
        static readonly string[] GraphicsDriverObjectTypeString = { "Gamma", "Powerplay", "Overdriver", "OTM", "VideoMode" };

        private DEMRegisterEventCallBack _DEMCallBack;
        private bool _ThreadStop;
        private IntPtr[] _AllEventHandles;
        [DllImport("kernel32.dll")]
        static extern IntPtr CreateEvent(IntPtr lpEventAttributes,
        bool bManualReset, bool bInitialState,
        [MarshalAs(UnmanagedType.LPStr)] string lpName);

        [DllImport("kernel32.dll")]
        static extern Int32 WaitForSingleObject(
        IntPtr hHandle, // handle to object
        [In] Int64 dwMilliseconds // time-out interval
        );

        [DllImport("kernel32.dll")]
        static extern Int32 WaitForMultipleObjects
        (
        Int32 nCount,
        IntPtr[] hHandle,
        bool bWaitAll,
        [In] UInt32 dwMilliseconds // time-out interval
        );

        [DllImport("kernel32.dll")]
        static extern Int32 SetEvent(IntPtr hEvent);

        [DllImport("TriggerEvent.dll")]
        static extern Int32 RegisterEvent(IntPtr hEvent);

        public PI_GDMonitor()
        {
            // The handles are created first because the callback, the thread and the driver
            // registration all read them.
            _AllEventHandles = new IntPtr[NUMBEREVENTS];

            _AllEventHandles[0] = CreateOneEvent("Gamma");
            _AllEventHandles[1] = CreateOneEvent("Powerplay");
            _AllEventHandles[2] = CreateOneEvent("Overdriver");
            _AllEventHandles[3] = CreateOneEvent("OTM");
            _AllEventHandles[4] = CreateOneEvent("VideoMode");

            _DEMCallBack = DEMCallbackRegisterEventtoDriver;
            RegisterDEMCallBack();

            // A new Thread is foreground by default, so it keeps the process alive until
            // StopThreads ends its loop.
            Thread eventWaitThread = new Thread(WaitForEventTrigger);
            eventWaitThread.Start();

            RegisterEventtoDriver();  
        }

        public void StopThreads()
        {
            // The flag is set before signalling, so the woken thread sees _ThreadStop after the
            // wait and exits without firing an action.
            _ThreadStop = true;
            for (int i = 0; i < NUMBEREVENTS; ++i)
            {
                SetEvent(_AllEventHandles[i]);
            } 
        }

        private void RegisterDEMCallBack()
        {
            var adp = G.GetIDEMI(typeof(VELVIVEX.DEM.Graphics.IDEMATIAdapterInfo_0601).ToString()) as IDEMATIAdapterInfo_0601;
            adp.GDAEMRegisterAdapterEnabledEvent(_DEMCallBack);
        }

        private IntPtr CreateOneEvent(string eventName)
        {
            // The event is auto-reset and starts unsignalled, so each wake consumes the signal and
            // the next wait blocks again.
            return CreateEvent(IntPtr.Zero, false, false, eventName);
        }

        private void WaitForEventTrigger()
        {
            // UInt32.MaxValue is INFINITE in Win32, so the wait never times out.
            UInt32 timeOut = UInt32.MaxValue;
            while (true)
            {
                if (_ThreadStop)
                    break;

                // With bWaitAll false, a signal returns the index of the lowest signalled handle,
                // from 0 to 4.
                int numOfMonitor = WaitForMultipleObjects(NUMBEREVENTS, _AllEventHandles, false, timeOut);

                if (_ThreadStop)
                    break;

                // The index is shifted to a 1-based ID, and ProcessAction subtracts 1 again, so
                // index 0 maps to "Gamma".
                ProcessAction(numOfMonitor+1);
            }
        }

        private void RegisterEventtoDriver()
        { 
            DEMCallbackRegisterEventtoDriver(-1);
        }
        /// <summary>
        /// This also serves as the DEM callback, attaching the same five handles for the given
        /// adapter index.
        /// </summary>
        private void DEMCallbackRegisterEventtoDriver(int adapterIndex)
        {
            var drSettings = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
            drSettings.RegisterEvent(adapterIndex, (Int32)GAMMARAMP, _AllEventHandles[0]);
            drSettings.RegisterEvent(adapterIndex, (Int32)POWERPLAY, _AllEventHandles[1]);
            drSettings.RegisterEvent(adapterIndex, (Int32)OVERDRIVER, _AllEventHandles[2]);
            drSettings.RegisterEvent(adapterIndex, (Int32)OTM, _AllEventHandles[3]);
            drSettings.RegisterEvent(adapterIndex, (Int32)VIDEOMODE, _AllEventHandles[4]);
        }
        private void ProcessAction(int eventID)
        {
            GDManagerLocator.GetIGD().FireAction(GraphicsDriverObjectTypeString[eventID-1]);
        }
    }
}
