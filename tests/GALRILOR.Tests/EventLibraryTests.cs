using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using GALRILOR.Plugin.HotKeys.Shared;
using VELVIVEX.GALRILOR.Plugin.Audio.Shared;
using VELVIVEX.GALRILOR.Plugin.DPPE.Shared;
using VELVIVEX.GALRILOR.Plugin.REG.Shared;
using VELVIVEX.GALRILOR.Plugin.Source.EEU.Shared;
using VELVIVEX.GALRILOR.Plugin.Source.GD.Shared;
using VELVIVEX.GALRILOR.Plugin.WinMessages.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.NEWAEM.Foundation;
using Xunit;

namespace GALRILOR.Tests
{
    public class EventLibraryTests
    {
        [Fact]
        public void EEUEventIsNamedAsItsDescriptor()
        {
            var desc = new EEUEventDescriptor(EventType.EEU, 7);
            var evt = new EEUEvent(desc, 3);

            Assert.Equal("EEU:7", desc.Name);
            Assert.Equal("EEU source.EEU:7", desc.ToString());
            Assert.Equal("EEU:7", evt.Name);
            Assert.Equal(new object[] { EventType.EEU, 7, 3 }, new object[] { evt.EventType, evt.EventID, evt.ExtraID });
        }

        [Fact]
        public void REGEventIsNamedByTheLowerCaseSubkey()
        {
            var desc = new REGEventDescriptor("hkey_current_user", @"Software\PRIRETIA\Test");
            var evt = new REGEvent(desc);

            Assert.Equal(@"software\priretia\test", desc.Name);
            Assert.Equal("HKEY_CURRENT_USER", desc.regRootKey);
            Assert.Equal(desc.Name, evt.Name);
            Assert.Equal(desc.Name, evt.REGObjectID);
        }

        [Fact]
        public void GDEventIsNamedByTheObjectTheMonitorFires()
        {
            var evt = new GDEvent(new GDEventDescriptor("Gamma"));

            Assert.Equal("Gamma", evt.Name);
            Assert.Equal("Gamma", evt.GDObjectID);
        }

        [Fact]
        public void AudioEventHasTheEmptyNameOfItsDescriptor()
        {
            var evt = new AudioEvent("device-1");

            Assert.Equal(new AudioEventDescriptor().Name, evt.Name);
            Assert.Equal("", evt.Name);
            Assert.Equal("device-1", evt.AudioDeviceID);
        }

        [Fact]
        public void HotKeyDescriptorAndEventNameTheKeyAndModifiers()
        {
            var desc = new HotKeyEventDescriptor(Keys.F5, HotKeyModifiers.MOD_SHIFT | HotKeyModifiers.MOD_CONTROL);
            var evt = new HotkeyEvent(Keys.F5, HotKeyModifiers.MOD_SHIFT | HotKeyModifiers.MOD_CONTROL);

            Assert.Equal("F5+Ctrl+Shift", desc.Name);
            Assert.Equal("HotKey Source.F5+Ctrl+Shift", desc.ToString());
            Assert.Equal(desc.Name, evt.Name);
            Assert.Equal(Keys.F5, evt.Key);
            Assert.Equal(HotKeyModifiers.MOD_SHIFT | HotKeyModifiers.MOD_CONTROL, evt.Modifier);
        }

        [Fact]
        public void HotKeyModifierTextsRoundTrip()
        {
            foreach (string text in HotKeyHelper.ModifierStrings)
                Assert.Equal(text, HotKeyHelper.ModifiersToString(HotKeyHelper.StringToModifiers(text)));

            Assert.Equal(HotKeyModifiers.MOD_CONTROL | HotKeyModifiers.MOD_ALT, HotKeyHelper.StringToModifiers("alt+CTRL"));
        }

