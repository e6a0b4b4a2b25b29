using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using GALRILOR.Common;
using GALRILOR.Database;

namespace GALRILOR.InfinityTuner.Wizard
{
    public enum ConversionHookType
    {
        ImportCalibration, // QuickTune or IT calibration.
        UpgradeCalibration,
    }

    /// <summary>
    /// Holds the calibration options of one model and looks them up by their definition-file name.
    /// </summary>
    public interface IOptionsContainer
    {
        ModelInfo ModelInfo { get; }

        // The bool return value indicates whether the intended operation
        // is successful. Because in some cases, unrecognized option names
        // are not treated as error but simply ignored, this bool return
        // value is necessary in these cases.

        bool AddPredefinedOption(string name);

        bool ContainsOption(string name);

        ICalibrationOptionBase GetOption(string name);

        ICalibrationOptionBase<T> GetOption<T>(string name);

        T GetOptionAs<T>(string name) where T : ICalibrationOptionBase;

        IEnumerable<ICalibrationOptionBase> AllOptions { get; }

        // If "optionFilter" is not specified or null, all options will be
        // included.

        void DoForOptions(Action<ICalibrationOptionBase> action, Func<ICalibrationOptionBase, bool> optionFilter = null);

        // This method is used to help implementation of AddPredefinedOption()
        // in derived classes, NOT meant for other purposes as it does no
        // testing whether the option to be added is already in the
        // container.

        void AddOption(ICalibrationOptionBase option);

        MatchedWizard GetMatchedWizard(InfinityTunerWizardTypes wizardTypeInDB);

        /// <summary>
        /// Returns a HashSet, so each channel name appears only once.
        /// </summary>
        HashSet<string> UsedChannelNames { get; }
    }

    public interface INotifyPropertyChangedWithSuspension : INotifyPropertyChanged
    {
        // If value of this property is changed from true to false, then
        // INotifyPropertyChanged.PropertyChanged event should be raised
        // once for each property that should be raised during the actual
        // suspension of property changed notification.

        bool SuspendPropertyChanged { get; set; }
    }

    /// <summary>
    /// A single calibration option with its value, units, ranges and model read and write.
    /// </summary>
    public interface ICalibrationOptionBase : INotifyPropertyChangedWithSuspension
    {
        IOptionsContainer ParentCalibration { get; }

        /// <summary>
        /// Keys the option in its container and matches the constants in
        /// OptionNameInDefinitionFile.
        /// </summary>
        string Name { get; }

        bool NeedSaveToModel { get; }

        bool HideFromInvalidList { get; }

        // This value can be an exact value (99) or a fuzzy value (95 allow (80:107))
        // When the value is exact value, SupportFuzzyValue returns false; otherwise
        // it should return true.
        // When there is no explicit value, for example, Value == default(int), 0 value
        // will be returned.

        string ValueString { get; set; }

        // See ValueString property.

        string ValueStringInDisplayUnit { get; set; }

        string DefaultValueString { get; set; }

        bool SupportFuzzyValue { get; }

        bool MatchesValueString(string valueString, out bool isExactMatch);

        // After apply value string, Value may or may not be the same as the
        // value string, depending on whether implementation of this method
        // apply fuzzy value intelligently.
        // So, the intent of calling this method is to "suggest" a value instead
        // of setting value directly. Client code can then read the Value and
        // ValueInDisplayUnit properties to obtain more concrete value.

        void ApplyValueString(string valueString);

        // Impl should return empty list when SupportFuzzyValue is false.
        
        List<string> ValueStringSelections { get; set; }

        // In source unit.

        float Resolution { get; }

        int DisplayDecimalPlaces { get; }

        // In display unit.
        // Usually the single value setter will call the setter of ValueInDisplayUnit.

        float SingleValueInDisplayUnit { get; set; }

        OptionDataType DataType { get; }

        ushort SourceUnitID { get; }

        ushort DisplayUnitID { get; set; }

        // Usually all but the "Pressure" properties are true
        
        bool UnitLocked { get; }

