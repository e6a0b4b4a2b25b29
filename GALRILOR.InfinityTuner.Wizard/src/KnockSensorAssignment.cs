/*
 * Assigns one of the knock sensors, bounded by KnockSensor1 and KnockSensor2, to a single
 * cylinder. All cylinders share the byte array spark_knock_sense_indexes in the Engine_Description
 * item, and each instance touches only the element at its 0-based CylinderNumber. Saving is a
 * read-modify-write: fetch the whole array, replace that one element, and write the array back, so
 * other cylinders' entries are kept.
 */
using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class KnockSensorAssignment : CalibrationOptionBase<KnockSensors>
    {
        public KnockSensorAssignment(byte cylinderNumber, IOptionsContainer cal)
            : base(cal, FormatName(cylinderNumber), KnockSensors.KnockSensor1, KnockSensors.KnockSensor2, new[] { SetupWizardTypes.KnockSetup }, new[] { ELItemNames.Engine_Description },
                ValueStringConverters.KnockSensorsParser, ValueStringConverters.KnockSensorsConverter)
        {
            CylinderNumber = cylinderNumber;
        }

        protected override bool ReadFromModelCore(ref KnockSensors readin)
        {
            byte[] array = null;
            if (!ELGenericItem.GetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.spark_knock_sense_indexes), ref array))
                return false;
            // CylinderNumber indexes the array directly, so it must be below the length of the
            // array the item returns.
            readin = (KnockSensors)array[CylinderNumber];
            return true;
        }

        protected override bool SaveToModelCore()
        {
            byte[] array = null;
            // The current array is fetched first so the other cylinders' assignments are written
            // back unchanged.
            if (false == ELGenericItem.GetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.spark_knock_sense_indexes), ref array))
                return false;

            // The double cast takes the enum to int and then to byte, storing the enum's integer
            // value in one byte.
            array[CylinderNumber] = (byte)(int)this.Value;
            return ELGenericItem.SetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.spark_knock_sense_indexes), array);
        }

        // Cylinder number is 0-based
        public byte CylinderNumber { get; private set; }

        public static string FormatName(byte cylinderNumber)
        {
            // The display name is 1-based, so cylinderNumber 0 gives "Cylinder 1 Knock Sensor".
            return $"Cylinder {cylinderNumber + 1} Knock Sensor";
        }
    }
}
