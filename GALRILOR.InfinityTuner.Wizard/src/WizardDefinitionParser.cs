/*
 * Turns the JSON of a wizard definition into calibration options on an IOptionsContainer and
 * resolves the text those options show. ParseOptions walks the entries of the root's "options"
 * token. An entry marked predefined adjusts an option the container already knows. Any other entry
 * whose "type" string is recognized is built into one of the option classes and handed to
 * AddOption. Most problems add a line to the caller's StringBuilder and skip just that entry,
 * while a missing required field or a wrong JSON type makes a conversion throw and ends the whole
 * run. Text fields pass through ParseText, which localizes values containing '#' from the nearest
 * "locale" table above the token.
 */
using GALRILOR.Common;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// All members are static and keep no state of their own; they work only on the tokens and
    /// containers passed in, plus the locale read through WizardManager.
    /// </summary>
    public static class WizardDefinitionParser
    {
        /// <summary>
        /// Reads the root's "explanation" field through ParseText, so a '#key' value comes back
        /// localized and a missing field gives an empty string.
        /// </summary>
        public static string GetExplanation(JToken rootToken)
        {
            return ParseText(rootToken, "explanation");
        }

        /// <summary>
        /// An extension method, so callers can also write token.ParseText(key). It reads
        /// SystemLocale from WizardManager.GetInstance() on every call, so text parsed after a
        /// locale change uses the new locale. A null token makes GetText throw
        /// ArgumentNullException.
        /// </summary>
        public static string ParseText(this JToken objectToken, string key)
        {
            return GetText(objectToken, key, WizardManager.GetInstance().SystemLocale);
        }

        /// <summary>
        /// Adds to cal one option for each usable entry of rootToken["options"]. inputsDict maps a
        /// channel name to a byte-to-name input mapping and is consulted only by the
        /// string-selection types. validationResult receives one line per problem found. Options
        /// added before an entry that throws stay in cal, because nothing is rolled back.
        /// </summary>
        public static void ParseOptions(JToken rootToken, Dictionary<string, BiDictionaryOneToOne<byte, string>> inputsDict, IOptionsContainer cal, StringBuilder validationResult)
        {
            // rootToken, inputsDict and cal are checked before anything else, so a missing
            // argument fails before any option is added to the container.
            if (rootToken == null)
                throw new ArgumentNullException("rooToken is null");
            if (inputsDict == null)
                throw new ArgumentNullException("inputsDict is null");
            if (cal == null)
                throw new ArgumentNullException("cal is null");

            // A root without "options" is not an error: the method returns with cal and
            // validationResult untouched.
            if (rootToken["options"] != null)
            {
                JToken optionToken = rootToken["options"];

                // Each entry of "options" is handled in order on the calling thread, so
                // cal.AddOption, cal.AddPredefinedOption and validationResult are called one at a
                // time. Each "return" inside this lambda only skips the current entry; it
                // does not stop the loop.
                optionToken.ToList().ForEach((JToken o) =>
                {
                    // An entry with no children, such as an empty object or a bare scalar, is
                    // skipped without any message.
                    if (!o.HasValues)
                        return;

                    // Only an explicit true selects this branch. A missing "predefined" or a false
                    // value builds a new option from "type" instead, and a value that cannot
                    // convert to bool makes the cast throw.
                    if (o["predefined"] != null && (bool)o["predefined"])
                    {
                        string optionName = (string)o["name"];

                        // The long spelling is rewritten before the lookup, so both "Engine
                        // Displacement (L)" and "Engine Displacement" in a definition reach the
                        // same predefined option.
                        if (string.Equals(optionName, "Engine Displacement (L)"))
                        {
                            // Wanted to use something short
                            optionName = "Engine Displacement"; 
                        }

                        // The result of AddPredefinedOption shows whether cal recognized the name.
                        // On false the entry gets a message and none of the overrides below are
                        // applied to it.
                        bool result = cal.AddPredefinedOption(optionName);
                        if (!result)
                        {
                            validationResult.AppendLine(string.Format("The definition says the option '{0}' is predefined but it's not found in the code, did you spell it wrong?", optionName));
                            return;
                        }

                        // From here on each property is set on the object returned by
                        // cal.GetOption(optionName), which is looked up again for every
                        // assignment.
                        if (o["channel_name"] != null)
                        {
                            // A string becomes a one-element array and an array becomes an array
                            // of its strings. Anything else, such as a number, only adds a
                            // message, and the remaining overrides for the entry still run.
                            if (o["channel_name"].Type == JTokenType.String)
                            {
                                cal.GetOption(optionName).UsedELItemNames = new string[] { (string)o["channel_name"] };
                            }
                            else if (o["channel_name"].Type == JTokenType.Array)
                            {
                                cal.GetOption(optionName).UsedELItemNames = o["channel_name"].Values<string>().ToArray();
                            }
                            else
                            {
                                validationResult.AppendLine(string.Format("The channel_name value for option '{0}' is invalid. It must be either string or string array.", optionName));
                            }
                        }

                        // Units are overridden only when all three keys are present. A definition
                        // that supplies just one or two of them is ignored for units, without a
                        // message.
                        if (o["source_units"] != null && o["display_units"] != null && o["units_locked"] != null)
                        {
                            string sourceUnits = o.Value<string>("source_units");
                            string displayUnits = o.Value<string>("display_units");
                            bool unitsLocked = o.Value<bool>("units_locked");
                            cal.GetOption(optionName).OverrideUnitsProperties(sourceUnits, displayUnits, unitsLocked);
                        }

                        // Comments go through ParseText, so a '#key' value is resolved from the
                        // locale table, not stored as it stands.
                        if (o["comments"] != null)
                        {
                            cal.GetOption(optionName).Comments = ParseText(o, "comments");
                        }

                        // Limits and defaults are written through the typed accessor that matches
                        // the option's existing DataType. The JSON values are converted to that
                        // type, so the definition cannot change the type here.
                        if (o["data_min"] != null || o["data_max"] != null || o["default_value"] != null)
                        {
                            switch(cal.GetOption(optionName).DataType)
                            {
                                // Each given value must convert to int, or the cast throws and
                                // ends the run.
                                case OptionDataType.Int32:
                                    if (o["data_min"] != null)
                                    {
                                        cal.GetOption<Int32>(optionName).MinValue = (int)o["data_min"];
                                    }
                                    if (o["data_max"] != null)
                                    {
                                        cal.GetOption<Int32>(optionName).MaxValue = (int)o["data_max"];
                                    }
                                    if (o["default_value"] != null)
                                    {
                                        cal.GetOption<Int32>(optionName).DefaultValue = (int)o["default_value"];
                                    }
                                    break;
                                // Limits and default are read as float and written through the
                                // float accessor.
                                case OptionDataType.Single:
                                    if (o["data_min"] != null)
                                    {
                                        cal.GetOption<float>(optionName).MinValue = (float)((float)o["data_min"]);
                                    }
                                    if (o["data_max"] != null)
                                    {
                                        cal.GetOption<float>(optionName).MaxValue = (float)((float)o["data_max"]);
                                    }
                                    if (o["default_value"] != null)
                                    {
                                        cal.GetOption<float>(optionName).DefaultValue = (float)o["default_value"];
                                    }
                                    break;
                                // Range options keep float limits, but their default is passed as
                                // text through DefaultValueString, not as a float.
                                case OptionDataType.Range:
                                    if (o["data_min"] != null)
                                    {
                                        cal.GetOption<float>(optionName).MinValue = (float)((float)o["data_min"]);
                                    }
                                    if (o["data_max"] != null)
                                    {
                                        cal.GetOption<float>(optionName).MaxValue = (float)((float)o["data_max"]);
                                    }
                                    if (o["default_value"] != null)
                                    {
                                        cal.GetOption(optionName).DefaultValueString = (string)o["default_value"];
                                    }
                                    break;
                                // Byte values are read as int and clamped into 0..255 before
                                // narrowing, so an out-of-range number cannot wrap. For example,
                                // 300 becomes 255, -5 becomes 0 and 17 stays 17. The same clamp is
                                // applied separately to data_min, data_max and default_value.
                                case OptionDataType.Byte:
                                    if (o["data_min"] != null)
                                    {
                                        int minByte = (int)o["data_min"];
                                        if (minByte > 255)
                                        {
                                            minByte = 255;
                                        }
                                        else if (minByte < 0)
                                        {
                                            minByte = 0;
                                        }
                                        cal.GetOption<byte>(optionName).MinValue = (byte)minByte;
                                    }
                                    if (o["data_max"] != null)
                                    {
                                        int maxByte = (int)o["data_max"];
                                        if (maxByte > 255)
                                        {
                                            maxByte = 255;
                                        }
                                        else if (maxByte < 0)
                                        {
                                            maxByte = 0;
                                        }
                                        cal.GetOption<byte>(optionName).MaxValue = (byte)maxByte;
                                    }
                                    if (o["default_value"] != null)
                                    {
                                        int defaultValueByte = (int)o["default_value"];
                                        if (defaultValueByte > 255)
                                        {
                                            defaultValueByte = 255;
                                        }
                                        else if (defaultValueByte < 0)
                                        {
                                            defaultValueByte = 0;
                                        }
                                        cal.GetOption<byte>(optionName).DefaultValue = (byte)defaultValueByte;
                                    }
                                    break;
                                // These types take no limits, and only default_value is applied,
                                // as text. A DataType not listed in this switch leaves the option
                                // unchanged even when data_min, data_max or default_value are
                                // given.
                                case OptionDataType.Boolean:
                                case OptionDataType.SingleArray1D:
                                case OptionDataType.SingleArray2D:
                                    if (o["default_value"] != null)
                                    {
                                        cal.GetOption(optionName).DefaultValueString = (string)o["default_value"];
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Each entry gets a fresh empty list, which is passed as the dependent
                        // options of the option built for it.
                        IEnumerable<string> dependentOptions = new List<string>();

                        if (o["channel_name"] != null)
                        {
                            JToken channelNameToken = o["channel_name"];
                            // An empty string or an empty array for channel_name only adds a
                            // message. The entry is not skipped and is still processed by the
                            // switch below.
                            if ((channelNameToken.Type == JTokenType.String && string.IsNullOrEmpty((string)channelNameToken)) ||
                                (channelNameToken.Type == JTokenType.Array && channelNameToken.Values<string>().Count() == 0))
                            {
                                // The name falls back to an empty string only so the message can
                                // be formatted.
                                string optionName = (o["name"] != null) ? ((string)o["name"]) : string.Empty;
                                validationResult.AppendLine(string.Format("The channel_name value for option '{0}' is invalid. It must be either string or string array.", optionName));
                            }
                        }

                        // A missing "type", or one not listed here, matches no case, so the entry
                        // is skipped without a message. Most cases read channel_name with a string
                        // cast, so for them it must be a string or absent; range is the case that
                        // takes an array.
                        switch ((string)o["type"])
                        {
                            case "int":
                                Int32CalibrationOptionFromNoOp int1;
                                float inc;

                                // data_resolution is optional only for int, where it defaults to a
                                // step of 1. The other numeric types cast it directly and throw
                                // when it is missing.
                                if (o["data_resolution"] == null)
                                {
                                    inc = 1f;
                                }
                                else
                                {
                                    inc = (float)o["data_resolution"];
                                }

                                // data_min and data_max are required and must convert to int. A
                                // missing source_units or display_units arrives as null, and a
                                // missing units_locked as false, because Value<T> returns the
                                // type's default for an absent key.
                                int1 = Int32CalibrationOptionFromNoOp.Create(cal, (string)o["name"], dependentOptions, (string)o["channel_name"],
                                    (int)o["data_min"], (int)o["data_max"], o.Value<string>("source_units"), o.Value<string>("display_units"), o.Value<bool>("units_locked"),
                                    inc,
                                    ParseText(o, "comments"));

                                // As in every case below, default_value and hide_from_invalid_list
                                // are set after Create and before AddOption, so the option is
                                // complete when the container receives it.
                                if (o["default_value"] != null)
                                {
                                    int1.DefaultValue = (int)o["default_value"];
                                }
                                if (o["hide_from_invalid_list"] != null)
                                {
                                    int1.HideFromInvalidList = (bool)o["hide_from_invalid_list"];
                                }

                                cal.AddOption(int1);
                                break;
                            // Bool options have no limits, units or resolution; only the name,
                            // channel_name and comments go to the constructor.
                            case "bool":
                                BooleanCalibrationOptionFromNoOp boolean = new BooleanCalibrationOptionFromNoOp(cal, (string)o["name"], dependentOptions, (string)o["channel_name"], ParseText(o, "comments"));
                                if (o["default_value"] != null)
                                {
                                    boolean.DefaultValue = (bool)o["default_value"];
                                }
                                if (o["hide_from_invalid_list"] != null)
                                {
                                    boolean.HideFromInvalidList = (bool)o["hide_from_invalid_list"];
                                }
                                cal.AddOption(boolean);
                                break;
                            // Takes the same inputs as int, but every number is read as float, and
                            // data_resolution is required.
                            case "float":
                                SingleCalibrationOptionFromNoOp single = SingleCalibrationOptionFromNoOp.Create(cal, (string)o["name"], dependentOptions, (string)o["channel_name"],
                                    (float)o["data_min"], (float)o["data_max"], o.Value<string>("source_units"), o.Value<string>("display_units"), o.Value<bool>("units_locked"),
                                    (float)o["data_resolution"],
                                    ParseText(o, "comments"));
                                if (o["default_value"] != null)
                                {
                                    single.DefaultValue = (float)o["default_value"];
                                }
                                if (o["hide_from_invalid_list"] != null)
                                {
                                    single.HideFromInvalidList = (bool)o["hide_from_invalid_list"];
                                }

                                cal.AddOption(single);
                                break;
                            // The four table-related float types share one builder.
                            // GetUsageOf1DTable turns the type string into the UsageOf1DTable
                            // passed to Create; for example, "float:breakpoints_x_of_2d_table"
                            // gives TableBreakpointsX.
                            case "float:1d_table":
                            case "float:breakpoints_of_1d_table":
                            case "float:breakpoints_x_of_2d_table":
                            case "float:breakpoints_y_of_2d_table":
                                int width;
                                UsageOf1DTable usage;

                                // table_width is required, so a missing value throws. A width of 0
                                // or less only rejects this entry, with a message.
                                width = (int)o["table_width"];
                                if (width <= 0)
                                {
                                    validationResult.AppendLine(string.Format("The table width for option '{0}' is invalid. It must be larger than 0", (string)o["name"]));
                                    return;
                                }
                                // The case labels above and the switch in GetUsageOf1DTable list
                                // the same four strings, so this lookup succeeds as long as the
                                // two lists are kept in step.
                                if (!GetUsageOf1DTable((string)o["type"], out usage))
                                {
                                    validationResult.AppendLine(string.Format("Cannot determine the 1d table usage for option '{0}', maybe a typo in the 'type'?", (string)o["name"]));
                                    return;
                                }

                                Single1DTableCalibrationOption singleS = Single1DTableCalibrationOption.Create(cal, (string)o["name"], dependentOptions, (string)o["channel_name"],
                                    (float)(float)o["data_min"], (float)(float)o["data_max"], width,
                                    o.Value<string>("source_units"), o.Value<string>("display_units"), o.Value<bool>("units_locked"),
                                    (float)(float)o["data_resolution"],
                                    ParseText(o, "comments"), usage);
                                // For 1D tables the default is text, handed over through
                                // DefaultValueString.
                                if (o["default_value"] != null)
                                {
                                    singleS.DefaultValueString = (string)o["default_value"];
                                }
                                if (o["hide_from_invalid_list"] != null)
                                {
                                    singleS.HideFromInvalidList = (bool)o["hide_from_invalid_list"];
                                }

                                cal.AddOption(singleS);
                                break;
                            // Width and height must both be greater than 0, and each is checked
                            // with its own message. For example, width 8 with height 0 reports
                            // only the height.
                            case "float:2d_table":
                                int width2 = (int)o["table_width"];
                                if (width2 <= 0)
                                {
                                    validationResult.AppendLine(string.Format("The table width for option '{0}' is invalid. It must be larger than 0", (string)o["name"]));
                                    return;
                                }
                                int height = (int)o["table_height"];
                                if (height <= 0)
                                {
                                    validationResult.AppendLine(string.Format("The table height for option '{0}' is invalid. It must be larger than 0", (string)o["name"]));
                                    return;
                                }
                                // A default_value is refused for 2D tables, so the whole entry is
                                // dropped rather than added without its default.
                                if (o["default_value"] != null)
                                {
                                    validationResult.AppendLine(string.Format("The initial value for option '{0}' is not supported. Please remove from line", (string)o["name"])); 
                                    return;
                                }

                                Single2DTableCalibrationOption single2D = Single2DTableCalibrationOption.Create(cal, (string)o["name"], dependentOptions, (string)o["channel_name"],
                                    (float)(float)o["data_min"], (float)(float)o["data_max"], width2, height,
                                    o.Value<string>("source_units"), o.Value<string>("display_units"), o.Value<bool>("units_locked"),
                                    (float)(float)o["data_resolution"],
                                    ParseText(o, "comments"));
                                if (o["default_value"] != null)
                                {
                                    single2D.DefaultValueString = (string)o["default_value"];
                                }
                                if (o["hide_from_invalid_list"] != null)
                                {
                                    single2D.HideFromInvalidList = (bool)o["hide_from_invalid_list"];
                                }

                                cal.AddOption(single2D);
                                break;
                            case "range":
                                // range needs channel_name as an array of at least two strings.
                                // The first and second elements become the pair of channel names
                                // and any further elements are ignored. A plain string or a
                                // shorter array makes this line throw.
                                RangeCalibrationOptionFromNoOps range = RangeCalibrationOptionFromNoOps.Create(cal, (string)o["name"], dependentOptions, new Tuple<string, string>(o["channel_name"].Values<string>().ElementAt(0), o["channel_name"].Values<string>().ElementAt(1)),
                                    (float)o["data_min"], (float)o["data_max"], o.Value<string>("source_units"), o.Value<string>("display_units"), o.Value<bool>("units_locked"), (float)o["data_resolution"], ParseText(o, "comments"));
                                if (o["default_value"] != null)
                                {
                                    range.DefaultValueString = (string)o["default_value"];
                                }
                                if (o["hide_from_invalid_list"] != null)
                                {
                                    range.HideFromInvalidList = (bool)o["hide_from_invalid_list"];
                                }

                                cal.AddOption(range);
                                break;
                            // The clamp and input-conditioning types follow one pattern: build
                            // from the shared fields, then apply default_value and
                            // hide_from_invalid_list.
                            case "bool:clamp_override_enable":
                                ClampOverrideEnableCalibrationOptionFromAIC boolean2 = new ClampOverrideEnableCalibrationOptionFromAIC(cal, (string)o["name"], dependentOptions, (string)o["channel_name"], ParseText(o, "comments"));
                                if (o["default_value"] != null)
                                {
                                    boolean2.DefaultValue = (bool)o["default_value"];
                                }
                                if (o["hide_from_invalid_list"] != null)
                                {
                                    boolean2.HideFromInvalidList = (bool)o["hide_from_invalid_list"];
                                }

                                cal.AddOption(boolean2);
                                break;
                            case "float:clamp_override":
                                ClampOverrideCalibrationOptionFromAIC single3 = ClampOverrideCalibrationOptionFromAIC.Create(cal,
                                    (string)o["name"], dependentOptions,
                                    (string)o["channel_name"],
                                    (float)o["data_min"], (float)o["data_max"], o.Value<string>("source_units"), o.Value<string>("display_units"), o.Value<bool>("units_locked"), (float)o["data_resolution"],
                                    ParseText(o, "comments"));
                                if (o["default_value"] != null)
                                {
                                    single3.DefaultValue = (float)o["default_value"];
                                }
                                if (o["hide_from_invalid_list"] != null)
                                {
                                    single3.HideFromInvalidList = (bool)o["hide_from_invalid_list"];
                                }

                                cal.AddOption(single3);
                                break;
                            case "bool:clamp_output_enable":
                                ClampOutputEnableCalibrationOptionFromAIC bool4 = new ClampOutputEnableCalibrationOptionFromAIC(cal, (string)o["name"], dependentOptions,
                                    (string)o["channel_name"], ParseText(o, "comments"));
                                if (o["default_value"] != null)
                                {
                                    bool4.DefaultValue = (bool)o["default_value"];
                                }
                                if (o["hide_from_invalid_list"] != null)
                                {
                                    bool4.HideFromInvalidList = (bool)o["hide_from_invalid_list"];
                                }

                                cal.AddOption(bool4);
                                break;
                            // allow_reverse_range is optional and defaults to false through
                            // Value<bool>.
                            case "range:clamp_output":
                                ClampOutputCalibrationOptionFromAIC cli = ClampOutputCalibrationOptionFromAIC.Create(cal,
                                    (string)o["name"], dependentOptions,
                                    (string)o["channel_name"],
                                    (float)o["data_min"], (float)o["data_max"], o.Value<string>("source_units"), o.Value<string>("display_units"), o.Value<bool>("units_locked"), (float)o["data_resolution"],
                                    ParseText(o, "comments"),
                                    o.Value<bool>("allow_reverse_range"));
                                if (o["default_value"] != null)
                                {
                                    cli.DefaultValueString = (string)o["default_value"];
                                }
                                if (o["hide_from_invalid_list"] != null)
                                {
                                    cli.HideFromInvalidList = (bool)o["hide_from_invalid_list"];
                                }

                                cal.AddOption(cli);
                                break;
                            case "range:input_conditioning":
                                InputCalibrationOptionFromAIC range2 = InputCalibrationOptionFromAIC.Create(cal,
                                    (string)o["name"], dependentOptions,
                                    (string)o["channel_name"],
                                    (float)o["data_min"], (float)o["data_max"], o.Value<string>("source_units"), o.Value<string>("display_units"), o.Value<bool>("units_locked"), (float)o["data_resolution"],
                                    ParseText(o, "comments"));
                                if (o["default_value"] != null)
                                {
                                    range2.DefaultValueString = (string)o["default_value"];
                                }
                                if (o["hide_from_invalid_list"] != null)
                                {
                                    range2.HideFromInvalidList = (bool)o["hide_from_invalid_list"];
                                }

                                cal.AddOption(range2);
                                break;
                            case "range:clamp_output_input_conditioning":
                                // This combined type refuses default_value before anything is
                                // built, as the 2D table does.
                                if (o["default_value"] != null)
                                {
                                    validationResult.AppendLine(string.Format("The initial value for option '{0}' is not supported. Please remove from line", (string)o["name"])); 
                                    return;
                                }
                                ClampOutputAndInputCalibrationOptionFromAIC range3 = ClampOutputAndInputCalibrationOptionFromAIC.Create(cal,
                                    (string)o["name"], dependentOptions,
                                    (string)o["channel_name"],
                                    (float)o["data_min"], (float)o["data_max"], o.Value<string>("source_units"), o.Value<string>("display_units"), o.Value<bool>("units_locked"), (float)o["data_resolution"],
                                    ParseText(o, "comments"));
                                if (o["default_value"] != null)
                                {
                                    range3.DefaultValueString = (string)o["default_value"];
                                }
                                if (o["hide_from_invalid_list"] != null)
                                {
                                    range3.HideFromInvalidList = (bool)o["hide_from_invalid_list"];
                                }

                                cal.AddOption(range3);
                                break;
                            // Every string-selection type first gathers references, the input
                            // names the option can choose from, out of a channel's input mapping
                            // in inputsDict. The type string then decides which class is built
                            // from them.
                            case "string:2d_table_y_axis":
                            case "string:2d_table_x_axis":
                            case "string:1d_table_axis":
                            case "string:1d_table_setup":
                            case "string:2d_table_setup":
                            case "non_table_sensor_setup":
                            case "string:noop":
                                // A value of -1 marks a bound that was not given; it is replaced
                                // below once the mapping is known.
                                int startInputNumber = -1;
                                int endInputNumber = -1;
                                string dataSourceChannelName;
                                // An empty filter keeps every input in range.
                                string[] filter = new String[] { };
                                StringSelectionCalibrationOptionFromNoOp select;

                                // With data_source_from_channel_inputs, the mapping name comes
                                // from its "name", while the bounds and the filter are optional.
                                // The filter must be a list of strings.
                                if (o["data_source_from_channel_inputs"] != null)
                                {
                                    dataSourceChannelName = (string)o["data_source_from_channel_inputs"]["name"];

                                    if (o["data_source_from_channel_inputs"]["start_number"] != null)
                                    {
                                        startInputNumber = (int)o["data_source_from_channel_inputs"]["start_number"];
                                    }
                                    if (o["data_source_from_channel_inputs"]["end_number"] != null)
                                    {
                                        endInputNumber = (int)o["data_source_from_channel_inputs"]["end_number"];
                                    }
                                    if (o["data_source_from_channel_inputs"]["filter"] != null)
                                    {
                                        List<string> tempFilters = new List<string>();
                                        foreach (JToken f in o["data_source_from_channel_inputs"]["filter"])
                                        {
                                            string fName = (string)f;
                                            tempFilters.Add(fName);
                                        }
                                        filter = tempFilters.ToArray();
                                    }
                                }
                                else // For now no other case has start number and end number and filter so I do the conversion here ...
                                {
                                    // Without that object, the channel itself names the mapping
                                    // and the bounds cover every byte value from 0 to 255, with no
                                    // filter.
                                    dataSourceChannelName = (string)o["channel_name"];
                                    startInputNumber = 0;
                                    endInputNumber = byte.MaxValue;
                                }

                                BiDictionaryOneToOne<byte, string> mapping;
                                // The mapping is looked up by exact key, and an unknown name
                                // reports and skips the entry. A null name, from a missing "name"
                                // or channel_name, makes TryGetValue throw.
                                if (!inputsDict.TryGetValue(dataSourceChannelName, out mapping))
                                {
                                    validationResult.AppendLine(string.Format("Cannot get the channel inputs mapping with name '{0}' for option: '{1}'", dataSourceChannelName, (string)o["name"]));
                                    return;
                                }

                                // A start of -1 is treated as 0, so it includes every key. Values
                                // below -1 are refused.
                                if (startInputNumber == -1)
                                {
                                    startInputNumber = 0; // It has no meaning to start at the first index of channel inputs because it can be anything including 0
                                }
                                else if (startInputNumber < -1)
                                {
                                    validationResult.AppendLine(string.Format("Input start index cannot be smaller than -1 for option: '{0}'", (string)o["name"]));
                                    return;
                                }

                                // An end of -1 becomes the largest key in the mapping, so the
                                // range reaches its last input.
                                if (endInputNumber == -1)
                                {
                                    endInputNumber = mapping.FirstValues.Max();
                                }
                                else if (endInputNumber < -1)
                                {
                                    validationResult.AppendLine(string.Format("Input end index cannot be smaller than -1 for option: '{0}'", (string)o["name"]));
                                    return;
                                }

                                // After these substitutions the bounds must not be reversed. For
                                // example, start 5 with end 2 is refused, while start 5 with end 5
                                // keeps just key 5.
                                if (endInputNumber < startInputNumber)
                                {
                                    validationResult.AppendLine(string.Format("Input end index cannot be smaller than input start index  for option: '{0}'", (string)o["name"]));
                                    return;
                                }

                                // Keeps the names of the keys within the inclusive bounds, in the
                                // order FirstValues yields them. For example, keys 3, 5 and 9
                                // named A, B and C, with start 4 and end -1, give end 9 and
                                // references [B, C].
                                List<string> references = mapping.FirstValues.Where(i => i >= startInputNumber && i <= endInputNumber).Select(i => mapping.GetByFirst(i)).ToList();
                                // A non-empty filter then keeps only the names listed in it, so
                                // filter [C, X] turns [B, C] into [C]. Names in the filter that
                                // are not in range are not added here.
                                if (filter.Count() > 0)
                                {
                                    references = references.Where(s => filter.Contains(s)).ToList();
                                }

                                // default_value is refused for every string-selection type. The
                                // check comes after the mapping and range checks, so an entry
                                // failing both reports only the earlier problem.
                                if (o["default_value"] != null)
                                {
                                    validationResult.AppendLine(string.Format("The initial value for option '{0}' is not supported. Please remove from line", (string)o["name"])); 
                                    return;
                                }
                                IEnumerable<string> usedELItemNames;
                                // A channel_name array with elements gives its strings. Otherwise
                                // the value is read as a single string and wrapped in a
                                // one-element array.
                                if (o["channel_name"].HasValues)
                                {
                                    usedELItemNames = o["channel_name"].Values<string>();
                                }
                                else
                                {
                                    usedELItemNames = new string[] { (string)o["channel_name"] };
                                }

                                // Three types get their own class and return straight away. The
                                // axis types fall through to the shared
                                // AxisSelectionCalibrationOptionFrom1D2DTable at the end of the
                                // case.
                                if (string.Equals((string)o["type"], "string:noop"))
                                {
                                    // wizard_definitions is read through ParseText as well, so it
                                    // may be a '#key' resolved from the locale table.
                                    select = new StringSelectionCalibrationOptionFromNoOp(cal, (string)o["name"],
                                        dependentOptions,
                                        usedELItemNames,
                                        dataSourceChannelName,
                                        references,
                                        ParseText(o, "wizard_definitions"),
                                        ParseText(o, "comments")
                                        );
                                    // hide_from_invalid_list defaults to false when it is absent.
                                    select.HideFromInvalidList = o["hide_from_invalid_list"] != null ? (bool)o["hide_from_invalid_list"] : false;

                                    cal.AddOption(select);
                                    return;
                                }
                                else if (string.Equals((string)o["type"], "non_table_sensor_setup"))
                                {
                                    // Takes the same selection data plus the text fields
                                    // wizard_type_in_db, 1d_table_value_name and
                                    // breakpoints_of_1d_table_name. Any of these that is missing
                                    // arrives as an empty string from ParseText.
                                    StringSelectionCalibrationOptionFromNonTableSensorSetup nonTableSensorSetup = new StringSelectionCalibrationOptionFromNonTableSensorSetup(cal, (string)o["name"],
                                        dependentOptions,
                                        usedELItemNames,
                                        dataSourceChannelName,
                                        references,
                                        ParseText(o, "wizard_definitions"),
                                        ParseText(o, "wizard_type_in_db"),
                                        ParseText(o, "1d_table_value_name"),
                                        ParseText(o, "breakpoints_of_1d_table_name"),
                                        ParseText(o, "comments"));
                                    nonTableSensorSetup.HideFromInvalidList = o["hide_from_invalid_list"] != null ? (bool)o["hide_from_invalid_list"] : false;

                                    cal.AddOption(nonTableSensorSetup);
                                    return;
                                }
                                else if (string.Equals((string)o["type"], "string:1d_table_setup"))
                                {
                                    AxisSelection axis1d;
                                    // GetAxisSelection maps "string:1d_table_setup" to Axis_1D, so
                                    // this check fails only if that mapping is removed.
                                    if (!GetAxisSelection((string)o["type"], out axis1d))
                                    {
                                        validationResult.AppendLine(string.Format("Cannot determine the matching axis selection for option '{0}', typo in the 'type'?", (string)o["name"]));
                                        return;
                                    }

                                    TableSetupCalibrationOptionFrom1DTable table1d = new TableSetupCalibrationOptionFrom1DTable(cal, (string)o["name"],
                                        dependentOptions,
                                        usedELItemNames,
                                        dataSourceChannelName,
                                        references,
                                        axis1d,
                                        ParseText(o, "wizard_definitions"),
                                        ParseText(o, "wizard_type_in_db"),
                                        ParseText(o, "1d_table_value_name"),
                                        ParseText(o, "breakpoints_of_1d_table_name"),
                                        ParseText(o, "comments"));
                                    table1d.HideFromInvalidList = o["hide_from_invalid_list"] != null ? (bool)o["hide_from_invalid_list"] : false;

                                    cal.AddOption(table1d);
                                    return;
                                }
                                else if (string.Equals((string)o["type"], "string:2d_table_setup"))
                                {
                                    // The 2D setup list is rebuilt. "Tacho" is appended when the
                                    // filter names it, the names are sorted, and then " " and
                                    // "General Purpose" are put in front, so those two always come
                                    // first. For example, [Pin2, Pin1] with Tacho in the filter
                                    // becomes [" ", "General Purpose", Pin1, Pin2, Tacho].
                                    if (filter.Contains("Tacho"))
                                    {
                                        references.Add("Tacho");
                                    }
                                    references.Sort();

                                    List<string> options = new List<string> { " ", "General Purpose" };
                                    options.AddRange(references);
                                    references = options;

                                    List<string> activeOnStrings = new List<string>();
                                    // active_on must be present, or the loop throws. Its strings
                                    // are copied and sorted before being passed on as an array.
                                    foreach (JToken item in o["active_on"])
                                    {
                                        string activeOnString = (string)item;
                                        activeOnStrings.Add(activeOnString);
                                    }
                                    activeOnStrings.Sort();

                                    AxisSelection axis2d;
                                    if (!GetAxisSelection((string)o["type"], out axis2d))
                                    {
                                        validationResult.AppendLine(string.Format("Cannot determine the matching axis selection for option '{0}', typo in the 'type'?", (string)o["name"]));
                                        return;
                                    }

                                    // ref_options must be an object holding the names of the
                                    // related table options. If it is absent, ParseText receives
                                    // null and GetText throws ArgumentNullException. pin_name, by
                                    // contrast, is read from the entry itself.
                                    TableSetupCalibrationOptionFrom2DTable table2d = new TableSetupCalibrationOptionFrom2DTable(cal, (string)o["name"],
                                        dependentOptions,
                                        usedELItemNames,
                                        dataSourceChannelName,
                                        references,
                                        axis2d,
                                        ParseText(o, "pin_name"),
                                        ParseText(o, "wizard_definitions"),
                                        ParseText(o, "wizard_type_in_db"),
                                        ParseText(o["ref_options"], "2d_table_value"),
                                        ParseText(o["ref_options"], "2d_table_x_axis"),
                                        ParseText(o["ref_options"], "2d_table_x_axis_breakpoints"),
                                        ParseText(o["ref_options"], "2d_table_y_axis"),
                                        ParseText(o["ref_options"], "2d_table_y_axis_breakpoints"),
                                        ParseText(o["ref_options"], "frequency_control_table_value"),
                                        ParseText(o["ref_options"], "frequency_control_table_x_axis"),
                                        ParseText(o["ref_options"], "frequency_control_table_x_axis_breakpoints"),
                                        ParseText(o["ref_options"], "frequency_control_option"),
                                        activeOnStrings.ToArray(),
                                        ParseText(o, "comments"));
                                    table2d.HideFromInvalidList = o["hide_from_invalid_list"] != null ? (bool)o["hide_from_invalid_list"] : false;

                                    cal.AddOption(table2d);
                                    return;
                                }

                                // Only the three axis types reach this point, and GetAxisSelection
                                // maps each of them to the 2D y, 2D x or 1D axis.
                                AxisSelection axis;
                                if (!GetAxisSelection((string)o["type"], out axis))
                                {
                                    validationResult.AppendLine(string.Format("Cannot determine the matching axis selection for option '{0}', typo in the 'type'?", (string)o["name"]));
                                    return;
                                }

                                AxisSelectionCalibrationOptionFrom1D2DTable axisop = new AxisSelectionCalibrationOptionFrom1D2DTable(cal, (string)o["name"],
                                    dependentOptions,
                                    usedELItemNames,
                                    dataSourceChannelName,
                                    references,
                                    axis,
                                    ParseText(o, "comments")
                                    );
                                axisop.HideFromInvalidList = o["hide_from_invalid_list"] != null ? (bool)o["hide_from_invalid_list"] : false;

                                cal.AddOption(axisop);
                                break;
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Returns the value of key on objectToken, localized when it contains '#'. An empty key, a
        /// missing key or an empty value gives an empty string, and a value without '#' is returned
        /// as it stands. The string cast happens outside the try, so a value that cannot convert,
        /// such as an object or an array, throws to the caller.
        /// </summary>
        private static string GetText(JToken objectToken, string key, string systemLocale)
        {
            if (objectToken == null)
                throw new ArgumentNullException("objectToken is null");

            if (string.IsNullOrEmpty(key))
                return string.Empty;

            if (objectToken[key] == null)
                return string.Empty;

            string resultText = (string)objectToken[key];

            if (string.IsNullOrEmpty(resultText))
                return string.Empty;

            // The pattern matches at the first '#' anywhere in the text and captures the rest of
            // that line as the lookup key. For example, "#idle_help" gives the key idle_help and
            // "Mode #2" gives the key 2.
            string pattern = @"#(.*)";

            if (!Regex.IsMatch(resultText, pattern, RegexOptions.CultureInvariant))
                return resultText;

            // Walks up from objectToken to the nearest enclosing object that has a "locale"
            // property. If there is none, the loop stops at the root and the lookup below ends in
            // an error string.
            JToken locale = objectToken;
            while (locale.Type != JTokenType.Object || locale["locale"] == null)
            {
                if (locale.Parent == null)
                    break;
                locale = locale.Parent;
            }

            // Group 1 holds everything after the first '#'.
            string localeKey = Regex.Match(resultText, pattern, RegexOptions.CultureInvariant).Groups[1].Value;

            // An empty locale or "iv" is looked up as "en", so the error messages below then name
            // "en" rather than the original value.
            if (string.IsNullOrEmpty(systemLocale) || systemLocale.Equals("iv"))
            {
                systemLocale = "en";
            }

            try
            {
                // The chosen language is tried first. The fallback to "en" applies only to a whole
                // missing language table, not to single keys: a key missing from the chosen
                // language returns an error string even when "en" has it.
                JToken selectedLocaleToken = locale["locale"][systemLocale];
                if (selectedLocaleToken == null)
                {
                    // Fallback
                    selectedLocaleToken = locale["locale"]["en"];
                }

                if (selectedLocaleToken == null)
                {
                    // Lookup failures are returned as text rather than thrown, so callers always
                    // get a string back.
                    return string.Format("Error: cannot find locale for '{0}' in '{1}'", localeKey, systemLocale);
                }

                JToken strToken = selectedLocaleToken[localeKey];

                if (strToken == null)
                {
                    return string.Format("Error: cannot find locale for '{0}' in '{1}'", localeKey, systemLocale);
                }

                return (string)strToken;

            }
            catch (Exception)
            {
                // Any exception while indexing, such as a missing "locale" object or an array
                // where an object is expected, turns into the same error text.
                return string.Format("Error: cannot find locale for '{0}' in '{1}'", localeKey, systemLocale);
            }
        }

        /// <summary>
        /// Maps a string-selection type to the table axis it edits. 2D setup shares the y axis with
        /// "string:2d_table_y_axis", and 1D setup shares Axis_1D with "string:1d_table_axis". Other
        /// strings return false, with axis set to Axis_1D only because an out parameter must be
        /// assigned; every caller returns on false.
        /// </summary>
        private static bool GetAxisSelection(string optionType, out AxisSelection axis)
        {
            switch (optionType) 
            {
                case "string:2d_table_y_axis":
                case "string:2d_table_setup":
                    axis = AxisSelection.Axis_2D_y;
                    return true;
                case "string:2d_table_x_axis":
                    axis = AxisSelection.Axis_2D_x;
                    return true;
                case "string:1d_table_setup":
                case "string:1d_table_axis":
                    axis = AxisSelection.Axis_1D;
                    return true;
            }

            axis = AxisSelection.Axis_1D;
            return false;
        }

        /// <summary>
        /// Maps each table-related float type to its UsageOf1DTable. Any other string returns
        /// false, with usage set to TableValue only because an out parameter must be assigned; the
        /// caller reports and skips the entry on false.
        /// </summary>
        private static bool GetUsageOf1DTable(string optionType, out UsageOf1DTable usage)
        {
            switch (optionType)
            {
                case "float:1d_table":
                    usage = UsageOf1DTable.TableValue;
                    return true;
                case "float:breakpoints_of_1d_table":
                    usage = UsageOf1DTable.TableBreakpoints;
                    return true;
                case "float:breakpoints_x_of_2d_table":
                    usage = UsageOf1DTable.TableBreakpointsX;
                    return true;
                case "float:breakpoints_y_of_2d_table":
                    usage = UsageOf1DTable.TableBreakpointsY;
                    return true;
            }

            usage = UsageOf1DTable.TableValue;
            return false;
        }
    }
}
