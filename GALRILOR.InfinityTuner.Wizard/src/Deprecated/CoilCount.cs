/*
 * Keeps the coil count tied to two other calibration options. The count is derived from the
 * ignition type and the cylinder count, and any other value is rejected during range checking. A
 * change to either source option pushes a freshly derived value into this one. The value is stored
 * in the model as a byte field of the first used item.
 */
using System;
using System.Linq;
using GALRILOR.InfinityTuner.Wizard.Core.Interfaces;

namespace GALRILOR.InfinityTuner.Wizard.Deprecated
{
    public class CoilCount : CalibrationOptionBase<byte>
    {
        public const string NAME = "Number of Coils";

        /// <summary>
        /// The base range check runs first, and any nonzero result it gives is returned unchanged.
        /// A value that passes still fails with -1 unless it equals the derived count, and
        /// nearestValue is then the derived count. For example, with 6 cylinders and DIS, a test
        /// value of 4 returns -1 with nearestValue 3.
        /// </summary>
        public override int CheckValueInRange(byte testValue, out byte nearestValue)
        {
            int result = base.CheckValueInRange(testValue, out nearestValue);
            if (result != 0)
                return result;

            var autoCompletedValue = CalcCoilCount();
            if (autoCompletedValue != testValue)
            {
                nearestValue = autoCompletedValue;
                return -1;
            }

            return 0;
        }

        protected override bool ReadFromModelCore(ref byte readin)
        {
            return ELItem.ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.EM_Num_Coils), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            return ELItem.ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.EM_Num_Coils), Value);
        }

        public override void RegisterDependencyEvents()
        {
            base.RegisterDependencyEvents();

            WizardManager.GetInstance().Calibration.GetOptionAs<IgnitionType>("Ignition Type").PropertyChanged += (o, e) =>
                {
                    if (string.Equals(e.PropertyName, "Value"))
                    {
                        // The recomputed value is marked as externally set only when the change
                        // did not arrive while reading from the model.
                        var isExternalSet = !IsReadingFromModel;
                        SetValue(CalcCoilCount(), isExternalSet);
                    }
                };

            WizardManager.GetInstance().Calibration.GetOptionAs<CylinderCount>("Number of Cylinders").PropertyChanged += (o, e) =>
                {
                    if (string.Equals(e.PropertyName, "Value"))
                    {
                        var isExternalSet = !IsReadingFromModel;
                        SetValue(CalcCoilCount(), isExternalSet);
                    }
                };
        }

        /// <summary>
        /// Any ignition type other than the three handled throws NotImplementedException, which
        /// then surfaces from CheckValueInRange and from both change handlers. DIS uses integer
        /// division, so 5 cylinders give 2 coils.
        /// </summary>
        private byte CalcCoilCount()
        {
            var ignitonType = WizardManager.GetInstance().Calibration.GetOptionAs<IgnitionType>("Ignition Type").Value;
            switch (ignitonType)
            {
                case IgnitionTypes.COP:
                    return WizardManager.GetInstance().Calibration.GetOptionAs<CylinderCount>("Number of Cylinders").Value;
                case IgnitionTypes.DIS:
                    return (byte)(WizardManager.GetInstance().Calibration.GetOptionAs<CylinderCount>("Number of Cylinders").Value / 2);
                case IgnitionTypes.Wasted:
                    return 1;
                default:
                    throw new NotImplementedException(ignitonType.ToString());
            }
        }
    }
}
