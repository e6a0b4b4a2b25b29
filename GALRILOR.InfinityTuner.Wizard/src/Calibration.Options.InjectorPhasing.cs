/*
 * Holds the base timing of one injector, from 0 to 719 in steps of 0.1, as one element of the
 * injector_base_timings array in the engine description item. Each instance reads the whole array
 * and picks out its own index. Saving reads the array again, replaces only this injector's element
 * and writes the whole array back, so the other injectors' values are kept.
 */
using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Calibration option class to handle injector phasing for individual injecotor
    /// </summary>
    public class InjectorPhasing : CalibrationOptionBase<float>
    {
        public InjectorPhasing(byte injectorNumber, IOptionsContainer cal)
            : base(cal, FormatName(injectorNumber), 0f, 719f, new[] { SetupWizardTypes.Injector }, new[] { ELItemNames.Engine_Description },
                ValueStringConverters.SingleParser, ValueStringConverters.SingleConverter, 0.1f)
        {
            InjectorNumber = injectorNumber;
        }

        public override float CalcValueIncreasedByResolution(float value, int factor)
        {
            if (factor == 0)
            {
                return value;
            }

            // Each step moves the value by Resolution times factor, so factor -3 from 10 gives
            // about 9.7; nothing here clamps the result to 0 to 719.
            return value + Resolution * factor;
        }

        protected override bool ReadFromModelCore(ref float readin)
        {
            float[] phasingArray = null;
            bool result = ELGenericItem.GetArray(
                Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.injector_base_timings), ref phasingArray);
            if (phasingArray != null)
            {
                // If the array is too short for this index, e.g. length 4 for InjectorNumber 4,
                // the value becomes 0 while the read's own success is still returned.
                readin = phasingArray.Length - 1 >= InjectorNumber ? phasingArray[InjectorNumber] : 0;
            }
            return result;
        }

        protected override bool SaveToModelCore()
        {
            float[] phasingArray = null;
            if (!ELGenericItem.GetArray(
                Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.injector_base_timings), ref phasingArray))
            {
                return false;
            }

            phasingArray[InjectorNumber] = Value;
            return ELGenericItem.SetArray(
                Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.injector_base_timings), phasingArray);
        }

        public override void RegisterDependencyEvents()
        {
            base.RegisterDependencyEvents();
        }
        /// <summary>
        /// 0-based injector number for this injector phasing
        /// </summary>
        public byte InjectorNumber { get; private set; }

        /// <summary>
        /// Format calibration option name for an injector at a particular (1-based) index
        /// </summary>
        /// <param name="injectorNumber"></param>
        /// <returns></returns>
        public static string FormatName(byte injectorNumber)
        {
            // The 0-based number is shown 1-based, so InjectorNumber 0 gives "Injector 1 Phasing".
            return string.Format("Injector {0} Phasing", injectorNumber + 1);
        }
    }
}
