namespace GALRILOR.InfinityTuner.Wizard {
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Names of the structure items the wizard reads outside the channel list.
    /// </summary>
    public static class ELStructName {
        public const string Model_ID = ELItemNames.ModelID;
    }

    public static class stdStructOptions {
        public const string Model_ID = ELItemNames.ModelID;
    }

    /// <summary>
    /// The model id item: four byte strings (description, model id, the wizard's data, model
    /// revision). It is read into a slot of its own, not the channel buffer.
    /// </summary>
    public static class ELModelID {
        private unsafe delegate bool SlotAction(byte* pSlot);

        private static unsafe bool WithItem(string itemName, SlotAction action) {
            IntPtr slot = Marshal.AllocHGlobal(ELApi.ITEM_BUFFER_SIZE);
            try {
                byte* pSlot = (byte*)slot;
                return ELApi.GetItem(itemName, (tag_ConfigurationItemHeader_modifiable_TS*)pSlot) && action(pSlot);
            } finally {
                Marshal.FreeHGlobal(slot);
            }
        }

        private static unsafe tag_GenericArray_DTS* GetString(byte* pSlot, int index) =>
            (tag_GenericArray_DTS*)(pSlot + ELItemLayout.ModelIdStrings + (index * sizeof(tag_GenericArray_DTS)));

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetAllStrings(string itemName, ref Tuple<string, string, string, string> strings) {
            Tuple<string, string, string, string> result = null;
            if (!WithItem(itemName, pSlot => {
                string[] s = new string[4];
                for (int i = 0; i < 4; i++) {
                    ELApi.GetString(GetString(pSlot, i), ref s[i]);
                }
                result = Tuple.Create(s[0], s[1], s[2], s[3]);
                return true;
            })) {
                return false;
            }
            strings = result;
            return true;
        }

        private static unsafe bool GetData(string itemName, int index, ref byte[] data) {
            byte[] result = null;
            if (!WithItem(itemName, pSlot => {
                ELApi.GetArray(GetString(pSlot, index), ref result);
                return true;
            })) {
                return false;
            }
            data = result;
            return true;
        }

        /// <summary>
        /// The data must fit the string's length in the model; the rest is zeroed.
        /// </summary>
        private static unsafe bool StoreData(string itemName, int index, byte[] data) =>
            WithItem(itemName, pSlot => {
                if (data.Length > ELApi.GetArrayLength(GetString(pSlot, index))) {
                    return false;
                }
                ELApi.SetArrayContent(data, GetString(pSlot, index));
                return ELApi.SetItem(itemName, (tag_ConfigurationItemHeader_modifiable_TS*)pSlot);
            });

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetDataFromString2(string itemName, ref byte[] data) => GetData(itemName, 2, ref data);

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetDataFromString3(string itemName, ref byte[] data) => GetData(itemName, 3, ref data);

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool StoreDataInString2(string itemName, byte[] data) => StoreData(itemName, 2, data);

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool StoreDataInString3(string itemName, byte[] data) => StoreData(itemName, 3, data);
    }

    /// <summary>
    /// The engine history item: values by entry number, sent as (uint entry, float value) records.
    /// </summary>
    public static class ELLogbook {
        private static unsafe bool Request(ELRequest request, string itemName, Dictionary<uint, float> data) {
            List<uint> keys = new List<uint>(data.Keys);
            byte[] records = new byte[keys.Count * 8];
            fixed (byte* pRecords = records) {
                for (int i = 0; i < keys.Count; i++) {
                    ((uint*)pRecords)[2 * i] = keys[i];
                    ((float*)pRecords)[(2 * i) + 1] = data[keys[i]];
                }
                GetELItemUnion union = new GetELItemUnion { pItem = (IntPtr)pRecords, size = records.Length };
                if (!ELApi.Request(request, itemName, 0, ref union)) {
                    return false;
                }
                for (int i = 0; i < keys.Count; i++) {
                    data[keys[i]] = ((float*)pRecords)[(2 * i) + 1];
                }
                return true;
            }
        }

        /// <summary>
        /// Fill the values of the given entries from the model.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool ReadData(string itemName, Dictionary<uint, float> data) => Request(ELRequest.ReadLogbook, itemName, data);

        /// <summary>
        /// Write the given entries to the model.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool ResetData(string itemName, Dictionary<uint, float> data) => Request(ELRequest.ResetLogbook, itemName, data);
    }
}
