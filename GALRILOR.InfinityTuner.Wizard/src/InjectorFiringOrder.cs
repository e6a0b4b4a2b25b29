using GALRILOR.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Utilities = GALRILOR.InfinityTuner.Wizard.Utility;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Picks the injector firing order that matches the per-injector phase angles; "custom" stands
    /// for any phasing that no listed order reproduces.
    /// </summary>
    public class InjectorFiringOrder : CalibrationOptionBase<string>
    {
        public const string NAME = "Injector Firing Order";
        const string CUSTOM_VALUE_STRING = "custom";

        private static readonly float[] VIPER_PHASING = new float[] { 540, 450, 108, 18, 252, 162, 396, 306, 684, 594 };
        private static readonly float[] RZR_PHASING = new float[] { 540, 0 };
        private static readonly float[] RZR_TURBO_PHASING = new float[] { 540, 630 };
        private static readonly float[] MAZDA_ROTARY_1_2_PHASING = new float[] { 0, 180, 0, 180, 0, 180 };
        private static readonly float[] MAZDA_ROTARY_1_2_3_PHASING = new float[] { 0, 120, 240, 0, 120, 240 };

        public InjectorFiringOrder(IOptionsContainer cal)
            : base(cal, NAME, FiringOrder.CalcPossibleValue(1, false).First(), FiringOrder.CalcPossibleValue(1, false).Last(), new[] { SetupWizardTypes.Injector }, new[] { ELItemNames.Engine_Description },
                ValueStringConverters.StringParser)
        {
            ValueStringSelections = FiringOrder.CalcPossibleValue(1, false);
        }

        /// <summary>
        /// Reports "custom" before trying any listed order whenever an injector below the cylinder
        /// count is not a primary, or one at or above it has a nonzero phase.
        /// </summary>
        protected override bool ReadFromModelCore(ref string readin)
        {
            float[] injectorPhasing = null;
            if (!ELGenericItem.GetArray(new Tuple<string, ELStructFieldNames>(UsedELItemNames.First(), ELStructFieldNames.injector_base_timings), ref injectorPhasing))
                return false;
            if (injectorPhasing == null)
                return false;
            var cylCount = ParentCalibration.GetOptionAs<CylinderCount>(CylinderCount.NAME).Value;
            #region custom
            foreach (InjectorPhasing ip in this.ParentCalibration.AllOptions.Where(ip => ip is InjectorPhasing))
            {
                var injType = this.ParentCalibration.GetOptionAs<InjectorCount>(InjectorCount.NAME).GetInjectorType(ip.InjectorNumber);
                if ((ip.InjectorNumber < cylCount && injType != InjectorTypes.Primary) ||
                    (ip.InjectorNumber >= cylCount && ip.Value != 0))
                {
                    readin = CUSTOM_VALUE_STRING;
                    return true;
                }
            }
            #endregion

            foreach (var fo in ValueStringSelections)
            {
                // A custom entry in the selections ends the search at once, so every listed order
                // sorted after it is never tried.
                if(FiringOrder.IsFiringOrderCustom(fo) || FiringOrder.ContentMatch(CalculateDegrees(fo, this.ParentCalibration), injectorPhasing))
                {
                    readin = fo;
                    return true;
                }
            }

            // When nothing matches, the first selection is stored without notifying listeners and
            // the read still reports failure.
            this.SetValue(ValueStringSelections.First(), false);
            return false;
        }

        public override int CheckValueInRange(string testValue, out string nearestValue)
        {
            if (!ValueStringSelections.Contains(testValue))
            {
                nearestValue = ValueStringSelections.First();
                return -1;
            }
            nearestValue = testValue;
            return 0;
        }

        /// <summary>
        /// Copies the phase angles of the chosen order into every InjectorPhasing option and sets
        /// injectors beyond the table to zero. Picking "custom" leaves the phases as they are.
        /// </summary>
        protected override void OnAfterChangingValue()
        {
            if (FiringOrder.IsFiringOrderCustom(this.Value))
                return;
            try
            {
                // Notifications stay suspended while the phases are written, so the per-injector
                // handlers do not call MatchAndUpdateValue halfway through and flip the value to
                // "custom".
                this.SuspendPropertyChanged = true;
                float[] newPhasings = CalculateDegrees(this.Value, this.ParentCalibration);
                foreach (InjectorPhasing ip in this.ParentCalibration.AllOptions.Where(ip => ip is InjectorPhasing))
                {
                    ip.SuspendPropertyChanged = true;
                    if (ip.InjectorNumber < newPhasings.Length)
                        ip.Value = newPhasings[ip.InjectorNumber];
                    else
                        ip.Value = 0;
                }
            }
            finally
            {
                // The finally block resumes notifications even if CalculateDegrees throws.
                foreach (var ip in this.ParentCalibration.AllOptions.Where(ip => ip is InjectorPhasing))
                {
                    ip.SuspendPropertyChanged = false;
                }
                this.SuspendPropertyChanged = false;
            }
        }

        protected override bool SaveToModelCore()
        {
            return true;
        }

        public override void RegisterDependencyEvents()
        {
            base.RegisterDependencyEvents();
            this.ParentCalibration.GetOptionAs<CylinderCount>(CylinderCount.NAME).PropertyChanged +=
                (o, e) =>
                {
                    if (string.Equals(e.PropertyName, "Value"))
                    {
                        var cylCount = this.ParentCalibration.GetOptionAs<CylinderCount>(CylinderCount.NAME).Value;
                        // Selections are always rebuilt with wasted spark off, because injector
                        // phasing never follows the coil pairing.
                        ValueStringSelections = FiringOrder.CalcPossibleValue(cylCount, false);
                        if (!this.IsValueValid(this.Value))
                        {
                            var raisePropertyChanged = !(this.IsReadingFromModel);
                            this.SetValue(ValueStringSelections.First(), raisePropertyChanged);
                            this.InvokePropertyChanged(PropertyName_ValueStringSelections);
                        }
                    }
                };
            this.ParentCalibration.GetOptionAs<FiringOrder>(FiringOrder.NAME).PropertyChanged +=
                (o, e) =>
                {
                    // A new selection list on FiringOrder is mirrored here, for example when Viper
                    // Odd Fire appears or drops out.
                    if (string.Equals(e.PropertyName, PropertyName_ValueStringSelections))//for 10 cyl and wasted spark on, add Viper Odd Fire
                    {
                        var cylCount = this.ParentCalibration.GetOptionAs<CylinderCount>(CylinderCount.NAME).Value;
                        ValueStringSelections = FiringOrder.CalcPossibleValue(cylCount, false);
                    }
                    else if (string.Equals(e.PropertyName, PropertyName.Value) && this.ParentCalibration.GetOptionAs<IgnitionType>(IgnitionType.NAME).Value != IgnitionTypes.WastedSpark)
                    {
                        this.Value = this.ParentCalibration.GetOptionAs<FiringOrder>(FiringOrder.NAME).Value;
                    }
                };
           this.ParentCalibration.GetOptionAs<InjectorCount>(InjectorCount.NAME).PropertyChanged +=
                (o, e) =>
                {
                    if (string.Equals(e.PropertyName, "InjectorType"))
                    {
                        MatchAndUpdateValue();
                    }
                };
            foreach (var ip in this.ParentCalibration.AllOptions.Where(ip => ip is InjectorPhasing))
            {
                var optionIP = ip;
                optionIP.PropertyChanged += (o, e) =>
                {
                    if (string.Equals(e.PropertyName, PropertyName.Value))
                        MatchAndUpdateValue();
                };
            }
        }

        /// <summary>
        /// Works out the value again from the current phases. The phases are gathered in option
        /// order, and ContentMatch pairs them by index with the table.
        /// </summary>
        private void MatchAndUpdateValue()
        {
            var injPhases = new List<float>();
            var cylCount = ParentCalibration.GetOptionAs<CylinderCount>(CylinderCount.NAME).Value;
            #region custom
            foreach (InjectorPhasing ip in this.ParentCalibration.AllOptions.Where(ip => ip is InjectorPhasing))
            {
                injPhases.Add(ip.Value);
                var injType = this.ParentCalibration.GetOptionAs<InjectorCount>(InjectorCount.NAME).GetInjectorType(ip.InjectorNumber);
                if ((ip.InjectorNumber < cylCount && injType != InjectorTypes.Primary) ||
                    (ip.InjectorNumber >= cylCount && ip.Value != 0))
                {
                    this.SetValue(CUSTOM_VALUE_STRING, !IsReadingFromModel);
                    return;
                }
            }
            #endregion
            var injPhaseArray = injPhases.ToArray();
            foreach (var fo in ValueStringSelections)
            {
                if (FiringOrder.ContentMatch(CalculateDegrees(fo, this.ParentCalibration), injPhaseArray))
                {
                    this.SetValue(fo, !IsReadingFromModel);
                    return;
                }
            }
            this.SetValue(CUSTOM_VALUE_STRING, !this.IsReadingFromModel);
        }

        /// <summary>
        /// Returns injector phase angles by cylinder. Named layouts use fixed tables. Other orders
        /// take the spark angles plus 540 degrees, modulo 720, e.g. 270 becomes 810, then 90.
        /// </summary>
        private static float[] CalculateDegrees(string firingOrder, IOptionsContainer cal)
        {
            if (FiringOrder.IsFiringOrderViper(firingOrder))//viper
                return VIPER_PHASING;
            if (FiringOrder.IsFiringOderRZR(firingOrder))
                return RZR_PHASING;
            if (FiringOrder.IsFiringOrderRZRXP(firingOrder))
                return RZR_TURBO_PHASING;
            if (FiringOrder.IsFiringOder12MazdaRotary(firingOrder))
                return MAZDA_ROTARY_1_2_PHASING;
            if (FiringOrder.IsFiringOder123MazdaRotary(firingOrder))
                return MAZDA_ROTARY_1_2_3_PHASING;
            // The wasted-spark form is skipped here, so the spark string is read as a plain
            // cylinder order.
            var degrees = FiringOrder.CalcDegrees(firingOrder, cal, true);
            for (int i = 0; i < degrees.Length; i++)
            {
                degrees[i] = degrees[i] + 540;
                if (degrees[i] >= 720)
                    degrees[i] -= 720;
            }
            return degrees;
        }
    }
}
