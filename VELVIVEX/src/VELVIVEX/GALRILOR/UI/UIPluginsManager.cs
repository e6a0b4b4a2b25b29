using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using Microsoft.Win32;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.GALRILOR.UI.Shared;

namespace VELVIVEX.GALRILOR.UI
{
    /// <summary>
    /// Builds both plug-in tables once, in the constructor. Any missing value or failed load throws
    /// out of construction, so no partially loaded manager is returned.
    /// </summary>
    internal sealed class UIPluginsManager
    {
        private static readonly string Software_Name = @"Software";
        private static readonly string Software_Wow6432Node_Name = @"Software\wow6432node";
        private static readonly string REG_PLUGINS_KEY = @"Software\PRIRETIA\ACE\Settings\Dashboard\GALRILOR\";
        private static readonly string REG_PLUGINS_BACKUP_KEY = @"Software\PRIRETIA\ACE\Backup\Settings\Dashboard\GALRILOR\";
        private static readonly string REG_ASSEMBLY_VALUE_NAME = "Assembly";
        private static readonly string REG_ASSEMBLY_TYPE_NAME = "Type";

        // Holds information about loaded plug-ins.
        private sealed class PluginRecord<T> where T : IUIPlugin
        {
            // The plug-in itself.
            private T Plugin_;
            public T Plugin { get { return Plugin_; } }

            // The plug-in's UI panel.
            private IUIPluginPanel PluginPanel_;
            /// <summary>
            /// The panel is created on first access and cached. If GetPluginPanel returns null, it
            /// is called again on the next access.
            /// </summary>
            public IUIPluginPanel PluginPanel { get { if (PluginPanel_ == null) PluginPanel_ = Plugin_.GetPluginPanel(); return PluginPanel_; } }

            public PluginRecord(T plugin)
            {
                Plugin_ = plugin;
            }
        }

        // Maps (case-sensitive) names of the Source plug-ins to their records.
        private Dictionary<string, PluginRecord<IUISourcePlugin>> SourceRecords_;

        // Maps (case-sensitive) names of the Sink plug-ins to their records.
        private Dictionary<string, PluginRecord<IUISinkPlugin>> SinkRecords_;

        public UIPluginsManager()
        {
            SourceRecords_ = new Dictionary<string, PluginRecord<IUISourcePlugin>>();
            SinkRecords_ = new Dictionary<string, PluginRecord<IUISinkPlugin>>();
            LoadPlugins();
        }

        /// <summary>
        /// Gets a reference to the Source plug-in of the specified name.
        /// </summary>
        /// <param name="name">The name of a loaded plug-in.</param>
        /// <returns>The Source plug-in instance.</returns>
        public IUISourcePlugin GetSourcePlugin(string name)
        {
            PluginRecord<IUISourcePlugin> record;
            // Returns null for a name that is not loaded. Name lookup is case-sensitive.
            if (SourceRecords_.TryGetValue(name, out record))
                return record.Plugin;
            return null;
        }

        /// <summary>
        /// Gets a reference to the Sink plug-in of the specified name.
        /// </summary>
        /// <param name="name">The name of a loaded plug-in.</param>
        /// <returns>The plug-in instance.</returns>
        public IUISinkPlugin GetSinkPlugin(string name)
        {
            PluginRecord<IUISinkPlugin> record;
            // Returns null for a name that is not loaded. Name lookup is case-sensitive.
            if (SinkRecords_.TryGetValue(name, out record))
                return record.Plugin;
            return null;
        }

        /// <summary>
        /// Gets a reference to the Source plug-in UI panel of the specified name.
        /// </summary>
        /// <param name="pluginName">The name of a loaded plug-in.</param>
        /// <returns>The plug-in UI panel.</returns>
        public IUIPluginPanel GetSourcePluginPanel(string pluginName)
        {
            PluginRecord<IUISourcePlugin> record;
            // Looking up a panel for an unknown name returns null without creating any panel.
            if (SourceRecords_.TryGetValue(pluginName, out record))
                return record.PluginPanel;
            return null;
        }

        /// <summary>
        /// Gets a reference to the Sink plug-in UI panel of the specified name.
        /// </summary>
        /// <param name="pluginName">The name of a loaded plug-in.</param>
        /// <returns>The plug-in UI panel.</returns>
        public IUIPluginPanel GetSinkPluginPanel(string pluginName)
        {
            PluginRecord<IUISinkPlugin> record;
            // Looking up a panel for an unknown name returns null without creating any panel.
            if (SinkRecords_.TryGetValue(pluginName, out record))
                return record.PluginPanel;
            return null;
        }

