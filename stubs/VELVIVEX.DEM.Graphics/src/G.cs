// Stand-in for the graphics driver's DEM interface library (VELVIVEX.DEM.Graphics): only the members
// 015's PI_GDMonitor calls. No driver is present: the stand-in driver only keeps what is registered
// with it (under Mono the monitor fails at kernel32 CreateEvent before it gets here).
using System;
using System.Collections.Generic;

namespace VELVIVEX.DEM.Graphics
{
    public delegate void DEMRegisterEventCallBack(int adapterIndex);

    public interface IDEMATIAdapterInfo_0601
    {
        void GDAEMRegisterAdapterEnabledEvent(DEMRegisterEventCallBack callBack);
    }

    public interface IDEMDriverSettings_0601
    {
        void RegisterEvent(int adapterIndex, int eventFlag, IntPtr hEvent);
    }

    /// <summary>
    /// The driver's interface locator: every interface name gives the one stand-in driver.
    /// </summary>
    public static class G
    {
        public static readonly Driver Driver = new Driver();

        public static object GetIDEMI(string typeName)
        {
            return Driver;
        }
    }

    public class Driver : IDEMATIAdapterInfo_0601, IDEMDriverSettings_0601
    {
        List<DEMRegisterEventCallBack> AdapterEnabledCallBacks_ = new List<DEMRegisterEventCallBack>();
        Dictionary<int, IntPtr> Events_ = new Dictionary<int, IntPtr>();

        public void GDAEMRegisterAdapterEnabledEvent(DEMRegisterEventCallBack callBack)
        {
            lock (this)
                AdapterEnabledCallBacks_.Add(callBack);
        }

        public void RegisterEvent(int adapterIndex, int eventFlag, IntPtr hEvent)
        {
            lock (this)
                Events_[eventFlag] = hEvent;
        }
    }
}