        // In general, the wizard types from .ctx and .appctx files from the
        // corresponding wizard definition file will be merged to get the total
        // wizard types. When importing .json files, however, the wizard types
        // in .json files should take precedence and simply override the types
        // collected from the wizard definition file. For elimination type options,
        // though, it is expected that not a single wizard types
        // is found in the .json file because the option should be eliminated from
        // the wizard. Therefore, in this case, "User Select" type will be added into
        // the option's wizard types because otherwise the option will be permanently
        // eliminate, unless the .json calibration file has next version which this
        // option should not be eliminated. The consequence of doing so is that
        // each elimination option will need a "uid" in .wdf file in order for version
        // comparison. Fine...

        HashSet<InfinityTunerWizardTypes> WizardTypes { get; set; }

        // This information is from the Wizard Definition File. This property contains
        // the names of the table setups whose axis or data the option participate in.
        // When no table setups are found, an empty collection shall be contained instead
        // of null literal. This property is not updated in the calibration model so 
        // most options will find all of their table setups here.

        IEnumerable<string> UsedELItemNames { get; set; }

        bool Available { get; set; }

        string Comments { get; set; }

        // When the option is a numeric value that doesn't need unit, this
        // should be an empty string which can be used to form a string like
        // "Option: value [unit]", the string becomes "Option: value []". To
        // avoid this, a non-empty string should be returned no matter UnitLocked
        // is true or false.

        string UnitsSysmbol { get; }

        // When the option is a numeric value that doesn't need unit, this
        // should be an empty string which can be used to form a string like
        // "Option: value [unit] ([comments])", the string becomes "Option: value [] ([comments])"
        // where it should be "Option: value ([comments])". To
        // avoid this, a non-empty string should be returned no matter UnitLocked
        // is true or false.

        string UnitsSysmbolAndComments { get; }

        // If not overridden by derived classes, returns false, meaning the option can
        // be set for any model memory state, no matter param or accessory model.
        // Used for options whose underlying ELset require restarting param or accessory
        // model, for example, DisableCylinder.

        bool SetValueRequireRestartModel { get; }
        
        // The property must be invalidated on each access.
        // IOptionsContainer.AllOptions() iterates each option
        // and look up this property but in the nature of LINQ
        // lazy evaluation, the iteration may be protracted to
        // a future time, by which new reference to the option
        // have been updated, making any currently accessed
        // reference to the option return stale value.
        // So, avoid use it for iteration.

        bool SaveToModelWithRestartPending { get; set; }

        bool IsReadingFromModel { get; set; }

        // If this value is true, Max value, default value and value will be initialized 
        // from .ctx file; otherwise from .appctx file.

        bool UseInitialValue { get; set; }

        // Return false if model communication fails otherwise true, including situation
        // where the option failure flag is set, indicating option not supported by the
        // model memory, eg. change warmup flag in accessory memory.

        bool ReadFromModel();

        // Return false if model communication fails otherwise true, including option failure.
        // In fact, there is no way to detect an option failure because the model doesn't provide
        // any way to read back the response.

        bool SaveToModel();

        void RegisterDependencyEvents();

        void IncreaseByResolution(int factor);

        void OverrideUnitsProperties(string sourceUnits, string displayUnits, bool unitsLocked);
    }

    /// <summary>
    /// Typed view of an option; Value is in source units and ValueInDisplayUnit in the chosen
    /// display unit.
    /// </summary>
    public interface ICalibrationOptionBase<T> : ICalibrationOptionBase
    {
        T MinValue { get; set; }

        T MaxValue { get; set; }

        T Value { get; set; }

        T ValueInDisplayUnit { get; set; }

        T DefaultValue { get; set; }

        /// <summary>
        /// Returns the new value and leaves the option unchanged, unlike IncreaseByResolution.
        /// </summary>
        T CalcValueIncreasedByResolution(T value, int factor);

        /// <summary>
        /// Handlers can veto a pending value change before it is stored.
        /// </summary>
        event EventHandler<ShouldCancelSetValueEventArgs<T>> ShouldCancelSetValue;
    }

