/*
 * Declares the lambda feedback options under the shared "Lambda Control" string. They are a
 * boolean enable, paired min/max options for speed and for load, and three float gains for the
 * proportional, integral and derivative terms.
 */
using System;

namespace GALRILOR.InfinityTuner.Wizard.Deprecated
{
    public class LambdaFeedbackEnable : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Lambda Feedback Enable";

        public LambdaFeedbackEnable()
            : base(NAME, "Lambda Control", "LambdaFBEnable")
        {
        }
    }

    /// <summary>
    /// NAME holds both labels split by " | ", in the same order as the two item names in the tuple,
    /// min first and max second. The bounds 200 to 20000 are passed for the pair.
    /// </summary>
    public class LambdaFBMinMaxSpeed : RangeCalibrationOptionFromNoOps
    {
        public const string NAME = "Lambda Feedback Min Speed | Lambda Feedback Max Speed";

        public LambdaFBMinMaxSpeed()
            : base(NAME, 200, 20000, "Lambda Control", Tuple.Create("LambdaFBMinSpeed [RPM]", "LambdaFBMaxSpeed [RPM]"))
        {
        }
    }

    public class LambdaFBMinMaxLoad : RangeCalibrationOptionFromNoOps
    {
        public const string NAME = "Lambda Feedback Min Load | Lambda Feedback Max Load";

        /// <summary>
        /// Uses the same pairing as the speed option, with bounds 0 to 700 for the load item names.
        /// </summary>
        public LambdaFBMinMaxLoad()
            : base(NAME, 0, 700, "Lambda Control", Tuple.Create("LambdaFBMinLoad [kPa]", "LambdaFBMaxLoad [kPa]"))
        {
        }
    }

    public class LambdaControlProportionalGain : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Lambda Control Proportional Gain";

        public LambdaControlProportionalGain()
            : base(NAME, 0, 10, "Lambda Control", "LambdaFB_Kp")
        {
        }
    }

    public class LambdaControlIntegralGain : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Lambda Control Integral Gain";

        /// <summary>
        /// The integral and derivative gains share bounds of 0 to 5, half the upper bound of the
        /// proportional gain.
        /// </summary>
        public LambdaControlIntegralGain()
            : base(NAME, 0, 5, "Lambda Control", "LambdaFB_Ki")
        {
        }
    }

    public class LambdaControlDerivativeGain : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Lambda Control Derivative Gain";

        public LambdaControlDerivativeGain()
            : base(NAME, 0, 5, "Lambda Control", "LambdaFB_Kd")
        {
        }
    }
}
