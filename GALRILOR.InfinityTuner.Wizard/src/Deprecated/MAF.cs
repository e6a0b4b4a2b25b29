/*
 * Declares the analog and digital mass airflow options as two parallel sets of three: a fail
 * min/max pair, a clamp-output enable and a failsafe value. All six use the "Mass Airflow"
 * section. Within a set, all three base constructors receive the same item name string.
 */
namespace GALRILOR.InfinityTuner.Wizard.Deprecated
{
    public class MAFAnalogFailMinMax : ClampOutputAndInputCalibrationOptionFromAIC
    {
        public const string NAME = "MAF Analog Fail Min | MAF Analog Fail Max";

        /// <summary>
        /// The same 0 to 1000 bounds and trailing 0.1f are passed here and to the matching failsafe
        /// option, so both accept the same range.
        /// </summary>
        public MAFAnalogFailMinMax()
            : base(NAME, 0, 1000, new[] { "Mass Airflow" }, "MAF_Analog [gms/s]", 0.1f)
        {
        }
    }

    public class MAFAnalogClampOutput : ClampOutputEnableCalibrationOptionFromAIC
    {
        public const string NAME = "MAF Analog Clamp Output";

        /// <summary>
        /// Clamp enables take no bounds, only the section array and the item name.
        /// </summary>
        public MAFAnalogClampOutput()
            : base(NAME, new[] { "Mass Airflow" }, "MAF_Analog [gms/s]")
        {
        }
    }

    public class MAFAnalogFailsafe : ClampOverrideCalibrationOptionFromAIC
    {
        public const string NAME = "MAF Analog Failsafe";

        public MAFAnalogFailsafe()
            : base(NAME, 0, 1000, new[] { "Mass Airflow" }, "MAF_Analog [gms/s]", 0.1f)
        {
        }
    }

    public class MAFDigitalFailMinMax : ClampOutputAndInputCalibrationOptionFromAIC
    {
        public const string NAME = "MAF Digital Fail Min | MAF Digital Fail Max";

        /// <summary>
        /// Differs from the analog pair only in its NAME and its item string.
        /// </summary>
        public MAFDigitalFailMinMax()
            : base(NAME, 0, 1000, new[] { "Mass Airflow" }, "MAF_Digital [gms/s]", 0.1f)
        {
        }
    }

    public class MAFDigitalClampOutput : ClampOutputEnableCalibrationOptionFromAIC
    {
        public const string NAME = "MAF Digital Clamp Output";

        public MAFDigitalClampOutput()
            : base(NAME, new[] { "Mass Airflow" }, "MAF_Digital [gms/s]")
        {
        }
    }

    public class MAFDigitalFailsafe : ClampOverrideCalibrationOptionFromAIC
    {
        public const string NAME = "MAF Digital Failsafe";

        public MAFDigitalFailsafe()
            : base(NAME, 0, 1000, new[] { "Mass Airflow" }, "MAF_Digital [gms/s]", 0.1f)
        {
        }
    }
}
