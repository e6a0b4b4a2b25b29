/*
 * A single shared WizardManager holds the application folders, the active calibrations, a cache of
 * ModelInfo objects and the delegates through which the host UI is reached. Init must run first:
 * it sets the folder paths, opens the system and user databases and loads the units.
 * GetModelInfoFromModel reads the connected model's ID, builds or reuses its ModelInfo, then
 * refreshes the data that depends on the model. A unit change flows from ChangeUnitsSystem or
 * ChangeUnit to the registry settings, to both calibrations, to the host program, and finally to
 * the UnitsChanged event.
 */
namespace GALRILOR.InfinityTuner.Wizard
{
    using GALRILOR.Common;
    using GALRILOR.Database;
    using GALRILOR.InfinityTuner.Wizard.UI;
    using GALRILOR.Metric;
    using GALRILOR.Metric.Quantities;
    using Cureos.Measures;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// The constructor is private and the static field creates the one instance, so GetInstance is
    /// the only way to reach it.
    /// </summary>
    public sealed class WizardManager
    {
        private static readonly WizardManager _instance = new WizardManager();

        private Dictionary<string, ModelInfo> _modelInfoDict = new Dictionary<string, ModelInfo>();

        /// <summary>
        /// Until the host assigns these delegates, they do nothing: errors are dropped, and both
        /// question prompts answer false, so every retry or accept is declined.
        /// </summary>
        public Action<string> ShowError = (content) => { };

        public Func<string, string, bool> AskUserRetry = (title, content) => { return false; };

        public Func<string, string, bool> AskUserAccept = (title, content) => { return false; };

        public Action<string> CopyStringToClipBoard = (msg) => { };

        public Action<string, bool> ShowStatusForm = (title, show) => { };

        public Action<string, bool> SetStatusFormText = (text, show) => { };

        public Action<string> ShowHelp = (topicId) => { };

        public Action<WizardFormTypes> ShowWizardForm = (formType) => { };

        private WizardManager()
        {
            this.Calibration = null;
            DiagnosticsCal = null;
            this.Conversion = null;
            IsModelConnected = false;
        }

        public static WizardManager GetInstance()
        {
            return _instance;
        }

        public string SystemLocale { get; set; }

        public string DatabasesFolder { get; private set; }

        public string ResourcesFolder { get; private set; }

        public string ConversionsFolder { get; private set; }

        public string ToolsFolder { get; private set; }

        public Calibration Calibration { get; set; }

        public DiagnosticsCalibration DiagnosticsCal { get; set; }

        public bool IsModelConnected { get; set; }

        public Conversion Conversion { get; set; }

        public Tuple<bool, string> Init()
        {
            AppHelper.Init(Assembly.GetExecutingAssembly().GetName().Version);
            var exeFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            DatabasesFolder = Path.Combine(exeFolder, "Databases");
            ResourcesFolder = Path.Combine(exeFolder, "Resources");
            // Conversions sits inside Resources, while Databases and Tools sit beside the
            // executing assembly.
            ConversionsFolder = Path.Combine(ResourcesFolder, "Conversions");
            ToolsFolder = Path.Combine(exeFolder, "Tools");

            var systemDbFile = Path.Combine(DatabasesFolder, "galrilor.db3");
            var userDbFile = Path.Combine(DatabasesFolder, "user.db3");
            // If the databases fail to open, the folder properties are already set but the metric
            // system is left uninitialised. The returned tuple then carries the message to show
            // the user.
            var bInit = GALRILORDatabases.Init(systemDbFile, false, userDbFile);
            if (!bInit)
            {
                return Tuple.Create<bool, string>(false, "The wizard plug-in cannot initialize database. Check the existence of the 'Databases' folder, restart the program and try again.");
            }

            MetricSystem.InitWithUnitsXML(false);
            return Tuple.Create(true, string.Empty);
        }

        public ModelInfo GetModelInfo(string modelID)
        {
            if (string.IsNullOrEmpty(modelID))
            {
                throw new ArgumentNullException("modelID cannot be null");
            }

            // A legacy ID is converted to the current form. The original is passed to the new
            // ModelInfo alongside it, so the object keeps the ID it came from.
            bool isLegacyModelID = ModelInfo.IsLegacyModelID(modelID);
            string legacyModelID = isLegacyModelID ? modelID : string.Empty;
            if (isLegacyModelID)
            {
                // Convert a legacy modelID to a current modelID
                modelID = ModelInfo.UpdateModelID(modelID);
            }

            // Create a new ModelInfo or get an existing ModelInfo from the dictionary.
            ModelInfo modelInfo;
            // The lookup uses the converted ID, while the entry is stored under the new object's
            // ModelID. Repeated calls for one model therefore return the same cached instance when
            // those two values agree.
            if (!_modelInfoDict.TryGetValue(modelID, out modelInfo))
            {
                modelInfo = new ModelInfo(modelID, legacyModelID);
                _modelInfoDict.Add(modelInfo.ModelID, modelInfo);
            }

            return modelInfo;
        }

