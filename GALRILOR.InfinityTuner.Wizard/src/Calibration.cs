/*
 * Holds every calibration option of a model, keyed by name, and one matched wizard per wizard
 * type, and coordinates them. AddOptions must run first: it builds the options from the model's
 * wizard definitions, adds per-injector, per-cylinder and drive-by-wire options, and then wires
 * dependency and change events. ReadValueFromELModel then loads values in a fixed order and
 * rematches the wizards against them. Each option's NeedSaveToModel and
 * SaveToModelWithRestartPending flags are rolled up into the same-named properties here through
 * PropertyChanged handlers. TrySaveAndRestartECU saves the options that wait for a restart, but
 * only once engine speed reads zero.
 */
using GALRILOR.Database;
using GALRILOR.Metric;

using Newtonsoft.Json.Linq;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
namespace GALRILOR.InfinityTuner.Wizard
{
    public class Calibration : PropertyChangedBase, IOptionsContainer
    {
        /// <summary>
        /// Options keyed by Name. AddOption uses Dictionary.Add, so a second option with an
        /// existing name throws ArgumentException.
        /// </summary>
        private readonly Dictionary<string, ICalibrationOptionBase> _optionsDict =
            new Dictionary<string, ICalibrationOptionBase>();

        /// <summary>
        /// Filled by the constructor with one entry per wizard type except NOT_MATCHED.
        /// </summary>
        private readonly Dictionary<InfinityTunerWizardTypes, MatchedWizard> _matchedWizardsDict =
            new Dictionary<InfinityTunerWizardTypes, MatchedWizard>();

        private bool _needSaveToModel;

        private bool _saveToModelWithRestartPending;

        /// <summary>
        /// Union of UsedELItemNames over all options. It is rebuilt at the end of AddOptions, and
        /// UpdateChannelAndOptionsAvailability checks channels against it.
        /// </summary>
        private HashSet<string> _usedChannelNames = new HashSet<string>();

        public Calibration(ModelInfo modelInfo)
        {
            ModelInfo = modelInfo;

            // Both flags start false. ReadValueFromELModel sets Enabled to true only after its
            // validation has run.
            ValidationOnSecondaryInjectorsEnabled = false;
            ValidationOnSecondaryInjectorsRegistered = false;

            DBWFeature = new DBWWizardChannels();

            InfinityTunerWizardTypes wizardTypeInDB;
            // Creates a MatchedWizard for each wizard type name except NOT_MATCHED.
            // GetMatchedWizard therefore throws KeyNotFoundException when asked for NOT_MATCHED.
            foreach (string wizardType in Enum.GetNames(typeof(InfinityTunerWizardTypes)))
            {
                if (string.Equals(wizardType,
                        InfinityTunerWizardTypes.NOT_MATCHED.ToString()))
                {
                    continue;
                }

                wizardTypeInDB =
                    (InfinityTunerWizardTypes)Enum.Parse(typeof(InfinityTunerWizardTypes), wizardType);

                _matchedWizardsDict.Add(wizardTypeInDB, new MatchedWizard(wizardTypeInDB, this));
            }
        }

        public bool NeedSaveToModel
        {
            get { return _needSaveToModel; }
            // The setter is private and is driven by UpdateNeedSaveToModel. The change event is
            // raised only when the value actually flips.
            private set
            {
                if (_needSaveToModel == value)
                {
                    return;
                }

                _needSaveToModel = value;

                InvokePropertyChanged("NeedSaveToModel");
            }
        }

        public bool SaveToModelWithRestartPending
        {
            get { return _saveToModelWithRestartPending; }
            // Raised only on a real change. It is recomputed from the options whenever one of them
            // reports a change, and TrySaveAndRestartECU clears it after a successful restart.
            set
            {
                if (_saveToModelWithRestartPending == value)
                {
                    return;
                }

                _saveToModelWithRestartPending = value;
                InvokePropertyChanged("SaveToModelWithRestartPending");
            }
        }

        public ModelInfo ModelInfo
        {
            get;
            private set;
        }

        public string Notes
        {
            get;
            set;
        }

        public DBWWizardChannels DBWFeature
        {
            get;
            private set;
        }

