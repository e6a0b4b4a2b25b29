/*
 * Drives one shared event host through its text commands and checks the Log.Write lines that bound
 * events produce. The host is started with four source plug-ins on port 0 and writes to a
 * synchronized wrapper over one StringWriter. Run executes commands and returns only the log text
 * appended meanwhile, so tests see just their own output as long as each fires distinct event
 * numbers or names. A few tests call a plug-in directly or by reflection. The last test talks to
 * the host as a remote client whose data-change watcher sits in the call context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using EventHost;
using VELVIVEX.CLI.Foundation.CoreAudioAPI;
using VELVIVEX.GALRILOR.Plugin.Audio.Shared;
using VELVIVEX.GALRILOR.Plugin.Source.Kit.Server.Audio;
using VELVIVEX.GALRILOR.Plugin.Source.Kit.Server.REG;
using VELVIVEX.NEWAEM.Foundation;
using Xunit;

namespace GALRILOR.Tests
{
    public class EventHostTests
    {
        /// <summary>
        /// Never cleared: the whole run's output accumulates here, and Run reads just the tail
        /// added since it started.
        /// </summary>
        internal static readonly StringWriter Log_ = new StringWriter();

        // One host for the process, as the sources' managers are static; each test uses its own events.
        internal static readonly Commands Host_ = Commands.Start(new NameValueCollection {
            { "Sources", "VELVIVEX.GALRILOR.Plugin.Source.EEU.Server, VELVIVEX.GALRILOR.Plugin.Source.EEU.Server.PI_EEUPlugin;"
                + "VELVIVEX.GALRILOR.Plugin.Source.GD.Server, VELVIVEX.GALRILOR.Plugin.Source.GD.Server.PI_GDPlugin;"
                + "VELVIVEX.GALRILOR.Plugin.Source.Kit.Server, VELVIVEX.GALRILOR.Plugin.Source.Kit.Server.Audio.AudioSourcePlugin;"
                + "VELVIVEX.GALRILOR.Plugin.Source.Kit.Server, VELVIVEX.GALRILOR.Plugin.Source.Kit.Server.REG.REG_Plugin" },
            { "Port", "0" } }, TextWriter.Synchronized(Log_));

        // Runs the commands (each must answer ok) and returns what the sink logged meanwhile.
        internal static string Run(params string[] lines)
        {
            // With 120 characters logged before and 60 added by the commands, Substring(120)
            // returns exactly those 60.
            int start = Log_.ToString().Length;
            foreach (string line in lines)
                Assert.DoesNotContain("error", Host_.Execute(line));
            return Log_.ToString().Substring(start);
        }

        [Fact]
        public void EEUEventBoundToTheLogIsLoggedWithItsExtra()
        {
            Run("create eeu EEU:5", "bind eeu EEU:5");

            // Carriage returns are dropped so the exact match holds whichever newline the writer
            // emits.
            Assert.Equal("Log.Write \"EEU:5\" EventType=EEU EventID=5 ExtraID=7\n", Run("eeu 5 7").Replace("\r", ""));
        }

        [Fact]
        public void EEUExtraOutside1To20ArrivesAsMinusOne()
        {
            Run("create eeu ERecord:6", "bind eeu ERecord:6");

            // Extras 21 and 0 both arrive as -1 while 20 passes unchanged, so 20 is the last
            // accepted value and 0 is outside.
            Assert.Contains("EventType=ERecord EventID=6 ExtraID=-1", Run("erecord 6 21"));
            Assert.Contains("ExtraID=-1", Run("erecord 6 0"));
            Assert.Contains("ExtraID=20", Run("erecord 6 20"));
        }

        [Fact]
        public void UnboundEEUNumberIsDropped()
        {
            Run("create eeu EEU:11");

            // Number 11 is created but never bound, 12 was never created, and erecord 11 is
            // another event type with the same number; none of the three logs anything.
            Assert.Equal("", Run("eeu 11 3", "eeu 12 3", "erecord 11 3"));
        }

        [Fact]
        public void GDNotificationFiresItsGDEvent()
        {
            Run("create gd Powerplay", "bind gd Powerplay");

            Assert.Contains("Log.Write \"Powerplay\" GDObjectID=Powerplay", Run("gd Powerplay"));
            Assert.Equal("", Run("gd OTM"));
        }

        [Fact]
        public void AudioDeviceChangeFiresAnAudioEventWithTheDeviceId()
        {
            Run("create audio", "bind audio");

            Assert.Contains("Log.Write \"\" AudioDeviceID={0.0.1.00000000}.{ab-12}", Run("audio {0.0.1.00000000}.{ab-12}"));
        }

        [Fact]
        public void AudioEventRecreatedAfterAStopFiresOnce()
        {
            // The exact single-line match shows that stopping and recreating leaves one binding,
            // with no second handler left from the first creation.
            Run("create audio", "bind audio", "stop audio", "create audio", "bind audio");

            Assert.Equal("Log.Write \"\" AudioDeviceID=dev6\n", Run("audio dev6").Replace("\r", ""));

            // a stopped source fires no more
            var audio = new AudioSourcePlugin();
            int fired = 0;
            audio.OnEventFired = (o, e) => fired++;
            audio.StartFiringEvent(new AudioEventDescriptor());
            audio.Stop();
            MMDeviceEnumerator.DeviceChanged("dev7");
            Assert.Equal(0, fired);
        }

        [Fact]
        public void REGCreateEventParsesTheKeyPathAndRefusesABadOne()
        {
            // Created from the HKCU path but bound by the lower-case path without hive; the logged
            // name is the bound one, and a change in a subkey is reported.
            Run(@"create reg HKCU\Software\GalrilorTest", @"bind reg software\galrilortest");

            Assert.Contains(@"Log.Write ""software\galrilortest"" REGObjectID=software\galrilortest", Run(@"reg HKCU\Software\GalrilorTest\Sub"));
            // Neither another hive nor a sibling key whose name only begins with the bound key's
            // name is reported.
            Assert.Equal("", Run(@"reg HKLM\Software\GalrilorTest", @"reg HKCU\Software\GalrilorTestOther"));
            Assert.Equal("error: Invalid event descriptor GalrilorTest", Host_.Execute("create reg GalrilorTest"));

            // a change with no handler set goes on to re-arm the key (a Win32 call that fails here)
            var plugin = new REG_Plugin();
            // Builds by reflection a Dictionary from IntPtr to the private nested association
            // type, holding one entry at handle zero for a freshly created event, which is the
            // argument shape the private handler takes.
            Type association = typeof(REG_Plugin).GetNestedType("RegEventKeyAssociation", BindingFlags.NonPublic);
            var regIndex = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(typeof(IntPtr), association));
            regIndex[IntPtr.Zero] = Activator.CreateInstance(association, plugin.CreateEvent(@"HKCU\Software\GalrilorTest"), IntPtr.Zero);
            var handled = Assert.Throws<TargetInvocationException>(() => typeof(REG_Plugin)
                .GetMethod("HandleRegistryChangeEvent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plugin, new object[] { regIndex, IntPtr.Zero }));
            Assert.IsAssignableFrom<TypeLoadException>(handled.InnerException);
        }

        [Fact]
        public void BindUnbindAndStopFiringChangeWhatIsLogged()
        {
            Run("create eeu EEU:8");
            Assert.Equal("", Run("eeu 8 1"));
            Assert.Contains("ExtraID=2", Run("bind eeu EEU:8", "eeu 8 2"));
            Assert.Equal("", Run("unbind eeu EEU:8", "eeu 8 3"));
            Assert.Contains("ExtraID=4", Run("bind eeu EEU:8", "eeu 8 4"));
            // After stop the event is gone, so firing logs nothing and a later bind is answered as
            // unknown.
            Assert.Equal("", Run("stop eeu EEU:8", "eeu 8 5"));
            Assert.StartsWith("error: Unknown event", Host_.Execute("bind eeu EEU:8"));
        }

        [Fact]
        public void WatcherReportsUnsynchronizedToAClientWithStaleData()
        {
            var client = (IEventManager)Communications.ConnectToObject(Commands.PUBLISH_KEY);
            string key = GALRILORDataChangeWatcher.DATA_CHANGE_WATCHER_KEY;
            // The watcher is stored under its key in the call context before the calls, and read
            // back from the same slot after them to check IsSynchronized.
            CallContext.SetData(key, new GALRILORDataChangeWatcher(SynchronizationPolicy.LAX));
            client.GetSources();
            client.StartFiringEvent(new VELVIVEX.GALRILOR.Plugin.Source.EEU.Shared.EEUEventDescriptor(
                VELVIVEX.GALRILOR.Plugin.Source.EEU.Shared.EventType.EEU, 13), VisibilityLevel.Private);
            Assert.True(((GALRILORDataChangeWatcher)CallContext.GetData(key)).IsSynchronized);

            // Another client stops the event; this one's bind on top of it is refused as stale,
            // not as an unknown event.
            object watcher = CallContext.GetData(key);
            // The slot is freed so the console stop below runs without this client's watcher, then
            // restored before the client's bind.
            CallContext.FreeNamedDataSlot(key);
            Run("stop eeu EEU:13");
            CallContext.SetData(key, watcher);
            client.Bind(new BindingDescriptor("Log", "Write", "EEU source", "EEU:13", true));

            Assert.False(((GALRILORDataChangeWatcher)CallContext.GetData(key)).IsSynchronized);
            CallContext.FreeNamedDataSlot(key);
            // The refused bind left no binding, so the stopped event's number logs nothing.
            Assert.Equal("", Run("eeu 13 1"));
        }
    }
}
