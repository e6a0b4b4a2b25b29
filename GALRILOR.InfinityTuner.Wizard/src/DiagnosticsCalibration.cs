/*
 * Holds the calibration options and the coil, injector and lowside outputs read from the model's
 * wizard definitions, and works on them as one set. AddOptionsAndOutputs parses every definition
 * in parallel, passing itself as the option container to the parser and filling the output
 * dictionary directly, then rebuilds the set of channel names the options use. After that,
 * UpdateChannelAndOptionsAvailability can switch off options whose channels are missing,
 * ReadValueFromELModel loads option values from the model, and ApplyUnit sets display units by
 * physical quantity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Collections;
using GALRILOR.Database;
using GALRILOR.Metric;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class DiagnosticsCalibration : IOptionsContainer
    {
        /// <summary>
        /// Keyed by option name; AddOption locks it while adding and throws on a repeated name.
        /// </summary>
        private readonly Dictionary<string, ICalibrationOptionBase> _optionsDict = new Dictionary<string, ICalibrationOptionBase>();
        /// <summary>
        /// Keys are the event type plus its number, such as Coil1, Injector2 or Lowside0; filled
        /// under a lock by the parallel loop in AddOptionsAndOutputs.
        /// </summary>
        private readonly Dictionary<string, OutputOption> _outputDict = new Dictionary<string, OutputOption>();
        /// <summary>
        /// Rebuilt by each successful AddOptionsAndOutputs and handed out as-is by
        /// UsedChannelNames, so callers holding it see later changes.
        /// </summary>
        private HashSet<string> _usedChannelNames = new HashSet<string>();

        public DiagnosticsCalibration(ModelInfo modelInfo)
        {
            ModelInfo = modelInfo;
        }

        public string OutputDiagnosticsEventName { get; private set; }
        public HashSet<String> UsedChannelNames { get { return _usedChannelNames; } }

        public ModelInfo ModelInfo { get; private set; }

        #region Option container
        /// <summary>
        /// Always returns false; no predefined option is added here.
        /// </summary>
        public bool AddPredefinedOption(string name)
        {
            return false;
        }

        /// <summary>
        /// Always reports false; GetOption is the lookup that returns null for a name that is not
        /// held.
        /// </summary>
        public bool ContainsOption(string name)
        {
            return false;
        }

        public ICalibrationOptionBase GetOption(string name)
        {
            ICalibrationOptionBase option;
            if (_optionsDict.TryGetValue(name, out option))
                return option;

            return null;
        }

        /// <summary>
        /// Unlike GetOption, throws KeyNotFoundException for an unknown name and
        /// InvalidCastException when the option is not of the requested generic type.
        /// </summary>
        public ICalibrationOptionBase<T> GetOption<T>(string name)
        {
            return (ICalibrationOptionBase<T>) _optionsDict[name];
        }

        public T GetOptionAs<T>(string name) where T: ICalibrationOptionBase
        {
            return (T) _optionsDict[name];
        }

        public IEnumerable<ICalibrationOptionBase> AllOptions
        {
            get { return _optionsDict.Values; }
        }

        /// <summary>
        /// A null action does nothing and a null filter selects every option. The query is lazy
        /// over the live dictionary values, so an action that adds options would break the
        /// enumeration.
        /// </summary>
        public void DoForOptions(Action<ICalibrationOptionBase> action, Func<ICalibrationOptionBase, Boolean> optionFilter = null)
        {
            if (action == null)
                return;

            if (optionFilter == null)
                optionFilter = o => true;

            var bfs = from o in AllOptions
                      where optionFilter(o)
                      select o;

            foreach (var option in bfs)
                action.Invoke(option);
        }

        /// <summary>
        /// The lock lets callers on several threads add options; Dictionary.Add throws
        /// ArgumentException if the name is already present.
        /// </summary>
        public void AddOption(ICalibrationOptionBase option)
        {
            lock (_optionsDict)
            {
                _optionsDict.Add(option.Name, option);
            }
        }
        
        #endregion

        /// <summary>
        /// Always returns null.
        /// </summary>
        public MatchedWizard GetMatchedWizard(InfinityTunerWizardTypes wizardTypeInDB)
        {
            return null;
        }
        
        public IEnumerable<OutputOption> AllOutputs
        {
            get { return _outputDict.Values; }
        }

        /// <summary>
        /// Returns false with every parser error joined into failureReason; options and outputs
        /// added before the failure stay in place. On success the used channel set is rebuilt from
        /// all options plus the output diagnostics event name.
        /// </summary>
        public bool AddOptionsAndOutputs(out string failureReason)
        {
            failureReason = string.Empty;
            var errorBuilder = new StringBuilder();
            Parallel.ForEach(ModelInfo.WizardDefs, wizardDef =>
            {
                // Each definition gets its own builder so the parser writes without locking; only
                // the merge into the shared errorBuilder is locked.
                var localError = new StringBuilder();
                WizardDefinitionParser.ParseOptions(wizardDef, ModelInfo.ChannelInputsDict, this, localError);
                if (localError.Length > 0)
                {
                    lock (errorBuilder)
                    {
                        errorBuilder.AppendLine(string.Format("Error in Wizard: \n{0}", localError.ToString()));
                    }
                }

                var wizardDefinition = wizardDef;
                var outputsToken = wizardDefinition["outputs"];
                if (outputsToken != null)
                {
                    OutputDiagnosticsEventName = outputsToken["Output Diagnostics Event"].ToString();

                    // Coils and injectors are numbered from 1 and lowsides from 0; the number is
                    // both part of the key and passed to OutputOption, which turns it into a
                    // zero-based index.
                    int coilIndex = 1;
                    foreach (var token in outputsToken["coils"])
                    {
                        // The text of each entry's first child token becomes the pin name.
                        var pin = token.First.ToString();
                        lock (_outputDict)
                        {
                            // Keys must be unique across all processed definitions, since Add
                            // throws on a repeat and each definition's numbering starts again.
                            _outputDict.Add("Coil"+coilIndex.ToString(), new OutputOption("Coil", coilIndex++, pin));
                        }
                    }

                    int injIndex = 1;
                    foreach (var token in outputsToken["injectors"])
                    {
                        var pin = token.First.ToString();
                        lock (_outputDict)
                        {
                            _outputDict.Add("Injector" + injIndex.ToString(), new OutputOption("Injector", injIndex++, pin));
                        }
                    }

                    int lowsideIndex = 0;
                    foreach (var token in outputsToken["lowsides"])
                    {
                        var pin = token.First.ToString();
                        lock (_outputDict)
                        {
                            _outputDict.Add("Lowside" + lowsideIndex.ToString(), new OutputOption("Lowside", lowsideIndex++, pin));
                        }
                    }
                }
            });

            if (errorBuilder.Length > 0)
            {
                failureReason = "Reading Wizard Definition Failed.\n\n" + errorBuilder.ToString();
                return false;
            }

            _usedChannelNames.Clear();
            // Runs after the parallel loop has finished, so every parsed option is present when
            // the names are collected.
            DoForOptions(o =>
            {
                foreach (var name in o.UsedELItemNames)
                    _usedChannelNames.Add(name);
            });
            _usedChannelNames.Add(OutputDiagnosticsEventName);
            return true;
        }

        /// <summary>
        /// Only ever clears Available; a later call with fewer missing names does not set an option
        /// back to available.
        /// </summary>
        public void UpdateChannelAndOptionsAvailability(HashSet<string> notFoundChannelNames)
        {
            DoForOptions(o =>
            {
                foreach (var name in o.UsedELItemNames)
                {
                    if (notFoundChannelNames.Contains(name))
                        o.Available = false;
                }
            });
        }
        
        /// <summary>
        /// The filter limits which options are read, but the reading flag is set and cleared on
        /// every option.
        /// </summary>
        public void ReadValueFromELModel(Func<ICalibrationOptionBase, bool> optionFilter = null)
        {
            try
            {
                DoForOptions(o =>
                {
                    o.IsReadingFromModel = true;
                });

                DoForOptions(o =>
                {
                    o.ReadFromModel();
                },optionFilter);
                
                // Read again outside the filter, so Number of Coils is refreshed even when the
                // filter excludes it, and read twice when the filter includes it.
                var numCoilsOption = GetOption("Number of Coils");
                if (numCoilsOption != null) numCoilsOption.ReadFromModel();
            }
            finally
            {
                // Kept in finally so the flag is cleared even when a read throws.
                DoForOptions(o =>
                {
                    o.IsReadingFromModel = false;
                });
            }
        }

        /// <summary>
        /// Units are applied in order, so when two IDs measure the same quantity the later one ends
        /// up as the display unit.
        /// </summary>
        public void ApplyUnits(IEnumerable<ushort> unitIDs)
        {
            foreach(var unitID in unitIDs)
                ApplyUnit(unitID);
        }

        /// <summary>
        /// Every option whose source unit measures the same quantity as unitID takes it as display
        /// unit; options of other quantities are left untouched.
        /// </summary>
        public void ApplyUnit(ushort unitID)
        {
            var optionsForUnit =
                from o in AllOptions
                where MetricSystem.IsSameQuantity(o.SourceUnitID, unitID)
                select o;

            foreach (var option in optionsForUnit)
                option.DisplayUnitID = unitID;
        }
    }
}
