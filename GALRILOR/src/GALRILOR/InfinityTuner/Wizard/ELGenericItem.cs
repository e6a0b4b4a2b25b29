/*
 * Reads and writes fields of per-channel configuration records held in one shared unmanaged block,
 * addressed by raw byte offsets, and sends changed records through ELApi. Each channel name maps
 * through _channelNamesToBufferIndex to a fixed 16384-byte slot at _pBuffer. Most getters read
 * straight from that cached slot, while most setters patch bytes in it and then send the whole
 * slot with ELApi.SetItem, returning that call's result. Every setter first asks
 * ModifyChannelWhitelist.Allow and reports success without changing anything when it refuses.
 * RefreshBuffer and the retry loop in GetBothOutputAndInitialValue reload a slot with
 * ELApi.GetItem, so a slot holds whatever was last fetched or patched.
 */
#define DEBUG

namespace GALRILOR.InfinityTuner.Wizard {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.InteropServices;


    public static partial class ELGenericItem {
        /// <summary>
        /// Size in bytes of one channel's slot; a channel with index 3 starts at byte 3 * 16384 =
        /// 49152 of _pBuffer. The index times this size is computed as int, so indexes must stay
        /// below 131072 to avoid overflow.
        /// </summary>
        private const int BufferSize = 16384;

        /// <summary>
        /// Base of the slot block. It is null from the static constructor until assigned, and every
        /// method dereferences it after a successful name lookup, so it must point at a block big
        /// enough for the highest index in the map.
        /// </summary>
        public static unsafe byte* _pBuffer;
        /// <summary>
        /// Maps a channel name to its slot index. Methods test ContainsKey before indexing, so an
        /// unknown name yields false rather than an exception; if the map itself is still null, the
        /// first call throws NullReferenceException.
        /// </summary>
        public static Dictionary<string, int> _channelNamesToBufferIndex;
        
        /// <summary>
        /// Reads a channel's output value (float 0 of the slot) and compares it with float 1, the
        /// value SetBothTestOutputAndInitialValue writes as the initial value, reporting equality
        /// in isSame. Names found in noopReplacementDict are read through GetInputValue from each
        /// mapped pair instead. Unless a flag relaxes it, the result is true only once both floats
        /// agree.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetBothOutputAndInitialValue(string itemName, [MarshalAs(UnmanagedType.U1)] bool allowDifferentInitOut, [MarshalAs(UnmanagedType.U1)] bool useInitialValue, Dictionary<string, List<Tuple<string, int>>> noopReplacementDict, ref float value, ref bool isSame) {
            byte* numPtr;
            List<Tuple<string, int>> item = null;
            // The dictionary is required even though it is only a first lookup; callers without
            // one use the overloads that pass ELNoopMapping.Dict.
            if (noopReplacementDict == null) {
                throw new ArgumentException("noopReplacementDict cannot be null");
            }
            // A mapped name takes its value from each listed input rather than from the slot; an
            // empty list counts as a failed read.
            if (noopReplacementDict.TryGetValue(itemName, out item)) {
                if (item.Count == 0) {
                    return false;
                }
                // The first pair supplies the returned value; the rest are only compared against
                // it.
                if (!GetInputValue(item[0].Item1, item[0].Item2, ref value)) {
                    return false;
                }
                isSame = true;
                float num = value;
                // isSame stays true only if every later input equals the first exactly: inputs
                // 2.0, 2.0, 2.5 end with isSame false, yet the method still returns true because
                // every read succeeded. A failed read at any point returns false.
                for (int i = 1; i < item.Count; i++) {
                    if (!GetInputValue(item[i].Item1, item[i].Item2, ref num)) {
                        return false;
                    }
                    isSame = isSame && num == value;
                }
                return true;
            }
            // Unmapped names fall back to the slot; a name in neither place reads as false.
            if (!_channelNamesToBufferIndex.ContainsKey(itemName)) {
                return false;
            }
            int num3 = _channelNamesToBufferIndex[itemName];
            numPtr = _pBuffer + (num3 * BufferSize);
            value = ((float*)numPtr)[0];
            // isSame first comes from the cached slot, before any reload.
            bool flag = ((float*)numPtr)[0] == ((float*)numPtr)[1];
            isSame = flag;
            // With useInitialValue the initial value replaces the output in value and the
            // comparison is only reported, not enforced.
            if (useInitialValue) {
                value = ((float*)numPtr)[1];
                return true;
            }
            // allowDifferentInitOut keeps the output in value and accepts a mismatch without
            // reloading.
            if (allowDifferentInitOut) {
                return true;
            }
            int num4 = 0;
            // The initial value as first cached, kept for the log message because the retries
            // overwrite the slot.
            float num5 = ((float*)numPtr)[1];
            if (!flag) {
                // When the floats differ, the slot is refetched up to 100 times until they match;
                // a failed fetch aborts with false, and value and isSame follow the latest fetch.
                while (num4 < 100) {
                    if (!ELApi.GetItem(itemName, (tag_ConfigurationItemHeader_modifiable_TS*)numPtr)) {
                        return false;
                    }
                    value = ((float*)numPtr)[0];
                    flag = ((float*)numPtr)[0] == ((float*)numPtr)[1];
                    isSame = flag;
                    if (flag) {
                        break;
                    }
                    num4++;
                }
                if (!flag) {
                    // Debug.WriteLine compiles only when DEBUG is defined, and the define at the
                    // top of this file keeps this call in every build configuration.
                    Debug.WriteLine(string.Format("Value is different in GetBothOutputAndInitialValue '{0}', retry count: {1}, output value: {2}, output initial value: {3}", new object[] { itemName, num4.ToString(), ((float*)numPtr)[0].ToString(), num5.ToString() }));
                }
            }
            // True only when output and initial value matched on the cached read or on some retry.
            return flag;
        }