        /// <summary>
        /// Gets a plugin settings registry key
        /// </summary>
        /// <param name="pluginType">The type of plugin: Sources or Sinks</param>
        private RegistryKey GetSourcesRegKey(string pluginType)
        {
            RegistryKey pluginsRootKey = null;
            string regPluginsKey = REG_PLUGINS_KEY;
            string regPluginsBackupKey = REG_PLUGINS_BACKUP_KEY;

            int nSize = IntPtr.Size;
            if (nSize == 8)
            {
                // A 64-bit process has IntPtr.Size 8, so LocalMachine paths are rewritten to point
                // under wow6432node. Replace changes every "Software" in the path, and each
                // constant holds it once.
                regPluginsKey = REG_PLUGINS_KEY.Replace(Software_Name, Software_Wow6432Node_Name);
                regPluginsBackupKey = REG_PLUGINS_BACKUP_KEY.Replace(Software_Name, Software_Wow6432Node_Name);
            }

            // The machine-wide key is tried first, then the per-user key, then the machine-wide
            // backup. The first one that opens wins, and the later locations are never read.
            pluginsRootKey = Registry.LocalMachine.OpenSubKey(regPluginsKey + pluginType);

            if (pluginsRootKey == null)
            {
                // The per-user lookup always uses the path without the wow6432node rewrite,
                // whatever the process bitness.
                pluginsRootKey = Registry.CurrentUser.OpenSubKey(REG_PLUGINS_KEY + pluginType);

                if (pluginsRootKey == null)
                {
                    pluginsRootKey = Registry.LocalMachine.OpenSubKey((regPluginsBackupKey + pluginType));
                }
            }

            if (pluginsRootKey == null)
            {
                // When no key exists, an empty machine-wide key is created and reopened read-only.
                // Loading then finds no subkeys and registers no plug-ins.
                Registry.LocalMachine.CreateSubKey(regPluginsKey + pluginType);
                pluginsRootKey = Registry.LocalMachine.OpenSubKey(regPluginsKey + pluginType);
            }

            return pluginsRootKey;
        }

        /// <summary>
        /// Sources are loaded completely before Sinks. An exception in either loop stops all
        /// loading after that point.
        /// </summary>
        private void LoadPlugins()
        {
            RegistryKey sourcesRootKey = GetSourcesRegKey("Sources");

            if (sourcesRootKey == null)
                throw new GALRILORException(REG_PLUGINS_KEY + "Sources key does not exist.");

            // Load Source plug-ins.
            using (sourcesRootKey)
            {
                foreach (string sourceName in sourcesRootKey.GetSubKeyNames())
                {
                    // The subkey name is used only in error messages.
                    using (RegistryKey sourceSubKey = sourcesRootKey.OpenSubKey(sourceName))
                    {
                        // A value stored with a non-string registry type reads as null here and is
                        // treated the same as a missing value.
                        string assemblyName = sourceSubKey.GetValue(REG_ASSEMBLY_VALUE_NAME) as string;
                        if (assemblyName == null)
                            throw new GALRILORException(REG_ASSEMBLY_VALUE_NAME + " is not defined for Source " + sourceName);

                        string assemblyTypeName = sourceSubKey.GetValue(REG_ASSEMBLY_TYPE_NAME) as string;
                        if (assemblyTypeName == null)
                            throw new GALRILORException(REG_ASSEMBLY_TYPE_NAME + " is not defined for Source " + sourceName);

                        // Create an instance of the plug-in.
                        IUISourcePlugin newSource = LOG.Foundation.Services.LoadAssembly(assemblyName, ".dll", assemblyTypeName, true) as IUISourcePlugin;
                        if (newSource == null)
                            throw new GALRILORException("Failed to load Source plug-in " + sourceName);

                        // Records are keyed by the Name the plug-in reports, not by its registry
                        // subkey name, so a later plug-in with the same Name replaces an earlier
                        // one without error.
                        SourceRecords_[newSource.Name] = new PluginRecord<IUISourcePlugin>(newSource);
                    }
                }
            }

            RegistryKey sinksRootKey = GetSourcesRegKey("Sinks");

            if (sinksRootKey == null)
                throw new GALRILORException(REG_PLUGINS_KEY + "Sinks key does not exist.");

            // Load Sink plug-ins.
            using (sinksRootKey)
            {
                foreach (string sinkName in sinksRootKey.GetSubKeyNames())
                {
                    // The subkey name is used only in error messages.
                    using (RegistryKey sinkSubKey = sinksRootKey.OpenSubKey(sinkName))
                    {
                        // A value stored with a non-string registry type reads as null here and is
                        // treated the same as a missing value.
                        string assemblyName = sinkSubKey.GetValue(REG_ASSEMBLY_VALUE_NAME) as string;
                        if (assemblyName == null)
                            throw new GALRILORException(REG_ASSEMBLY_VALUE_NAME + " is not defined for Sink " + sinkName);

                        string assemblyTypeName = sinkSubKey.GetValue(REG_ASSEMBLY_TYPE_NAME) as string;
                        if (assemblyTypeName == null)
                            throw new GALRILORException(REG_ASSEMBLY_TYPE_NAME + " is not defined for Sink " + sinkName);

                        // Create an instance of the plug-in.
                        IUISinkPlugin newSink = LOG.Foundation.Services.LoadAssembly(assemblyName, ".dll", assemblyTypeName, true) as IUISinkPlugin;
                        if (newSink == null)
                            throw new GALRILORException("Failed to load Sink plug-in " + sinkName);

                        // Records are keyed by the plug-in's own Name, so a duplicate Name
                        // overwrites the earlier Sink.
                        SinkRecords_[newSink.Name] = new PluginRecord<IUISinkPlugin>(newSink);
                    }
                }
            }
        }
    }
}