    /// <summary>
    /// A table setup is itself an option, so it lives in the same container and follows the same
    /// save and read rules.
    /// </summary>
    public interface ITableSetup : ICalibrationOptionBase, INotifyPropertyChangedWithSuspension
    {
        string WizardDefinition { get; }

        string WizardDatabaseType { get; }

        /// <summary>
        /// These hold option names that refer to other options in the same container.
        /// </summary>
        string TableAxisOption { get; }

        string TableDataValueOption { get; }

        string TableAxisValueOption { get; }

        TableTypeForInputOutput TableType { get; }
    }
    
    /// <summary>
    /// Exposed to conversion scripts. Members are lower camel case so that scripts can call them by
    /// those names.
    /// </summary>
    public interface IJSConversionAPI
    {
        // properties 

        bool log { get; set; }
        bool copyHistory { get; set; }
        string notes { get; set; }
        /// <summary>
        /// Write-only; scripts set the mapping but cannot read it back.
        /// </summary>
        string channelMap { set; }

        // methdos

        bool setNew(string channelName, string field, Object val);
        Object getNew(string channelName, string field);
        Object getOld(string channelName, string field);
        bool copy(string channelName, string field);
        bool copyOption(string optionName);
        bool copyAllMatchingOptions();
        string getOldOption(string optionName);
        string getNewOption(string optionName);
        bool setNewOption(string optionName, string val);
        void logError(string msg);
        bool copyString2();
        bool copyString3();

        // Create array for copy2DArrray and copy1DArray
        // return converted from javascript object to System.Double[,] in copy2DArray()
        // return converted from javascript object to System.Double[] in copy1DArray()
        Object new1DArray(int length);
        Object new2DArray(int numOfColumns, int numOfRows);
    }

    /// <summary>
    /// These strings must match option names in the wizard definition file exactly, including unit
    /// suffixes in brackets.
    /// </summary>
    public static class OptionNameInDefinitionFile
    {
        public const string VETableLoadAxisSelection = "VE Table Load Axis Selection";
        public const string MainSparkMapLoadAxisSelection = "Main Spark Map Load Axis Selection";
        /// <summary>
        /// Names joined with " | " refer to one combined option that covers two settings.
        /// </summary>
        public const string BoostTimerHoldBelowOnAboveTPS = "Boost Timer Hold Below TPS | Boost Timer On Above TPS";
        public const string BoostOutputEnable = "Boost Output Enable";
        public const string BoostFeedbackEnable = "Boost Feedback Enable";
        public const string BoostFeedbackInvert = "Boost Feedback Invert";
        public const string BoostSolenoidControlFrequency = "Boost Solenoid Control Frequency [Hz]";
        public const string BoostIntegralGainLowHighClamp = "Boost Integral Gain Low Clamp | Boost Integral Gain High Clamp";
        public const string EnableSparkSync = "Lock Ignition Timing";
        public const string SparkSyncTarget = "Ignition Timing [degBTDC]";
        public const string TimingSensorDelay = "Pickup Sensor Delay [us/10]";

        public const string HasSecondaryInjectors = "Has Secondary Injectors";

        public const string MAFAnalogFailMinMax = "MAF Analog Fail Min | MAF Analog Fail Max";
        public const string MAFAnalogFailsafe = "MAF Analog Failsafe";
        public const string MAFDigitalFailMinMax = "MAF Digital Fail Min | MAF Digital Fail Max";
        public const string MAFDigitalFailsafe = "MAF Digital Failsafe";
        public const string TwoStepMaximumVehicleSpeed = "2 Step Maximum Vehicle Speed";
        public const string TPSVoltsMinMax = "TPS Min Volts | TPS Max Volts";
        public const string FuelPumpPrimeTime = "Fuel Pump Prime Time [sec]";
        public const string CoolantFan1OnOffTemp = "Coolant Fan 1 Off Temp | Coolant Fan 1 On Temp";
        public const string CoolantFan2OnOffTemp = "Coolant Fan 2 Off Temp | Coolant Fan 2 On Temp";
        public const string ACClutchEnableDelay = "AC Clutch Enable Delay [ms]";
        public const string ACThrottleMax = "AC Throttle Max [%]";
        public const string ACMinRPM = "AC Min RPM [RPM]";
        public const string SparePW1Frequency = "Spare PW1 Frequency [Hz]";
        public const string SparePW2Frequency = "Spare PW2 Frequency [Hz]";
        public const string SparePWM1YAxisSelection = "Spare PWM1 Y Axis Selection";
        public const string SparePWM2YAxisSelection = "Spare PWM2 Y Axis Selection";

