using System;
using System.Linq;
using GALRILOR.Common;
using GALRILOR.Database;
using Utilities = GALRILOR.InfinityTuner.Wizard.Utility;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Coil count is never chosen freely. CheckValueInRange accepts only the count that follows
    /// from ignition type and cylinder count.
    /// </summary>
    public class CoilCount : CalibrationOptionBase<byte>
    {
        public const string NAME = "Number of Coils";

        public CoilCount(IOptionsContainer cal)
            : base(cal, NAME, (byte)1, (byte)12, new[] { SetupWizardTypes.Basic }, new[] { ELItemNames.Engine_Description },
                ValueStringConverters.ByteParser, null, 1f)
        {
        }

        public override byte CalcValueIncreasedByResolution(byte value, int factor)
        {
            // The step is added as a byte, so a sum over 255 wraps around.
            if (factor == 0) return value;
            else
                return (byte)(value + NumericConverter.ToByte(Resolution * factor));
        }

        public override int CheckValueInRange(byte testValue, out byte nearestValue)
        {
            var retVal = base.CheckValueInRange(testValue, out nearestValue);
            if (retVal != 0) return retVal;

            // Checked after the base range check. Any in-range value other than the derived one is
            // reported as out of range, with the derived count as nearest.
            var expectedCoilCount = CalcCoilCount();
            if (expectedCoilCount != testValue)
            {
                nearestValue = expectedCoilCount;
                return -1;
            }
            else
                return 0;
        }

        protected override bool ReadFromModelCore(ref byte readin)
        {
            if (!ELGenericItem.GetByteValue(new Tuple<string, ELStructFieldNames>(UsedELItemNames.First(), ELStructFieldNames.num_coils), ref readin))
                return false;
            return true;
        }

        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetByteValue(new Tuple<string, ELStructFieldNames>(UsedELItemNames.First(), ELStructFieldNames.num_coils), Value);
        }

        public override void RegisterDependencyEvents()
        {
            base.RegisterDependencyEvents();
            base.ParentCalibration.GetOptionAs<IgnitionType>(IgnitionType.NAME).PropertyChanged += 
                (o, e ) =>
                {
                    if (string.Equals(e.PropertyName, PropertyName.Value))
                    {
                        var raisePropertyChanged = !(this.IsReadingFromModel);
                        SetValue(CalcCoilCount(), raisePropertyChanged);
                    }
                };
            base.ParentCalibration.GetOptionAs<CylinderCount>(CylinderCount.NAME).PropertyChanged +=
                (o, e ) =>
                {
                    if (string.Equals(e.PropertyName, PropertyName.Value))
                    {
                        var raisePropertyChanged = !(this.IsReadingFromModel);
                        SetValue(CalcCoilCount(), raisePropertyChanged);
                    }
                };
        }

        /// <summary>
        /// Multiple discharge gives one coil per cylinder, wasted spark one per pair (8 cylinders
        /// give 4), and single discharge or component test give 1.
        /// </summary>
        private byte CalcCoilCount()
        {
            var IgnType = this.ParentCalibration.GetOptionAs<IgnitionType>(IgnitionType.NAME).Value;
            switch (IgnType)
            {
                case IgnitionTypes.Sequential:
                    return this.ParentCalibration.GetOptionAs<CylinderCount>(CylinderCount.NAME).Value;
                case IgnitionTypes.WastedSpark:
                    return (byte)(this.ParentCalibration.GetOptionAs<CylinderCount>(CylinderCount.NAME).Value / 2);
                case IgnitionTypes.Distributed:
                case IgnitionTypes.Rotary:
                    return 1;
                default:
                    throw new NotImplementedException(IgnType.ToString());
            }
        }


    }
}
