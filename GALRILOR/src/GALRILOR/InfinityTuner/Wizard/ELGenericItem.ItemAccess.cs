namespace GALRILOR.InfinityTuner.Wizard {
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Byte offsets inside an item slot that the host and ELGenericItem share, beside the ones
    /// ELGenericItem.cs reads directly. Arrays are tag_GenericArray_DTS headers; the host keeps
    /// their data from PayloadStart on.
    /// </summary>
    public static class ELItemLayout {
        public const int Flags = 0x30;
        /// <summary>
        /// This is bit 13 of the Flags word, which ELGenericItem.cs reads as short index 0x18.
        /// </summary>
        public const ushort TestOutputFlag = 0x2000;
        // 1D and 2D tables
        public const int TableNA = 0x54;
        public const int TableAxis0 = 0x58;
        public const int TableAxis1 = 0x68;
        public const int TableValues = 0x78;
        // engine item
        public const int SparkBaseTimings = 0x54;
        /// <summary>
        /// Decimal 100 is 0x64, the offset ELGenericItem.cs uses for the byte array of knock sense
        /// indexes.
        /// </summary>
        public const int SparkKnockSenseIndexes = 100;
        public const int SparkKnockSenseTimings = 0x74;
        public const int SparkKnockSenseWidths = 0x84;
        public const int InjectorBaseTimings = 0x94;
        // trigger item
        public const int SyncResponse = 0x7c;
        // Model_ID: four byte strings, one header after another
        public const int ModelIdStrings = 0x34;
        /// <summary>
        /// Array data from here must fit in the rest of the slot, which is 16384 - 256 = 16128
        /// bytes.
        /// </summary>
        public const int PayloadStart = 0x100;
    }

    public static partial class ELGenericItem {
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetInputValue(string itemName, int index, ref float value) {
            GetELItemUnion data = new GetELItemUnion();
            if (!ELApi.Request(ELRequest.GetInput, itemName, index, ref data)) {
                return false;
            }
            value = data.value;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetInputValue(string itemName, int index, float value) {
            GetELItemUnion data = new GetELItemUnion { value = value };
            return ELApi.Request(ELRequest.SetInput, itemName, index, ref data);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool ItemExists(string itemName) => ELApi.Request(ELRequest.Exists, itemName, 0);

        /// <summary>
        /// Give every name a slot and read it from the model. Returns the names the model lacks;
        /// they get no slot. Names mapped as no-op channels need none.
        /// </summary>
        public static unsafe HashSet<string> AllocateBuffer(string[] itemNames) {
            HashSet<string> notFound = new HashSet<string>();
            List<string> names = new List<string>();
            foreach (string name in itemNames) {
                if (ELNoopMapping.Dict.ContainsKey(name)) {
                    continue;
                }
                if (ItemExists(name)) {
                    names.Add(name);
                } else {
                    notFound.Add(name);
                }
            }
            byte* oldBuffer = _pBuffer;
            // Math.Max keeps the allocation non-empty when no name is found. For example, 3 names
            // take 3 * 16384 = 49152 bytes.
            byte* buffer = (byte*)Marshal.AllocHGlobal(Math.Max(names.Count, 1) * BufferSize);
            Dictionary<string, int> index = new Dictionary<string, int>();
            for (int i = 0; i < names.Count; i++) {
                byte* pSlot = buffer + (i * BufferSize);
                // AllocHGlobal does not zero its memory, so each slot is cleared before GetItem
                // fills it.
                for (int j = 0; j < BufferSize; j++) {
                    pSlot[j] = 0;
                }
                if (ELApi.GetItem(names[i], (tag_ConfigurationItemHeader_modifiable_TS*)pSlot)) {
                    // Names must be unique, because a repeated name reaches Add twice and throws.
                    // A name whose GetItem fails keeps its zeroed slot but gets no index entry, so
                    // it is never reached.
                    index.Add(names[i], i);
                } else {
                    notFound.Add(names[i]);
                }
            }
            // The old buffer is freed only after the new buffer and index replace it. Any slot
            // pointer taken before this call is invalid afterwards.
            _pBuffer = buffer;
            _channelNamesToBufferIndex = index;
            if (oldBuffer != null) {
                Marshal.FreeHGlobal((IntPtr)oldBuffer);
            }
            return notFound;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetOutputValueLive(string itemName, ref float value) {
            GetELItemUnion data = new GetELItemUnion();
            if (!ELApi.Request(ELRequest.GetLive, itemName, 0, ref data)) {
                return false;
            }
            value = data.value;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsHidden(string itemName, ref bool hidden) {
            GetELItemUnion data = new GetELItemUnion();
            if (!ELApi.Request(ELRequest.GetHidden, itemName, 0, ref data)) {
                return false;
            }
            hidden = data.flag != 0;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetHidden(string itemName, [MarshalAs(UnmanagedType.U1)] bool hidden) {
            if (!ModifyChannelWhitelist.Allow(itemName)) {
                return true;
            }
            GetELItemUnion data = new GetELItemUnion { flag = hidden ? 1 : 0 };
            return ELApi.Request(ELRequest.SetHidden, itemName, 0, ref data);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsLocked(string itemName, ref bool locked) {
            GetELItemUnion data = new GetELItemUnion();
            if (!ELApi.Request(ELRequest.GetLocked, itemName, 0, ref data)) {
                return false;
            }
            locked = data.flag != 0;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Lock(string itemName) {
            if (!ModifyChannelWhitelist.Allow(itemName)) {
                return true;
            }
            return ELApi.Request(ELRequest.Lock, itemName, 0);
        }

        /// <summary>
        /// The host lists the cam and crank pins as records: pin number, then the ANSI name and a zero.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetCamCrankPinNameAndNumber(ref Dictionary<string, byte> pins) {
            // The host can fill at most this many bytes. The loop parses up to data.size as it
            // stands after the request.
            byte[] records = new byte[4096];
            fixed (byte* pRecords = records) {
                GetELItemUnion data = new GetELItemUnion { pItem = (IntPtr)pRecords, size = records.Length };
                if (!ELApi.Request(ELRequest.GetPins, null, 0, ref data)) {
                    return false;
                }
                Dictionary<string, byte> result = new Dictionary<string, byte>();
                int i = 0;
                // Each record takes 1 + name length + 1 bytes, so pin 5 named "CAM" takes 5 bytes.
                // A name that repeats keeps the last pin number.
                while (i < data.size) {
                    byte number = pRecords[i++];
                    string name = new string((sbyte*)(pRecords + i));
                    i += name.Length + 1;
                    result[name] = number;
                }
                pins = result;
                return true;
            }
        }

        /// <summary>
        /// The host array of a float field, with the range that 1- and 2-byte cells are quantized in.
        /// </summary>
        private static unsafe tag_GenericArray_DTS* GetFloatArray(byte* pSlot, ELStructFieldNames fieldName, out float min, out float max) {
            min = 0;
            max = 0;
            switch (fieldName) {
                case ELStructFieldNames.value_1D:
                    // Floats 15 and 16 (bytes 0x3C to 0x43) bound 1D cells, and floats 0x11 and
                    // 0x12 bound 2D cells. The other arrays leave min and max at 0, so any 1 or 2
                    // byte cell in them decodes as 0.
                    min = ((float*)pSlot)[15];
                    max = ((float*)pSlot)[0x10];
                    return (tag_GenericArray_DTS*)(pSlot + ELItemLayout.TableValues);

                case ELStructFieldNames.value_2D:
                    min = ((float*)pSlot)[0x11];
                    max = ((float*)pSlot)[0x12];
                    return (tag_GenericArray_DTS*)(pSlot + ELItemLayout.TableValues);

                case ELStructFieldNames.axis_points:
                case ELStructFieldNames.axis0_points:
                    return (tag_GenericArray_DTS*)(pSlot + ELItemLayout.TableAxis0);

                case ELStructFieldNames.axis1_points:
                    return (tag_GenericArray_DTS*)(pSlot + ELItemLayout.TableAxis1);

                case ELStructFieldNames.spark_base_timings:
                    return (tag_GenericArray_DTS*)(pSlot + ELItemLayout.SparkBaseTimings);

                case ELStructFieldNames.spark_knock_sense_timings:
                    return (tag_GenericArray_DTS*)(pSlot + ELItemLayout.SparkKnockSenseTimings);

                case ELStructFieldNames.spark_knock_sense_widths:
                    return (tag_GenericArray_DTS*)(pSlot + ELItemLayout.SparkKnockSenseWidths);

                case ELStructFieldNames.injector_base_timings:
                    return (tag_GenericArray_DTS*)(pSlot + ELItemLayout.InjectorBaseTimings);
            }
            throw new NotImplementedException(fieldName.ToString());
        }

        /// <summary>
        /// number is the high byte and numberofEntries the low byte. For example, 1 and 44 give (1
        /// &lt;&lt; 8) | 44 = 300 cells.
        /// </summary>
        private static unsafe int GetCount(tag_GenericArray_DTS* pArray) => (((int)pArray->number) << 8) | pArray->numberofEntries;

        /// <summary>
        /// Cell i as a float: 1 and 2 byte cells are steps of (max - min) / 255 or / 65535 above min,
        /// as PredictSetArrayResult predicts them.
        /// </summary>
        private static unsafe float GetCell(tag_GenericArray_DTS* pArray, int i, float min, float max) {
            switch (pArray->dataSize) {
                case 1:
                    return (((byte*)pArray->pData)[i] * (float)((max - min) / ((float)(Math.Pow(2.0, 8.0) - 1.0)))) + min;

                case 2:
                    return (((ushort*)pArray->pData)[i] * (float)((max - min) / ((float)(Math.Pow(2.0, 16.0) - 1.0)))) + min;

                case 4:
                    return ((float*)pArray->pData)[i];
            }
            throw new NotImplementedException("Support for var_data_size: " + pArray->dataSize + " is not implemented");
        }

        private static unsafe void SetCell(tag_GenericArray_DTS* pArray, int i, float min, float max, float value) {
            switch (pArray->dataSize) {
                case 1:
                    ((byte*)pArray->pData)[i] = (byte) unchecked((uint) ((value - min) / (float)((max - min) / ((float)(Math.Pow(2.0, 8.0) - 1.0)))));
                    return;

                case 2:
                    ((ushort*)pArray->pData)[i] = (ushort) unchecked((uint) ((value - min) / (float)((max - min) / ((float)(Math.Pow(2.0, 16.0) - 1.0)))));
                    return;

                case 4:
                    ((float*)pArray->pData)[i] = value;
                    return;
            }
            throw new NotImplementedException("Support for var_data_size: " + pArray->dataSize + " is not implemented");
        }

        private static unsafe float[] GetCells(tag_GenericArray_DTS* pArray, int start, int count, float min, float max) {
            float[] cells = new float[count];
            for (int i = 0; i < count; i++) {
                cells[i] = GetCell(pArray, start + i, min, max);
            }
            return cells;
        }

        private static unsafe byte* GetSlot(string itemName) {
            int num;
            // Unlike the accessors in ELGenericItem.cs, this tolerates a null index and returns
            // null.
            if (_channelNamesToBufferIndex == null || !_channelNamesToBufferIndex.TryGetValue(itemName, out num)) {
                return null;
            }
            return _pBuffer + (num * BufferSize);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetArray(Tuple<string, ELStructFieldNames> fullName, ref float[] value) {
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            byte* numPtr = GetSlot(fullName.Item1);
            if (numPtr == null) {
                return false;
            }
            float min, max;
            tag_GenericArray_DTS* pArray = GetFloatArray(numPtr, fullName.Item2, out min, out max);
            value = GetCells(pArray, 0, GetCount(pArray), min, max);
            return true;
        }

        /// <summary>
        /// Row i holds the cells of axis0 point i, one per axis1 point.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetArray(Tuple<string, ELStructFieldNames> fullName, ref float[][] value) {
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            if (fullName.Item2 != ELStructFieldNames.value_2D) {
                throw new NotImplementedException(fullName.Item2.ToString());
            }
            byte* numPtr = GetSlot(fullName.Item1);
            if (numPtr == null) {
                return false;
            }
            float min, max;
            tag_GenericArray_DTS* pArray = GetFloatArray(numPtr, ELStructFieldNames.value_2D, out min, out max);
            // Rows come from the axis0 count and columns from the axis1 count. A 4 by 3 table
            // needs exactly 12 cells, or the read fails with value unchanged.
            int rows = GetCount((tag_GenericArray_DTS*)(numPtr + ELItemLayout.TableAxis0));
            int columns = GetCount((tag_GenericArray_DTS*)(numPtr + ELItemLayout.TableAxis1));
            if (rows * columns != GetCount(pArray)) {
                return false;
            }
            value = new float[rows][];
            for (int i = 0; i < rows; i++) {
                // Row i starts at flat index i * columns, so cell (i, j) is at i * columns + j.
                value[i] = GetCells(pArray, i * columns, columns, min, max);
            }
            return true;
        }

        /// <summary>
        /// The value must have as many cells as the model's array; a firing order has one per
        /// cylinder, fewer when the model's array has room for more, and zeros follow it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetArray(Tuple<string, ELStructFieldNames> fullName, float[] value) {
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            if (!ModifyChannelWhitelist.Allow(item)) {
                return true;
            }
            byte* numPtr = GetSlot(item);
            if (numPtr == null) {
                return false;
            }
            float min, max;
            tag_GenericArray_DTS* pArray = GetFloatArray(numPtr, fullName.Item2, out min, out max);
            bool firingOrder = fullName.Item2 == ELStructFieldNames.spark_base_timings;
            if (firingOrder ? value.Length > GetCount(pArray) : value.Length != GetCount(pArray)) {
                return false;
            }
            for (int i = 0; i < GetCount(pArray); i++) {
                SetCell(pArray, i, min, max, i < value.Length ? value[i] : 0);
            }
            // The slot is changed before SetItem, so if SetItem fails the slot still holds the new
            // cells.
            return ELApi.SetItem(item, (tag_ConfigurationItemHeader_modifiable_TS*)numPtr);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetArray(Tuple<string, ELStructFieldNames> fullName, float[][] value) {
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            if (fullName.Item2 != ELStructFieldNames.value_2D) {
                throw new NotImplementedException(fullName.Item2.ToString());
            }
            if (value.Length == 0) {
                return false;
            }
            List<float> cells = new List<float>();
            foreach (float[] row in value) {
                if (value[0].Length != row.Length) {
                    return false;
                }
                cells.AddRange(row);
            }
            byte* numPtr = GetSlot(fullName.Item1);
            // With no slot the row check is skipped and the one-dimensional SetArray below decides
            // the result. That result is true for a channel the whitelist blocks.
            if (numPtr != null && value.Length != GetCount((tag_GenericArray_DTS*)(numPtr + ELItemLayout.TableAxis0))) {
                return false;
            }
            // The flat length must still match the model's cell count, so columns are checked only
            // through rows times columns.
            return SetArray(fullName, cells.ToArray());
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Get1DTable(string itemName, out float[] table, out float[] axisPoints, out byte inputIndex) {
            table = null;
            axisPoints = null;
            inputIndex = 0;
            // The reads stop at the first failure, and outputs that were already read keep their
            // values.
            return GetArray(Tuple.Create(itemName, ELStructFieldNames.value_1D), ref table)
                && GetArray(Tuple.Create(itemName, ELStructFieldNames.axis_points), ref axisPoints)
                && GetByteValue(Tuple.Create(itemName, ELStructFieldNames.axis_selector), ref inputIndex);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Get2DTable(string itemName, out float[][] table, out float[] axis0Points, out byte input0Index, out float[] axis1Points, out byte input1Index) {
            table = null;
            axis0Points = null;
            axis1Points = null;
            input0Index = 0;
            input1Index = 0;
            return GetArray(Tuple.Create(itemName, ELStructFieldNames.value_2D), ref table)
                && GetArray(Tuple.Create(itemName, ELStructFieldNames.axis0_points), ref axis0Points)
                && GetArray(Tuple.Create(itemName, ELStructFieldNames.axis1_points), ref axis1Points)
                && GetByteValue(Tuple.Create(itemName, ELStructFieldNames.axis0_selector), ref input0Index)
                && GetByteValue(Tuple.Create(itemName, ELStructFieldNames.axis1_selector), ref input1Index);
        }
    }
}
