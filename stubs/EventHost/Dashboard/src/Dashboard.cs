// Stand-in for the dashboard program that hosts the Event Manager dialog (absent from the tree): it
// registers its UI plug-ins where the dialog looks for them.
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using VELVIVEX.GALRILOR.UI.Shared;

namespace EventHost
{
    public static class Dashboard
    {
        static readonly IUIPlugin[] PLUGINS = { new EEUUIPlugin(), new GDUIPlugin(), new AudioUIPlugin(), new REGUIPlugin(), new LogUIPlugin() };

        /// <summary>
        /// Registers the UI plug-in of each named source and sink that has one here, in place of
        /// any registered before, under the machine-wide key the dialog reads first (under
        /// wow6432node in a 64-bit process): a subkey per plug-in with its Assembly and Type.
        /// </summary>
        public static void RegisterPlugins(ICollection<string> sourceNames, ICollection<string> sinkNames)
        {
            string key = (IntPtr.Size == 8 ? @"Software\wow6432node" : "Software") + @"\PRIRETIA\ACE\Settings\Dashboard\GALRILOR\";
            RegisterPlugins(key + "Sources", sourceNames);
            RegisterPlugins(key + "Sinks", sinkNames);
        }

        static void RegisterPlugins(string key, ICollection<string> names)
        {
            Registry.LocalMachine.DeleteSubKeyTree(key, false);
            using (RegistryKey pluginsKey = Registry.LocalMachine.CreateSubKey(key))
            {
                foreach (IUIPlugin plugin in Array.FindAll(PLUGINS, p => names.Contains(p.Name)))
                {
                    using (RegistryKey pluginKey = pluginsKey.CreateSubKey(plugin.Name))
                    {
                        pluginKey.SetValue("Assembly", plugin.GetType().Assembly.Location);
                        pluginKey.SetValue("Type", plugin.GetType().FullName);
                    }
                }
            }
        }
    }
}
