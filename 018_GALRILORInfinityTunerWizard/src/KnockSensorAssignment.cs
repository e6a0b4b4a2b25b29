using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Assigns a knock sensor to one cylinder, as one byte in a per-cylinder array.
    /// </summary>
    public class KnockSensorAssignment : CalibrationOptionBase<KnockSensors>
    {
        protected override bool SaveToModelCore()
        {
            byte[] array = null;
            // The whole array is read, one entry is changed, and the array is written back, so the
            // other cylinders' assignments are kept.
            if (false == ELGenericItem.GetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.Byte2020), ref array))
                return false;

            // CylinderNumber is 0-based and must be less than the array length.
            array[CylinderNumber] = (byte)(int)this.Value;
            return ELGenericItem.SetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.Byte2020), array);
        }

        // Cylinder number is 0-based
        public byte CylinderNumber { get; private set; }

        public static string FormatName(byte cylinderNumber)
        {
            return $"Cylinder {cylinderNumber + 1} Knock Sensor";
        }
    }
}
