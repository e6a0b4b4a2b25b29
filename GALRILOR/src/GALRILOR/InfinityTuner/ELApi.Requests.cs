using GALRILOR.Common;
using GALRILOR.InfinityTuner.Wizard;
using System;
using System.Runtime.InteropServices;

namespace GALRILOR.InfinityTuner
{
    /// <summary>
    /// The requests to the host, each one call of GetELBaseTarget.
    /// </summary>
    public static partial class ELApi
    {
        [ThreadStatic]
        private static string _lastError;

        /// <summary>
        /// The host's message for the last request of this thread that failed.
        /// </summary>
        public static string LastError => _lastError;

        /// <summary>
        /// Send one request. A non-zero reply is the host's error text.
        /// </summary>
        internal static bool Request(ELRequest request, string itemName, int index, ref GetELItemUnion data)
        {
            GetELTargetDelegate target = GetELBaseTarget;
            if (target == null)
            {
                _lastError = "no host is connected";
                return false;
            }
            tag_ELItemInstanceId id = new tag_ELItemInstanceId { request = request, index = index };
            id.itemName = itemName == null ? IntPtr.Zero : Marshal.StringToHGlobalAnsi(itemName);
            try
            {
                IntPtr reply = target(ref id, ref data);
                if (reply == IntPtr.Zero)
                {
                    return true;
                }
                _lastError = Marshal.PtrToStringAnsi(reply);
                return false;
            }
            finally
            {
                if (id.itemName != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(id.itemName);
                }
            }
        }

        internal static bool Request(ELRequest request, string itemName, int index)
        {
            GetELItemUnion data = new GetELItemUnion();
            return Request(request, itemName, index, ref data);
        }

        /// <summary>
        /// Read the whole item into its slot; the host points the slot's arrays at their data inside the slot.
        /// </summary>
        public static unsafe bool GetItem(string itemName, tag_ConfigurationItemHeader_modifiable_TS* pItem)
        {
            GetELItemUnion data = new GetELItemUnion { pItem = (IntPtr)pItem, size = ITEM_BUFFER_SIZE };
            return Request(ELRequest.GetItem, itemName, ITEM_BUFFER_SIZE, ref data);
        }

        /// <summary>
        /// Write the whole slot, arrays included, to the item.
        /// </summary>
        public static unsafe bool SetItem(string itemName, tag_ConfigurationItemHeader_modifiable_TS* pItem)
        {
            GetELItemUnion data = new GetELItemUnion { pItem = (IntPtr)pItem, size = ITEM_BUFFER_SIZE };
            return Request(ELRequest.SetItem, itemName, ITEM_BUFFER_SIZE, ref data);
        }

        /// <summary>
        /// Number of bytes of a host array: its entries times the entry size.
        /// </summary>
        internal static unsafe int GetArrayLength(tag_GenericArray_DTS* pArray)
        {
            int count = (((int)pArray->number) << 8) | pArray->numberofEntries;
            return count * Math.Max((int)pArray->dataSize, 1);
        }

        /// <summary>
        /// Copy the contents of a host array out of the slot.
        /// </summary>
        public static unsafe void GetArray(tag_GenericArray_DTS* pSource, ref byte[] value)
        {
            value = new byte[GetArrayLength(pSource)];
            if (value.Length > 0)
            {
                Marshal.Copy((IntPtr)pSource->pData, value, 0, value.Length);
            }
        }

        /// <summary>
        /// Copy bytes into a host array of the slot; a shorter value leaves zeros after it.
        /// </summary>
        public static unsafe void SetArrayContent(byte[] value, tag_GenericArray_DTS* pTarget)
        {
            int length = GetArrayLength(pTarget);
            if (value.Length > length)
            {
                throw new ArgumentException(string.Format("{0} bytes do not fit into an array of {1} bytes", value.Length, length));
            }
            byte* pData = (byte*)pTarget->pData;
            for (int i = 0; i < length; i++)
            {
                pData[i] = i < value.Length ? value[i] : (byte)0;
            }
        }

        /// <summary>
        /// Store the model's configuration permanently.
        /// </summary>
        public static bool Commit() => Request(ELRequest.Commit, null, 0);

        /// <summary>
        /// Start the engine application of the model again.
        /// </summary>
        public static bool EALStart() => Request(ELRequest.Start, null, 0);

        /// <summary>
        /// Stop the engine application of the model.
        /// </summary>
        public static bool EALStop() => Request(ELRequest.Stop, null, 0);

        /// <summary>
        /// Tell the host the unit now shown for a quantity.
        /// </summary>
        public static void ChangeUnitInHost(string quantity, string unit)
        {
            HostChangeUnitProxyDelegate proxy = HostChangeUnitProxy;
            if (proxy == null || !proxy(quantity, unit))
            {
                ExceptionLogger.Log(string.Format("The host did not take unit '{0}' for '{1}'", unit, quantity));
            }
        }

        /// <summary>
        /// Show a message in the host; without a host it goes to the log.
        /// </summary>
        public static void ShowErrorMessageInHost(string message)
        {
            HostErrorMessageProxyDelegate proxy = HostErrorMessageProxy;
            if (proxy == null || !proxy(message, 0))
            {
                ExceptionLogger.Log(message);
            }
        }
    }
}
