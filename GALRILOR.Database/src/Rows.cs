/*
 * Holds the row classes of the database tables and the enums they store, plus small helpers that
 * work on them. GetSensorDataTypes limits the data types offered for a sensor type, and
 * CopySensorValues duplicates a sensor apart from its ID. OBD2PIDElement.CalcValue reads a field
 * of bits out of raw PID data at the place given by StartBit and BitLength. Elements point to one
 * another with "pid:startBit" strings, which OBD2PIDReferenceStringHelper parses.
 */
using System;

namespace GALRILOR.Database
{
    /// <summary>
    /// Chooses which database a lookup covers; SensorSelectionForm lists names from Both.
    /// </summary>
    public enum TargetDatabaseType
    {
        Both,
        GALRILOR,
        User,
    }

    /// <summary>
    /// The preset wizard scripts' types; stored in the database by name.
    /// </summary>
    public enum InfinityTunerWizardTypes
    {
        NOT_MATCHED,
        AirTemperature,
        Barometric,
        Basic,
        CamCrank,
        CamCrankTiming,
        CoolantTemperature,
        Coolant_Temp,
        Engine,
        ExhausePressure,
        FuelPressure,
        INJECTOR,
        InjectorDeadTimeOffVoltage,
        InjectorFlow,
        InjectorFlowPrimary,
        InjectorFlowSecondary,
        InjectorFuelFlow,
        InjectorSetupPrepulseBeforeStart,
        InjectorSetupVerifyPhasing,
        ManifoldPressure,
        MassAirflow,
        MassAirflowNoFilter,
        OilPressure,
        PropertyChange,
        SecondaryInjectorFlow,
        SecondaryPropertyChange,
        VVC_Function_Wizard__Tach,
    }

    public enum SensorTypes
    {
        NotSpecified,
        Temperature,
        Pressure,
        MassAirflow,
    }

    public enum SensorDataTypes
    {
        NotSpecified,
        Table1D,
        ScaleOffset,
    }

    public enum SensorManufacturers
    {
        NotSpecified,
        Other,
    }

    public enum CarMakes
    {
        NotSpecified,
        Other,
    }

    public enum ModifySensorMode
    {
        Insert,
        Update,
    }

    public static class SensorDatabaseEnumHelper
    {
        /// <summary>
        /// The data types a sensor of the given type may hold.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<SensorDataTypes> GetSensorDataTypes(SensorTypes type, bool includeNotSpecified)
        {
            // Traced: Pressure gives NotSpecified (when asked), Table1D, ScaleOffset; Temperature
            // or MassAirflow give only Table1D after the optional NotSpecified; a NotSpecified
            // type gives at most NotSpecified.
            if (includeNotSpecified)
                yield return SensorDataTypes.NotSpecified;
            if (type == SensorTypes.NotSpecified)
                yield break;
            yield return SensorDataTypes.Table1D;
            if (type == SensorTypes.Pressure)
                yield return SensorDataTypes.ScaleOffset;
        }
    }

    public class Sensor
    {
        public Sensor()
        {
        }

        public Sensor(Sensor other)
        {
            // ID is not copied, so the new sensor keeps the default ID of 0.
            CopySensorValues(other, this);
        }

        public int ID { get; set; }

        public string Name { get; set; }

        public SensorTypes Type { get; set; }

        public SensorDataTypes DataType { get; set; }

        public SensorManufacturers Manufacturer { get; set; }

        public CarMakes CarMake { get; set; }

        public bool IsUserDefined { get; set; }

        public byte[] Data { get; set; }

        /// <summary>
        /// Copies everything but the row ID.
        /// </summary>
        public static void CopySensorValues(Sensor from, Sensor to)
        {
            to.Name = from.Name;
            to.Type = from.Type;
            to.DataType = from.DataType;
            to.Manufacturer = from.Manufacturer;
            to.CarMake = from.CarMake;
            to.IsUserDefined = from.IsUserDefined;
            // Cloning keeps the copy's bytes apart from the original's, so editing one array does
            // not change the other; a null array stays null.
            to.Data = from.Data == null ? null : (byte[])from.Data.Clone();
        }
    }

    public class FiringOrder
    {
        public int ID { get; set; }

        public byte CylinderCount { get; set; }

        public string FiringOrderString { get; set; }

        public bool CanCustomize { get; set; }
    }

    public class InfinityTunerWizardScript
    {
        public int ID { get; set; }

        /// <summary>
        /// DatabaseEditorForm sorts by this value's name, and WizardScriptSelectionForm shows only
        /// scripts of one type.
        /// </summary>
        public InfinityTunerWizardTypes WizardType { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// JSON: {"scope":{...},"data":{"option name":"value"}}.
        /// </summary>
        public string Scripts { get; set; }
    }

    public class OBD2PID
    {
        public OBD2PID(int pidNumber)
        {
            PIDNumber = pidNumber;
        }

        public int PIDNumber { get; private set; }
    }

    public class OBD2PIDElement
    {
        public int ID { get; set; }

        public int PIDNumber { get; set; }

        /// <summary>
        /// Counted from the most significant bit of the PID's first data byte.
        /// </summary>
        public int StartBit { get; set; }

        public int BitLength { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Reference string ("pid:startBit") of the element telling whether this one is supported.
        /// </summary>
        public string RefIsSupportedGet { get; set; }

        public string RefIsWideScalerSupportedGet { get; set; }

        /// <summary>
        /// The unsigned value of this element's bits in the PID data.
        /// </summary>
        public long CalcValue(byte[] data)
        {
            long value = 0;
            // Bits are read most significant first and shifted in one at a time. Example: StartBit
            // 4, BitLength 8, data {0xAB, 0xCD} takes the low four bits of 0xAB (0xB) and the high
            // four of 0xCD (0xC), giving 0xBC = 188.
            for (int bit = StartBit; bit < StartBit + BitLength; bit++)
            {
                // bit / 8 picks the byte and 7 - bit % 8 the bit inside it counted from the top;
                // data too short for the last bit throws IndexOutOfRangeException.
                value = (value << 1) | (long)((data[bit / 8] >> (7 - bit % 8)) & 1);
            }
            return value;
        }
    }

    public static class OBD2PIDReferenceStringHelper
    {
        /// <summary>
        /// Reads "pid:startBit".
        /// </summary>
        public static bool TryGetInfoFromReferenceString(string reference, ref int pidNumber, ref int startBit)
        {
            // "1:0" gives PID 1 and start bit 0; null, "1", "1:2:3" or non-numbers give false.
            // TryParse writes its out argument even when it fails, so the ref values may have
            // changed when false is returned.
            var parts = (reference ?? string.Empty).Split(':');
            return (parts.Length == 2) && int.TryParse(parts[0], out pidNumber) && int.TryParse(parts[1], out startBit);
        }
    }

    public class OBD2PIDValueMapping
    {
        public int ID { get; set; }

        public int PIDNumber { get; set; }

        public int StartBit { get; set; }

        public int Value { get; set; }

        public string Text { get; set; }
    }

    public class DTCCode
    {
        public int ID { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }
    }

    public class CANSignal
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }
}
