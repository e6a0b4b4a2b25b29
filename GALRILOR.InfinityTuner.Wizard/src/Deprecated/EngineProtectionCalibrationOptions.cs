namespace GALRILOR.InfinityTuner.Wizard.Deprecated {
    /// <summary>
    ///     Boost option, naming not known, gets a value from 105 to 700 between naming not known
    /// </summary>
    public class MaxBoostLimit : Int32CalibrationOptionFromNoOp
    {
        public const string NAME = "Max Boost Limit";

        /// <summary>
        /// The field is in kPa and the minimum is 105.
        /// </summary>
        public MaxBoostLimit()
            : base(NAME, 105, 700, "Engine Protection", "MaxBoost Limit [kPa]")
        {
        }
    }

    /// <summary>
    ///     Boost option, over boost allowed (no specific naming given)
    /// </summary>
    public class OverBoostAllowed : Int32CalibrationOptionFromNoOp
    {
        public const string NAME = "OverBoost Allowed";

        /// <summary>
        /// The field is in kPa, from 5 to 700, with the same upper limit as MaxBoostLimit.
        /// </summary>
        public OverBoostAllowed()
            : base(NAME, 5, 700, "Engine Protection", "OverBoost Allowed [kPa]")
        {
        }
    }

    /// <summary>
    ///     Oil Pressure option, option for enabling the oil pressure protection from the Engine Tuner
    /// </summary>
    public class OilPressureProtectionEnable : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Oil Pressure Protection Enable";

        public OilPressureProtectionEnable()
            : base(NAME, "Engine Protection", "OilPressProtectionEnable")
        {
        }
    }

    /// <summary>
    ///     Lambda option, option for enabling lambda 1 protection, no specific naming given in Engine Tuner
    /// </summary>
    public class Lambda1ProtectionEnable : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Lambda 1 Protection Enable";

        /// <summary>
        /// Lambda 1 and Lambda 2 protection are separate switches in the same group.
        /// </summary>
        public Lambda1ProtectionEnable()
            : base(NAME, "Engine Protection", "LeanProtectLambda1")
        {
        }
    }

    /// <summary>
    ///     Lambda option, option for enabling lambda 2 protection, no specific naming given in Engine Tuner
    /// </summary>
    public class Lambda2ProtectionEnable : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Lambda 2 Protection Enable";

        public Lambda2ProtectionEnable()
            : base(NAME, "Engine Protection", "LeanProtectLambda2")
        {
        }
    }

    /// <summary>
    ///     Lambda option, option for enabling lean protection on lambda sensor error
    /// </summary>
    public class LeanProtectOnSensorError : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Lean Protect on Sensor Error";

        /// <summary>
        /// This enables lean protection when the lambda sensor reports an error, separately from a
        /// lean reading.
        /// </summary>
        public LeanProtectOnSensorError()
            : base(NAME, "Engine Protection", "LeanProtectLambdaError")
        {
        }
    }

    /// <summary>
    ///     Fuel option, option for enabling lean fuel cut
    /// </summary>
    public class LeanFuelCutEnable : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Lean Fuel Cut Enable";

        /// <summary>
        /// The fuel cut and spark cut switches are independent; their strength is set by the target
        /// percentages below.
        /// </summary>
        public LeanFuelCutEnable()
            : base(NAME, "Engine Protection", "LeanFuelCutEnable")
        {
        }
    }

    /// <summary>
    ///     Spark option, option for enabling lean spark cut
    /// </summary>
    public class LeanSparkCutEnable : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Lean Spark Cut Enable";

        public LeanSparkCutEnable()
            : base(NAME, "Engine Protection", "LeanSparkCutEnable")
        {
        }
    }

    /// <summary>
    ///     Lambda option, gets value between 0 and 20000 for minimum engine speed for lean protection
    /// </summary>
    public class LeanProtectionMinimumEngineSpeed : Int32CalibrationOptionFromNoOp
    {
        public const string NAME = "Lean Protection Minimum Engine Speed (RPM)";

        /// <summary>
        /// The field is in RPM, from 0 to 20000, the same range as the target max engine speed.
        /// </summary>
        public LeanProtectionMinimumEngineSpeed()
            : base(NAME, 0, 20000, "Engine Protection", "LeanProtectMinRPM [RPM]")
        {
        }
    }

    /// <summary>
    ///     Lambda option, gets a value between 0 and 100 for minimum throttle yll needed for lean protection
    /// </summary>
    public class LeanProtectionMinimumThrottle : Int32CalibrationOptionFromNoOp
    {
        public const string NAME = "Lean Protection Minimum Throttle (%)";

        /// <summary>
        /// Throttle threshold in percent, from 0 to 100.
        /// </summary>
        public LeanProtectionMinimumThrottle()
            : base(NAME, 0, 100, "Engine Protection", "LeanProtectMinThrottle [%]")
        {
        }
    }

    /// <summary>
    ///     Lambda option, gets a value between 0 and 20000 for max engine speed for lean protection
    /// </summary>
    public class LeanProtectionTargetMaxEngineSpeed : Int32CalibrationOptionFromNoOp
    {
        public const string NAME = "Lean Protection Target Max Engine Speed (RPM)";

        /// <summary>
        /// This maps to LeanProtectRevLimit, the RPM limit applied while lean protection is active.
        /// </summary>
        public LeanProtectionTargetMaxEngineSpeed()
            : base(NAME, 0, 20000, "Engine Protection", "LeanProtectRevLimit [RPM]")
        {
        }
    }

    /// <summary>
    ///     Lambda option, gets a value between 0 and 2000 for lean protection activation delay
    /// </summary>
    public class LeanProtectionActivationDelay : Int32CalibrationOptionFromNoOp
    {
        public const string NAME = "Lean Protection Activation Delay";

        /// <summary>
        /// The field is in milliseconds, from 0 to 2000.
        /// </summary>
        public LeanProtectionActivationDelay()
            : base(NAME, 0, 2000, "Engine Protection", "LeanProtectTime [ms]")
        {
        }
    }

    /// <summary>
    ///     Lambda option, gets a value between 0 and 100 for lean protection target fuel cut
    /// </summary>
    public class LeanProtectionTargetFuelCut : Int32CalibrationOptionFromNoOp
    {
        public const string NAME = "Lean Protection Target Fuel Cut";

        /// <summary>
        /// Fuel cut in percent, from 0 to 100; it only applies when LeanFuelCutEnable is on.
        /// </summary>
        public LeanProtectionTargetFuelCut()
            : base(NAME, 0, 100, "Engine Protection", "LeanProtectFuelCut [%]")
        {
        }
    }

    /// <summary>
    ///     Lambda option, gets a value between 0 and 100 for lean protection target spark cut
    /// </summary>
    public class LeanProtectionTargetSparkCut : Int32CalibrationOptionFromNoOp
    {
        public const string NAME = "Lean Protection Target Spark Cut";

        /// <summary>
        /// Spark cut in percent, from 0 to 100; it only applies when LeanSparkCutEnable is on.
        /// </summary>
        public LeanProtectionTargetSparkCut()
            : base(NAME, 0, 100, "Engine Protection", "LeanProtectSparkCut [%]")
        {
        }
    }

}
