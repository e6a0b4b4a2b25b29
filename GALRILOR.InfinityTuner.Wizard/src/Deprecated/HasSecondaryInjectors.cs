/*
 * Declares a boolean option whose base constructor receives two section names as an array, plus
 * one item name.
 */
namespace GALRILOR.InfinityTuner.Wizard.Deprecated
{
    public class HasSecondaryInjectors : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Has Secondary Injectors";

        public HasSecondaryInjectors()
            : base(NAME, new[] { "Injector Setup", "Injector Flow" }, "SecondaryInectors? [bool]")
        {
        }
    }
}
