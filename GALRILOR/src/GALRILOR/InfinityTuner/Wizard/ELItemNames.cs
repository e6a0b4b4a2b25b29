/*
 * Holds the exact name strings the wizard uses to look up items and channels, grouped by
 * subsystem, plus three two-way tables that turn a byte axis-selector code into a channel name and
 * back. Most strings include a bracketed unit, and that text is part of the name, so a lookup must
 * pass the whole string, such as "MAP [kPa]", not just "MAP". The static constructor fills the
 * three tables once, before any of them is first touched; reading a const does not run it, because
 * const values are copied into the calling code at compile time.
 */
using GALRILOR.Common;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// A list of well-known public item names that will be used by wizard frontend.
    /// </summary>
    public static class ELItemNames
    {
        /// <summary>
        /// The bracketed unit is part of the key, so the same channel written with other unit text
        /// would be a different name.
        /// </summary>
        public const string EngineSpeed_rpm = "EngineSpeed [RPM]";

        //global
        public const string ConfigurationDirty = "ConfigurationDirty";

        /// <summary>
        /// The literal_ strings below are the channel names stored in the selector tables built by
        /// the static constructor, so changing one of them changes what those tables return for the
        /// matching code.
        /// </summary>
        public const string literal_MAP_kpa = "MAP [kPa]";
        public const string literal_Throttle = "Throttle [%]";
        public const string literal_MassAirflow_gmss = "MassAirflow [gms/s]";
        public const string literal_MassAirflow_gmsrev = "MassAirflow [gms/rev]";

        //sensors
        public const string literal_MAP_EBP = "MAP/EBP";
        /// <summary>
        /// Load axis code 6, next to MAP/EBP at code 5; both use a slash and carry no bracketed
        /// unit, unlike literal_MAP_kpa.
        /// </summary>
        public const string literal_MAP_BARO = "MAP/Baro";

        /// <summary>
        /// Code 0 in BoostByTargetTableAxisSelectorDict, the only table here whose codes start at
        /// 0.
        /// </summary>
        public const string literal_BoostModeAnalogIn = "Boost Switch Input";

        /// <summary>
        /// Shared by the boost table, where it is code 1, and the spare PWM table, where it is code
        /// 6, so one string has a different code in each dictionary.
        /// </summary>
        public const string literal_VehicleSpeed_mph = "VehicleSpeed [MPH]";

        /// <summary>
        /// Code 2 in the boost table; the spare PWM table keys code 7 to the separate text "Gear"
        /// instead, so the two tables do not share a gear name.
        /// </summary>
        public const string literal_Gear = "Gear Position";

        /// <summary>
        /// Codes 8 and 9 in the spare PWM table hold these primary and secondary duty names.
        /// </summary>
        public const string literal_PrimaryInjDuty = "PrimaryInjDuty [%]";
        public const string literal_SecondaryInjDuty = "SecondaryInjDuty [%]";
        public const string literal_VE = "VE [%]";
        /// <summary>
        /// Carries no unit suffix; it is code 5 in the spare PWM table.
        /// </summary>
        public const string Lambda1 = "Lambda1";

        /* variables */
        public const string APPLICATION_SETTINGS = "ApplicationSettings";

        /* strategy settings */
        public const string Engine_Description = "Engine Description";

        /* fuel settings */
        public const string VETable = "VETable [%]";
        /// <summary>
        /// The base and flex ignition map names differ only by the "_B" before the unit.
        /// </summary>
        public const string BaseIgnMap_degBTDC = "IgnMap [degBTDC]";
        public const string FlexIgnMap_degBTDC = "IgnMap_B [degBTDC]";

        public const string Use_MAF_SD = "MAF_SD";                  // STD Speed Density
        public const string Use_MAF_Analog = "MAF_Analog";            // Analog
        public const string Use_MAF_Digital = "MAF_Digital";           // Digital

        /* findata */
        public const string SparksPerCycle = "SparksPerCycle";

        /* trigger settings */
        public const string TrigOffset_degBTDC = "TrigOffset [degBTDC]";
        /// <summary>
        /// The constant's identifier is shortened but its string is "CamSyncAdjustment"; callers
        /// should use the constant rather than spell the name from the identifier.
        /// </summary>
        public const string CamSyncAdjust = "CamSyncAdjustment";

        /* fuel system */
        public const string Fuel_System = "Lambda Staged Fuel Subsystem";
        /// <summary>
        /// The twelve names follow the pattern Inj{n}LambdaFBSource with n from 1 to 12, so code
        /// that builds a name from an index must match this form, e.g. injector 3 gives
        /// "Inj3LambdaFBSource".
        /// </summary>
        public const string LambdaFBSource_Injector_1 = "Inj1LambdaFBSource";
        public const string LambdaFBSource_Injector_2 = "Inj2LambdaFBSource";
        public const string LambdaFBSource_Injector_3 = "Inj3LambdaFBSource";
        public const string LambdaFBSource_Injector_4 = "Inj4LambdaFBSource";
        public const string LambdaFBSource_Injector_5 = "Inj5LambdaFBSource";
        public const string LambdaFBSource_Injector_6 = "Inj6LambdaFBSource";
        public const string LambdaFBSource_Injector_7 = "Inj7LambdaFBSource";
        public const string LambdaFBSource_Injector_8 = "Inj8LambdaFBSource";
        public const string LambdaFBSource_Injector_9 = "Inj9LambdaFBSource";
        public const string LambdaFBSource_Injector_10 = "Inj10LambdaFBSource";
        public const string LambdaFBSource_Injector_11 = "Inj11LambdaFBSource";
        public const string LambdaFBSource_Injector_12 = "Inj12LambdaFBSource";
        /// <summary>
        /// These follow Inj{n}Secondary for n from 1 to 12 with no zero padding, e.g. injector 10
        /// gives "Inj10Secondary".
        /// </summary>
        public const string Secondary_Injector_1 = "Inj1Secondary";
        public const string Secondary_Injector_2 = "Inj2Secondary";
        public const string Secondary_Injector_3 = "Inj3Secondary";
        public const string Secondary_Injector_4 = "Inj4Secondary";
        public const string Secondary_Injector_5 = "Inj5Secondary";
        public const string Secondary_Injector_6 = "Inj6Secondary";
        public const string Secondary_Injector_7 = "Inj7Secondary";
        public const string Secondary_Injector_8 = "Inj8Secondary";
        public const string Secondary_Injector_9 = "Inj9Secondary";
        public const string Secondary_Injector_10 = "Inj10Secondary";
        public const string Secondary_Injector_11 = "Inj11Secondary";
        public const string Secondary_Injector_12 = "Inj12Secondary";

        //injector settings
        public const string PrimInjPressVacRef = "InjPress_VacRef";
        /// <summary>
        /// Primary and secondary flow-rate names carry the same cc/sec unit text, as do the two
        /// offset names.
        /// </summary>
        public const string PrimaryInjFlowRate = "InjFlowRate [cc/sec]";
        public const string PrimInjOffset = "InjOffset [us/10]";
        public const string SecondaryInjFlowRate = "InjSecFlowRate [cc/sec]";
        public const string SecInjOffset = "InjSecOffset [us/10]";
        public const string FI_OpenTimeX = "FI_OpenTimeX [us/10]";
        public const string FI_DutyCycX = "FI_DutyCyc [%]";

        // PSEQ
        public const string Throttle_raw = "Throttle_raw [%]";
        /// <summary>
        /// The input number follows "Analog" directly and the name ends in the volt unit; the
        /// numbers listed are not consecutive.
        /// </summary>
        public const string Analog7_v = "Analog7 [V]";
        public const string Analog18_v = "Analog18 [V]";
        public const string Analog19_v = "Analog19 [V]";
        public const string Analog16_v = "Analog16 [V]";
        public const string Analog21_v = "Analog21 [V]";
        public const string Analog23_v = "Analog23 [V]";

        // DBW (based on available API build #)
        public const string DBWAutoCAL_Duty = "DBW_AutoCAL_Duty";
        /// <summary>
        /// The AutoCAL duty name is shared, while each enable flag has its own DBW1 or DBW2 name.
        /// </summary>
        public const string DBW1AutoCAL_En = "DBW1_AutoCAL_Enable";
        public const string DBW2AutoCAL_En = "DBW2_AutoCAL_Enable";
        public const string DBW_APP1 = "DBW_APP1 [%]";
        public const string DBW_APP2 = "DBW_APP2 [%]";
        public const string DBW1_TPSA = "DBW1_TPSA [%]";
        public const string DBW1_TPSB = "DBW1_TPSB [%]";
        public const string DBW2_TPSA = "DBW2_TPSA [%]";
        public const string DBW2_TPSB = "DBW2_TPSB [%]";
        /// <summary>
        /// The _Rel names, unlike the sensor names above, carry no bracketed unit.
        /// </summary>
        public const string DBW_APP_12_Rel = "DBW_APP_12_Rel";
        public const string DBW1_TPS_AB_Rel = "DBW1_TPS_AB_Rel";
        public const string DBW2_TPS_AB_Rel = "DBW2_TPS_AB_Rel";
        public const string DBW1_Current = "DBW1_Current [A]";
        public const string DBW2_Current = "DBW2_Current [A]";
        public const string DBW_Bias = "DBW_Bias [%]";
        public const string DBW_BTO_Enable = "DBW_BTO_Enable";
        public const string DBW_BTO_APP = "DBW_BTO_APP [%]";
        public const string DBW_BTO_RPM = "DBW_BTO_RPM [RPM]";
        public const string DBW_BTO_Speed = "DBW_BTO_Speed [MPH]";
        /// <summary>
        /// The unit text here is "[mS]", which must be matched exactly, case included.
        /// </summary>
        public const string DBW_BTO_Time = "DBW_BTO_Time [mS]";

        // IAT/CLT
        public const string AirTemp = "AirTemp [C]";
        /// <summary>
        /// Each temperature has a reading name and a separate Cal name with the same unit text;
        /// AirTemp and CoolantTemp are also codes 2 and 3 in the spare PWM table.
        /// </summary>
        public const string AirTempCal = "AirTempCal [C]";
        public const string CoolantTemp = "CoolantTemp [C]";
        public const string CoolantTempCal = "CoolantTempCal [C]";

        // MAF
        public const string MAFAnalogCal = "MAFAnalogCal";
        public const string MAFDigitalCal = "MAFDigitalCal";

        //timebase
        public const string BoostTimebase_Enable = "BoostTimebase_Enable";
        /// <summary>
        /// Uses the same kPa unit text as literal_MAP_kpa.
        /// </summary>
        public const string BoostTarget = "BoostTarget [kPa]";

        // Coarse Idle
        public const string IdleInvert = "IdleInvert";

        // Two Step
        public const string TwoStepClutchInvert = "2StepClutchInvert";
        /// <summary>
        /// The constant names start with a word, but their strings start with the digit, e.g.
        /// "2StepClutchBypass".
        /// </summary>
        public const string TwoStepClutchBypass = "2StepClutchBypass";
        public const string TwoStepFuelEnable = "2StepFuelEnable";
        public const string TwoStepSparkEnable = "2StepSparkEnable";

        //knock
        public const string Knock_BandPassFrequency = "Knock_BandPassFrequency";
        public const string Knock_GainControl = "Knock_GainControl";
        public const string Knock_IntegratorConstant = "Knock_IntegratorConstant";

        //turbo config
        public const string TC_F = "TC_F";
        public const string TC_S = "TC_S";
        /// <summary>
        /// The constant's identifier is spelled out, but its string is only "TS_C", so a search by
        /// the identifier's words will not find the string.
        /// </summary>
        public const string TurboSpeedChannel = "TS_C";

        //Shift Cut
        public const string ShiftCut_F = "ShiftCut_F";
        public const string ShiftCut_S = "ShiftCut_S";

        // NOS
        public const string N2OEnable = "N2O_Enable";
        /// <summary>
        /// Unlike the other N2O names, this string begins with an underscore, which is part of the
        /// name.
        /// </summary>
        public const string N2OIgnition = "_N2O_Timing_Fixed";
        /// <summary>
        /// These identifiers use the digit zero after N2 while their strings use the letter O, so
        /// searching the strings for "N20" finds nothing.
        /// </summary>
        public const string N20S1AFRStat = "N2O_S1_AFR_Stat";
        public const string N20S2AFRStat = "N2O_S2_AFR_Stat";
        public const string N20S3AFRStat = "N2O_S3_AFR_Stat";
        public const string N20S4AFRStat = "N2O_S4_AFR_Stat";

        // ModelID
        public const string ModelID = "Model_ID";

        // Logbook
        public const string Logbook = "L_E";

        /// <summary>
        /// Readonly fixes only the reference; the entries come from the static constructor. Each
        /// table maps a byte code to one name and, being one-to-one, each name back to its code.
        /// </summary>
        public static readonly BiDictionaryOneToOne<byte, string> LoadAxisSelectorDict = new BiDictionaryOneToOne<byte, string>();
        public static readonly BiDictionaryOneToOne<byte, string> BoostByTargetTableAxisSelectorDict = new BiDictionaryOneToOne<byte, string>();
        public static readonly BiDictionaryOneToOne<byte, string> SparePWMYAxisSelectorDict = new BiDictionaryOneToOne<byte, string>();

        /// <summary>
        /// For example, LoadAxisSelectorDict maps 3 to "MassAirflow [gms/s]", so a selector byte of
        /// 3 resolves to that name and that name resolves back to 3.
        /// </summary>
        static ELItemNames()
        {
            // Load axis codes run from 1 to 6, with no entry for 0.
            LoadAxisSelectorDict.Add(1, literal_MAP_kpa);
            LoadAxisSelectorDict.Add(2, literal_Throttle);
            LoadAxisSelectorDict.Add(3, literal_MassAirflow_gmss);
            LoadAxisSelectorDict.Add(4, literal_MassAirflow_gmsrev);
            LoadAxisSelectorDict.Add(5, literal_MAP_EBP);
            LoadAxisSelectorDict.Add(6, literal_MAP_BARO);

            BoostByTargetTableAxisSelectorDict.Add(0, literal_BoostModeAnalogIn);
            BoostByTargetTableAxisSelectorDict.Add(1, literal_VehicleSpeed_mph);
            BoostByTargetTableAxisSelectorDict.Add(2, literal_Gear);

            // Spare PWM codes run from 1 to 13; codes 12 and 13 use inline strings for oil and
            // fuel pressure that have no constant in this class.
            SparePWMYAxisSelectorDict.Add(1, literal_MAP_kpa);
            SparePWMYAxisSelectorDict.Add(2, AirTemp);
            SparePWMYAxisSelectorDict.Add(3, CoolantTemp);
            SparePWMYAxisSelectorDict.Add(4, literal_Throttle);
            SparePWMYAxisSelectorDict.Add(5, Lambda1);
            SparePWMYAxisSelectorDict.Add(6, literal_VehicleSpeed_mph);
            SparePWMYAxisSelectorDict.Add(7, "Gear");
            SparePWMYAxisSelectorDict.Add(8, literal_PrimaryInjDuty);
            SparePWMYAxisSelectorDict.Add(9, literal_SecondaryInjDuty);
            SparePWMYAxisSelectorDict.Add(10, literal_VE);
            SparePWMYAxisSelectorDict.Add(11, literal_MassAirflow_gmss);
            SparePWMYAxisSelectorDict.Add(12, "OilPressure [psig]");
            SparePWMYAxisSelectorDict.Add(13, "FuelPressure [psig]");
        }
    }
}