        /// <summary>
        /// Uses ELNoopMapping.Dict as the replacement dictionary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetBothOutputAndInitialValue(string itemName, [MarshalAs(UnmanagedType.U1)] bool allowDifferentInitOut, [MarshalAs(UnmanagedType.U1)] bool useInitialValue, ref float value, ref bool isSame) => 
            GetBothOutputAndInitialValue(itemName, allowDifferentInitOut, useInitialValue, ELNoopMapping.Dict, ref value, ref isSame);

        /// <summary>
        /// Also passes useInitialValue as false, so for slot-backed names value receives the output
        /// rather than the initial value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetBothOutputAndInitialValue(string itemName, [MarshalAs(UnmanagedType.U1)] bool allowDifferentInitOut, ref float value, ref bool isSame) => 
            GetBothOutputAndInitialValue(itemName, allowDifferentInitOut, false, ELNoopMapping.Dict, ref value, ref isSame);

        /// <summary>
        /// Strictest form: both flags false, so a mismatch triggers the refetch loop and can end in
        /// false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetBothOutputAndInitialValue(string itemName, ref float value, ref bool isSame) => 
            GetBothOutputAndInitialValue(itemName, false, false, ELNoopMapping.Dict, ref value, ref isSame);

        /// <summary>
        /// Writes one number as both float 1 and float 2 of the slot, sets bit 13 of the 16-bit
        /// word at byte 48, and sends the slot. Names in ELNoopMapping.Dict are written to each
        /// mapped input through SetInputValue instead; the first failure returns false with earlier
        /// inputs already changed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetBothTestOutputAndInitialValue(string itemName, float value) {
            byte* numPtr;
            List<Tuple<string, int>> list = null;
            // A refused name reports success, so callers cannot tell a skipped write from a sent
            // one.
            if (!ModifyChannelWhitelist.Allow(itemName)) {
                return true;
            }
            // Mapped names never touch the slot or call SetItem.
            if (ELNoopMapping.Dict.TryGetValue(itemName, out list)) {
                using (List<Tuple<string, int>>.Enumerator enumerator = list.GetEnumerator()) {
                    while (enumerator.MoveNext()) {
                        Tuple<string, int> current = enumerator.Current;
                        if (!SetInputValue(current.Item1, current.Item2, value)) {
                            return false;
                        }
                    }
                }
                return true;
            }
            if (!_channelNamesToBufferIndex.ContainsKey(itemName)) {
                return false;
            }
            int num2 = _channelNamesToBufferIndex[itemName];
            // Floats 1 and 2 both receive the value, and the OR with 0x2000 sets bit 13 of the
            // word at short index 0x18 (byte 48) without disturbing its other bits;
            // ClearTestOutputValue zeroes float 2 and clears this same bit.
            numPtr = _pBuffer + (num2 * BufferSize);
            ((float*)numPtr)[1] = value;
            ((float*)numPtr)[2] = value;
            ((short*)numPtr)[0x18] = (short)(((ushort)((short*)numPtr)[0x18]) | 0x2000);
            // SetItem's result is returned as is; on false the slot still keeps the patched bytes.
            return ELApi.SetItem(itemName, (tag_ConfigurationItemHeader_modifiable_TS*)numPtr);
        }

        /// <summary>
        /// Reports bit 12 of the 16-bit word at byte 48 of the cached slot without fetching from
        /// ELApi, so the answer is only as fresh as the last fetch or patch.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetClampOutputOn(string itemName, ref bool value) {
            byte* numPtr;
            if (!_channelNamesToBufferIndex.ContainsKey(itemName)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[itemName];
            numPtr = _pBuffer + (num * BufferSize);
            // Shifting right by 12 and masking with 1 isolates bit 12: a word of 0x3000 gives
            // true, 0x2000 gives false.
            value = ((((byte)(((ushort)((short*)numPtr)[0x18]) >> 12)) & 1) != 0) ? true : false;
            return true;
        }

        /// <summary>
        /// Sets or clears bit 12 of the word at byte 48, then sends the slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetClampOutputOn(string itemName, [MarshalAs(UnmanagedType.U1)] bool value) {
            byte* numPtr;
            if (!ModifyChannelWhitelist.Allow(itemName)) {
                return true;
            }
            if (!_channelNamesToBufferIndex.ContainsKey(itemName)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[itemName];
            numPtr = _pBuffer + (num * BufferSize);
            // The AND with 0xefff clears bit 12 and the shifted flag sets it again when true, so
            // bit 13, used by the test-output methods, is kept: 0x2000 with true becomes 0x3000.
            ushort num2 = value ? ((ushort) 1) : ((ushort) 0);
            ((short*)numPtr)[0x18] = (short) ((((ushort)((short*)numPtr)[0x18]) & 0xefff) | (num2 << 12));
            return ELApi.SetItem(itemName, (tag_ConfigurationItemHeader_modifiable_TS*)numPtr);
        }

        /// <summary>
        /// Copies one of two array records out of the cached slot into value:
        /// spark_knock_sense_indexes at byte 100 or sync_response at byte 0x7c (124). Any other
        /// field name throws NotImplementedException; both supported fields return true after the
        /// copy call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetArray(Tuple<string, ELStructFieldNames> fullName, ref byte[] value) {
            // Only a null tuple is rejected here; a null channel name inside it fails in the
            // dictionary lookup, which throws ArgumentNullException.
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            ELStructFieldNames item2 = fullName.Item2;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[item];
            byte* numPtr = _pBuffer + (num * BufferSize);
            switch (item2) {
                case ELStructFieldNames.spark_knock_sense_indexes:
                    ELApi.GetArray((tag_GenericArray_DTS*)(numPtr + 100), ref value);
                    return true;

                case ELStructFieldNames.sync_response:
                    ELApi.GetArray((tag_GenericArray_DTS*)(numPtr + 0x7c), ref value);
                    return true;
            }
            throw new NotImplementedException(((ELStructFieldNames) item2).ToString());
        }

        /// <summary>
        /// Writes value into one of the same two array records (byte 100 or 0x7c) and sends the
        /// whole slot. The whitelist check comes before the name lookup, so a refused name returns
        /// true even if it has no slot; an unsupported field throws before anything is written or
        /// sent.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetArray(Tuple<string, ELStructFieldNames> fullName, byte[] value) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            if (!ModifyChannelWhitelist.Allow(item)) {
                return true;
            }
            ELStructFieldNames fieldName = fullName.Item2;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num * BufferSize);
            switch (fieldName) {
                case ELStructFieldNames.spark_knock_sense_indexes:
                    ELApi.SetArrayContent(value, (tag_GenericArray_DTS*)(numPtr + 100));
                    break;

                case ELStructFieldNames.sync_response:
                    ELApi.SetArrayContent(value, (tag_GenericArray_DTS*)(numPtr + 0x7c));
                    break;

                default:
                    throw new NotImplementedException(((ELStructFieldNames) fieldName).ToString());
            }
            return ELApi.SetItem(item, (tag_ConfigurationItemHeader_modifiable_TS*)numPtr);
        }

        /// <summary>
        /// Predicts what a 2D table will hold after value is stored, by quantising each cell to the
        /// table's storage width. The range comes from floats 0x11 and 0x12 (bytes 68 and 72) and
        /// the width code from byte 0x50 (80) of the cached slot; only value_2D is accepted.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool PredictSetArrayResult(Tuple<string, ELStructFieldNames> fullName, float[][] value, ref float[][] result) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            ELStructFieldNames item2 = fullName.Item2;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num2 = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num2 * BufferSize);
            if (item2 != ELStructFieldNames.value_2D) {
                throw new NotImplementedException(((ELStructFieldNames) item2).ToString());
            }
            float num3 = ((float*)numPtr)[0x11];
            float num4 = ((float*)numPtr)[0x12];
            int length = value.Length;
            // Every row is sized from the first, so value needs at least one row (an empty array
            // throws IndexOutOfRangeException here); a shorter later row throws, while a longer
            // one is cut to the first row's length.
            int num6 = value[0].Length;
            // result is replaced before the width code is checked, so an unsupported width still
            // leaves the caller holding a zero-filled grid.
            result = new float[length][];
            for (int i = 0; i < length; i++) {
                result[i] = new float[num6];
            }
            // Width code 1 gives 8-bit steps, 2 gives 16-bit steps, 4 passes values through; any
            // other code throws.
            switch (((byte)numPtr[0x50])) {
                case 1: {
                    // Step for 255 intervals between min and max: min 0 and max 255 give a step of
                    // 1, min 0 and max 51 give 0.2.
                    float num = (float)((num4 - num3) / ((float)(Math.Pow(2.0, 8.0) - 1.0)));
                    for (int j = 0; j < length; j++) {
                        for (int k = 0; k < num6; k++) {
                            // (v - min) / step is truncated to an unsigned integer, the byte cast
                            // keeps its low 8 bits, and the count is scaled back. With min 0 and
                            // step 0.2, v = 10.33 gives 51.65, truncated to 51, so 10.2. A cell
                            // far above max wraps: with step 1, v = 300 becomes 44.
                            result[j][k] = (((byte) unchecked((uint) ((value[j][k] - num3) / num))) * num) + num3;
                        }
                    }
                    return true;
                }
                case 2: {
                    // Same scheme with 65535 intervals: min 0 and max 65535 give a step of 1, and
                    // the ushort cast keeps the low 16 bits.
                    float num8 = (float)((num4 - num3) / ((float)(Math.Pow(2.0, 16.0) - 1.0)));
                    for (int m = 0; m < length; m++) {
                        for (int n = 0; n < num6; n++) {
                            result[m][n] = (((ushort) unchecked((uint) ((value[m][n] - num3) / num8))) * num8) + num3;
                        }
                    }
                    return true;
                }
                // Code 4 stores full floats, so the prediction equals the input.
                case 4:
                    for (int g = 0; g < length; g++) {
                        for (int h = 0; h < num6; h++) {
                            result[g][h] = value[g][h];
                        }
                    }
                    return true;
            }
            throw new NotImplementedException("Support for var_data_size: " + ((byte) numPtr[0x50]) + " is not implemented");
        }

        /// <summary>
        /// 1D counterpart of the grid overload: only value_1D is accepted, the range comes from
        /// floats 15 and 0x10 (bytes 60 and 64), and the width code from byte 0x47 (71). An empty
        /// value returns an empty result and true for a supported width; a null value throws
        /// NullReferenceException.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool PredictSetArrayResult(Tuple<string, ELStructFieldNames> fullName, float[] value, ref float[] result) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            ELStructFieldNames item2 = fullName.Item2;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num2 = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num2 * BufferSize);
            if (item2 != ELStructFieldNames.value_1D) {
                throw new NotImplementedException(((ELStructFieldNames) item2).ToString());
            }
            // Float 15 is also what GetSingleValueHelper returns for cell_min_1D and for
            // clamping_override, so these four bytes answer to several names.
            float num3 = ((float*)numPtr)[15];
            float num4 = ((float*)numPtr)[0x10];
            float[] numArray = new float[value.Length];
            result = numArray;
            switch (((byte)numPtr[0x47])) {
                case 1: {
                    // With min 10 and max 20 the step is 10/255, about 0.0392; an input of 15 is
                    // 127.5 steps, truncated to 127, giving about 14.98.
                    float num = (float)((num4 - num3) / ((float)(Math.Pow(2.0, 8.0) - 1.0)));
                    for (int j = 0; j < value.Length; j++) {
                        result[j] = (((byte) unchecked((uint) ((value[j] - num3) / num))) * num) + num3;
                    }
                    return true;
                }
                case 2: {
                    float num6 = (float)((num4 - num3) / ((float)(Math.Pow(2.0, 16.0) - 1.0)));
                    for (int k = 0; k < value.Length; k++) {
                        result[k] = (((ushort) unchecked((uint) ((value[k] - num3) / num6))) * num6) + num3;
                    }
                    return true;
                }
                case 4:
                    // Full floats are copied as given.
                    for (int i = 0; i < value.Length; i++) {
                        numArray[i] = value[i];
                    }
                    return true;
            }
            throw new NotImplementedException("Support for var_data_size: " + ((byte) numPtr[0x47]) + " is not implemented");
        }

        /// <summary>
        /// Reads one byte of a four-byte position-sensor record, chosen by fieldName; names outside
        /// the four byte fields throw NotImplementedException and leave value unchanged.
        /// </summary>
        private static unsafe void GetByteValue(tag_PositionSensor_TS* pSource, ELStructFieldNames fieldName, ref byte value) {
            switch (fieldName) {
                case ELStructFieldNames.harness_pin_number:
                    value = *((byte*) pSource);
                    break;

                case ELStructFieldNames.noise_cancellation:
                    value = *(((byte*) pSource) + 1);
                    break;

                case ELStructFieldNames.number_of_teeth:
                    value = *(((byte*) pSource) + 2);
                    break;

                case ELStructFieldNames.edge_trigger:
                    value = *(((byte*) pSource) + 3);
                    break;

                default:
                    throw new NotImplementedException(((ELStructFieldNames) fieldName).ToString());
            }
        }

        /// <summary>
        /// Reads a byte from one of five position-sensor records in the slot: Item2 picks the
        /// record and Item3 the byte within it. The records start at bytes 0x34, 0x38, 60, 0x40 and
        /// 0x44, four bytes apart, so cam1 with number_of_teeth reads byte 60 + 2 = 62.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetByteValue(Tuple<string, ELStructFieldNames, ELStructFieldNames> fullName, ref byte value) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            ELStructFieldNames item2 = fullName.Item2;
            ELStructFieldNames item3 = fullName.Item3;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num * BufferSize);
            switch (item2) {
                case ELStructFieldNames.crank:
                    GetByteValue((tag_PositionSensor_TS*)(numPtr + 0x34), item3, ref value);
                    return true;

                case ELStructFieldNames.cam0:
                    GetByteValue((tag_PositionSensor_TS*)(numPtr + 0x38), item3, ref value);
                    return true;

                case ELStructFieldNames.cam1:
                    GetByteValue((tag_PositionSensor_TS*)(numPtr + 60), item3, ref value);
                    return true;

                case ELStructFieldNames.cam2:
                    GetByteValue((tag_PositionSensor_TS*)(numPtr + 0x40), item3, ref value);
                    return true;

                case ELStructFieldNames.cam3:
                    GetByteValue((tag_PositionSensor_TS*)(numPtr + 0x44), item3, ref value);
                    return true;
            }
            throw new NotImplementedException(((ELStructFieldNames) item2).ToString());
        }

        /// <summary>
        /// Reads one byte field of the cached slot. Several names share an offset: axis0_selector
        /// and num_cylinders both read 0x4d, axis1_selector and cycles 0x4e, cell_adjust_2D and
        /// timing_type 0x4f, _output_type and event_latch 0x34, so the name only selects an offset
        /// and must suit the item the slot holds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetByteValue(Tuple<string, ELStructFieldNames> fullName, ref byte value) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            ELStructFieldNames item2 = fullName.Item2;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num * BufferSize);
            switch (item2) {
                case ELStructFieldNames.axis_selector:
                    // Offsets 0x45 and 70 sit just before byte 0x47, the width code the 1D
                    // prediction reads; 0x4d to 0x4f sit just before byte 0x50, the 2D width code.
                    value = numPtr[0x45];
                    return true;

                case ELStructFieldNames.axis0_selector:
                    value = numPtr[0x4d];
                    return true;

                case ELStructFieldNames.axis1_selector:
                    value = numPtr[0x4e];
                    return true;

                case ELStructFieldNames.cell_adjust_1D:
                    value = numPtr[70];
                    return true;

                case ELStructFieldNames.cell_adjust_2D:
                    value = numPtr[0x4f];
                    return true;

                case ELStructFieldNames.num_coils:
                    value = numPtr[0x49];
                    return true;

                case ELStructFieldNames.num_sparks:
                    value = numPtr[0x4a];
                    return true;

                case ELStructFieldNames.num_injectors:
                    value = numPtr[0x4b];
                    return true;

                case ELStructFieldNames.coil_type:
                    value = numPtr[0x4c];
                    return true;

                case ELStructFieldNames.num_cylinders:
                    value = numPtr[0x4d];
                    return true;

                case ELStructFieldNames.cycles:
                    value = numPtr[0x4e];
                    return true;

                case ELStructFieldNames.timing_type:
                    value = numPtr[0x4f];
                    return true;

                case ELStructFieldNames.clamping_override_enable:
                    // Byte 0x40 is also the start of the cam2 record used by the three-part
                    // overload.
                    value = numPtr[0x40];
                    return true;

                case ELStructFieldNames._output_type:
                    value = numPtr[0x34];
                    return true;

                case ELStructFieldNames.event_index:
                    value = numPtr[0x36];
                    return true;

                case ELStructFieldNames.event_latch:
                    value = numPtr[0x34];
                    return true;

                case ELStructFieldNames.event_type:
                    value = numPtr[0x35];
                    return true;
            }
            throw new NotImplementedException(((ELStructFieldNames) item2).ToString());
        }

        /// <summary>
        /// Writes one byte of a four-byte position-sensor record; only the slot changes here, and
        /// the caller sends it.
        /// </summary>
        private static unsafe void SetByteValue(tag_PositionSensor_TS* pSource, ELStructFieldNames fieldName, byte value) {
            switch (fieldName) {
                case ELStructFieldNames.harness_pin_number:
                    *((byte*) pSource) = value;
                    break;

                case ELStructFieldNames.noise_cancellation:
                    *(((byte*) pSource) + 1) = value;
                    break;

                case ELStructFieldNames.number_of_teeth:
                    *(((byte*) pSource) + 2) = value;
                    break;

                case ELStructFieldNames.edge_trigger:
                    *(((byte*) pSource) + 3) = value;
                    break;

                default:
                    throw new NotImplementedException(((ELStructFieldNames) fieldName).ToString());
            }
        }

        /// <summary>
        /// Patches one position-sensor byte at the same offsets the reader uses, then sends the
        /// slot. An unsupported Item2 or Item3 throws before any byte is written, and SetItem is
        /// not called.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetByteValue(Tuple<string, ELStructFieldNames, ELStructFieldNames> fullName, byte value) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            if (!ModifyChannelWhitelist.Allow(item)) {
                return true;
            }
            ELStructFieldNames item2 = fullName.Item2;
            ELStructFieldNames item3 = fullName.Item3;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num * BufferSize);
            switch (item2) {
                case ELStructFieldNames.crank:
                    SetByteValue((tag_PositionSensor_TS*)(numPtr + 0x34), item3, value);
                    break;

                case ELStructFieldNames.cam0:
                    SetByteValue((tag_PositionSensor_TS*)(numPtr + 0x38), item3, value);
                    break;

                case ELStructFieldNames.cam1:
                    SetByteValue((tag_PositionSensor_TS*)(numPtr + 60), item3, value);
                    break;

                case ELStructFieldNames.cam2:
                    SetByteValue((tag_PositionSensor_TS*)(numPtr + 0x40), item3, value);
                    break;

                case ELStructFieldNames.cam3:
                    SetByteValue((tag_PositionSensor_TS*)(numPtr + 0x44), item3, value);
                    break;

                default:
                    throw new NotImplementedException(((ELStructFieldNames) item2).ToString());
            }
            return ELApi.SetItem(item, (tag_ConfigurationItemHeader_modifiable_TS*)numPtr);
        }

        /// <summary>
        /// Writes one byte at the same offsets the two-part reader uses, then sends the slot.
        /// Because names share offsets, writing num_cylinders also changes what axis0_selector
        /// reads.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetByteValue(Tuple<string, ELStructFieldNames> fullName, byte value) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            if (!ModifyChannelWhitelist.Allow(item)) {
                return true;
            }
            ELStructFieldNames item2 = fullName.Item2;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num * BufferSize);
            switch (item2) {
                case ELStructFieldNames.axis_selector:
                    numPtr[0x45] = value;
                    break;

                case ELStructFieldNames.axis0_selector:
                    numPtr[0x4d] = value;
                    break;

                case ELStructFieldNames.axis1_selector:
                    numPtr[0x4e] = value;
                    break;

                case ELStructFieldNames.cell_adjust_1D:
                    numPtr[70] = value;
                    break;

                case ELStructFieldNames.cell_adjust_2D:
                    numPtr[0x4f] = value;
                    break;

                case ELStructFieldNames.num_coils:
                    numPtr[0x49] = value;
                    break;

                case ELStructFieldNames.num_sparks:
                    numPtr[0x4a] = value;
                    break;

                case ELStructFieldNames.num_injectors:
                    numPtr[0x4b] = value;
                    break;

                case ELStructFieldNames.coil_type:
                    numPtr[0x4c] = value;
                    break;

                case ELStructFieldNames.num_cylinders:
                    numPtr[0x4d] = value;
                    break;

                case ELStructFieldNames.cycles:
                    numPtr[0x4e] = value;
                    break;

                case ELStructFieldNames.timing_type:
                    numPtr[0x4f] = value;
                    break;

                case ELStructFieldNames.clamping_override_enable:
                    numPtr[0x40] = value;
                    break;

                case ELStructFieldNames._output_type:
                    numPtr[0x34] = value;
                    break;

                case ELStructFieldNames.event_index:
                    numPtr[0x36] = value;
                    break;

                case ELStructFieldNames.event_latch:
                    numPtr[0x34] = value;
                    break;

                case ELStructFieldNames.event_type:
                    numPtr[0x35] = value;
                    break;

                default:
                    throw new NotImplementedException(((ELStructFieldNames) item2).ToString());
            }
            return ELApi.SetItem(item, (tag_ConfigurationItemHeader_modifiable_TS*)numPtr);
        }

        /// <summary>
        /// Fills four outputs from four fields of one slot with a single lookup.
        /// GetSingleValueHelper throws on an unsupported name; outputs filled before that name keep
        /// their new values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetSingleValue(Tuple<string, ELStructFieldNames, ELStructFieldNames, ELStructFieldNames, ELStructFieldNames> fullName, ref float value1, ref float value2, ref float value3, ref float value4) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            ELStructFieldNames item2 = fullName.Item2;
            ELStructFieldNames item3 = fullName.Item3;
            ELStructFieldNames item4 = fullName.Item4;
            ELStructFieldNames item5 = fullName.Item5;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num * BufferSize);
            GetSingleValueHelper(numPtr, item2, ref value1);
            GetSingleValueHelper(numPtr, item3, ref value2);
            GetSingleValueHelper(numPtr, item4, ref value3);
            GetSingleValueHelper(numPtr, item5, ref value4);
            return true;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetSingleValue(Tuple<string, ELStructFieldNames, ELStructFieldNames> fullName, ref float value1, ref float value2) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            ELStructFieldNames item2 = fullName.Item2;
            ELStructFieldNames item3 = fullName.Item3;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num * BufferSize);
            GetSingleValueHelper(numPtr, item2, ref value1);
            GetSingleValueHelper(numPtr, item3, ref value2);
            return true;
        }

        /// <summary>
        /// Single-field read from the cached slot, only as fresh as the last fetch or patch.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetSingleValue(Tuple<string, ELStructFieldNames> fullName, ref float value) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            ELStructFieldNames fieldName = fullName.Item2;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num * BufferSize);
            GetSingleValueHelper(numPtr, fieldName, ref value);
            return true;
        }

        /// <summary>
        /// Writes four float fields into the slot and sends it once. If any name is unsupported,
        /// including outputValue, the helper throws after the earlier fields were already patched
        /// and nothing is sent; those bytes stay in the slot and go out with the next SetItem
        /// unless RefreshBuffer reloads it first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetSingleValue(Tuple<string, ELStructFieldNames, ELStructFieldNames, ELStructFieldNames, ELStructFieldNames> fullName, float value1, float value2, float value3, float value4) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            if (!ModifyChannelWhitelist.Allow(item)) {
                return true;
            }
            ELStructFieldNames item2 = fullName.Item2;
            ELStructFieldNames item3 = fullName.Item3;
            ELStructFieldNames item4 = fullName.Item4;
            ELStructFieldNames item5 = fullName.Item5;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num * BufferSize);
            SetSingleValueHelper(numPtr, item2, value1);
            SetSingleValueHelper(numPtr, item3, value2);
            SetSingleValueHelper(numPtr, item4, value3);
            SetSingleValueHelper(numPtr, item5, value4);
            return ELApi.SetItem(item, (tag_ConfigurationItemHeader_modifiable_TS*)numPtr);
        }

        /// <summary>
        /// Two-field form with the same order of writes and the same behaviour on an unsupported
        /// name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetSingleValue(Tuple<string, ELStructFieldNames, ELStructFieldNames> fullName, float value1, float value2) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            if (!ModifyChannelWhitelist.Allow(item)) {
                return true;
            }
            ELStructFieldNames item2 = fullName.Item2;
            ELStructFieldNames item3 = fullName.Item3;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num * BufferSize);
            SetSingleValueHelper(numPtr, item2, value1);
            SetSingleValueHelper(numPtr, item3, value2);
            return ELApi.SetItem(item, (tag_ConfigurationItemHeader_modifiable_TS*)numPtr);
        }

        /// <summary>
        /// Single-field write followed by a send.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetSingleValue(Tuple<string, ELStructFieldNames> fullName, float value) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            if (!ModifyChannelWhitelist.Allow(item)) {
                return true;
            }
            ELStructFieldNames fieldName = fullName.Item2;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num * BufferSize);
            SetSingleValueHelper(numPtr, fieldName, value);
            return ELApi.SetItem(item, (tag_ConfigurationItemHeader_modifiable_TS*)numPtr);
        }

        /// <summary>
        /// Reads the 16-bit word at short index 0x1a (byte 52); only _table_type is accepted. Byte
        /// 52 is also the offset used for the crank record, _output_type and input_min.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetUInt16Value(Tuple<string, ELStructFieldNames> fullName, ref ushort value) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            ELStructFieldNames item2 = fullName.Item2;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num * BufferSize);
            if (item2 != ELStructFieldNames._table_type) {
                throw new NotImplementedException(((ELStructFieldNames) item2).ToString());
            }
            value = (ushort) ((short*)numPtr)[0x1a];
            return true;
        }

        /// <summary>
        /// Writes the word at byte 52 and sends the slot; the cast to short keeps all 16 bits, so
        /// 65535 is stored as -1 and reads back as 65535.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetUInt16Value(Tuple<string, ELStructFieldNames> fullName, ushort value) {
            byte* numPtr;
            if (fullName == null) {
                throw new ArgumentNullException("fullName cannot be empty");
            }
            string item = fullName.Item1;
            if (!ModifyChannelWhitelist.Allow(item)) {
                return true;
            }
            ELStructFieldNames fieldName = fullName.Item2;
            if (!_channelNamesToBufferIndex.ContainsKey(item)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[item];
            numPtr = _pBuffer + (num * BufferSize);
            if (fieldName != ELStructFieldNames._table_type) {
                throw new NotImplementedException(((ELStructFieldNames) fieldName).ToString());
            }
            ((short*)numPtr)[0x1a] = (short) value;
            return ELApi.SetItem(item, (tag_ConfigurationItemHeader_modifiable_TS*)numPtr);
        }

        /// <summary>
        /// Reloads one channel's slot with ELApi.GetItem and returns its result. Getters read only
        /// the cached slot, so this is the way to pick up the record's current state before
        /// reading. There is no whitelist check because nothing is sent.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool RefreshBuffer(string channelName) {
            if (!_channelNamesToBufferIndex.ContainsKey(channelName)) {
                return false;
            }
            byte* numPtr;
            int num = _channelNamesToBufferIndex[channelName];
            numPtr = _pBuffer + (num * BufferSize);
            return ELApi.GetItem(channelName, (tag_ConfigurationItemHeader_modifiable_TS*)numPtr);
        }

        /// <summary>
        /// Maps a field name to a float index in the slot and reads it; the byte offset is the
        /// index times 4, so displacement at index 20 is byte 80. clamping_override and cell_min_1D
        /// both read float 15. Unsupported names throw and leave value unchanged.
        /// </summary>
        private static unsafe void GetSingleValueHelper(byte* pBuffer, ELStructFieldNames fieldName, ref float value) {
            switch (fieldName) {
                case ELStructFieldNames.outputValue:
                    value = ((float*) pBuffer)[0];
                    return;

                case ELStructFieldNames.clamp_lower:
                    value = ((float*) pBuffer)[3];
                    return;

                case ELStructFieldNames.clamp_upper:
                    value = ((float*) pBuffer)[4];
                    return;

                case ELStructFieldNames.displacement:
                    value = ((float*) pBuffer)[20];
                    return;

                case ELStructFieldNames.input_min:
                    value = ((float*) pBuffer)[13];
                    return;

                case ELStructFieldNames.input_max:
                    value = ((float*) pBuffer)[14];
                    return;

                case ELStructFieldNames.clamping_override:
                    value = ((float*) pBuffer)[15];
                    return;

                case ELStructFieldNames.cell_min_1D:
                    value = ((float*) pBuffer)[15];
                    return;

                case ELStructFieldNames.cell_min_2D:
                    value = ((float*) pBuffer)[0x11];
                    return;

                // The value a locked table reads as, in 1D and 2D tables alike.
                case ELStructFieldNames.value_NA:
                    // TableNA is a byte offset; integer division by 4 turns it into a float index,
                    // so it lands on a whole float only when it is a multiple of 4.
                    value = ((float*) pBuffer)[ELItemLayout.TableNA / 4];
                    return;
            }
            throw new NotImplementedException(((ELStructFieldNames) fieldName).ToString());
        }

        /// <summary>
        /// Writes one float into the slot without sending it. Only six names are writable:
        /// outputValue throws at once, and the cell minimums and value_NA, though readable, throw
        /// here too.
        /// </summary>
        private static unsafe void SetSingleValueHelper(byte* pBuffer, ELStructFieldNames fieldName, float value) {
            switch (fieldName) {
                case ELStructFieldNames.outputValue:
                    throw new NotImplementedException("use SetTestOutputValue to set the output value");

                case ELStructFieldNames.clamp_lower:
                    ((float*) pBuffer)[3] = value;
                    return;

                case ELStructFieldNames.clamp_upper:
                    ((float*) pBuffer)[4] = value;
                    return;

                case ELStructFieldNames.displacement:
                    ((float*) pBuffer)[20] = value;
                    return;

                case ELStructFieldNames.input_min:
                    ((float*) pBuffer)[13] = value;
                    return;

                case ELStructFieldNames.input_max:
                    ((float*) pBuffer)[14] = value;
                    return;

                case ELStructFieldNames.clamping_override:
                    ((float*) pBuffer)[15] = value;
                    return;
            }
            throw new NotImplementedException(((ELStructFieldNames) fieldName).ToString());
        }

        /// <summary>
        /// Undoes the test-output part of SetBothTestOutputAndInitialValue: it zeroes float 2 and
        /// clears bit 13 of the word at byte 48 with the 0xdfff mask, leaving bit 12 and float 1 as
        /// they were, then sends the slot.
        /// </summary>
        [Obsolete("There is no need to use this method.")]
        [return: MarshalAs(UnmanagedType.U1)]
        private static unsafe bool ClearTestOutputValue(string itemName) {
            byte* numPtr;
            if (!ModifyChannelWhitelist.Allow(itemName)) {
                return true;
            }
            if (!_channelNamesToBufferIndex.ContainsKey(itemName)) {
                return false;
            }
            int num = _channelNamesToBufferIndex[itemName];
            numPtr = _pBuffer + (num * BufferSize);
            ((float*)numPtr)[2] = 0f;
            ((short*)numPtr)[0x18] = (short)(((ushort)((short*)numPtr)[0x18]) & 0xdfff);
            return ELApi.SetItem(itemName, (tag_ConfigurationItemHeader_modifiable_TS*)numPtr);
        }

        public static void DoDebugCommand() {
        }

        /// <summary>
        /// No slot block exists until _pBuffer is assigned, and the name map is left null as well,
        /// so both must be set before any method here is called.
        /// </summary>
        static unsafe ELGenericItem() {
            _pBuffer = (byte*) 0;
        }
    }
}
