using System;
using System.Collections.Generic;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Option whose value is an axis-source name, stored in the model as a byte index in the
    /// axis-select field of one or more items. All listed items must hold the same index for a read
    /// to succeed.
    /// </summary>
    public class AxisSelectionCalibrationOptionFrom1D2DTable : CalibrationOptionBase<string>
    {
#region Constructor and destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisSelectionCalibrationOptionFrom1D2DTable"/> class.
        /// </summary>
        /// <param name="cal">The parent calibration instance.</param>
        /// <param name="name">The option name.</param>
        /// <param name="setupWizardTypes">The wizard types this option was used in.</param>
        /// <param name="usedELItemNames">The software item names used to back the option yaml definition.
        /// The last item should be the one used to acquire the string selections and default value.</param>
        /// <param name="usedChannelInputsMapping">The string mapping name in yaml.</param>
        /// <param name="valueStringSelections">The string selections in yaml.</param>
        /// <param name="axis">Determines which struct field name to use.</param>
        /// <param name="comments">Extra information to show.</param>
        internal AxisSelectionCalibrationOptionFrom1D2DTable(IOptionsContainer cal,
                                                             string name,
                                                             IEnumerable<string> setupWizardTypes,
                                                             IEnumerable<string> usedELItemNames,
                                                             string usedChannelInputsMapping,
                                                             List<string> valueStringSelections,
                                                             AxisSelection axis,
                                                             string comments = null)
            : base(cal,
                   name,
                   valueStringSelections.First(),
                   valueStringSelections.Last(),
                   setupWizardTypes,
                   usedELItemNames,
                   ValueStringConverters.StringParser,
                   null,
                   1f,
                   comments)
        {
            // Shown as a pick list of the given strings, not as free text.
            DataType = OptionDataType.StringAsEnum;

            // The list is kept as given, so its first entry is both the base default and the
            // fallback in CheckValueInRange. An empty list throws in the base call, because
            // First() fails first.
            ValueStringSelections = valueStringSelections;
            TargetAxis = axis;
            UsedChannelInputsMapping = usedChannelInputsMapping;
        }

#endregion
        /// <summary>
        /// The channel inputs mapping in yaml.
        /// </summary>
        public string UsedChannelInputsMapping { get; private set; }

        /// <summary>
        /// The axis used when creating this instance.
        /// </summary>
        public AxisSelection TargetAxis { get; private set; }

        /// <summary>
        /// Checks whether the value is within the acceptable range, if not it creates a nearest value.
        /// </summary>
        /// <param name="testValue">Test value.</param>
        /// <param name="nearestValue">The nearest value within range, same as <paramref name="testValue"/> if in range.</param>
        /// <returns>Returns 0 only when the value is in range, -1 when out of range.</returns>
        public override int CheckValueInRange(string testValue, out string nearestValue)
        {
            // Membership test is exact and case-sensitive. Null is only accepted if the list holds
            // null.
            if (!ValueStringSelections.Contains(testValue))
            {
                // Out-of-range values fall back to the first selection, not the closest one.
                nearestValue = ValueStringSelections[0];
                return -1;
            }

            nearestValue = testValue;
            return 0;
        }
        /// <summary>
        /// Tries to read the data from the model without the ordinary checks done in <see cref="MatchByteValueInCollectionCalibrationOption.ReadFromModel"/>, unlike other calibration options.
        /// </summary>
        /// <param name="readin">Non-null value of what could be read if successful.</param>
        /// <returns>Returns True only if the read succeeds.</returns>
        protected override bool ReadFromModelCore(ref string readin)
        {
            // The first item is the reference. Its index decides the value that the other items
            // must match.
            var selectionIndex = (byte)1;
            if (!ELGenericItem.GetByteValue(
                      Tuple.Create(UsedELItemNames.First(), GetELStructFieldName(TargetAxis)),
                      ref selectionIndex))
            {
                return false;
            }

            // Items equal by name to the first item are skipped, so repeated names of the first
            // item are not compared twice.
            foreach (var elItemName in UsedELItemNames.Where(s => (!string.Equals(s, UsedELItemNames.First()))))
            {
                var index = (byte)1;
                if (!ELGenericItem.GetByteValue(Tuple.Create(elItemName, GetELStructFieldName(TargetAxis)),
                                                ref index))
                {
                    return false;
                }

                // Any disagreement between items fails the whole read rather than picking one of
                // them. Example: indices 3 and 5 read as a failure.
                if (index != selectionIndex) return false;
            }

            // A missing mapping name throws from the dictionary lookup. An index with no mapped
            // string fails the read.
            if (!ParentCalibration.ModelInfo.ChannelInputsDict[UsedChannelInputsMapping].TryGetByFirst(selectionIndex,
                                                                                                       out readin))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Tries to save the data to the model without the ordinary checks done in <see cref="MatchByteValueInCollectionCalibrationOption.SaveToModel"/>, unlike other calibration options.
        /// </summary>
        /// <returns>Returns True if the save is successful.</returns>
        protected override bool SaveToModelCore()
        {
            // Value must be present in the mapping. Each item is then written in order, and the
            // first failed write stops the loop, leaving earlier items already changed.
            var selectionIndex = ParentCalibration.ModelInfo.ChannelInputsDict[UsedChannelInputsMapping].GetBySecond(Value);
            foreach (var elItemName in UsedELItemNames)
            {
                if (
                    !ELGenericItem.SetByteValue(Tuple.Create(elItemName, GetELStructFieldName(TargetAxis)), selectionIndex))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Returns the corresponding struct field name used to contain axis selection variable.
        /// </summary>
        /// <param name="axis">Axis type.</param>
        /// <returns>Returns the corresponding struct field name used to contain axis selection variable.</returns>
        protected static ELStructFieldNames GetELStructFieldName(AxisSelection axis)
        {
            // Only the three known axes map to a field. Any other enum value throws.
            switch (axis)
            {
                case AxisSelection.Axis_1D:
                    return ELStructFieldNames.axis_selector;
                case AxisSelection.Axis_2D_x:
                    return ELStructFieldNames.axis0_selector;
                case AxisSelection.Axis_2D_y:
                    return ELStructFieldNames.axis1_selector;
                default:
                    throw new NotImplementedException(axis.ToString());
            }
        }


    }
}
