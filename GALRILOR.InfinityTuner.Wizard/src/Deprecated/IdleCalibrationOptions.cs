using System;

namespace GALRILOR.InfinityTuner.Wizard.Deprecated {

    /// <summary>
    ///     Idle option, gets idle on below throttle (in percent)
    /// </summary>
    public class IdleOnBelowTPS : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Idle On Below TPS [%]";

        /// <summary>
        /// The idle TPS threshold is limited to 0 to 10 %.
        /// </summary>
        public IdleOnBelowTPS()
            : base(NAME, 0.0f, 10.0f, "Idle", "IdleOnBelowThrottle [%]")
        {
        }
    }

    /// <summary>
    ///     Idle option, option to get idle on below rpm (decimal float value)
    /// </summary>
    public class IdleOnBelowRPM : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Idle On Below RPM [RPM]";

        /// <summary>
        /// The RPM range is 500 to 3000, stored as a float.
        /// </summary>
        public IdleOnBelowRPM()
            : base(NAME, 500.0f, 3000.0f, "Idle", "IdleOnBelowRPM [RPM]")
        {
        }
    }

    /// <summary>
    ///     Idle option, get idle cranking position (unknown name)
    /// </summary>
    public class IdleCrankingTargetPosition : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Idle Cranking Target Position";

        public IdleCrankingTargetPosition()
            : base(NAME, 0.0f, 100.0f, "Idle", "IdleCrankPosition")
        {
        }
    }

    /// <summary>
    ///     Idle option, gets idle max position (no proper naming)
    /// </summary>
    public class IdleMaxPosition : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Idle Max Position [%]";

        /// <summary>
        /// The limit is 0 to 300 even though the name is in percent.
        /// </summary>
        public IdleMaxPosition()
            : base(NAME, 0.0f, 300.0f, "Idle", "IdleMaxPosition")
        {
        }
    }

    /// <summary>
    ///     Idle option, gets idle feedback limit (no naming known)
    /// </summary>
    public class IdleFeedbackLimit : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Idle Feedback Limit [%]";

        /// <summary>
        /// Offsets and the feedback limit all share the range 0 to 50.
        /// </summary>
        public IdleFeedbackLimit()
            : base(NAME, 0.0f, 50.0f, "Idle", "IdleFBLimit")
        {
        }
    }

    /// <summary>
    ///     Idle option, gets offset for idle from ac
    /// </summary>
    public class IdleACOffset : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Idle AC Offset";

        public IdleACOffset()
            : base(NAME, 0.0f, 50.0f, "Idle", "IdleAC_Offset")
        {
        }
    }

    /// <summary>
    ///     Idle option, gets offset from idle coolant fan
    /// </summary>
    public class IdleCoolantFanOffset : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Idle Coolant Fan Offset";

        public IdleCoolantFanOffset()
            : base(NAME, 0.0f, 50.0f, "Idle", "IdleCoolantFanOffset")
        {
        }
    }

    /// <summary>
    ///     Idle option, gets the idle feedback invert
    /// </summary>
    public class IdleFeedbackInvert : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Idle Feedback Invert";

        public IdleFeedbackInvert()
            : base(NAME, "Idle", "IdleInvert")
        {
        }
    }

    /// <summary>
    ///     Idle option, gets the idle proportional gain
    /// </summary>
    public class IdleProportionalGain : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Idle Proportional Gain";

        /// <summary>
        /// The Kp, Ki and Kd gains each allow 0 to 5.
        /// </summary>
        public IdleProportionalGain()
            : base(NAME, 0.0f, 5.0f, "Idle", "IdleFB_Kp")
        {
        }
    }

    /// <summary>
    ///     Idle option, gets the idle integral gain
    /// </summary>
    public class IdleIntegralGain : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Idle Integral Gain";

        public IdleIntegralGain()
            : base(NAME, 0.0f, 5.0f, "Idle", "IdleFB_Ki")
        {
        }
    }

    /// <summary>
    ///     Idle option, gets the idle derivative gain
    /// </summary>
    public class IdleDerivativeGain : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Idle Derivative Gain";

        public IdleDerivativeGain()
            : base(NAME, 0.0f, 5.0f, "Idle", "IdleFB_Kd")
        {
        }
    }

    /// <summary>
    ///     Idle option, gets the integrator clamp for idle control (gets a lower and upper bound between -10 and 10)
    /// </summary>
    public class IdleIntegralGainLowHighClamp : RangeCalibrationOptionFromNoOps
    {
        public const string NAME = "Idle Integral Gain Low Clamp | Idle Integral Gain High Clamp";

        /// <summary>
        /// The field names begin with an underscore and must match exactly.
        /// </summary>
        public IdleIntegralGainLowHighClamp()
            : base(
                NAME, -10.0f, 10.0f, // boundaries
                "Idle", // group name
                new Tuple<string, string>("_IdleIClampL", "_IdleIClampH")) // actual field names
        {
        }
    }
}