        [Fact]
        public void WinMessageEventIsNamedByTheDecimalId()
        {
            var desc = new WinMessageEventDescriptor((int)WinMsgConstants.WinMsgId.WM_HOTKEY);
            var evt = new WinMessageEvent(desc.Id, (IntPtr)1, (IntPtr)2);

            Assert.Equal("786", desc.Name);
            Assert.Equal(desc.Name, evt.Name);
            Assert.Equal(new[] { (IntPtr)1, (IntPtr)2 }, new[] { evt.WParam, evt.LParam });
        }

        [Fact]
        public void DPPEEventIsNamedByThePowerSettingItCarries()
        {
            const int WM_POWERBROADCAST = 0x218;
            Guid setting = Guid.NewGuid();
            IntPtr lParam = Marshal.AllocHGlobal(20);
            try
            {
                Marshal.Copy(setting.ToByteArray(), 0, lParam, 16);
                Marshal.WriteInt32(lParam, 16, 0);
                var desc = new DPPEEventDescriptor(DPPEEventType.PBT_POWERSETTINGCHANGE, setting);
                var evt = new DPPEEvent(WM_POWERBROADCAST, (int)DPPEEventType.PBT_POWERSETTINGCHANGE, lParam);

                Assert.Equal("DPPE:" + setting, desc.Name);
                Assert.Equal(desc.Name, evt.Name);
                Assert.Equal(setting, evt.PowerSetting);
            }
            finally
            {
                Marshal.FreeHGlobal(lParam);
            }

            var statusEvent = new DPPEEvent(WM_POWERBROADCAST, (int)DPPEEventType.PBT_APMPOWERSTATUSCHANGE, 0);
            Assert.Equal("DPPE:PBT_APMPOWERSTATUSCHANGE", statusEvent.Name);
            Assert.Equal(statusEvent.Name, new DPPEEventDescriptor(DPPEEventType.PBT_APMPOWERSTATUSCHANGE, Guid.Empty).Name);
        }

        [Fact]
        public void BindingOfActionAndEventEqualsBindingOfTheFourNames()
        {
            var evt = new EEUEventDescriptor(EventType.ERecord, 2);
            var fromDescriptors = new BindingDescriptor(new ActionDescriptor("Log", "Write"), evt, true);
            var fromNames = new BindingDescriptor("Log", "Write", "EEU source", "ERecord:2", false);

            Assert.Equal(fromNames, fromDescriptors);
            Assert.True(new Dictionary<BindingDescriptor, object> { { fromNames, null } }.ContainsKey(fromDescriptors));
            Assert.NotEqual(fromNames, new BindingDescriptor("Log", "Write", "EEU source", "ERecord:3", false));
            Assert.Null(new BindingDescriptor().SinkName);
        }

        [Fact]
        public void PublishedObjectIsReachedThroughARemotingProxy()
        {
            var server = new TestEventManager();
            string url = Communications.PublishObject("EventLibraryTests", server, 0);

            var manager = Communications.ConnectToObject("EventLibraryTests") as IEventManager;

            Assert.True(RemotingServices.IsTransparentProxy(manager));
            Assert.Equal(url, RemotingServices.GetObjectUri((MarshalByRefObject)manager));
            Assert.Equal("Test source", manager.GetSources()[0].Name);
            manager.Bind(new BindingDescriptor("Log", "Write", "Test source", "E", true));
            Assert.Equal(new[] { new BindingDescriptor("Log", "Write", "Test source", "E", true) }, server.Bindings);
        }

        [Fact]
        public void LaxWatcherRefusesOnlyAChangeOnDataAnotherClientChanged()
        {
            var watcher = new GALRILORDataChangeWatcher(SynchronizationPolicy.LAX);
            Assert.True(watcher.Check(1, false));
            Assert.True(watcher.Check(2, false));
            Assert.False(watcher.Check(2, true));
            Assert.False(watcher.IsSynchronized);

            var own = new GALRILORDataChangeWatcher(SynchronizationPolicy.STRICT);
            Assert.True(own.Check(1, true));
            own.Changed(2);
            Assert.True(own.Check(2, false));
            Assert.False(own.Check(3, false));
        }

