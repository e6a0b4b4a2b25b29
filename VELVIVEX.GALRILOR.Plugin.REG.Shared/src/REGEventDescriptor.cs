/*
 * Describes a registry event source with a fixed source label, storing the root key in upper case
 * and the subkey in lower case.
 */
using System;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.Plugin.REG.Shared
{
    [Serializable]
    public class REGEventDescriptor : EventDescriptor
    {
        private string _regRootKey;
        private string _regSubKey;
        
        public REGEventDescriptor(string regRootKey, string regSubKey): base("REG source")
        {
            // A null key throws here.
            _regRootKey = regRootKey.ToUpperInvariant();
            _regSubKey = regSubKey.ToLowerInvariant();
        }

        public string regRootKey => _regRootKey;

        public string regSubKey => _regSubKey;

        protected override string GetName()
        {
            // The name is the lower-cased subkey.
            return _regSubKey.ToString();
        }
    }
}