        public HashSet<string> UsedChannelNames
        {
            get { return _usedChannelNames; }
        }

        /// <summary>
        /// Null until UpdateChannelAndOptionsAvailability has run.
        /// </summary>
        public string[] NotFoundChannelNames
        {
            get;
            private set;
        }

        public string[] AvailableChannelNames
        {
            get;
            private set;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a type with no entry, such as NOT_MATCHED.
        /// </summary>
        public MatchedWizard GetMatchedWizard(InfinityTunerWizardTypes wizardTypeInDB)
        {
            return _matchedWizardsDict[wizardTypeInDB];
        }

        public void ForEachMatchedWizardDo(Action<MatchedWizard> action)
        {
            if (action == null)
            {
                return;
            }

            foreach (MatchedWizard wizard in _matchedWizardsDict.Values)
            {
                action(wizard);
            }
        }

        /// <summary>
        /// Handler target for an option's Value changes. It rematches every wizard type listed in
        /// the option's WizardTypes, and does nothing when the sender is not an option.
        /// </summary>
        private void ReMatchRelatedWizard(ICalibrationOptionBase option)
        {
            if (option == null)
            {
                return;
            }

            foreach (InfinityTunerWizardTypes wizardTypeInDB in option.WizardTypes)
            {
                GetMatchedWizard(wizardTypeInDB).ReMatch();
            }
        }

        private static IEnumerable<InfinityTunerWizardTypes> MapToWizardTypeInDB(string wizardType)
        {
            switch (wizardType)
            {
                case "Air Temperature":
                    return new InfinityTunerWizardTypes[] { InfinityTunerWizardTypes.AirTemperature };
                case "Cam/Crank":
                    return new InfinityTunerWizardTypes[] { InfinityTunerWizardTypes.CamCrankTiming };
                case "Injector Flow":
                    return new InfinityTunerWizardTypes[]
                    {
                        InfinityTunerWizardTypes.InjectorFuelFlow,
                        InfinityTunerWizardTypes.InjectorDeadTimeOffVoltage
                    };
                case "Coolant Temperature":
                    return new InfinityTunerWizardTypes[] { InfinityTunerWizardTypes.CoolantTemperature };
                case "Mass Airflow":
                    return new InfinityTunerWizardTypes[]
                    {
                        InfinityTunerWizardTypes.MassAirflow,
                        InfinityTunerWizardTypes.MassAirflowNoFilter
                    };
                case "Manifold Pressure":
                    return new InfinityTunerWizardTypes[] { InfinityTunerWizardTypes.ManifoldPressure };
                case "Fuel Pressure":
                    return new InfinityTunerWizardTypes[] { InfinityTunerWizardTypes.FuelPressure };
                case "Oil Pressure":
                    return new InfinityTunerWizardTypes[] { InfinityTunerWizardTypes.OilPressure };
                case "Exhaust Pressure":
                    return new InfinityTunerWizardTypes[] { InfinityTunerWizardTypes.ExhausePressure };
                case "Barometeric Pressure":
                    return new InfinityTunerWizardTypes[] { InfinityTunerWizardTypes.Barometric };
                case "Injector Setup":
                    return new InfinityTunerWizardTypes[]
                    {
                        InfinityTunerWizardTypes.InjectorSetupPrepulseBeforeStart,
                        InfinityTunerWizardTypes.InjectorSetupVerifyPhasing
                    };
                case "Basic":
                    return new InfinityTunerWizardTypes[] { InfinityTunerWizardTypes.Basic };
                default:
                    return new InfinityTunerWizardTypes[] { InfinityTunerWizardTypes.NOT_MATCHED };
            }
        }

        /// <summary>
        /// Returns false for a null or empty name instead of letting the dictionary throw.
        /// </summary>
        public bool ContainsOption(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            return _optionsDict.ContainsKey(name);
        }

        /// <summary>
        /// Returns null when the name is absent. A null name throws ArgumentNullException from the
        /// dictionary.
        /// </summary>
        public ICalibrationOptionBase GetOption(string name)
        {
            ICalibrationOptionBase option;
            if (_optionsDict.TryGetValue(name, out option))
            {
                return option;
            }

            return null;
        }

        /// <summary>
        /// Returns null when the name is absent. An option that exists but has another value type
        /// throws InvalidCastException.
        /// </summary>
        public ICalibrationOptionBase<T> GetOption<T>(string name)
        {
            ICalibrationOptionBase option;
            if (_optionsDict.TryGetValue(name, out option))
            {
                return (ICalibrationOptionBase<T>)option;
            }

            return null;
        }

        /// <summary>
        /// Unlike GetOption, this throws KeyNotFoundException when the name is missing and
        /// InvalidCastException on a type mismatch. Call it only for options known to exist, as
        /// AddOptions does after its ContainsOption check.
        /// </summary>
        public T GetOptionAs<T>(string name) where T : ICalibrationOptionBase
        {
            return (T)(_optionsDict[name]);
        }

        public IEnumerable<ICalibrationOptionBase> AllOptions
        {
            get { return _optionsDict.Values; }
        }

        /// <summary>
        /// A null action does nothing and a null filter admits every option. The action runs over
        /// the live dictionary values, so it must not add options.
        /// </summary>
        public void DoForOptions(System.Action<ICalibrationOptionBase> action,
            Func<ICalibrationOptionBase, bool> optionFilter = null)
        {
            if (action == null)
            {
                return;
            }

            if (optionFilter == null)
            {
                optionFilter = (ICalibrationOptionBase o) =>
                {
                    return true;
                };
            }

            IEnumerable<ICalibrationOptionBase> filteredOptions = AllOptions.Where(optionFilter);
            foreach (var option in filteredOptions)
            {
                action(option);
            }
        }

        /// <summary>
        /// Example: with used names {A, B, C} and notFoundChannelNames {B, X}, NotFoundChannelNames
        /// is [B, X] and AvailableChannelNames is [A, C], in hash-set order. A null argument
        /// throws.
        /// </summary>
        public void UpdateChannelAndOptionsAvailability(HashSet<string> notFoundChannelNames)
        {
            NotFoundChannelNames = notFoundChannelNames.ToArray();
            AvailableChannelNames = UsedChannelNames.ToArray().Where(n => !notFoundChannelNames.Contains(n)).ToArray();

            DoForOptions((ICalibrationOptionBase o) =>
            {
                foreach (string name in o.UsedELItemNames)
                {
                    if (notFoundChannelNames.Contains(name))
                    {
                        // Available is only ever cleared here, never set back to true.
                        o.Available = false;
                    }
                }
            });
        }

        public void ReadValueFromELModel(Action<string> notifyUser,
            Func<ICalibrationOptionBase, bool> optionFilter = null)
        {
            // Validation stays off while values load. If any step throws, it is left off, because
            // it is turned back on only at the very end.
            ValidationOnSecondaryInjectorsEnabled = false;

            try
            {
                // The reading flag is set on every option regardless of optionFilter, and the
                // finally block clears it again.
                DoForOptions((ICalibrationOptionBase o) =>
                {
                    o.IsReadingFromModel = true;
                });

                // Ignition Type, Engine Cycle Type and Number of Cylinders are read before the
                // filtered pass, which can read them a second time if the filter admits them.
                ICalibrationOptionBase engineCycleTypeOption = GetOption("Ignition Type");
                if (engineCycleTypeOption != null)
                {
                    engineCycleTypeOption.ReadFromModel();
                }

                ICalibrationOptionBase ignitionTypeOption = GetOption("Engine Cycle Type");
                if (ignitionTypeOption != null)
                {
                    ignitionTypeOption.ReadFromModel();
                }

                ICalibrationOptionBase cylinderCountOption = GetOption("Number of Cylinders");
                if (cylinderCountOption != null)
                {
                    cylinderCountOption.ReadFromModel();
                }

                DoForOptions((ICalibrationOptionBase o) =>
                {
                    o.ReadFromModel();
                }, optionFilter);

                // Number of Coils is read again after the filtered pass, so its value comes from
                // the last read, made after Number of Cylinders and the other options.
                ICalibrationOptionBase numberOfCoilsOption = GetOption("Number of Coils");
                if (numberOfCoilsOption != null)
                {
                    numberOfCoilsOption.ReadFromModel();
                }

                // Wizards are rematched against the values just read. The table-setup and
                // firing-order options are then read once more after rematching, whatever
                // optionFilter allowed.
                var itWizardScripts = GALRILORDatabases.InfinityTunerWizardScripts;
                ForEachMatchedWizardDo((MatchedWizard w) =>
                {
                    w.ReMatch(itWizardScripts);
                });

                DoForOptions((ICalibrationOptionBase o) =>
                {
                    o.ReadFromModel();
                }, (ICalibrationOptionBase o) =>
                {
                    return o is TableSetupCalibrationOptionFrom2DTable;
                });

                DoForOptions((ICalibrationOptionBase o) =>
                {
                    o.ReadFromModel();
                }, (ICalibrationOptionBase o) =>
                {
                    return o is InjectorFiringOrder;
                });

                // Adds handlers that rematch an option's wizards whenever its Value changes from
                // here on.
                RegisterPropertyChangedEventsForMatchedWizards();
            }
            finally
            {
                DoForOptions((ICalibrationOptionBase o) =>
                {
                    o.IsReadingFromModel = false;
                });
            }

            // 对于该型号，需要将Key Off Commit项设置为OFF，
            // 并且总是禁用调这个选项（即锁住）。
            // 这个操作必须在读取模型值之后进行，
            // 否则会出现配置值被读取的值覆盖。
            if (ModelInfo.AppPartNumber == ModelInfo.APP_PART_NUMBER_TORDEREX)
            {
                var itemKeyOffCommit = GetOptionAs<KeyOffCommit>("Key Off Commit");
                itemKeyOffCommit.Value = false;
                itemKeyOffCommit.ShouldCancelSetValue += (object o, ShouldCancelSetValueEventArgs<bool> e) =>
                {
                    e.Cancel = true;
                };
            }

            // Every clamp-output-enable option is forced to true after reading, overriding the
            // value read from the model.
            var options = AllOptions.OfType<ClampOutputEnableCalibrationOptionFromAIC>();
            foreach (var option in options)
            {
                option.Value = true;
            }

            // The user is notified only when NeedToValidate says so, but Validate runs in every
            // case.
            if (ValidationOnSecondaryInjectors.NeedToValidate(this))
            {
                if (notifyUser != null)
                {
                    notifyUser(string.Format("{0} Wizard Validation\n{1}",
                        ModelInfo.ModelID, ValidationOnSecondaryInjectors.Description));
                }
            }

            ValidationOnSecondaryInjectors.Validate(this);
            ValidationOnSecondaryInjectorsEnabled = true;
        }

        /// <summary>
        /// Builds the whole option set. It returns false with a message when any definition fails
        /// to parse or when Number of Cylinders or Number of Injectors is missing; in either case
        /// everything after that check is skipped.
        /// </summary>
        public bool AddOptions(out string failureReason)
        {
            failureReason = string.Empty;

            StringBuilder validationResult = new StringBuilder();
            // Definitions are parsed in parallel, each into its own StringBuilder. Errors are
            // merged under a lock, so the order of the error blocks can differ between runs.
            Parallel.ForEach(ModelInfo.WizardDefs, (JToken wizardDef) =>
            {
                StringBuilder result = new StringBuilder();
                WizardDefinitionParser.ParseOptions(
                    wizardDef, ModelInfo.ChannelInputsDict, this, result);
                if (result.Length > 0)
                {
                    lock (validationResult)
                    {
                        validationResult.AppendLine(
                            string.Format("Error in Wizard: \n{0}", result.ToString()));
                    }
                }
            });

            if (validationResult.Length > 0)
            {
                failureReason = "Reading Wizard Definition Failed.\n\n" + validationResult.ToString();
                return false;
            }

            Calibration cal = this;
            if (!cal.ContainsOption("Number of Cylinders") ||
                !cal.ContainsOption("Number of Injectors"))
            {
                failureReason = string.Format(
                    "Reading Wizard Definition Failed.\n\n" +
                    "Cannot find '{0}' or '{1}', make sure it's defined somewhere in the definition file.",
                    "Number of Cylinders", "Number of Injectors");
                return false;
            }

            // The cylinder and injector counts are capped by the model's MaxCoils and
            // MaxInjectors, and their selectable strings are rebuilt from those caps.
            CylinderCount cylCount = cal.GetOptionAs<CylinderCount>("Number of Cylinders");
            cylCount.MaxValue = cal.ModelInfo.MaxCoils;
            cylCount.ValueStringSelections = CylinderCount.CalcValueStringSelections(cal.ModelInfo.MaxCoils);

            InjectorCount injCount = cal.GetOptionAs<InjectorCount>("Number of Injectors");
            injCount.MaxValue = cal.ModelInfo.MaxInjectors;
            injCount.ValueStringSelections = injCount.CalcValueStringSelections();

            // An InjectorFiringOrder option is added only when the definitions already declared
            // "Firing Order".
            if (cal.ContainsOption("Firing Order"))
            {
                cal.AddOption(new InjectorFiringOrder(cal));
            }

            // One option of each kind is added per index. For example, MaxInjectors 8 adds 16
            // injector options, and MaxCoils 6 adds 18 knock options.
            for (byte injNumber = 0; injNumber < cal.ModelInfo.MaxInjectors; injNumber++)
            {
                cal.AddOption(new InjectorPhasing(injNumber, cal));

                cal.AddOption(new InjectorLambdaFBSource(injNumber, cal));
            }

            for (byte cylNumber = 0; cylNumber < cal.ModelInfo.MaxCoils; cylNumber++)
            {
                cal.AddOption(new KnockSensorAssignment(cylNumber, cal));

                cal.AddOption(new KnockWindowStart(cylNumber, cal));

                cal.AddOption(new KnockWindowWidth(cylNumber, cal));
            }

            // Drive-by-wire options are added before wizard types are assigned and events are
            // wired, so those steps include them.
            DBWFeature.InitOptionsAndAddToCalibration(cal);

            // Tags each option with the wizard types whose scripts use it. ReMatchRelatedWizard
            // depends on these tags to know which wizards to rematch.
            ForEachMatchedWizardDo((MatchedWizard w) =>
            {
                w.AssignWizardTypeToItsOptions();
            });

            // Dependency and change events are attached only now, after every option has been
            // added.
            RegisterInternalDependencies();
            RegisterPropertyChangedEvents();

            ValidationOnSecondaryInjectors.Register(this);

            // Rebuilt last so that it covers every option added above.
            _usedChannelNames.Clear();
            DoForOptions((ICalibrationOptionBase o) =>
            {
                foreach (var s in o.UsedELItemNames)
                {
                    _usedChannelNames.Add(s);
                }
            });

            return true;
        }

        /// <summary>
        /// First waits, with user retries, for engine speed to read exactly zero, then retries the
        /// save-and-restart until it succeeds. It returns false as soon as the user declines either
        /// prompt.
        /// </summary>
        public bool TrySaveAndRestartECU()
        {
            bool shouldRetry = true;
            float engineSpeed = 0f;
            while (shouldRetry)
            {
                // A failed read is treated like a running engine, so the user is asked again.
                bool speedRead = ELGenericItem.GetOutputValueLive("EngineSpeed [RPM]", ref engineSpeed);
                // The test is an exact comparison, so any nonzero reading, however small, asks the
                // user again.
                if (!speedRead || engineSpeed != 0f)
                {
                    if (!WizardManager.GetInstance().AskUserRetry(
                        "Restart ECU Warning",
                        "It is not safe to restart ECU when the engine is running.\nPlease turn off the engine and try again."))
                    {
                        return false;
                    }
                }
                else
                {
                    shouldRetry = false;
                }
            }

            string failureReason;
            while (!SaveAndRestartECU(out failureReason))
            {
                string title = "Restart ECU Failed";
                string messageBoxText = string.Format("{0}\nRetry?", failureReason);
                if (!WizardManager.GetInstance().AskUserRetry(title, messageBoxText))
                {
                    return false;
                }
            }

            // The overall flag is cleared only after a successful restart. The per-option flags
            // are cleared inside SaveAndRestartECU.
            SaveToModelWithRestartPending = false;

            return true;
        }

        /// <summary>
        /// Succeeds at once, without stopping anything, when no option is pending a restart.
        /// Otherwise it hands the save action to ConnectedModel.StopAndPerformAction and returns
        /// that call's result and failure reason.
        /// </summary>
        private bool SaveAndRestartECU(out string failureReason)
        {
            failureReason = string.Empty;

            // This is a deferred query: Count evaluates it once, and saveAction evaluates the
            // filter again when it enumerates.
            var optionsWithRestartPending = AllOptions.Where(o => o.SaveToModelWithRestartPending);
            if (optionsWithRestartPending.Count() == 0)
            {
                return true;
            }

            Action saveAction = () =>
            {
                foreach (var item in optionsWithRestartPending)
                {
                    // An option whose save fails keeps its pending flag, so the next retry saves
                    // it again.
                    if (item.SaveToModel())
                    {
                        item.SaveToModelWithRestartPending = false;
                    }
                }
            };

            return ConnectedModel.StopAndPerformAction(saveAction, out failureReason);
        }

        /// <summary>
        /// IDs are applied in order, so a later ID of the same quantity overrides an earlier one.
        /// </summary>
        public void ApplyUnits(IEnumerable<UInt16> unitIDs)
        {
            foreach (var unitID in unitIDs)
            {
                ApplyUnit(unitID);
            }
        }

        /// <summary>
        /// Every option whose source unit measures the same quantity as unitID is switched to
        /// display that unit.
        /// </summary>
        public void ApplyUnit(UInt16 unitID)
        {
            foreach (var option in AllOptions.Where(
                o => MetricSystem.IsSameQuantity(o.SourceUnitID, unitID)))
            {
                option.DisplayUnitID = unitID;
            }
        }

        public bool ValidationOnSecondaryInjectorsEnabled
        {
            get;
            set;
        }

        public bool ValidationOnSecondaryInjectorsRegistered
        {
            get;
            set;
        }

        /// <summary>
        /// The lock serialises additions, because AddOptions runs its definition parses in parallel
        /// and passes this container to each one.
        /// </summary>
        public void AddOption(ICalibrationOptionBase option)
        {
            lock (_optionsDict)
            {
                _optionsDict.Add(option.Name, option);
            }
        }

        /// <summary>
        /// Returns false, adding nothing, when the factory knows no option by that name.
        /// </summary>
        public bool AddPredefinedOption(string name)
        {
            var newOption = PredefinedOptionFactory.CreateOption(name, this);
            if (newOption == null)
            {
                return false;
            }

            AddOption(newOption);

            return true;
        }

        private void RegisterInternalDependencies()
        {
            DoForOptions((ICalibrationOptionBase o) =>
            {
                o.RegisterDependencyEvents();
            });
        }

        /// <summary>
        /// Rolls each option's NeedSaveToModel and SaveToModelWithRestartPending changes up into
        /// this container's properties of the same names.
        /// </summary>
        private void RegisterPropertyChangedEvents()
        {
            DoForOptions((ICalibrationOptionBase o) =>
            {
                o.PropertyChanged += (object obj, PropertyChangedEventArgs e) =>
                {
                    if (string.Equals(e.PropertyName, "NeedSaveToModel"))
                    {
                        UpdateNeedSaveToModel();
                    }
                    else if (string.Equals(e.PropertyName, "SaveToModelWithRestartPending"))
                    {
                        UpdateSaveToModelWithRestartPending();
                    }
                };
            });
        }

        private void RegisterPropertyChangedEventsForMatchedWizards()
        {
            DoForOptions((ICalibrationOptionBase o) =>
            {
                o.PropertyChanged += (object obj, PropertyChangedEventArgs e) =>
                {
                    if (string.Equals(e.PropertyName, "Value"))
                    {
                        ReMatchRelatedWizard(obj as ICalibrationOptionBase);
                    }
                };
            });
        }

        private void UpdateNeedSaveToModel()
        {
            // Options marked HideFromInvalidList never make the calibration need saving.
            NeedSaveToModel = AllOptions.Any(o => o.NeedSaveToModel && !o.HideFromInvalidList);
        }

        private void UpdateSaveToModelWithRestartPending()
        {
            SaveToModelWithRestartPending = AllOptions.Any(o => o.SaveToModelWithRestartPending);
        }
    }
}
