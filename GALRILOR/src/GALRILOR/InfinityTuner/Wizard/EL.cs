using GALRILOR.Common;
using System;
using System.Collections.Generic;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Class containing methods for bit manipulation.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Retrieve a bit-packed value.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="mask"></param>
        /// <param name="shift"></param>
        /// <returns></returns>
        public static int GetValue(int container, int mask, int shift)
        {
            // Mask before shifting. For example, container 0x1234, mask 0x0F00 and shift 8 give 2.
            // With int, a mask that sets the sign bit shifts arithmetically and can return a
            // negative value.
            return (container & mask) >> shift;
        }

        /// <summary>
        /// Retrieve a 16-bit unsigned bit-packed value.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="mask"></param>
        /// <param name="shift"></param>
        /// <returns></returns>
        public static UInt16 GetValue(UInt16 container, UInt16 mask, UInt16 shift)
        {
            // The operands are promoted to int, so the cast back to ushort is needed.
            return (UInt16)((container & mask) >> shift);
        }

        /// <summary>
        /// Retrieve an unsigned byte bit-packed value.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="mask"></param>
        /// <param name="shift"></param>
        /// <returns></returns>
        public static byte GetValue(byte container, byte mask, byte shift)
        {
            return (byte)((container & mask) >> shift);
        }

        /// <summary>
        /// Set a bit-packed value
        /// </summary>
        /// <param name="container"></param>
        /// <param name="mask"></param>
        /// <param name="shift"></param>
        /// <param name="value"></param>
        public static void SetValue(ref int container, int mask, int shift, int value)
        {
            // The value is not masked after shifting. Bits outside the mask overwrite neighbouring
            // fields, so value must fit in mask >> shift.
            container = (container & ~mask) | (value << shift);
        }

        /// <summary>
        /// Set a 16-bit unsigned bit-packed value
        /// </summary>
        /// <param name="container"></param>
        /// <param name="mask"></param>
        /// <param name="shift"></param>
        /// <param name="value"></param>
        public static void SetValue(ref UInt16 container, UInt16 mask, UInt16 shift, UInt16 value)
        {
            // ~mask is computed as an int, and the cast keeps the low 16 bits.
            container = (UInt16)((container & ~mask) | (value << shift));
        }

        /// <summary>
        /// Set an unsigned byte bit-packed value
        /// </summary>
        /// <param name="container"></param>
        /// <param name="mask"></param>
        /// <param name="shift"></param>
        /// <param name="value"></param>
        public static void SetValue(ref byte container, byte mask, byte shift, byte value)
        {
            // Same as the wider overloads, truncated to 8 bits.
            container = (byte)((container & ~mask) | (value << shift));
        }

        /// <summary>
        /// Determine whether an ECU stored value (in float format) is considered equal to a "local/target" value
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="resolution"></param>
        /// <returns></returns>
        public static bool SingleValueEqual(float source, float target, float resolution)
        {
            // Values match when they are strictly within half a resolution step. For example, with
            // resolution 0.1, 1.04 and 1.0 match but 1.05 and 1.0 do not. NaN never matches.
            if (Math.Abs(source - target) >= (resolution * 0.5))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Return the comparison of an ECU value to a "local/target" value.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="resolution"></param>
        /// <returns></returns>
        public static int SingleValueCompare(this float source, float target, float resolution)
        {
            // Uses the same half-resolution tolerance as SingleValueEqual, so the two agree on
            // what counts as equal.
            if (Math.Abs(source - target) < (resolution * 0.5))
                return 0;

            // If either value is NaN, both tests fail and the result is 0.
            return source < target ? -1 : (source > target) ? 1 : 0;
        }

        /// <summary>
        /// Compare an ECU array value to an avaiable "local/target" value
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="resolution"></param>
        /// <returns></returns>
        public static bool IsContentEqual(float[][] source, float[][] target, float resolution)
        {
            // Null throws an exception rather than returning false.
            if (source == null || target == null)
                throw new ArgumentNullException();

            // Rows of different lengths are allowed. Each row is compared through the
            // one-dimensional overload.
            int max;
            if ((max = source.Length) != target.Length)
                return false;

            for (int outerIdx = 0; outerIdx < max; outerIdx++)
                if (!IsContentEqual(source[outerIdx], target[outerIdx], resolution))
                    return false;

            // Two empty arrays are equal.
            return true;
        }

        /// <summary>
        /// Compare a one dimensional ECU array value to an available "local/target" value
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="resolution"></param>
        /// <returns></returns>
        public static bool IsContentEqual(float[] source, float[] target, float resolution)
        {
            if (source == null || target == null)
                throw new ArgumentNullException();

            int max;
            if ((max = source.Length) != target.Length)
                return false;

            for (int i = 0; i < max; i++)
            {
                float src = source[i], trg = target[i];
                // The float half-step can round slightly differently from the double used in
                // SingleValueEqual.
                float res = resolution * 0.5f;
                if (Math.Abs(src - trg) >= res) return false;
            }
            return true;
        }

        /// <summary>
        /// Determine if the values in a plausibly "local/target" byte array are equal to ECU values.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool IsContentEqual(byte[] source, byte[] target)
        {
            if (source == null || target == null)
                throw new ArgumentNullException();

            int max;
            if ((max = source.Length) != target.Length)
                return false;

            for (int i = 0; i < max; i++)
                if (source[i] != target[i])
                    return false;
            return true;
        }

        /// <summary>
        /// Attempt to determine whether a multidimensional ECU float value is less/greater/equal to an avaiable "local/target" multidimensional value.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="resolution"></param>
        /// <returns></returns>
        public static int ContentCompare(this float[][] source, float[][] target, float resolution)
        {
            // The longer array ranks higher before any contents are compared, so { 0, 0 } is
            // greater than { 9 }.
            if (source == null || target == null)
                throw new ArgumentNullException();

            int max;
            int res;
            if ((max = source.Length) > (res = target.Length))
                return 1;
            else if (max < res)
                return -1;

            // The first row that differs decides the result.
            for (int i = 0; i < max; i++)
                if ((res = ContentCompare(source[i], target[i], resolution)) != 0)
                    return res;

            return 0;
        }

        /// <summary>
        /// Compare one dimension of an ECU an available "local/target" float value.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="resolution"></param>
        /// <returns></returns>
        public static int ContentCompare(this float[] source, float[] target, float resolution)
        {
            if (source == null || target == null)
                throw new ArgumentNullException();

            int max;
            int res;
            if ((max = source.Length) > (res = target.Length))
                return 1;
            else if (max < res)
                return -1;

            // The first element outside the tolerance decides the result.
            for (int i = 0; i < max; i++)
                if ((res = SingleValueCompare(source[i], target[i], resolution)) != 0)
                    return res;

            return 0;
        }
    }

    /// <summary>
    /// Wraps protobuf-net, so T must be a type protobuf-net can serialize.
    /// </summary>
    public static class SerializationUtility
    {
        /// <summary>  
        /// Serializes an object into a byte array.  
        /// </summary>  
        /// <param name="data">Object.  Can be NULL.</param> 
        /// <example> 
        /// <code> 
        /// Dim byteArray() As Byte = ObjectToByteArray(objectToSerialize) 
        /// </code> 
        /// </example> 
        public static byte[] ObjectToByteArray<T>(T data) 
        {
            // A null input returns null rather than an empty array.
            if (data == null) return null;

            System.IO.MemoryStream ms = null;
            byte[] ret;

            try
            {
                ms = new System.IO.MemoryStream();
                ProtoBuf.Serializer.Serialize<T>(ms, data);
                ret = ms.ToArray();
            }
            finally
            {
                // Close runs even if Serialize throws, and the exception still propagates.
                if (ms != null)
                    ms.Close();
            }

            return ret;
        }

        /// <summary>  
        /// Deserialize a byte array into an object.  
        /// </summary>  
        /// <param name="data">Byte array.  Can be Nothing or empty.</param> 
        /// <returns>Returns the deserialized object.</returns> 
        /// <example> 
        /// <code> 
        /// Dim deserializeObject As Object = ByteArrayToObject(byteArray) 
        /// </code> 
        /// </example> 
        public static T ByteArrayToObject<T>(byte[] data)
        {
            // A null or empty array returns default(T) without calling the deserializer.
            if (data == null || data.Length == 0) return default(T);

            System.IO.MemoryStream ms = null;
            T ret;

            try
            {
                ms = new System.IO.MemoryStream(data);
                ret = ProtoBuf.Serializer.Deserialize<T>(ms);
            }
            finally
            {
                if (ms != null)
                    ms.Close();
            }

            return ret;
        }
    }

    /// <summary>
    /// A dictionary that relates channels on the left as having no-op relationship with channels on the right.
    /// </summary>
    public static class ELNoopMapping
    {
        /// <summary>
        /// the mapping itself
        /// </summary>
        public static Dictionary<string, List<Tuple<string, int>>> Dict = new Dictionary<string, List<Tuple<string, int>>>();
    }

    /// <summary>
    /// While Enabled is false, every channel is allowed.
    /// </summary>
    public static class ModifyChannelWhitelist
    {
        /// <summary>
        /// Marshalled as a single byte, matching the host proxy delegates.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool Allow(string channelName)
        {
            if (!Enabled) return true;
            return Channels.Contains(channelName);
        }
        /// <summary>
        /// Membership is tested with the set's default comparer, so names are matched
        /// case-sensitively.
        /// </summary>
        public static HashSet<string> Channels = new HashSet<string>();
        public static bool Enabled = false;
    }
}
