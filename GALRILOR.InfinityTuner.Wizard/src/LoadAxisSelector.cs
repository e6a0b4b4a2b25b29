/*
 * Lets the basic wizard choose the load axis for either the VE table or the main spark maps,
 * storing the choice as the axis1_selector byte of each table concerned. One selector class serves
 * both targets: Target, fixed in the constructor, decides which used items are read and written
 * and which display name FormatName gives the option. Names and bytes are translated through
 * LoadAxisSelectorDict. The spark target keeps its base and flex ignition maps in step by writing
 * both and accepting a read only when both agree.
 */
using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard {

    /// <summary>
    ///     The table whose load axis a LoadAxisSelector selects (Main and VE are the names the wizard's forms use).
    /// </summary>
    public enum LoadAxisSelectorTarget
    {
        VETable,
        BaseAndFlexIgnMap,
        /// <summary>
        /// VE and Main are aliases sharing the underlying values of VETable and BaseAndFlexIgnMap,
        /// so switches on the enum treat them identically.
        /// </summary>
        VE = VETable,
        Main = BaseAndFlexIgnMap,
    }

    /// <summary>
    ///     Selection option, for the VE table load axis (value from LoadAxisSelectorDict dictionary, first value)
    /// </summary>
    public class LoadAxisSelector : CalibrationOptionBase<string>
    {
        public const string NAME_VETABLE = "VE Table Load Axis Selection";

        public const string NAME_BaseAndFlexIgnMap = "Main Spark Map Load Axis Selection";

        /// <summary>
        ///     The target of the selector helper.
        /// </summary>
        public LoadAxisSelectorTarget Target { get; private set; }

        /// <summary>
        ///     The used items are the VE table, then the base and the flex ignition maps.
        /// </summary>
        public LoadAxisSelector(LoadAxisSelectorTarget target, IOptionsContainer cal)
            : base(cal, FormatName(target), ELItemNames.LoadAxisSelectorDict.SecondValues.First(),
                  ELItemNames.LoadAxisSelectorDict.SecondValues.Last(), new[] { SetupWizardTypes.Basic },
                  new[] { ELItemNames.VETable, ELItemNames.BaseIgnMap_degBTDC, ELItemNames.FlexIgnMap_degBTDC },
                  ValueStringConverters.StringParser)
        {
            // The used-item order (VE table, base map, flex map) is what ReadFromModelCore and
            // SaveToModelCore index with ElementAt(0), (1) and (2), and all three are listed
            // whichever Target is chosen.
            Target = target;
            DataType = OptionDataType.StringAsEnum;
            ValueStringSelections = ELItemNames.LoadAxisSelectorDict.SecondValues.ToList();
        }
        
        /// <summary>
        ///     Gets the name of the option by target.
        /// </summary>
        /// <param name="target">The target type.</param>
        /// <returns>returns the name determined by the target.</returns>
        public static string FormatName(LoadAxisSelectorTarget target)
        {
            switch (target)
            {
                case LoadAxisSelectorTarget.VETable:
                    return NAME_VETABLE;
                case LoadAxisSelectorTarget.BaseAndFlexIgnMap:
                    return NAME_BaseAndFlexIgnMap;
                // Any value outside the two defined targets, such as a cast integer, throws, and
                // ReadFromModelCore and SaveToModelCore do the same.
                default:
                    throw new NotImplementedException(target.ToString());
            }
        }

        protected override bool ReadFromModelCore(ref string readin)
        {
            switch (Target)
            {
                case LoadAxisSelectorTarget.VETable:
                    {
                        // The initial 1 is overwritten when GetByteValue succeeds; on failure the
                        // method returns false before the value is used.
                        byte value = 1;
                        if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.ElementAt(0), ELStructFieldNames.axis1_selector), ref value))
                        {
                            return false;
                        }

                        if (!ELItemNames.LoadAxisSelectorDict.TryGetByFirst(value, out readin))
                        {
                            return false;
                        }
                        return true;
                    }
                case LoadAxisSelectorTarget.BaseAndFlexIgnMap:
                    {
                        byte part1 = 1;
                        byte part2 = 1;
                        if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.ElementAt(1), ELStructFieldNames.axis1_selector), ref part1))
                        {
                            return false;
                        }

                        if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.ElementAt(2), ELStructFieldNames.axis1_selector), ref part2))
                        {
                            return false;
                        }

                        // both should be the same
                        if (part1 != part2)
                        {
                            // Differing selectors, for example 2 on the base map and 3 on the flex
                            // map, make the read fail, so no single value is shown for maps that
                            // disagree.
                            return false;
                        }

                        // Part1 is looked up only once both bytes match, and a byte missing from
                        // the dictionary fails the read.
                        if (!ELItemNames.LoadAxisSelectorDict.TryGetByFirst(part1, out readin))
                        {
                            return false;
                        }
                        return true;
                    }
                default:
                    throw new NotImplementedException(Target.ToString());
            }
        }

        public override int CheckValueInRange(string testValue, out string nearestValue)
        {
            // A name outside LoadAxisSelectorDict gives -1 with the first name as nearest value,
            // while a known name gives 0 and itself.
            if (!ELItemNames.LoadAxisSelectorDict.SecondValues.Contains(testValue))
            {
                nearestValue = ELItemNames.LoadAxisSelectorDict.SecondValues.First();
                return -1;
            }
            nearestValue = testValue;
            return 0;
        }
        
        protected override bool SaveToModelCore()
        {
            switch (Target)
            {
                case LoadAxisSelectorTarget.VETable:
                    {
                        byte value = ELItemNames.LoadAxisSelectorDict.GetBySecond(Value);
                        return ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.ElementAt(0), ELStructFieldNames.axis1_selector), value);
                    }
                case LoadAxisSelectorTarget.BaseAndFlexIgnMap:
                    {
                        // Both maps get the same byte, which keeps the equality that
                        // ReadFromModelCore checks; because of &&, the flex map is written only
                        // after the base map write succeeds.
                        byte value = ELItemNames.LoadAxisSelectorDict.GetBySecond(Value);

                        // set value on both part 1 and 2 of the axis switching
                        return ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.ElementAt(1), ELStructFieldNames.axis1_selector), value) &&
                               ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.ElementAt(2), ELStructFieldNames.axis1_selector), value);
                    }
                default:
                    throw new NotImplementedException(Target.ToString());
            }
        }
    }
}
