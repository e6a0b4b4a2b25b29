/*
 * Reads and writes named values under a key in the current user's registry hive, and swallows any
 * exception.
 */
using System;
using Microsoft.Win32;
namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public static class RegistryUtility
    {
        public static void SetValue(string key, string keyValue, object value)
        {
            try
            {
                using(var registryKey = Registry.CurrentUser.CreateSubKey(key))
                {
                    registryKey.SetValue(keyValue, value);
                }

            }
            catch(Exception)
            {

            }
        }

        public static object GetValue(string key, string keyValue, object defaultValue)
        {
            try
            {
                // CreateSubKey opens the key or creates it, so even a read makes the key exist.
                using(var registryKey = Registry.CurrentUser.CreateSubKey(key))
                {
                    // A missing value is first stored as defaultValue and then read back, so it
                    // persists for later reads.
                    if(registryKey.GetValue(keyValue) == null)
                    {
                        registryKey.SetValue(keyValue, defaultValue);
                    }

                    return registryKey.GetValue(keyValue);

                }

            }
            catch(Exception)
            {

                // On any failure the caller gets defaultValue.
                return defaultValue;
            }
        }

    }
}
