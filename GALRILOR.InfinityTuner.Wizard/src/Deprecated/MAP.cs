/*
 * Declares the manifold pressure options: sensor volts as a 0 to 5 input pair, calibrated output
 * as a 0 to 700 pair, and a clamp enable on the same item. A separate smoothing setting completes
 * the group.
 */
namespace GALRILOR.InfinityTuner.Wizard.Deprecated
{
    public class MAPVoltsMinMax : InputCalibrationOptionFromAIC
    {
        public const string NAME = "MAP Volts Min | MAP Volts Max";

        public MAPVoltsMinMax()
            : base(NAME, 0.0f, 5.0f, new[] { "Manifold Pressure" }, "MAP_raw [kPa]", 0.1f)
        {
        }
    }

    public class MAPCalMinMax : ClampOutputCalibrationOptionFromAIC
    {
        public const string NAME = "MAP Cal Min | MAP Cal Max";

        public MAPCalMinMax()
            : base(NAME, 0, 700, new[] { "Manifold Pressure" }, "MAP_raw [kPa]", 0.1f)
        {
        }
    }

    public class MAPClampOutput : ClampOutputEnableCalibrationOptionFromAIC
    {
        public const string NAME = "MAP Clamp Output";

        public MAPClampOutput()
            : base(NAME, new[] { "Manifold Pressure" }, "MAP_raw [kPa]")
        {
        }
    }

    public class MAPSmoothing : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "MAP Smoothing";

        /// <summary>
        /// Smoothing is capped at 0.98, and this option passes a plain section string instead of an
        /// array.
        /// </summary>
        public MAPSmoothing()
            : base(NAME, 0.0f, 0.98f, "Manifold Pressure", "MAP_filter_level")
        {
        }
    }
}
