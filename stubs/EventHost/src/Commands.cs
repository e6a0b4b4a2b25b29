// Stand-in for the event-manager server's start-up and for what other programs, drivers and the
// operating system signal to the source plug-ins: one typed command line at a time. Where a
// monitor's Win32 wait cannot run here, the signal enters at the first own call after that wait.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.GALRILOR.Server.Shared;
using VELVIVEX.GALRILOR.Plugin.Source.EEU.Server;
using VELVIVEX.GALRILOR.Plugin.Source.EEU.Shared;
using VELVIVEX.GALRILOR.Plugin.Source.GD.Server;
using VELVIVEX.GALRILOR.Plugin.Source.GD.Shared;
using VELVIVEX.GALRILOR.Plugin.Source.Kit.Server.Audio;
using VELVIVEX.GALRILOR.Plugin.Source.Kit.Server.REG;
using VELVIVEX.GALRILOR.Plugin.Audio.Shared;
using VELVIVEX.GALRILOR.Plugin.REG.Shared;
using VELVIVEX.CLI.Foundation.CoreAudioAPI;

namespace EventHost
{
    public class Commands
    {
        public static readonly string PUBLISH_KEY = "GALRILOR";
        static readonly ActionDescriptor LOG_ACTION = new ActionDescriptor("Log", "Write");
        static readonly int EEU_MESSAGE = 1028;
        static readonly int ERECORD_MESSAGE = 1029;
        static readonly string HELP = String.Join(Environment.NewLine, new string[] {
            "sources                         the sources, their events and bound actions",
            "create <source> [description]   start firing an event: eeu EEU:5 | eeu ERecord:5 | gd Gamma | audio | reg HKCU\\Software\\X",
            "stop <source> [event]           stop firing it (its bindings go too)",
            "bind <source> [event]           bind it to Log.Write; unbind <source> [event] undoes that",
            "eeu <number> [extra]            an EEU message (1028) from another program; erecord: an ERecord message (1029)",
            "gd <Gamma|Powerplay|Overdriver|OTM|VideoMode>   a graphics-driver notification",
            "audio <device id>               an audio device change",
            "reg <root>\\<key>                a change under a registry key",
            "dialog                          open the Event Manager dialog",
            "quit" });

        readonly EventManager Manager_;

        public EventManager Manager
        {
            get { return Manager_; }
        }

        public Commands(EventManager manager)
        {
            Manager_ = manager;
        }

        /// <summary>
        /// Loads the source plug-ins named by setting Sources ("assembly, type;..."), starts them,
        /// publishes the event manager on loopback at setting Port, then runs the commands of
        /// setting Startup (the events to fire and their bindings).
        /// </summary>
        public static Commands Start(NameValueCollection settings, TextWriter log)
        {
            EventManager manager = new EventManager(log);
            manager.AddSink(new LogSink(log));
            foreach (string plugin in Items(settings["Sources"]))
            {
                string[] names = plugin.Split(',');
                manager.AddSource((ISource)Services.LoadAssembly(names[0].Trim(), ".dll", names[1].Trim(), true));
            }
            int port = settings["Port"] == null ? Communications.DEFAULT_PORT : int.Parse(settings["Port"]);
            log.WriteLine("Event manager published at " + Communications.PublishObject(PUBLISH_KEY, manager, port));
            // The dashboard's part: the UI plug-ins of the sources and the sink, for the dialog
            // (machine-wide, so where that registry is not writable the dialog lists none).
            try
            {
                Dashboard.RegisterPlugins(Array.ConvertAll(manager.GetSources(), s => s.Name), Array.ConvertAll(manager.GetSinks(), s => s.Name));
            }
            catch (Exception ex)
            {
                log.WriteLine("UI plug-ins not registered (" + ex.Message + ")");
            }

            Commands commands = new Commands(manager);
            foreach (string line in Items(settings["Startup"]))
                log.WriteLine("> " + line + Environment.NewLine + commands.Execute(line));
            return commands;
        }

        static List<string> Items(string list)
        {
            List<string> items = new List<string>();
            foreach (string item in (list ?? "").Split(';'))
                if (item.Trim().Length > 0)
                    items.Add(item.Trim());
            return items;
        }

        /// <summary>
        /// Runs one command line and returns what it answers; errors are answered, not thrown.
        /// </summary>
        public string Execute(string line)
        {
            string[] words = line.Trim().Split(new char[] { ' ' }, 3);
            string args = line.Trim().Substring(words[0].Length).Trim();
            string arg1 = words.Length > 1 ? words[1] : "";
            string arg2 = words.Length > 2 ? words[2].Trim() : "";
            try
            {
                switch (words[0].ToLowerInvariant())
                {
                    case "sources":
                        return ListSources();
                    case "create":
                        Manager_.StartFiringEvent(ParseEvent(FindSource(arg1), arg2), VisibilityLevel.Private);
                        return "ok";
                    case "stop":
                        Manager_.StopFiringEvent(FindEvent(arg1, arg2));
                        return "ok";
                    case "bind":
                        Manager_.Bind(new BindingDescriptor(LOG_ACTION, FindEvent(arg1, arg2), true));
                        return "ok";
                    case "unbind":
                        Manager_.Unbind(new BindingDescriptor(LOG_ACTION, FindEvent(arg1, arg2), true));
                        return "ok";
                    case "eeu":
                        return PostMessage(EEU_MESSAGE, arg1, arg2);
                    case "erecord":
                        return PostMessage(ERECORD_MESSAGE, arg1, arg2);
                    case "gd":
                        // The monitor's kernel32 events do not exist here: the notification enters
                        // at the monitor's call after its wait.
                        GDManagerLocator.GetIGD().FireAction(arg1);
                        return "ok";
                    case "audio":
                        MMDeviceEnumerator.DeviceChanged(args);
                        return "ok";
                    case "reg":
                        return RegistryChanged(args);
                    case "dialog":
                        // The dashboard is a program of its own, a client of this server.
                        Process.Start(new ProcessStartInfo(typeof(Commands).Assembly.Location, "dialog") { UseShellExecute = false });
                        return "ok";
                    default:
                        return HELP;
                }
            }
            catch (Exception ex)
            {
                return "error: " + ex.Message;
            }
        }