        [Fact]
        public void WatcherComesBackFromTheServerMarked()
        {
            var server = new TestEventManager();
            Communications.PublishObject("EventLibraryTests.Watcher", server, 0);
            var manager = (IEventManager)Communications.ConnectToObject("EventLibraryTests.Watcher");
            try
            {
                CallContext.SetData(GALRILORDataChangeWatcher.DATA_CHANGE_WATCHER_KEY, new GALRILORDataChangeWatcher(SynchronizationPolicy.LAX));
                manager.GetSources();
                server.DataVersion++;
                manager.Bind(new BindingDescriptor("Log", "Write", "Test source", "E", true));

                var watcher = (GALRILORDataChangeWatcher)CallContext.GetData(GALRILORDataChangeWatcher.DATA_CHANGE_WATCHER_KEY);
                Assert.False(watcher.IsSynchronized);
                Assert.Empty(server.Bindings);
            }
            finally
            {
                CallContext.FreeNamedDataSlot(GALRILORDataChangeWatcher.DATA_CHANGE_WATCHER_KEY);
            }
        }

        [Fact]
        public void SettingReadsBackWhatWasWrittenAndNullWhenAbsent()
        {
            string[] category = { "GALRILOR", "Tests" };
            string value = Guid.NewGuid().ToString();
            Settings.WriteSetting(category, "Value", value);

            Assert.Equal(value, Settings.ReadSetting(category, "Value"));
            Assert.Null(Settings.ReadSetting(category, "Missing"));
            Assert.Null(Settings.ReadSetting(new[] { "GALRILOR", "Missing" }, "Value"));
        }

        [Fact]
        public void LoadAssemblyCreatesTheNamedTypeFromTheApplicationFolder()
        {
            object loaded = Services.LoadAssembly("VELVIVEX.GALRILOR.Plugin.Audio.Shared", ".dll", typeof(AudioEventDescriptor).FullName, true);

            Assert.IsType<AudioEventDescriptor>(loaded);
        }

        /// <summary>
        /// Server side of the remoting tests: applies a binding only when the caller's watcher, if
        /// any, is up to date with DataVersion.
        /// </summary>
        class TestEventManager : MarshalByRefObject, IEventManager
        {
            public long DataVersion;
            public List<BindingDescriptor> Bindings = new List<BindingDescriptor>();

            bool Check(bool changesData)
            {
                var watcher = CallContext.GetData(GALRILORDataChangeWatcher.DATA_CHANGE_WATCHER_KEY) as GALRILORDataChangeWatcher;
                return watcher == null || watcher.Check(DataVersion, changesData);
            }

            public SourceDescriptor[] GetSources()
            {
                Check(false);
                SourceDescriptor.SourceStateChanger changer;
                return new[] { new SourceDescriptor("Test source", true, true, out changer) };
            }

            public void Bind(BindingDescriptor bindingDescriptor)
            {
                if (Check(true))
                    Bindings.Add(bindingDescriptor);
            }

            public SinkDescriptor[] GetSinks() { throw new NotSupportedException(); }
            public EventDescriptor[] GetSourceEvents(SourceDescriptor sourceDescriptor) { throw new NotSupportedException(); }
            public ActionDescriptor[] GetSinkActions(SinkDescriptor sinkDescriptor) { throw new NotSupportedException(); }
            public BindingDescriptor[] GetBoundEvents(ActionDescriptor actionDescriptor) { throw new NotSupportedException(); }
            public BindingDescriptor[] GetBoundActions(EventDescriptor eventDescriptor) { throw new NotSupportedException(); }
            public void StartFiringEvent(EventDescriptor eventDescriptor, VisibilityLevel visibility) { throw new NotSupportedException(); }
            public void StopFiringEvent(EventDescriptor eventDescriptor) { throw new NotSupportedException(); }
            public void Unbind(BindingDescriptor bindingDescriptor) { throw new NotSupportedException(); }
        }
    }
}
