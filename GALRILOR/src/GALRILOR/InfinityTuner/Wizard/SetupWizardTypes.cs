/*
 * Defines named text constants and a set of byte-backed enums, none of which carries any behaviour
 * of its own. Every enum lists its members from the highest value down to zero with no gaps. Three
 * of them end with an EnumCount member whose value equals the number of real members, so a raw
 * value can be range-checked against it. Because each enum uses byte as its underlying type, every
 * value fits in one byte.
 */
using System;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// The identifier and its text differ in several entries, such as TPS holding "Set Throttle
    /// Range" and ApplicationPreferences holding "Tuning Preferences", so comparisons must go
    /// through the constant rather than a retyped name. Being const, each string is copied into
    /// calling code when that code is compiled, so a changed value reaches other assemblies only
    /// after they are rebuilt.
    /// </summary>
    public static class SetupWizardTypes
    {
        public const string Basic = "Basic";
        public const string Ignition = "Ignition";
        public const string CamCrank = "Cam/Crank";
        public const string IgnitionSync = "Ignition Sync";
        public const string Injector = "Injector Setup";
        public const string InjectorFlow = "Injector Flow";
        public const string MainRevLimiter = "Main Rev Limiter";
        public const string TPS = "Set Throttle Range";
        public const string AirTemp = "Air Temperature";
        public const string CoolantTemp = "Coolant Temperature";
        public const string MAF = "Mass Airflow";
        public const string MAP = "Manifold Pressure";
        public const string FuelPressure = "Fuel Pressure";
        public const string VehicleSpeed = "Vehicle Speed";
        public const string BoostControl = "Boost Control";
        public const string Idle = "Idle";
        public const string LambdaControl = "Lambda Control";
        public const string RevLimit2Step = "Rev Limit 2 Step";
        public const string RevLimit3Step = "Rev Limit 3 Step";
        public const string Antilag = "Antilag";
        public const string EngineProtection = "Engine Protection";
        public const string USBLogging = "USB Logging";
        public const string OilPressure = "Oil Pressure";
        public const string ExhaustPressure = "Exhaust Pressure";
        public const string BarometericPressure = "Barometeric Pressure";
        public const string UserGPIOsAndPWM = "User GPIOs and PWM";
        public const string TractionControl = "Traction Control";
        public const string TurboSpeed = "Turbo Speed";
        public const string KnockSetup = "Knock Setup";
        public const string ShiftCut = "Shift Cut";
        public const string N2O = "N2O";
        public const string DBW = "DBW";
        public const string ApplicationPreferences = "Tuning Preferences";
        public const string OutputDiagnostics = "Output Diagnostics Basic";
    }

    /// <summary>
    /// Values run 0 to 3 without gaps. A raw byte such as 7 casts to this type without error but
    /// matches no named member, so incoming values need their own range check.
    /// </summary>
    public enum ShiftCutMethods : byte
    {
        IgnRetardAndFuelSparkCut = 3,
        IgnRetardAndSparkCut = 2,
        IgnRetardAndFuelCut = 1,
        IgnRetardOnly = 0
    }

    /// <summary>
    /// Ignore is 0, so a field of this type that has never been assigned reads as Ignore rather
    /// than ReSync or ShutDown.
    /// </summary>
    public enum SyncResponses : byte
    {
        ShutDown = 2,
        ReSync = 1,
        Ignore = 0
    }

    public enum SyncStates : byte
    {
        /// <summary>
        /// EnumCount is 32, one past the highest state at 31, so it counts the states 0 to 31 and
        /// is not a state itself. A check such as value &lt; EnumCount accepts exactly the named
        /// states.
        /// </summary>
        EnumCount = 32,
        SYNC_ERROR_GENERIC9 = 31,
        SYNC_ERROR_GENERIC8 = 30,
        SYNC_ERROR_GENERIC7 = 29,
        SYNC_ERROR_GENERIC6 = 28,
        SYNC_ERROR_GENERIC5 = 27,
        SYNC_ERROR_GENERIC4 = 26,
        SYNC_ERROR_GENERIC3 = 25,
        SYNC_ERROR_GENERIC2 = 24,
        SYNC_ERROR_GENERIC1 = 23,
        SYNC_ERROR_GENERIC0 = 22,
        SYNC_ERROR_SECONDARY15_CAM_SIGNATURE = 21,
        SYNC_ERROR_SECONDARY14_CAM_SIGNATURE = 20,
        SYNC_ERROR_SECONDARY13_CAM_SIGNATURE = 19,
        SYNC_ERROR_SECONDARY12_CAM_SIGNATURE = 18,
        SYNC_ERROR_SECONDARY11_CAM_SIGNATURE = 17,
        SYNC_ERROR_SECONDARY10_CAM_SIGNATURE = 16,
        SYNC_ERROR_SECONDARY9_CAM_SIGNATURE = 15,
        SYNC_ERROR_SECONDARY8_CAM_SIGNATURE = 14,
        SYNC_ERROR_SECONDARY7_CAM_SIGNATURE = 13,
        SYNC_ERROR_SECONDARY6_CAM_SIGNATURE = 12,
        SYNC_ERROR_SECONDARY5_CAM_SIGNATURE = 11,
        SYNC_ERROR_SECONDARY4_CAM_SIGNATURE = 10,
        SYNC_ERROR_SECONDARY3_CAM_SIGNATURE = 9,
        SYNC_ERROR_SECONDARY2_CAM_SIGNATURE = 8,
        SYNC_ERROR_SECONDARY1_CAM_SIGNATURE = 7,
        SYNC_ERROR_SECONDARY0_CAM_SIGNATURE = 6,
        SYNC_ERROR_SECONDARY_CAM_SIGNATURE = 5,
        SYNC_ERROR_PRIMARY_CAM_SIGNATURE = 4,
        SYNC_ERROR_CRANK_TOOTH_PRESENT = 3,
        SYNC_ERROR_CRANK_TOOTH_MISSED = 2,
        Synced = 1,
        /// <summary>
        /// NotSynced is 0 and so is the default value of this type.
        /// </summary>
        NotSynced = 0
    }

    public enum ThermistorOutputTypes : byte
    {
        /// <summary>
        /// EnumCount is 17 and counts the values 0 to 16. A new entry would take 17 and push
        /// EnumCount to 18.
        /// </summary>
        EnumCount = 17,
        Nissan_MAF_Air_degC = 16,
        Toyota_MAF_Air_degC = 15,
        SubaruSTI_2004_6_Air_degC = 14,
        Honda_1990_01_Air_degC = 13,
        S2000_2000_5_Air_degC = 12,
        GM25036751_Air_degC = 11,
        Acura_NSX_1994_7_Clt_degC = 10,
        _2GDSM_Clt_degC = 9,
        Subaru_2004_06_Clt_degC = 8,
        Honda_2002_06_Clt_degC = 7,
        Honda_1990_01_Clt_degC = 6,
        Supra_1993_7_Clt_degC = 5,
        GM12146312_Clt_degC = 4,
        _1GDSM_Clt_degC = 3,
        Air_Temp_degC = 2,
        Coolant_Temp_degC = 1,
        /// <summary>
        /// Resistance_Ohms is 0, so it is what an unassigned field of this type holds.
        /// </summary>
        Resistance_Ohms = 0
    }

    public enum TimingTypes : byte
    {
        /// <summary>
        /// EnumCount is 41 and counts the types 0 to 40. Adding a type means giving it 41 and
        /// raising EnumCount to 42, or range checks against EnumCount will reject the new value.
        /// </summary>
        EnumCount = 41,
        Mazda_nb8c_3t_cam_4_crank_vvt = 40,
        Gm_ecotec_le5_4t_4t_cam_60_2_crank_vvt = 39,
        Chrysler_6_4_hemi_15t_cam_60_2_crank_vvt = 38,
        Toyota_3sge_3t_3t_cam_36_2_crank_vvt = 37,
        Mazda_l_mzr_6_cam_36_2_2_2_crank_vvt = 36,
        Ford_4_6_3v_5_5_cam_36_1_crank = 35,
        Nissan_sr20det_4_cam_180_crank = 34,
        Nissan_rb26dett_6_cam_180_crank = 33,
        Yamaha_1800_1_cam_4_1_crank = 32,
        Toyota_2gr_fe_3t_3t_3t_3t_cams_36_2_crank_vvt = 31,
        Gm_lfx_4t_4t_4t_4t_cams_60_2_crank_vvt = 30,
        Lamborghini_4t_4t_4t_4t_cams_36_1_1_1_1_crank_vvt = 29,
        Volkswagon_4t_cams_60_2_crank_vvt = 28,
        Fordcoyote_7t_7t_7t_7t_cams_36_1_crank_vvt = 27,
        Porsche997_4t_4t_cams_60_2_crank_vvt = 26,
        Hondaf22c_3t_cam_12_crank_vvt = 25,
        SubaruEZ36_3t_3t_3t_3t_Cams_36_2_2_2Crank_VVT = 24,
        HondaJ35_37_3t_Cam_24_1_1_Crank = 23,
        DodgeViper4thGeneration_5t_Cam_60_2_Crank = 22,
        TOYOTA_2JZGTE_3T_CAM_36_2_CRANK_VVT = 21,
        NISSAN_VQ37_6T_6T_CAMS_36_2_2_2_CRANK_VVT = 20,
        NISSAN_VQ35_6T_6T_3T_3T_CAMS_36_2_2_2_CRANK_VVT = 19,
        NISSAN_VQ35_6T_6T_CAMS_36_2_2_2_CRANK_VVT = 18,
        BMW_S65_7T_6T_CAMS_60_2_CRANK_VVT = 17,
        BMW_S54_7T_6T_CAMS_60_2_CRANK_VVT = 16,
        GM_LS7_4T_CAM_60_2_CRANK_VVT = 15,
        MitsubishiEvo8_9_2TCam4CrankVVT = 14,
        DodgeViper96_1TCam20_2_2_2_2_2CRANK = 13,
        DodgeViper92_4TCam20_2_2_2_2_2CRANK = 12,
        DodgeNgc15TCam36_2_2Crank = 11,
        QG18E10TCam18_2Crank = 10,
        OneGDSM2TCam4Crank = 9,
        Subaruwrxsti_3t_3t_2t_2t_cams_36_2_2_2crank_vvt = 8,
        HondaRsx5T4TCams12_1CrankVVT = 7,
        HondaCivic5TCam12P_1Crank = 6,
        SingleCamCrank2ToothMissingVVT = 5,
        SingleCamCrank2ToothMissing = 4,
        SingleCamCrank1ToothMissingVVT = 3,
        SingleCamCrank1ToothMissing = 2,
        Honda600RR = 1,
        /// <summary>
        /// SingleToothCam is 0, so it is the default of this type.
        /// </summary>
        SingleToothCam = 0
    }
    
    /// <summary>
    /// Unlike TwoStepCutMethods, zero here is a real cut method and there is no disabled value. The
    /// same names therefore carry different numbers in the two enums: FuelAndSparkCut is 2 here and
    /// 3 there, so values must not be cast from one enum to the other.
    /// </summary>
    public enum TractionControlMethods : byte
    {
        FuelAndSparkCut = 2,
        SparkCutOnly = 1,
        FuelCutOnly = 0
    }

    /// <summary>
    /// Disabled is 0, so an unassigned field of this type reads as Disabled. The three cut methods
    /// sit at 1 to 3.
    /// </summary>
    public enum TwoStepCutMethods : byte
    {
        FuelAndSparkCut = 3,
        SparkCutOnly = 2,
        FuelCutOnly = 1,
        Disabled = 0
    }

    /// <summary>
    /// ActiveWhen12V is 0 and is therefore the default. IgnoreSwitchInput is 2, the highest value.
    /// </summary>
    public enum TwoStepInputMethods : byte
    {
        IgnoreSwitchInput = 2,
        DisableWhen12V = 1,
        ActiveWhen12V = 0
    }
}
