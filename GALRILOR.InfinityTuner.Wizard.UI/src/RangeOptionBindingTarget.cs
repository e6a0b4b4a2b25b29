/*
 * Selects which end of a range option, lower or upper, gets bound.
 */
namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public enum RangeOptionBindingTarget
    {
        Lower,
        Upper
    }
}
