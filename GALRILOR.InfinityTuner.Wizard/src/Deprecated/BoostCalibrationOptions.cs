using System;

namespace GALRILOR.InfinityTuner.Wizard.Deprecated {

    /// <summary>
    ///     Boost option, to select the range (in percent) between boost timer hold below throttle (lower value) and boost
    ///     timer on (higher value)
    /// </summary>
    public class BoostTimerHoldBelowOnAboveTPS : RangeCalibrationOptionFromNoOps
    {
        public const string NAME = "Boost Timer Hold Below TPS | Boost Timer On Above TPS";

        /// <summary>
        /// The low field holds the hold-below TPS and the high field holds the on-above TPS, both
        /// within 0 to 100 %.
        /// </summary>
        public BoostTimerHoldBelowOnAboveTPS()
            : base(
                NAME, 0.0f, 100.0f, // boundaries
                "Boost Control", // group name
                new Tuple<string, string>("BoostTimerHoldBelowTPS [%]", "BoostTimerOnAboveTPS [%]")) // actual field names
        {
        }
    }

    /// <summary>
    ///     Boost option, option for enabling boost control output
    /// </summary>
    public class BoostOutputEnable : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Boost Output Enable";

        public BoostOutputEnable()
            : base(NAME, "Boost Control", "BoostControlOutEnable")
        {
        }
    }

    /// <summary>
    ///     Boost option, option for enabling boost feedback
    /// </summary>
    public class BoostFeedbackEnable : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Boost Feedback Enable";

        public BoostFeedbackEnable()
            : base(NAME, "Boost Control", "BoostFBEnable")
        {
        }
    }

    /// <summary>
    ///     Boost option, option to invert boost PID control loop
    /// </summary>
    public class BoostFeedbackInvert : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Boost Feedback Invert";

        public BoostFeedbackInvert()
            : base(NAME, "Boost Control", "BoostPIDInvert")
        {
        }
    }

    /// <summary>
    ///     Boost option, gets a value between 0 and 1000 (which is assumed is Hz) for the solenoid control frequency
    /// </summary>
    public class BoostSolenoidControlFrequency : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Boost Solenoid Control Frequency [Hz]";

        /// <summary>
        /// The field name gives the unit as Hz; the allowed range is 0 to 1000.
        /// </summary>
        public BoostSolenoidControlFrequency()
            : base(NAME, 0.0f, 1000.0f, "Boost Control", "BoostControlFreq [Hz]")
        {
        }
    }

    /// <summary>
    ///     Boost option, gets the boost integrator clamp between -10 and 10
    /// </summary>
    public class BoostIntegralGainLowHighClamp : RangeCalibrationOptionFromNoOps
    {
        public const string NAME = "Boost Integral Gain Low Clamp | Boost Integral Gain High Clamp";

        /// <summary>
        /// The integrator clamp range is symmetric, from -10 to 10, with the low limit in the first
        /// field and the high limit in the second.
        /// </summary>
        public BoostIntegralGainLowHighClamp()
            : base(
                NAME, -10.0f, 10.0f, // boundaries
                "Boost Control", // group name
                new Tuple<string, string>("BoostControlIntClampL", "BoostControlIntClampH")) // actual field names
        {
        }
    }
}