        string ListSources()
        {
            List<string> lines = new List<string>();
            foreach (SourceDescriptor source in Manager_.GetSources())
            {
                lines.Add(source.Name + (source.Enabled ? "" : " (disabled)"));
                foreach (EventDescriptor e in Manager_.GetSourceEvents(source))
                {
                    string actions = "";
                    foreach (BindingDescriptor binding in Manager_.GetBoundActions(e))
                        actions += " -> " + binding.SinkName + "." + binding.ActionName;
                    lines.Add("  \"" + e.Name + "\"" + actions);
                }
            }
            return String.Join(Environment.NewLine, lines.ToArray());
        }

        /// <summary>
        /// By the first word of its name ("eeu" for "EEU source"), any case.
        /// </summary>
        ISource FindSource(string name)
        {
            foreach (SourceDescriptor source in Manager_.GetSources())
                if (source.Name.Split(' ')[0].Equals(name, StringComparison.OrdinalIgnoreCase))
                    return Manager_.GetSource(source.Name);
            throw new GALRILORException("Unknown source " + name);
        }

        EventDescriptor FindEvent(string sourceName, string eventName)
        {
            EventDescriptor found = Array.Find(Manager_.GetSourceEvents(FindSource(sourceName).Descriptor),
                e => e.Name.Equals(eventName, StringComparison.OrdinalIgnoreCase));
            if (found == null)
                throw new GALRILORException("Unknown event " + sourceName + " " + eventName);
            return found;
        }

        /// <summary>
        /// Only REG makes descriptors from text; the others' come from their UI plug-ins, so the
        /// host builds them from the same text forms their names take.
        /// </summary>
        static EventDescriptor ParseEvent(ISource source, string description)
        {
            try
            {
                return source.CreateEvent(description);
            }
            catch (NotImplementedException)
            {
                if (source is PI_EEUPlugin)
                {
                    string[] parts = description.Split(':');
                    return new EEUEventDescriptor((EventType)Enum.Parse(typeof(EventType), parts[0], true), int.Parse(parts[1]));
                }
                if (source is PI_GDPlugin)
                    return new GDEventDescriptor(description);
                if (source is AudioSourcePlugin)
                    return new AudioEventDescriptor();
                throw;
            }
        }

        /// <summary>
        /// Another program posts the message to the EEU loop's thread id; no program can post
        /// thread messages here, so it goes to the EEU monitor's own message filter.
        /// </summary>
        static string PostMessage(int messageId, string eventId, string extra)
        {
            Message message = Message.Create(IntPtr.Zero, messageId, new IntPtr(int.Parse(eventId)), new IntPtr(extra.Length > 0 ? int.Parse(extra) : 0));
            new MyFilter().PreFilterMessage(ref message);
            return "ok";
        }

        /// <summary>
        /// advapi32's change notification does not exist here: each watched key at or above the
        /// changed one enters the REG listener's handling of a changed key, which raises the event;
        /// its re-arming, a Win32 call again, then fails and is ignored.
        /// </summary>
        string RegistryChanged(string path)
        {
            REG_Plugin reg = (REG_Plugin)FindSource("reg");
            REGEventDescriptor changed = (REGEventDescriptor)reg.CreateEvent(path);
            MethodInfo handle = typeof(REG_Plugin).GetMethod("HandleRegistryChangeEvent", BindingFlags.NonPublic | BindingFlags.Instance);
            Type association = typeof(REG_Plugin).GetNestedType("RegEventKeyAssociation", BindingFlags.NonPublic);
            int count = 0;
            foreach (REGEventDescriptor watched in reg.GetEvents())
            {
                if (watched.regRootKey != changed.regRootKey || !(changed.regSubKey + "\\").StartsWith(watched.regSubKey + "\\"))
                    continue;
                IDictionary regIndex = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(typeof(IntPtr), association));
                regIndex[IntPtr.Zero] = Activator.CreateInstance(association, watched, IntPtr.Zero);
                try
                {
                    handle.Invoke(reg, new object[] { regIndex, IntPtr.Zero });
                }
                catch (TargetInvocationException ex) when (ex.InnerException is TypeLoadException)
                {
                }
                count++;
            }
            return count + " watched key(s) changed";
        }
    }
}