        public const string SpareGPOEnabled = "GPO Enabled";
        public const string GPORPMHi = "GPO RPM Active When";
        public const string GPOMAPHi = "GPO Load Active When";
        public const string GPOThrottleHi = "GPO Throttle Active When";
        public const string GPOVSSHi = "GPO Road Speed Active When";
        public const string GPOCoolantHi = "GPO Coolant Active When";
        public const string GPORPM = "GPO RPM";
        public const string GPOMAP = "GPO Load";
        public const string GPOThrottle = "GPO Throttle";
        public const string GPOVSS = "GPO Road Speed";
        public const string GPOCoolant = "GPO Coolant";

        public const string N2OMinTPS = "N2O Min TPS";
        public const string TPSPedalWindow = "TPS Pedal Window";
        public const string LaunchSwArmTime = "Launch Sw Arm Time";
        public const string N2OMinRPM = "N2O Min RPM";
        public const string N2OMaxRPM = "N2O Max RPM";
        public const string N2OMinLoad = "N2O Min Load";
        public const string N2OMaxLoad = "N2O Max Load";
        public const string N2OMinPress = "N2O Min Press";
        public const string N2OPressDelay = "N2O Press Delay";
        public const string N2OSolFreq = "N2O Sol Freq";
        public const string N2OFuelSolFreq = "N2O Fuel Sol Freq";
        public const string N2ODryFuelDelay = "N2O Dry Fuel Delay";
        public const string ProgressiveRamp = "Progressive Ramp";
        public const string N2OSolStartDuty = "N2O Sol Start Duty";
        public const string N2OFuelSolStartDuty = "Fuel Sol Start Duty";
        public const string N2OStage1Delay = "Stage 1 Delay";
        public const string N2OS1MinGearPosition = "Stage 1 Min Gear Position";
        public const string N2OS1NewTargetLambda = "Stage 1 New Target Lambda";
        public const string N2OStage2Delay = "Stage 2 Delay";
        public const string N2OS2MinGearPosition = "Stage 2 Min Gear Position";
        public const string N2OS2NewTargetLambda = "Stage 2 New Target Lambda";
        public const string N2OStage3Delay = "Stage 3 Delay";
        public const string N2OS3MinGearPosition = "Stage 3 Min Gear Position";
        public const string N2OS3NewTargetLambda = "Stage 3 New Target Lambda";
        public const string N2OStage4Delay = "Stage 4 Delay";
        public const string N2OS4MinGearPosition = "Stage 4 Min Gear Position";
        public const string N2OS4NewTargetLambda = "Stage 4 New Target Lambda";

        public const string PrimaryInjectorDutyLimit = "Primary Injector Duty Limit";
    }

    /// <summary>
    /// Property names passed in PropertyChanged events, so handlers can compare against constants
    /// instead of literals.
    /// </summary>
    public static class PropertyName
    {
        public const string Value = "Value";
        public const string ValueStringSelections = "ValueStringSelections";
        public const string NeedSaveToModel = "NeedSaveToModel";
        public const string HideFromInvalidList = "HideFromInvalidList";
        public const string SaveToModelWithRestartPending = "SaveToModelWithRestartPending";
        public const string DisplayUnitID = "DisplayUnitID";
        public const string ValueInDisplayUnit = "ValueInDisplayUnit";
        public const string SingleValueInDisplayUnit = "SingleValueInDisplayUnit";
        public const string Resolution = "Resolution";
        public const string DisplayDecimalPlaces = "DisplayDecimalPlaces";
        public const string Available = "Available";
    }
}
