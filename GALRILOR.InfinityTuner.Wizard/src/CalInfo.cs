/*
 * Holds calibration details (password bytes, engine number, notes, weather and track readings,
 * driver and unit IDs) and turns them into a compact byte form. protobuf-net serializes the object
 * into a shared stream, and Deflate then compresses the result; ReadFromByteArray reverses both
 * steps. GetRemainingLength compares that compressed size with a byte budget read once from the
 * model-ID item and cached in MaxLengthInBytes, so callers can check ExceedsLengthLimit before
 * writing. Equals covers every serialized field, which lets IsEmpty test against the shared
 * default instance.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using GALRILOR.Database;
using ProtoBuf;
using System.IO.Compression;
using GALRILOR.Metric;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// The ProtoMember numbers are the field tags in the serialized bytes, so stored data only
    /// reads back correctly while each number keeps its field and type.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class CalInfo : IEquatable<CalInfo>
    {
        // Overwritten on read: protobuf-net would append the stored bytes to the 10 initial ones.
        [ProtoMember(1, OverwriteList = true)]
        public byte[] Password = new byte[10];

        [ProtoMember(2)]
        public string EngineNumber = string.Empty;

        [ProtoMember(3)]
        public string Notes = string.Empty;

        [ProtoMember(4)]
        public double Wind = 0;

        [ProtoMember(5)]
        public double Temperature = 0;

        [ProtoMember(6)]
        public double Humidity = 0;

        [ProtoMember(7)]
        public double Barometer = 0;

        [ProtoMember(8)]
        public double Correction = 0;

        [ProtoMember(9)]
        public double DensityAltitude = 0;

        [ProtoMember(10)]
        public double TrackSurfaceTemp = 0;

        [ProtoMember(11)]
        public string TrackName = string.Empty;

        [ProtoMember(12)]
        public double TrackLength = 0;

        [ProtoMember(13)]
        public string TrackSession = string.Empty;

        [ProtoMember(14)]
        public uint TrackSessionNumber = 0;

        [ProtoMember(15)]
        public string DriverName = string.Empty;

        /// <summary>
        /// Unit IDs are resolved from unit full names each time an instance is built, so every new
        /// CalInfo starts with the units named here.
        /// </summary>
        [ProtoMember(16)]
        public ushort SpeedUnitID = MetricSystem.GetUnitIDFromUnitFullNameFast("Velocity.MilesPerHour");

        [ProtoMember(17)]
        public ushort TemperatureUnitID = MetricSystem.GetUnitIDFromUnitFullNameFast("Temperature.Fahrenheit");

        [ProtoMember(18)]
        public ushort PressureUnitID = MetricSystem.GetUnitIDFromUnitFullNameFast("PressureAbsolute.InchesOfMercuryAbsolute");

        [ProtoMember(19)]
        public ushort HeightUnitID = MetricSystem.GetUnitIDFromUnitFullNameFast("Length.Foot");

        [ProtoMember(20)]
        public ushort LengthUnitID = MetricSystem.GetUnitIDFromUnitFullNameFast("Length.Mile");

        public const string DEFAULT_PASSWORD = "AEMPOWER";

        public static readonly CalInfo Empty = new CalInfo();

        /// <summary>
        /// Byte budget cached by GetRemainingLength, where 0 means not yet found; it has no
        /// ProtoMember, so it is neither serialized nor compared in Equals.
        /// </summary>
        public int MaxLengthInBytes = 0;

        /// <summary>
        /// Scratch stream shared by GetSerializedDataLength and WriteToByteArray; each one
        /// truncates it with SetLength(0) before serializing, so bytes from an earlier, longer
        /// object do not end up in ToArray.
        /// </summary>
        private static MemoryStream _ms = new MemoryStream();



        public bool ExceedsLengthLimit()
        {
            return GetRemainingLength() < 0;
        }

        public int GetRemainingLength()
        {
            // The lookup is retried on every call while it yields 0, and with a budget of 0 the
            // result is at most 0. Example: a 64-byte budget and a 70-byte compressed form give
            // -6, which ExceedsLengthLimit reports as over.
            if (MaxLengthInBytes == 0)
            {
                MaxLengthInBytes = GetMaxLengthInBytes();
            }

            return MaxLengthInBytes - GetSerializedDataLength(this);
        }

        public string Inspect()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("Password:");
            sb.AppendLine(string.Join(", ", Password)); //should write out the actual values...
            sb.AppendLine();

            sb.AppendLine("EngineNumber:");
            sb.AppendLine(EngineNumber);

            sb.AppendLine("Notes:");
            sb.AppendLine(Notes);

            return sb.ToString();
        }

        public bool IsEmpty()
        {
            return Equals(Empty);
        }

        /// <summary>
        /// Password is compared by content rather than by reference, and doubles use ==, so a field
        /// holding NaN never compares equal.
        /// </summary>
        public virtual bool Equals(CalInfo info)
        {
            if (info == null)
                return false;

            return Notes == info.Notes &&
                    EngineNumber == info.EngineNumber &&
                    Utility.IsContentEqual(Password, info.Password) &&
                    Wind == info.Wind &&
                    Temperature == info.Temperature &&
                    Humidity == info.Humidity &&
                    Barometer == info.Barometer &&
                    Correction == info.Correction &&
                    DensityAltitude == info.DensityAltitude &&
                    TrackSurfaceTemp == info.TrackSurfaceTemp &&
                    TrackName == info.TrackName &&
                    TrackLength == info.TrackLength &&
                    TrackSession == info.TrackSession &&
                    TrackSessionNumber == info.TrackSessionNumber &&
                    DriverName == info.DriverName &&
                    SpeedUnitID == info.SpeedUnitID &&
                    TemperatureUnitID == info.TemperatureUnitID &&
                    PressureUnitID == info.PressureUnitID &&
                    HeightUnitID == info.HeightUnitID &&
                    LengthUnitID == info.LengthUnitID;
        }

        public static int GetSerializedDataLength(CalInfo info)
        {
            if (info == null)
                return 0;

            _ms.SetLength(0);
            Serializer.Serialize(_ms, info);
            byte[] compressed = Compress(_ms.ToArray());

            if (compressed.Length > Int32.MaxValue)
                return Int32.MaxValue;
            else
                return compressed.Length;
        }

        public static CalInfo ReadFromByteArray(byte[] container)
        {
            if (container == null)
                throw new ArgumentNullException("Container cannot be null");

            byte[] decompressed = Decompress(container);

            using (MemoryStream ms = new MemoryStream(decompressed))
            {
                return Serializer.Deserialize<CalInfo>(ms);
            }
        }
        
        public static byte[] WriteToByteArray(CalInfo info)
        {
            if (info == null)
                throw new ArgumentNullException("Input cannot be null");

            _ms.SetLength(0);
            Serializer.Serialize(_ms, info);
            return Compress(_ms.ToArray());
        }

        /// <summary>
        /// Pads the text with '\0' to 10 characters and encodes it as ASCII, so "AB" gives 65, 66
        /// and eight zero bytes; longer text is not cut, and characters outside ASCII become '?'.
        /// </summary>
        public static byte[] StringToPassword(string input)
        {
            return System.Text.Encoding.ASCII.GetBytes(input.PadRight(10, '\0'));
        }

        #region Utilities
        private static byte[] Compress(byte[] raw)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // leaveOpen is true so ms outlives ds; disposing ds first flushes the final
                // compressed block, which ToArray would otherwise miss.
                using (DeflateStream ds = new DeflateStream(ms, CompressionMode.Compress, true))
                {
                    ds.Write(raw, 0, raw.Length);
                }

                return ms.ToArray();
            }
        }

        private static byte[] Decompress(byte[] gzip)
        {
            // Reads 4096 bytes at a time into ms until Read returns 0, so output of any size is
            // collected; the input is treated as raw Deflate, matching Compress.
            using (DeflateStream ds = new DeflateStream(new MemoryStream(gzip), CompressionMode.Decompress))
            {
                byte[] buffer = new byte[4096];
                using (MemoryStream ms = new MemoryStream())
                {
                    int d;
                    do
                    {
                        d = ds.Read(buffer, 0, 4096);
                        if (d > 0)
                        {
                            ms.Write(buffer, 0, d);
                        }
                    } while (d > 0);
                    return ms.ToArray();
                }
            }
        }

        private int GetMaxLengthInBytes()
        {
            // The budget is the length of the buffer returned for the model-ID item; it is 0 when
            // the item is absent or the read fails, which GetRemainingLength treats as not yet
            // known.
            if (!ELGenericItem.ItemExists(stdStructOptions.Model_ID))
                return 0;

            byte[] buffer = null;
            if (ELModelID.GetDataFromString2(stdStructOptions.Model_ID, ref buffer))
                return buffer.Length;
            else
                return 0;
        }
        #endregion
       
    }
}
