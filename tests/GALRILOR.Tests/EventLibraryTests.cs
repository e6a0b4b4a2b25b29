/*
 * Checks how each plug-in's event descriptors and events build their names, and that in every case
 * an event's Name equals its descriptor's Name. It also checks the fields each event carries, the
 * equality of binding descriptors, and the results of the data change watcher's checks. Each test
 * builds the objects directly and compares names, descriptor strings and fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GALRILOR.Plugin.HotKeys.Shared;
using VELVIVEX.GALRILOR.Plugin.Audio.Shared;
using VELVIVEX.GALRILOR.Plugin.DPPE.Shared;
using VELVIVEX.GALRILOR.Plugin.REG.Shared;
using VELVIVEX.GALRILOR.Plugin.Source.EEU.Shared;
using VELVIVEX.GALRILOR.Plugin.Source.GD.Shared;
using VELVIVEX.GALRILOR.Plugin.WinMessages.Shared;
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

            // The name is the event type, a colon and the id; ToString puts the source name and a
            // dot in front of it.
            Assert.Equal("EEU:7", desc.Name);
            Assert.Equal("EEU source.EEU:7", desc.ToString());
            Assert.Equal("EEU:7", evt.Name);
            // The extra id 3 is kept on the event but does not enter its name.
            Assert.Equal(new object[] { EventType.EEU, 7, 3 }, new object[] { evt.EventType, evt.EventID, evt.ExtraID });
        }

        [Fact]
        public void REGEventIsNamedByTheLowerCaseSubkey()
        {
            var desc = new REGEventDescriptor("hkey_current_user", @"Software\PRIRETIA\Test");
            var evt = new REGEvent(desc);

            // The subkey is lower-cased to form the name, while the root key, given in lower case,
            // is stored upper-cased.
            Assert.Equal(@"software\priretia\test", desc.Name);
            Assert.Equal("HKEY_CURRENT_USER", desc.regRootKey);
            Assert.Equal(desc.Name, evt.Name);
            // The event's name and its REG object id are the same string.
            Assert.Equal(desc.Name, evt.REGObjectID);
        }

        [Fact]
        public void GDEventIsNamedByTheObjectTheMonitorFires()
        {
            var evt = new GDEvent(new GDEventDescriptor("Gamma"));

            // The descriptor's object string becomes both the event's name and its GD object id.
            Assert.Equal("Gamma", evt.Name);
            Assert.Equal("Gamma", evt.GDObjectID);
        }

        [Fact]
        public void AudioEventHasTheEmptyNameOfItsDescriptor()
        {
            var evt = new AudioEvent("device-1");

            // Every audio event has the empty name of the default descriptor; the device id is
            // carried separately and does not enter the name.
            Assert.Equal(new AudioEventDescriptor().Name, evt.Name);
            Assert.Equal("", evt.Name);
            Assert.Equal("device-1", evt.AudioDeviceID);
        }

        [Fact]
        public void HotKeyDescriptorAndEventNameTheKeyAndModifiers()
        {
            var desc = new HotKeyEventDescriptor(Keys.F5, HotKeyModifiers.MOD_SHIFT | HotKeyModifiers.MOD_CONTROL);
            var evt = new HotkeyEvent(Keys.F5, HotKeyModifiers.MOD_SHIFT | HotKeyModifiers.MOD_CONTROL);

            // The name lists the key, then Ctrl, then Shift. The flags are combined with OR, so
            // this order comes from the formatting, not from the order in which they were passed.
            Assert.Equal("F5+Ctrl+Shift", desc.Name);
            Assert.Equal("HotKey Source.F5+Ctrl+Shift", desc.ToString());
            Assert.Equal(desc.Name, evt.Name);
            Assert.Equal(Keys.F5, evt.Key);
            Assert.Equal(HotKeyModifiers.MOD_SHIFT | HotKeyModifiers.MOD_CONTROL, evt.Modifier);
        }

        [Fact]
        public void HotKeyModifierTextsRoundTrip()
        {
            // Each modifier string survives parsing and formatting back unchanged.
            foreach (string text in HotKeyHelper.ModifierStrings)
                Assert.Equal(text, HotKeyHelper.ModifiersToString(HotKeyHelper.StringToModifiers(text)));

            // Parsing ignores case and the order of the parts: "alt+CTRL" gives Control and Alt.
            Assert.Equal(HotKeyModifiers.MOD_CONTROL | HotKeyModifiers.MOD_ALT, HotKeyHelper.StringToModifiers("alt+CTRL"));
        }

        [Fact]
        public void WinMessageEventIsNamedByTheDecimalId()
        {
            var desc = new WinMessageEventDescriptor((int)WinMsgConstants.WinMsgId.WM_HOTKEY);
            var evt = new WinMessageEvent(desc.Id, (IntPtr)1, (IntPtr)2);

            // The name is the message id in decimal, here WM_HOTKEY as 786; both message
            // parameters stay on the event unchanged.
            Assert.Equal("786", desc.Name);
            Assert.Equal(desc.Name, evt.Name);
            Assert.Equal(new[] { (IntPtr)1, (IntPtr)2 }, new[] { evt.WParam, evt.LParam });
        }

        [Fact]
        public void DPPEEventIsNamedByThePowerSettingItCarries()
        {
            const int WM_POWERBROADCAST = 0x218;
            Guid setting = Guid.NewGuid();
            // The 20 bytes hold a POWERBROADCAST_SETTING: the 16-byte setting GUID, then a 4-byte
            // data length written as 0, so no data follows.
            IntPtr lParam = Marshal.AllocHGlobal(20);
            try
            {
                Marshal.Copy(setting.ToByteArray(), 0, lParam, 16);
                Marshal.WriteInt32(lParam, 16, 0);
                var desc = new DPPEEventDescriptor(DPPEEventType.PBT_POWERSETTINGCHANGE, setting);
                // The event reads the setting GUID out of lParam, so the buffer must stay
                // allocated until these asserts are done; finally frees it even when one of them
                // fails.
                var evt = new DPPEEvent(WM_POWERBROADCAST, (int)DPPEEventType.PBT_POWERSETTINGCHANGE, lParam);

                Assert.Equal("DPPE:" + setting, desc.Name);
                Assert.Equal(desc.Name, evt.Name);
                Assert.Equal(setting, evt.PowerSetting);
            }
            finally
            {
                Marshal.FreeHGlobal(lParam);
            }

            // A status change carries no setting, so lParam is 0 and the name uses the event type
            // instead; a descriptor with Guid.Empty gives the same name.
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

            // Equality takes the action's sink and name and the event's source and name, but not
            // the last flag, which differs here (true against false).
            Assert.Equal(fromNames, fromDescriptors);
            // The dictionary lookup shows that the hash code agrees with this equality.
            Assert.True(new Dictionary<BindingDescriptor, object> { { fromNames, null } }.ContainsKey(fromDescriptors));
            // Only the event name differs here, and that alone makes the two bindings unequal.
            Assert.NotEqual(fromNames, new BindingDescriptor("Log", "Write", "EEU source", "ERecord:3", false));
            // A default-constructed binding has no sink name.
            Assert.Null(new BindingDescriptor().SinkName);
        }

        [Fact]
        public void LaxWatcherRefusesOnlyAChangeOnDataAnotherClientChanged()
        {
            var watcher = new GALRILORDataChangeWatcher(SynchronizationPolicy.LAX);
            // Traced with LAX: unflagged checks at 1 and 2 pass, while the flagged check at 2
            // fails and leaves the watcher unsynchronized.
            Assert.True(watcher.Check(1, false));
            Assert.True(watcher.Check(2, false));
            Assert.False(watcher.Check(2, true));
            Assert.False(watcher.IsSynchronized);

            var own = new GALRILORDataChangeWatcher(SynchronizationPolicy.STRICT);
            Assert.True(own.Check(1, true));
            // With STRICT, Changed(2) makes the later check at 2 pass, while 3, never passed to
            // Changed, fails.
            own.Changed(2);
            Assert.True(own.Check(2, false));
            Assert.False(own.Check(3, false));
        }
    }
}
