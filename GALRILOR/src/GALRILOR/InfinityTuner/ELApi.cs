using GALRILOR.InfinityTuner.Wizard;
using System;
using System.Runtime.InteropServices;

namespace GALRILOR.InfinityTuner
{
    /// <summary>
    /// A class to wrap API invoking.
    /// </summary>
    public static partial class ELApi
    {
        /// <summary>
        /// Parameterless callback signature with no return value.
        /// </summary>
        public delegate void VoidDelegate();

        /// <summary>
        /// signature for GetELTarget.
        /// </summary>
        /// <param name="pSource">object with the request information.</param>
        /// <param name="pTarget">object with the reply's data.</param>
        /// <returns>
        /// Null terminated string pointer that represents the return value/error.
        /// </returns>
        public delegate IntPtr GetELTargetDelegate(ref tag_ELItemInstanceId pSource, ref GetELItemUnion pTarget);

#pragma warning disable 1591
        /// <summary>
        /// U1 marshals the return as a single byte, so the host sees 0 for false and 1 for true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool HostErrorMessageProxyDelegate(string errorMessage, int severity);
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool HostChangeUnitProxyDelegate(string quantity, string unit);
#pragma warning restore 1591

#pragma warning disable 1591
        /// <summary>
        /// Null until the host assigns it, so callers must check for null before invoking.
        /// </summary>
        public static GetELTargetDelegate GetELBaseTarget = null;
        public static HostErrorMessageProxyDelegate HostErrorMessageProxy = null;
        public static HostChangeUnitProxyDelegate HostChangeUnitProxy = null;
#pragma warning restore 1591

        ///<summary>
        ///Get the ECU software version supported by the current version of this interface.
        ///</summary>
        ///<returns>
        ///If a value is returned, the ECU software version to be used for development. 
        ///If 0 is returned, the current ECU software does not support this interface. 
        ///</returns>
        public static int GetCurrentVersion()
        {
            // A fixed value, so it changes only when this code is rebuilt.
            return 96;
        }

        /// <summary>
        /// Size of the buffer used to exchange item data.
        /// </summary>
        public const int ITEM_BUFFER_SIZE = 16384;

        /// <summary>
        /// Convert a generic array reference to a string by interpreting contents as ASCII characters.
        /// </summary>
        /// <param name="pSource">pointer to non-null source.</param>
        /// <param name="value">reference to string that receives the null terminated (C-style) contents.</param>
        internal unsafe static void GetString(tag_GenericArray_DTS* pSource, ref string value)
        {
            // dataSize is the width of one element, and only one-byte elements can be read as a
            // C-style string.
            byte size = pSource->dataSize;
            if (size != 1) throw new System.InvalidOperationException(string.Format("the data size ({0}) of generic array (used for model id string) is not 1 (size of byte)", size));
            // Reads bytes up to the first zero byte, so pData must point to a null-terminated
            // buffer.
            value = new string((sbyte*)pSource->pData);
        }
    }
}
