/*
 * Declares the main rev limiter options: three integer limits bounded 2000 to 20000 for fuel cut,
 * spark cut and ignition retard, plus a float retard amount bounded 0 to 20.
 */
namespace GALRILOR.InfinityTuner.Wizard.Deprecated
{
    public class RevLimitFuelCut : Int32CalibrationOptionFromNoOp
    {
        public const string NAME = "Rev Limit Fuel Cut";

        public RevLimitFuelCut()
            : base(NAME, 2000, 20000, "Main Rev Limiter", "RevLimitFuel [RPM]")
        {
        }
    }

    public class RevLimitSparkCut : Int32CalibrationOptionFromNoOp
    {
        public const string NAME = "Rev Limit Spark Cut";

        public RevLimitSparkCut()
            : base(NAME, 2000, 20000, "Main Rev Limiter", "RevLimitIgn [RPM]")
        {
        }
    }

    public class RevLimitIgnitionRetard : Int32CalibrationOptionFromNoOp
    {
        public const string NAME = "Rev Limit Ignition Retard";

        public RevLimitIgnitionRetard()
            : base(NAME, 2000, 20000, "Main Rev Limiter", "RevLimitRetard [RPM]")
        {
        }
    }

    public class RevLimitIgnitionRetardAmount : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Rev Limit Ignition Retard Amount (degrees)";

        /// <summary>
        /// Shares the "RevLimitRetard" prefix with the retard limit above but ends in a different
        /// unit tag, so the two options pass distinct item names.
        /// </summary>
        public RevLimitIgnitionRetardAmount()
            : base(NAME, 0, 20, "Main Rev Limiter", "RevLimitRetard [degBTDC]")
        {
        }
    }
}