        public ModelInfo GetModelInfoFromModel(out string failureReason, bool rereadItwiz = false)
        {
            failureReason = string.Empty;

            // When no description and ID can be read, the reason from CreateFromModel is passed on
            // unchanged.
            ModelDescriptionAndID descIdObj = ModelDescriptionAndID.CreateFromModel(out failureReason);
            if (descIdObj == null)
            {
                return null;
            }

            string finalModelID = descIdObj.ModelID;

            // From here each failing step returns null with failureReason set, in this order:
            // invalid ID, no matching itwiz file, a failed reread, then the cam/crank/pin update.
            if (!ModelInfo.IsValidModelID(finalModelID))
            {
                failureReason = string.Format("The model id is invalid:\n{0}", descIdObj.ModelID);
                return null;
            }

            ModelInfo modelInfo = WizardManager.GetInstance().GetModelInfo(finalModelID);
            if (!modelInfo.HasMatchingITWizFile)
            {
                failureReason = string.Format("The wizard cannot find a matched itwiz file for:\n{0}", modelInfo.ModelID);
                return null;
            }

            // Short-circuit evaluation means the itwiz file is reread only when the caller asks
            // for it.
            if (rereadItwiz && !modelInfo.ReadITWizFile(out failureReason))
            {
                return null;
            }

            // Because the ModelInfo is cached, the description set here remains even if the
            // following update fails.
            modelInfo.CurrentModelDescription = descIdObj.ModelDescription;
            if (!modelInfo.UpdateCamCrankPinNameNumberDictFromModel(out failureReason))
            {
                return null;
            }

            return modelInfo;
        }

        public bool IsUnitsSystemSet
        {
            get
            {
                // Reading UserSettings.UnitSystem may create the registry value on the way.
                return UserSettings.UnitSystem != UnitSystems.NotSet;
            }
        }

        public UnitSystems UnitSystem
        {
            get { return UserSettings.UnitSystem; }
        }

        /// <summary>
        /// The stored setting changes first. For SI or US, every quantity then gets its default
        /// unit with the per-unit event suppressed, so UnitsChanged fires once at the end. Any
        /// other system is only stored, and the current units stay as they are.
        /// </summary>
        public void ChangeUnitsSystem(UnitSystems system)
        {
            UserSettings.UnitSystem = system;
            if (system == UnitSystems.SI || system == UnitSystems.US)
            {
                foreach (var q in MetricSystem.GetQuantitiesSortedByDisplayName())
                {
                    var unitID = GetDefaultUnitID(system, q);
                    // A quantity name with no case in GetDefaultUnitID throws here. The quantities
                    // handled before it stay changed, and the event is not raised.
                    ChangeUnit(unitID, true);
                }
            }

            OnUnitsChanged();
        }

        /// <summary>
        /// An ID with no matching unit is ignored. Otherwise the unit is saved for its quantity,
        /// applied to whichever calibrations are loaded and to the host, and the event fires unless
        /// the caller is batching changes.
        /// </summary>
        public void ChangeUnit(ushort unitID, bool skipPropertyChanged = false)
        {
            var unit = MetricSystem.GetUnit(unitID);
            if (unit == null)
            {
                return;
            }

            var quantityDisplayName = unit.Quantity.GetDisplayName();
            UserSettings.SetUnit(quantityDisplayName, unitID);
            if (Calibration != null)
            {
                Calibration.ApplyUnit(unitID);
            }

            if (DiagnosticsCal != null)
            {
                DiagnosticsCal.ApplyUnit(unitID);
            }


            ChangeUnitInHost(unitID);
            if (!skipPropertyChanged)
            {
                OnUnitsChanged();
            }
        }

        public IEnumerable<ushort> GetUnits()
        {
            // Yields one stored unit ID per quantity, in display-name order. The sequence is lazy,
            // so the registry reads happen during enumeration.
            return MetricSystem.GetQuantitiesSortedByDisplayName().Select(q => UserSettings.GetUnit(q.GetDisplayName()));
        }

        public event EventHandler UnitsChanged;

        private void OnUnitsChanged()
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null to invoke.
            var handler = UnitsChanged;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private static void ChangeUnitInHost(ushort unitID)
        {
            IUnit tunerUnit = MetricSystem.GetUnit(unitID);
            string quantityDisplayName = tunerUnit.Quantity.GetDisplayName();

            // The host receives the quantity's display name and the unit symbol in its own format,
            // not the numeric ID.
            ELApi.ChangeUnitInHost(quantityDisplayName, MetricSystem.GetUnitSymbolForInfinityTuner(unitID));
        }

