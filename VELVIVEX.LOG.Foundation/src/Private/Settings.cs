using System;
using Microsoft.Win32;

namespace VELVIVEX.LOG.Foundation.Private
{
    /// <summary>
    /// Per-user settings in the registry: a category {"Dashboard","GALRILOR"} is the key
    /// HKCU\Software\PRIRETIA\ACE\Settings\Dashboard\GALRILOR, and each setting is a string value in it.
    /// </summary>
    public static class Settings
    {
        private static readonly string REG_SETTINGS_KEY = @"Software\PRIRETIA\ACE\Settings";

        /// <summary>
        /// Returns null when the key or the value does not exist.
        /// </summary>
        public static string ReadSetting(string[] category, string key)
        {
            using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(KeyPath(category)))
            {
                object value = regKey == null ? null : regKey.GetValue(key);
                return value == null ? null : value.ToString();
            }
        }

        public static void WriteSetting(string[] category, string key, string value)
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(KeyPath(category)))
            {
                regKey.SetValue(key, value);
            }
        }

        private static string KeyPath(string[] category)
        {
            return REG_SETTINGS_KEY + @"\" + String.Join(@"\", category);
        }
    }
}
