/*
 * Engine displacement is a float option from 0 to 20 with a step of 0.01. It is read from and
 * written to the displacement field of the engine description item.
 */
using System;
using System.Linq;
namespace GALRILOR.InfinityTuner.Wizard
{
    public class EngineDisplacement : CalibrationOptionBase<float>
    {
        public const string NAME = "Engine Displacement";
        public const string NAME_OLD = "Engine Displacement (L)";

        public EngineDisplacement(IOptionsContainer cal)
            : base(cal, NAME, 0f, 20f, new[] { SetupWizardTypes.Basic }, new[] { ELItemNames.Engine_Description },
                ValueStringConverters.SingleParser, ValueStringConverters.SingleConverter, 0.01f)
        {
        }

        /// <summary>
        /// Moves the value by whole steps; a factor of zero returns it unchanged. For example, 2.0
        /// with factor 5 gives 2.0 + 0.01 × 5 = 2.05, and factor -5 gives 1.95.
        /// </summary>
        public override float CalcValueIncreasedByResolution(float value, int factor)
        {
            if (factor == 0)
            {
                return value;
            }

            return value + Resolution * factor;
        }

        public override UnitConverterFunc<float> UnitConverter
        {
            get { return UnitConverters.SingleToSingle; }
        }

        /// <summary>
        /// Returns false when the field cannot be read.
        /// </summary>
        protected override bool ReadFromModelCore(ref float readin)
        {
            if (!ELGenericItem.GetSingleValue(
                Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.displacement), ref readin))
            {
                return false;
            }

            return true;
        }

        protected override bool SaveToModelCore()
        {
            if (!ELGenericItem.SetSingleValue(
                Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.displacement), Value))
            {
                return false;
            }

            return true;
        }
    }
}