        /// <summary>
        /// Only AirFuelRatio, Length, PressureAbsolute, Temperature, Torque and Volume differ
        /// between the two systems. For example, Temperature gives Fahrenheit for US and Celsius
        /// for SI. All other quantities, such as Force in pound-force or Velocity in miles per
        /// hour, get the same unit under both.
        /// </summary>
        private static ushort GetDefaultUnitID(UnitSystems system, IQuantity quantity)
        {
            if (system == UnitSystems.SI || system == UnitSystems.US)
            {
                var name = quantity.GetName();
                switch (name)
                {
                    case "Acceleration":
                        {
                            return MetricSystem.GetUnitID(Acceleration.G);
                        }

                    case "AirFuelRatio":
                        {
                            if (system == UnitSystems.US)
                            {
                                return MetricSystem.GetUnitID(AirFuelRatio.AFRGasoline);
                            }

                            return MetricSystem.GetUnitID(AirFuelRatio.Lambda);
                        }

                    case "Angle":
                        {
                            return MetricSystem.GetUnitID(Angle.Degree);
                        }

                    case "ElectricCurrent":
                        {
                            return MetricSystem.GetUnitID(ElectricCurrent.Ampere);
                        }

                    case "Length":
                        {
                            if (system == UnitSystems.US)
                            {
                                return MetricSystem.GetUnitID(Length.Foot);
                            }

                            return MetricSystem.GetUnitID(Length.Meter);
                        }

                    case "FlowMass":
                        {
                            return MetricSystem.GetUnitID(FlowMass.GramsPerSecond);
                        }

                    case "FlowVolume":
                        {
                            return MetricSystem.GetUnitID(FlowVolume.CubicCentiMeterPerMinute);
                        }

                    case "Force":
                        {
                            return MetricSystem.GetUnitID(Force.PoundForce);
                        }

                    case "Frequency":
                        {
                            return MetricSystem.GetUnitID(Frequency.Hertz);
                        }

                    case "MassDensity":
                        {
                            return MetricSystem.GetUnitID(MassDensity.KiloGramPerCubicMeter);
                        }

                    case "Number":
                        {
                            return MetricSystem.GetUnitID(Number.Percentage);
                        }

                    case "Power":
                        {
                            return MetricSystem.GetUnitID(Power.Horsepower);
                        }

                    case "PressureAbsolute":
                        {
                            if (system == UnitSystems.US)
                            {
                                return MetricSystem.GetUnitID(PressureAbsolute.PoundsPerSquareInchAbsolute);
                            }

                            return MetricSystem.GetUnitID(PressureAbsolute.KiloPascalAbsolute);
                        }

                    case "PressureGauge":
                        {
                            return MetricSystem.GetUnitID(PressureGauge.PoundsPerSquareInchGauge);
                        }

                    case "ElectricResistance":
                        {
                            return MetricSystem.GetUnitID(ElectricResistance.Ohm);
                        }

                    case "RotationalSpeed":
                        {
                            return MetricSystem.GetUnitID(RotationalSpeed.RevolutionPerMinute);
                        }

                    case "Velocity":
                        {
                            return MetricSystem.GetUnitID(Velocity.MilesPerHour);
                        }

                    case "Temperature":
                        {
                            if (system == UnitSystems.US)
                            {
                                return MetricSystem.GetUnitID(Temperature.Fahrenheit);
                            }

                            return MetricSystem.GetUnitID(Temperature.Celsius);
                        }

                    case "Time":
                        {
                            return MetricSystem.GetUnitID(Time.MilliSecond);
                        }

                    case "Torque":
                        {
                            if (system == UnitSystems.US)
                            {
                                return MetricSystem.GetUnitID(Torque.FootPound);
                            }

                            return MetricSystem.GetUnitID(Torque.NewtonMeter);
                        }

                    case "ElectricPotential":
                        {
                            return MetricSystem.GetUnitID(ElectricPotential.Volt);
                        }

                    case "Volume":
                        {
                            if (system == UnitSystems.US)
                            {
                                return MetricSystem.GetUnitID(Volume.CubicInch);
                            }

                            return MetricSystem.GetUnitID(Volume.Liter);
                        }

                    default:
                        {
                            // Any quantity name without a case throws with the quantity's text. A
                            // quantity newly added to the metric system therefore needs a case
                            // here before a system-wide change can finish.
                            throw new NotImplementedException(quantity.ToString());
                        }
                }
            }

            // Reached only for systems other than SI and US, which ChangeUnitsSystem never passes
            // to this method.
            return 0;
        }
    }
}
