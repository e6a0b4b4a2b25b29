/*
 * Declares rev-limit options: a 2 step maximum speed bounded 1 to 50, separate fuel-cut and
 * spark-cut enables for the 3 step limiter, and a shift cut voltage threshold pair bounded 0 to 5.
 */
using System;

namespace GALRILOR.InfinityTuner.Wizard.Deprecated
{
    public class TwoStepMaximumVehicleSpeed : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "2 Step Maximum Vehicle Speed";

        public TwoStepMaximumVehicleSpeed()
            : base(NAME, 1, 50, "Rev Limit 2 Step", "2StepMaxVSS [MPH]")
        {
        }
    }

    public class ThreeStepFuelCutEnable : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "3 Step Fuel Cut Enable";

        public ThreeStepFuelCutEnable()
            : base(NAME, "Rev Limit 3 Step", "3StepFuelEnable")
        {
        }
    }

    public class ThreeStepSparkCutEnable : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "3 Step Spark Cut Enable";

        public ThreeStepSparkCutEnable()
            : base(NAME, "Rev Limit 3 Step", "3StepSparkEnable")
        {
        }
    }

    public class ShiftInputActiveAboveBelowVolts : RangeCalibrationOptionFromNoOps
    {
        /// <summary>
        /// NAME lists Below before Above, matching the Low-then-Hi order of the tuple, although the
        /// class name puts Above first.
        /// </summary>
        public const string NAME = "Shift Input Active Below Volts | Shift Input Active Above Volts";

        public ShiftInputActiveAboveBelowVolts()
            : base(NAME, 0.0f, 5.0f, "Shift Cut", Tuple.Create("ShiftAnalogThresholdLow", "ShiftAnalogThresholdHi"))
        {
        }
    }
}
