/*
 * Declares the knock feedback options: one boolean enable, three integer settings and two float
 * settings. Each passes its NAME, any bounds and the shared "Knock Setup" string to a base class
 * that does the model reading and writing.
 */
namespace GALRILOR.InfinityTuner.Wizard.Deprecated
{
    public class KnockFeedbackEnabled : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Knock Feedback Enabled";

        public KnockFeedbackEnabled()
            : base(NAME, "Knock Setup", "KnockFB_Enable")
        {
        }
    }

    public class KnockFeedbackMinTPS : Int32CalibrationOptionFromNoOp
    {
        public const string NAME = "Knock Feedback Minimum Throttle Position (%)";

        public KnockFeedbackMinTPS()
            : base(NAME, 0, 90, "Knock Setup", "KnockFB_MinThrottle [%]")
        {
        }
    }

    public class KnockFeedbackGain : Int32CalibrationOptionFromNoOp
    {
        public const string NAME = "Knock Feedback Ignition Gain";

        /// <summary>
        /// The gain and the retard limit share a lower bound of 1, unlike the throttle option
        /// above, which starts at 0.
        /// </summary>
        public KnockFeedbackGain()
            : base(NAME, 1, 100, "Knock Setup", "KnockFB_IgnRtd_gain")
        {
        }
    }

    public class KnockFeedbackMaxIgnRetardLimit : Int32CalibrationOptionFromNoOp
    {
        public const string NAME = "Knock Feedback Maximum Ignition Retard limit";

        public KnockFeedbackMaxIgnRetardLimit()
            : base(NAME, 1, 20, "Knock Setup", "KnockFB_IgnRtd_max")
        {
        }
    }

    public class KnockFeedbackFuelGain : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Knock Feedback Fuel Gain";

        /// <summary>
        /// The integer 100 is converted to float, so the bounds are 0.1f and 100.0f.
        /// </summary>
        public KnockFeedbackFuelGain()
            : base(NAME, 0.1f, 100, "Knock Setup", "KnockFB_Fuel_gain")
        {
        }
    }

    public class KnockFeedbackMaximumFuelEnrichment : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Knock Feedback Maximum Fuel Enrichment";

        /// <summary>
        /// This is the narrowest range in the group, 0.0 to 0.3.
        /// </summary>
        public KnockFeedbackMaximumFuelEnrichment()
            : base(NAME, 0.0f, 0.3f, "Knock Setup", "KnockFB_Fuel_max")
        {
        }
    }
}
