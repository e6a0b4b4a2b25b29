using System;
using System.Collections.Generic;
using System.Linq;
using GALRILOR.Database;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Axis-selection option for a 1D table that also carries the table option names a setup wizard
    /// needs.
    /// </summary>
    public class TableSetupCalibrationOptionFrom1DTable : AxisSelectionCalibrationOptionFrom1D2DTable, ITableSetup
    {
#region Constructor and destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TableSetupCalibrationOptionFrom1DTable"/> class.
        /// </summary>
        /// <param name="cal">The parent calibration instance.</param>
        /// <param name="name">The option name.</param>
        /// <param name="setupWizardTypes">The wizard types this option was used in.</param>
        /// <param name="usedELItemNames">The software item names used to back the option yaml definition.
        /// The last item should be the one used to acquire the string selections and default value.</param>
        /// <param name="usedChannelInputsMapping">The string mapping name in yaml.</param>
        /// <param name="valueStringSelections">The string selections in yaml.</param>
        /// <param name="axis">Determines which struct field name to use.</param>
        /// <param name="wizardDefinition">The wizard definition, only used for the "special" mode of table setup when this instance is not bound to any database type.</param>
        /// <param name="wizardDatabaseType">The wizard type name in this database.</param>
        /// <param name="tableDataValueName">Name of the table option for table data.</param>
        /// <param name="tableAxisValueName">Name of the table option for table axis values.</param>
        /// <param name="comments">Extra information to show.</param>
        internal TableSetupCalibrationOptionFrom1DTable(IOptionsContainer cal,
                                                        string name,
                                                        IEnumerable<string> setupWizardTypes,
                                                        IEnumerable<string> usedELItemNames,
                                                        string usedChannelInputsMapping,
                                                        List<string> valueStringSelections,
                                                        AxisSelection axis,
                                                        string wizardDefinition = null,
                                                        string wizardDatabaseType = null,
                                                        string tableDataValueName = null,
                                                        string tableAxisValueName = null,
                                                        string comments = null)
            : base(cal, name, setupWizardTypes, usedELItemNames, usedChannelInputsMapping, valueStringSelections, axis, comments)
        {
            WizardDefinition = wizardDefinition;
            WizardDatabaseType = wizardDatabaseType;
            TableDataValueOption = tableDataValueName;
            TableAxisValueOption = tableAxisValueName;
            // Fixed to 1D here, so TableAxisOption always returns this option's own name.
            TableType = TableTypeForInputOutput.string_1d_table_setup;
        }

#endregion
        /// <summary>
        /// The wizard script to use.
        /// </summary>
        public string WizardDefinition { get; private set; }

        /// <summary>
        /// The wizard type name in this database.
        /// </summary>
        public string WizardDatabaseType { get; private set; }

        /// <summary>
        /// Gets the name of the table option for 1D axis values, same as the option name when this instance indented to setup the first axis.
        /// Otherwise, when this setup option is for the second axis, it is empty because this method assumes that this instance does not read the first axis
        /// and the first axis will read this instance.
        /// </summary>
        public string TableAxisOption
        {
            get
            {
                // With TableType set in the constructor, this branch is always true for this
                // class.
                return TableType == TableTypeForInputOutput.string_1d_table_setup ? Name : string.Empty;
            }
        }
        /// <summary>
        /// Gets the name of the table option for table data.
        /// </summary>
        public string TableDataValueOption { get; private set; }
        /// <summary>
        /// Gets the name of the table option for the table axis value.
        /// </summary>
        public string TableAxisValueOption { get; private set; }
        /// <summary>
        /// Gets the table type.
        /// </summary>
        public TableTypeForInputOutput TableType { get; private set; }
    }

    /// <summary>
    /// Axis-selection option for a 2D output table, where the selected string is an output
    /// function. For functions that need a condition, the table, its x axis and its y axis are
    /// generated from the condition, a threshold and the at-least/at-most choice. Reading looks for
    /// the same pattern to recover those settings.
    /// </summary>
    public class TableSetupCalibrationOptionFrom2DTable : AxisSelectionCalibrationOptionFrom1D2DTable, ITableSetup
    {
#region Constructor and destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TableSetupCalibrationOptionFrom2DTable"/> class.
        /// </summary>
        /// <param name="cal">The parent calibration instance.</param>
        /// <param name="name">The option name.</param>
        /// <param name="setupWizardTypes">The wizard types this option was used in.</param>
        /// <param name="usedELItemNames">The software item names used to back the option yaml definition.
        /// The last item should be the one used to acquire the string selections and default value.</param>
        /// <param name="usedChannelInputsMapping">The string mapping name in yaml.</param>
        /// <param name="valueStringSelections">The string selections in yaml.</param>
        /// <param name="axis">Determines which struct field name to use.</param>
        /// <param name="pinName">The associated pin name for this setup.</param>
        /// <param name="wizardDefinition">The wizard definition, only used for the "special" mode of table setup when this instance is not bound to any database type.</param>
        /// <param name="wizardDatabaseType">The wizard type name in this database.</param>
        /// <param name="tableDataValueName">Name of the table option for table data.</param>
        /// <param name="tableXAxisName">Name of the table option for table x-axis selection.</param>
        /// <param name="tableXAxisValueName">Name of the table option for table x-axis values.</param>
        /// <param name="tableYAxisName">Name of the table option for table y-axis selection.</param>
        /// <param name="tableYAxisValueName">Name of the table option for table y-axis values.</param>
        /// <param name="frequencyControlTableName">Name of the table option for frequency control for the output the pin is related and associated to, used in this data type.</param>
        /// <param name="frequencyControlTableAxisName">The name of the table axis selection associated with <paramref name="frequencyControlTableName"/>.</param>
        /// <param name="frequencyControlTableAxisBreakpointsName">The name of the table axis values associated with <paramref name="frequencyControlTableAxisName"/>.</param>
        /// <param name="frequencyControlOptionName">The name of the base option instance that stores a copy of all the frequency control option names for the output the pin is related and associated to.</param>
        /// <param name="activeOnSelections">List of selections allowed for the activation condition.</param>
        /// <param name="comments">Extra information to show.</param>
        internal TableSetupCalibrationOptionFrom2DTable(IOptionsContainer cal,
                                                        string name,
                                                        IEnumerable<string> setupWizardTypes,
                                                        IEnumerable<string> usedELItemNames,
                                                        string usedChannelInputsMapping,
                                                        List<string> valueStringSelections,
                                                        AxisSelection axis,
                                                        string pinName,
                                                        string wizardDefinition = null,
                                                        string wizardDatabaseType = null,
                                                        string tableDataValueName = null,
                                                        string tableXAxisName = null,
                                                        string tableXAxisValueName = null,
                                                        string tableYAxisName = null,
                                                        string tableYAxisValueName = null,
                                                        string frequencyControlTableName = null,
                                                        string frequencyControlTableAxisName = null,
                                                        string frequencyControlTableAxisBreakpointsName = null,
                                                        string frequencyControlOptionName = null,
                                                        string[] activeOnSelections = null,
                                                        string comments = null)
            : base(cal, name, setupWizardTypes, usedELItemNames, usedChannelInputsMapping, valueStringSelections, axis, comments)
        {
            WizardDefinition = wizardDefinition;
            WizardDatabaseType = wizardDatabaseType;
            TableDataValueOption = tableDataValueName;
            TableType = TableTypeForInputOutput.string_2d_table_setup;
            TableXAxisOption = tableXAxisName;
            TableXAxisValueOption = tableXAxisValueName;
            TableYAxisOption = tableYAxisName;
            TableYAxisValueOption = tableYAxisValueName;
            FrequencyControlTable = frequencyControlTableName;
            FrequencyControlTableAxis = frequencyControlTableAxisName;
            FrequencyControlTableAxisBreakpoints = frequencyControlTableAxisBreakpointsName;
            FrequencyControlOption = frequencyControlOptionName;
            PinName = pinName;
            ActiveOnSelections = activeOnSelections;
            // The threshold starts at 0 and the mode starts at at-least until a read recovers the
            // real ones.
            _activeThreshold = 0f;
            _activeAtLeast = true;
        }
#endregion

        /// <summary>
        /// Returns whether the given output function string requires an activation condition.
        /// </summary>
        /// <param name="outputFunction">Output function string.</param>
        /// <returns>Returns True if so.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="outputFunction"/> is null or empty.</exception>
        public static bool OutputFunctionRequiresSettingCondition(string outputFunction)
        {
            // Null or empty throws. The blank function name is a single space, so it passes this
            // check.
            if (string.IsNullOrEmpty(outputFunction))
            {
                throw new ArgumentNullException();
            }

            // Every function outside the three condition-free names needs a condition, including
            // names in neither list.
            return CONDITION_FREE_OUTPUT_FUNCTIONS.Contains(outputFunction) == false;
        }
        /// <summary>
        /// Returns whether the given output function string is a duty output.
        /// </summary>
        /// <param name="outputFunction">Output function string.</param>
        /// <returns>Returns True if so.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="outputFunction"/> is null or empty.</exception>
        public static bool IsOutputFunctionDuty(string outputFunction)
        {
            if (string.IsNullOrEmpty(outputFunction))
            {
                throw new ArgumentNullException();
            }

            // Condition-free names are never duty, even if a list changes to hold one of them.
            if (OutputFunctionRequiresSettingCondition(outputFunction) == false)
            {
                return false;
            }

            return DUTY_OUTPUT_FUNCTIONS.Contains(outputFunction);
        }
        /// <summary>
        /// Returns whether the given output function string is an on/off output.
        /// </summary>
        /// <param name="outputFunction">Output function string.</param>
        /// <returns>Returns True if so.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="outputFunction"/> is null or empty.</exception>
        public static bool IsOutputFunctionOnOff(string outputFunction)
        {
            if (string.IsNullOrEmpty(outputFunction))
            {
                throw new ArgumentNullException();
            }

            if (OutputFunctionRequiresSettingCondition(outputFunction) == false)
            {
                return false;
            }

            // On/off is defined as any condition-requiring function that is not duty, so unknown
            // names count as on/off.
            return IsOutputFunctionDuty(outputFunction) == false;
        }

        /// <summary>
        /// The channel pin name associated with this setup.
        /// </summary>
        public string PinName { get; private set; }

        /// <summary>
        /// The wizard script to use.
        /// </summary>
        public string WizardDefinition { get; private set; }

        /// <summary>
        /// The wizard type name in this database.
        /// </summary>
        public string WizardDatabaseType { get; private set; }

        /// <summary>
        /// Gets the name of the table option for table axis selection, always empty.
        /// </summary>
        public string TableAxisOption
        {
            get
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Gets the name of the table option for 2D axis values, always empty.
        /// </summary>
        public string TableAxisValueOption
        {
            get
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Gets the name of the table option for table data.
        /// </summary>
        public string TableDataValueOption { get; private set; }
        /// <summary>
        /// Gets the table type.
        /// </summary>
        public TableTypeForInputOutput TableType { get; private set; }
        /// <summary>
        /// Gets the name of the table option for x-Axis selection.
        /// </summary>
        public string TableXAxisOption { get; private set; }
        /// <summary>
        /// Gets the name of the table option for 1D x-axis values.
        /// </summary>
        public string TableXAxisValueOption { get; private set; }
        /// <summary>
        /// Gets the name of the table option for y-Axis selection.
        /// </summary>
        public string TableYAxisOption { get; private set; }
        /// <summary>
        /// Gets the name of the table option for 1D y-axis values.
        /// </summary>
        public string TableYAxisValueOption { get; private set; }

        /// <summary>
        /// The name of the frequency control table option, only used when this setup shows up in Primary or Potential Output Channel Inputs.
        /// </summary>
        public string FrequencyControlTable { get; private set; }
        /// <summary>
        /// The name of the 1D table axis option that controls the frequency control table, only used when this setup shows up in Primary or Potential Output Channel Inputs.
        /// </summary>
        public string FrequencyControlTableAxis { get; private set; }
        /// <summary>
        /// The name of the 1D table axis values option that controls the frequency control table and its corresponding 1D axis, only used when this setup shows up in Primary or Potential Output Channel Inputs.
        /// </summary>
        public string FrequencyControlTableAxisBreakpoints { get; private set; }
        /// <summary>
        /// The name of the option that stores a copy of the three frequency control option name strings for the output the pin is related and associated to.
        /// </summary>
        public string FrequencyControlOption { get; private set; }
        /// <summary>
        /// Gets a value indicating whether this setup requires activation condition.
        /// </summary>
        public bool RequiresSettingCondition
        {
            get
            {
                return OutputFunctionRequiresSettingCondition(Value);
            }
        }

        /// <summary>
        /// List of selections allowed for the activation condition.
        /// </summary>
        public string[] ActiveOnSelections { get; private set; }
        /// <summary>
        /// The user selected condition for activation.
        /// </summary>
        public string ActiveOn
        {
            get
            {
                // ActiveOn is stored in the x-axis selection option, not in this option.
                return ParentCalibration.GetOption<string>(TableXAxisOption).Value;
            }
            set
            {
                // Setters do nothing for condition-free functions, so a changed condition is
                // silently dropped while such a function is selected.
                if (RequiresSettingCondition == false) return;

                ParentCalibration.GetOption<string>(TableXAxisOption).Value = value;
            }
        }

        private bool _activeAtLeast;
        /// <summary>
        /// Determines whether the user selected condition must be at-least or at-most.
        /// </summary>
        public bool ActiveAtLeast
        {
            get
            {
                return _activeAtLeast;
            }
            set
            {
                if (RequiresSettingCondition == false) return;
                // Equal values return early, so the tables are only regenerated on a real change.
                if (_activeAtLeast == value) return;
                _activeAtLeast = value;

                SetTableAndAxisDataBasedOnConditionAndOutput();
            }
        }
        /// <summary>
        /// The user selected value for threshold.
        /// </summary>
        public float ActiveThreshold
        {
            get
            {
                return _activeThreshold;
            }
            set
            {
                if (RequiresSettingCondition == false) return;
                if (_activeThreshold == value) return;
                _activeThreshold = value;

                SetTableAndAxisDataBasedOnConditionAndOutput();
            }
        }
        private float _activeThreshold;
        public float ActiveThresholdMin
        {
            get
            {
                // Limits come from the first element of the x-axis values option's bounds.
                return ParentCalibration.GetOptionAs<Single1DTableCalibrationOption>(TableXAxisValueOption).MinValue[0];
            }
        }
        public float ActiveThresholdMax
        {
            get
            {
                return ParentCalibration.GetOptionAs<Single1DTableCalibrationOption>(TableXAxisValueOption).MaxValue[0];
            }
        }

        /// <summary>
        /// Rewrites the y axis, the x axis and the data table from the current function, threshold
        /// and mode. ReadFromModelCore must recognise exactly these patterns, so both places have
        /// to change together.
        /// </summary>
        private void SetTableAndAxisDataBasedOnConditionAndOutput()
        {
            if (RequiresSettingCondition == false) return;

            var ySingle = ParentCalibration.GetOptionAs<Single1DTableCalibrationOption>(TableYAxisValueOption);
            //make Y axis
            var yData = TableUtility.Create1DTable(ySingle.Width, 0f);
            if (IsOnOffOutputFunction)
            {
                // Index 0 stays 0. On/off rows step by resolution from 1. Example: resolution 1
                // and width 4 give 0, 1, 2, 3.
                for (int i = 1; i < yData.Length; i++)
                {
                    yData[i] = 1 + ySingle.Resolution * (i - 1);
                }
            }
            else
            {
                //duty
                var max = ySingle.MaxValue[0] > 100f ? 100f : ySingle.MaxValue[0];
                // Duty rows are spread evenly from 0 up to the y maximum, capped at 100. Example:
                // max 100 and width 5 give 0, 25, 50, 75, 100. A width of 1 divides by zero.
                var min = max / (yData.Length - 1);
                for (int i = 1; i < yData.Length; i++)
                {
                    yData[i] = min * i;
                }

            }
            ySingle.Value = yData;

            //make X
            var xSingle = ParentCalibration.GetOptionAs<Single1DTableCalibrationOption>(TableXAxisValueOption);
            var activeOnData = TableUtility.Create1DTable(xSingle.Width, 0f);
            int jMax;
            bool maxIsInAir;
            // The threshold is placed at index 0 when it sits at the minimum and at the last index
            // when it sits at the maximum, so the breakpoints stay within bounds. Otherwise it is
            // at index 1.
            if (ActiveThreshold == ActiveThresholdMin)
            {
                for (int i = 0; i < activeOnData.Length; i++)
                {
                    // Example: threshold 10, resolution 1, width 4 give 10, 11, 12, 13 with jMax
                    // 0.
                    activeOnData[i] = ActiveThreshold + i * xSingle.Resolution;
                }
                jMax = 0;
            }
            else if (ActiveThreshold == ActiveThresholdMax)
            {
                var n = activeOnData.Length;
                for (int i = 0; i < activeOnData.Length; i++)
                {
                    activeOnData[i] = ActiveThreshold - (n - 1 - i) * xSingle.Resolution;
                }
                jMax = n - 1;
            }
            else
            {
                for (int i = 0; i < activeOnData.Length; i++)
                {
                    // Example: threshold 10, resolution 1 give 9, 10, 11, 12 with jMax 1, so one
                    // breakpoint sits below the threshold.
                    activeOnData[i] = ActiveThreshold + (i - 1) * xSingle.Resolution;
                }
                jMax = 1;
            }
            xSingle.Value = activeOnData;

            //make data
            var data2d = ParentCalibration.GetOptionAs<Single2DTableCalibrationOption>(TableDataValueOption);
            var data = TableUtility.Create2DTable(data2d.Width, data2d.Height, 0f);
            // On/off rows output 100 when active. Duty rows output their own y breakpoint.
            Func<int, float> GetYSource = (yIndex) => { return IsOnOffOutputFunction ? 100 : yData[yIndex]; };
            for (int i = 0; i < data.Length; i++)
            {
                for (int j = 0; j < data[i].Length; j++)
                {
                    // Row 0 is left at zero, matching the y axis entry of 0.
                    if (i != 0)
                    {
                        var value = 0f;
                        // At-least turns on from column jMax upward, and at-most turns on below
                        // jMax. At the minimum threshold jMax is 0, so at-most leaves everything
                        // off.
                        if (ActiveAtLeast)
                        {
                            value = j < jMax ? 0 : GetYSource(i);
                        }
                        else
                        {
                            value = j < jMax ? GetYSource(i) : 0;
                        }
                        data[i][j] = value;
                    }
                }
            }
            data2d.Value = data;
        }

#region Hooks

        public static readonly string PropertyName_RequiresSettingCondition = "RequiresSettingCondition";
        public static readonly string PropertyName_IsTachoOutputFunction = "IsTachoOutputFunction";
        public static readonly string PropertyName_ShouldShowFrequencyControl = "ShouldShowFrequencyControl";
        public static readonly string PropertyName_IsGeneralPurposeOutputFunction = "IsGeneralPurposeOutputFunction";

        /// <summary>
        /// Tells bindings that all function-derived flags may have changed with the value.
        /// </summary>
        protected override void OnAfterValueChanged(bool saveToModel)
        {
            InvokePropertyChanged(PropertyName_RequiresSettingCondition);
            InvokePropertyChanged(PropertyName_IsTachoOutputFunction);
            InvokePropertyChanged(PropertyName_ShouldShowFrequencyControl);
            InvokePropertyChanged(PropertyName_IsGeneralPurposeOutputFunction);
        }

#endregion
        public static readonly string[] CONDITION_FREE_OUTPUT_FUNCTIONS = {FUNCTION_NAME_EMPTY, FUNCTION_NAME_GENERAL_PURPOSE, FUNCTION_NAME_TACHO};

        /// <summary>
        /// The empty function is a single space, not an empty string.
        /// </summary>
        public const string FUNCTION_NAME_EMPTY = " ";
        public const string FUNCTION_NAME_GENERAL_PURPOSE = "General Purpose";
        public const string FUNCTION_NAME_TACHO = "Tacho";

        public static readonly string[] DUTY_OUTPUT_FUNCTIONS = {"VVC1A_Duty [%]", "VVC1B_Duty [%]", "VVC2A_Duty [%]", "VVC2B_Duty [%]", "BoostControl [%]", "Idle Position"};
        public bool IsDutyOutputFunction
        {
            get
            {
                if (!RequiresSettingCondition)
                    return false;

                return DUTY_OUTPUT_FUNCTIONS.Contains(Value);
            }
        }
        public bool IsOnOffOutputFunction
        {
            get
            {
                if (!RequiresSettingCondition)
                    return false;

                return !IsDutyOutputFunction;
            }
        }

        public bool CanBeUsedForTachoOutputFunction
        {
            get
            {
                return ValueStringSelections.Contains(FUNCTION_NAME_TACHO);
            }
        }
        public bool IsTachoOutputFunction
        {
            get
            {
                return string.Equals(Value, FUNCTION_NAME_TACHO);
            }
        }
        public bool ShouldShowFrequencyControl
        {
            get
            {
                return !string.Equals(Value, FUNCTION_NAME_EMPTY) && !IsTachoOutputFunction;
            }
        }
        public bool IsGeneralPurposeOutputFunction
        {
            get
            {
                return string.Equals(Value, FUNCTION_NAME_GENERAL_PURPOSE);
            }
        }

        private bool ReadFromModelCoreYAxis(ref string readin)
        {
            if (!ValueStringSelections.Contains(readin))
            {
                //mismatch
                //this is only to determine whether we should construct the y axis, since we don't want to write wrong values into models
                if (CanBeUsedForTachoOutputFunction && IsTachoSetup())
                {
                    readin = FUNCTION_NAME_TACHO;
                    return true;
                }

                var optDataValue = ParentCalibration.GetOptionAs<Single2DTableCalibrationOption>(TableDataValueOption);
                optDataValue.ReadFromModel();
                if (TableUtility.IsAllZero(optDataValue.Value))
                {
                    readin = FUNCTION_NAME_EMPTY;
                }
                else
                {
                    readin = FUNCTION_NAME_GENERAL_PURPOSE;
                }
                return true;
            }

            // A valid stored selection is still overridden by Tacho or empty. Otherwise readin
            // keeps the mapped function.
            if (CanBeUsedForTachoOutputFunction && IsTachoSetup())
            {
                readin = FUNCTION_NAME_TACHO;
                return true;
            }

            var opt = ParentCalibration.GetOptionAs<Single2DTableCalibrationOption>(TableDataValueOption);
            opt.ReadFromModel();
            if (TableUtility.IsAllZero(opt.Value))
            {
                readin = FUNCTION_NAME_EMPTY;
                return true;
            }

            return true;
        }
        protected override bool ReadFromModelCore(ref string readin)
        {
            // The y-axis step runs only when the base read succeeded. The condition check below
            // uses readin in either case.
            var r = base.ReadFromModelCore(ref readin);
            if (r)
            {
                r = ReadFromModelCoreYAxis(ref readin);
            }

            // reading algorithm
            if (OutputFunctionRequiresSettingCondition(readin))
            {
                //read x
                var xSelection = ParentCalibration.GetOption<string>(TableXAxisOption);
                xSelection.ReadFromModel();
                // An unknown condition is reset to the first allowed selection and the read fails.
                if (!ActiveOnSelections.Contains(xSelection.Value))
                {
                    ActiveOn = ActiveOnSelections.First();
                    return false;
                }


                //read y
                var ySingle = ParentCalibration.GetOptionAs<Single1DTableCalibrationOption>(TableYAxisValueOption);
                var yData = TableUtility.Create1DTable(ySingle.Width, 0f);
                if (IsOutputFunctionOnOff(readin))
                {
                    for (int i = 1; i < yData.Length; i++)
                    {
                        yData[i] = 1 + ySingle.Resolution * (i - 1);
                    }
                }
                else
                {
                    //duty
                    var max = ySingle.MaxValue[0] > 100f ? 100f : ySingle.MaxValue[0];
                    var min = max / (yData.Length - 1);
                    for (int i = 1; i < yData.Length; i++)
                    {
                        yData[i] = min * i;
                    }

                }

                // If the y axis differs from the generated pattern by more than the resolution
                // tolerance, the output is treated as general purpose.
                var compareResult = ySingle.Value.ContentCompare(yData, ySingle.Resolution);
                if (compareResult != 0)
                {
                    readin = FUNCTION_NAME_GENERAL_PURPOSE;
                    return r;
                }

                //read x 1D values
                var xSingle = ParentCalibration.GetOptionAs<Single1DTableCalibrationOption>(TableXAxisValueOption);
                var min1 = xSingle.MinValue[0];
                var max1 = xSingle.MaxValue[0];
                var activeOnData = TableUtility.Create1DTable(xSingle.Width, 0f);
                int jMax = 1;

                // Three x-axis layouts are tried in the same order the writer uses them: threshold
                // at the minimum, at the maximum, then at index 1. The first match sets the
                // threshold and jMax.
                var b = false;
                for (int i = 0; i < activeOnData.Length; i++)
                {
                    activeOnData[i] = min1 + i * xSingle.Resolution;
                }
                compareResult = xSingle.Value.ContentCompare(activeOnData, xSingle.Resolution);
                if (compareResult == 0)
                {
                    _activeThreshold = min1;
                    jMax = 0;
                    b = true;
                }

                if (!b)
                {
                    var n = activeOnData.Length;
                    for (int i = 0; i < activeOnData.Length; i++)
                    {
                        activeOnData[i] = max1 - (n - 1 - i) * xSingle.Resolution;
                    }
                    compareResult = xSingle.Value.ContentCompare(activeOnData, xSingle.Resolution);
                    if (compareResult == 0)
                    {
                        _activeThreshold = max1;
                        jMax = n - 1;
                        b = true;
                    }
                }
                if (!b)
                {
                    // The threshold is taken from index 1 before checking, so it changes even when
                    // this layout then fails to match.
                    _activeThreshold = xSingle.Value[1];
                    jMax = 1;
                    for (int i = 0; i < activeOnData.Length; i++)
                    {
                        activeOnData[i] = _activeThreshold + (i - 1) * xSingle.Resolution;
                    }
                    compareResult = xSingle.Value.ContentCompare(activeOnData, xSingle.Resolution);
                    if (compareResult == 0)
                    {
                        b = true;
                    }
                }

                if (!b)
                {
                    readin = FUNCTION_NAME_GENERAL_PURPOSE;
                    return r;
                }

                var opt = ParentCalibration.GetOptionAs<Single2DTableCalibrationOption>(TableDataValueOption);
                var data = TableUtility.Create2DTable(opt.Width, opt.Height, 0f);
                var inverseData = TableUtility.Create2DTable(opt.Width, opt.Height, 0f);

                var isOutputFunctionOnOff = IsOutputFunctionOnOff(readin);
                Func<int, float> GetYSource = (yIndex) => { return isOutputFunctionOnOff ? 100 : yData[yIndex]; };
                for (int i = 0; i < data.Length; i++)
                {
                    for (int j = 0; j < data[i].Length; j++)
                    {
                        if (i != 0)
                        {
                            data[i][j] = j < jMax ? 0 : GetYSource(i);
                            inverseData[i][j] = j < jMax ? GetYSource(i) : 0;
                        }
                    }
                }

                // The at-least pattern is tried first, then its inverse. A table matching neither
                // reads as general purpose.
                compareResult = opt.Value.ContentCompare(data, opt.Resolution);
                if (compareResult == 0)
                {
                    _activeAtLeast = true;
                }
                else
                {
                    compareResult = opt.Value.ContentCompare(inverseData, opt.Resolution);
                    if (compareResult == 0)
                    {
                        _activeAtLeast = false;
                    }
                    else
                    {
                        readin = FUNCTION_NAME_GENERAL_PURPOSE;
                        return r;
                    }
                }


            }
            return r;
        }

        private bool SaveToModelCoreYAxis(out bool callBaseSaveMethod)
        {
            callBaseSaveMethod = false;

            // Choosing Tacho applies the first tacho wizard script that fits, unless one is
            // already matched. The table data is left to that script.
            if (CanBeUsedForTachoOutputFunction && string.Equals(Value, FUNCTION_NAME_TACHO))
            {
                var wiz = ParentCalibration.GetMatchedWizard(InfinityTunerWizardTypes.VVC_Function_Wizard__Tach);
                wiz.ReMatch();
                if (string.IsNullOrEmpty(wiz.Name))
                {
                    var names = GALRILORDatabases.GetWizardScriptNames(InfinityTunerWizardTypes.VVC_Function_Wizard__Tach);
                    foreach (var name in names)
                    {
                        var script = GALRILORDatabases.GetWizardScript(name, InfinityTunerWizardTypes.VVC_Function_Wizard__Tach);
                        if (WizardScript.CanApplyToCalibration(script.Scripts, ParentCalibration))
                        {
                            WizardScript.ExecuteScript(script.Scripts, ParentCalibration);
                            break;
                        }
                    }
                    
                }
                return true;
            }

            if (string.Equals(Value, FUNCTION_NAME_EMPTY))
            {
                //zero the data
                var optTableDataValue = ParentCalibration.GetOptionAs<Single2DTableCalibrationOption>(TableDataValueOption);
                var t = optTableDataValue.Value;
                // Keeps the current table dimensions and only clears the values.
                optTableDataValue.Value = TableUtility.Create2DTable(t.Length, t[0].Length, 0f);
                return true;
            }

            //if we still need to write table data
            if (string.Equals(Value, FUNCTION_NAME_GENERAL_PURPOSE))
            {
                if (CanBeUsedForTachoOutputFunction)
                {
                    VoidTachoSetup();
                }

                //update y axis value to be different and not matched to the output function
                var y = ParentCalibration.GetOptionAs<Single1DTableCalibrationOption>(TableYAxisValueOption);
                var yValue = TableUtility.Clone(y.Value);
                // Bumping the last y breakpoint by one resolution step breaks the generated
                // pattern, so a later read yields general purpose instead of a conditioned
                // function.
                yValue[yValue.Length - 1] = yValue[yValue.Length - 1] + y.Resolution;
                y.Value = yValue;
                return true;
            }

            if (CanBeUsedForTachoOutputFunction)
            {
                VoidTachoSetup();
            }
            // Only condition-requiring functions write the axis selection index through the base
            // class.
            callBaseSaveMethod = true;
            return true;
        }

        protected override bool SaveToModelCore()
        {
            var callBaseSaveMethod = false;
            var r = SaveToModelCoreYAxis(out callBaseSaveMethod);

            if (r)
            {
                if (callBaseSaveMethod)
                {
                    r = base.SaveToModelCore();
                }
            }
            // Runs after every save, and returns early for condition-free functions.
            SetTableAndAxisDataBasedOnConditionAndOutput();

            return r;
        }

        private void VoidTachoSetup()
        {
            var tac = ParentCalibration.GetOptionAs<Single1DTableCalibrationOption>(FrequencyControlTable);
            if(tac != null)
                tac.Value = TableUtility.Create1DTable(tac.Width, 30);
        }

        private bool IsTachoSetup()
        {
            var wiz = ParentCalibration.GetMatchedWizard(InfinityTunerWizardTypes.VVC_Function_Wizard__Tach);
            // Matching is refreshed before checking, so a stale match is not used.
            wiz.ReMatch();
            return !string.IsNullOrEmpty(wiz.Name);
        }
    }
}
