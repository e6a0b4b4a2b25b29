/*
 * Converts setting values to and from strings: plain strings, booleans, bytes, integers, floats,
 * one- and two-dimensional float arrays, and a set of enums. For each mapped enum, a private
 * two-way table pairs each member with a display string, and the static constructor fills every
 * table once. Each converter looks up that display string, and the matching parser looks the
 * string up the other way. When a table has no entry, converters fall back to the enum member's
 * name and parsers fall back to Enum.Parse, so a name written by the fallback reads back. Every
 * parser rejects null or empty text with an ArgumentException (ArgumentNullException in
 * StringParser) before parsing.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

using GALRILOR.Common;

namespace GALRILOR.InfinityTuner.Wizard
{
	/// <summary>
	/// Static pairs of methods: a converter turns a value into text and a parser turns that text
	/// back into a value. The two methods of a pair must agree on the format, so a change to one
	/// side needs the same change on the other.
	/// </summary>
	public static class ValueStringConverters
	{
		#region Bi-Dictionaries

		/// <summary>
		/// One table per setting type. Each pairs a value (the first element) with its display
		/// string (the second) and is looked up from either side. Within a table, both the values
		/// and the strings must stay distinct so that a reverse lookup names one value. The fields
		/// are private and, in this class, are only read after the static constructor has filled
		/// them.
		/// </summary>
		private static readonly BiDictionaryOneToOne<IgnitionTypes, string> _BDIgnitionTypes = new BiDictionaryOneToOne<IgnitionTypes, string>();
		private static readonly BiDictionaryOneToOne<EngineCycleTypes, string> _BDEngineCycleTypes = new BiDictionaryOneToOne<EngineCycleTypes, string>();
		private static readonly BiDictionaryOneToOne<FuelTypes, string> _BDFuelTypes = new BiDictionaryOneToOne<FuelTypes, string>();
		private static readonly BiDictionaryOneToOne<TimingTypes, string> _BDTimingTypes = new BiDictionaryOneToOne<TimingTypes, string>();
		private static readonly BiDictionaryOneToOne<FuelPresureRegulatorReferences, string> _BDFuelPresureRegulatorReferences = new BiDictionaryOneToOne<FuelPresureRegulatorReferences, string>();
		private static readonly BiDictionaryOneToOne<AirflowCalculationMethods, string> _BDAirflowCalculationMethods = new BiDictionaryOneToOne<AirflowCalculationMethods, string>();
		private static readonly BiDictionaryOneToOne<BoostModes, string> _BDBoostModes = new BiDictionaryOneToOne<BoostModes, string>();
		/// <summary>
		/// Keyed by bool rather than an enum; its two entries are added in the static constructor.
		/// </summary>
		private static readonly BiDictionaryOneToOne<bool, string> _BDConditionString = new BiDictionaryOneToOne<bool, string>();
		private static readonly BiDictionaryOneToOne<TwoStepInputMethods, string> _BD2StepInputMethodsString = new BiDictionaryOneToOne<TwoStepInputMethods, string>();
		private static readonly BiDictionaryOneToOne<TwoStepCutMethods, string> _BD2StepCutMethodsString = new BiDictionaryOneToOne<TwoStepCutMethods, string>();
		private static readonly BiDictionaryOneToOne<KnockSensors, string> _BDKnockSensors = new BiDictionaryOneToOne<KnockSensors, string>();
		private static readonly BiDictionaryOneToOne<KnockBandPassFrequencyDisplayValues, string> _BDKnockBandPassFrequencyDisplayValues = new BiDictionaryOneToOne<KnockBandPassFrequencyDisplayValues, string>();
		private static readonly BiDictionaryOneToOne<KnockGainControlDisplayValues, string> _BDKnockGainControlDisplayValues = new BiDictionaryOneToOne<KnockGainControlDisplayValues, string>();
		private static readonly BiDictionaryOneToOne<KnockIntegratorConstantDisplayValues, string> _BDKnockIntegratorConstantDisplayValues = new BiDictionaryOneToOne<KnockIntegratorConstantDisplayValues, string>();
		private static readonly BiDictionaryOneToOne<TractionControlMethods, string> _BDTractionControlMethods = new BiDictionaryOneToOne<TractionControlMethods, string>();
		private static readonly BiDictionaryOneToOne<ShiftCutMethods, string> _BDShiftCutMethods = new BiDictionaryOneToOne<ShiftCutMethods, string>();
		private static readonly BiDictionaryOneToOne<EdgeTriggerTypes, string> _BDEdgeTriggerTypes = new BiDictionaryOneToOne<EdgeTriggerTypes, string>();
		private static readonly BiDictionaryOneToOne<N2OEnableValues, string> _BDN2OEnableValues = new BiDictionaryOneToOne<N2OEnableValues, string>();
		private static readonly BiDictionaryOneToOne<N2OIgnitionTimingValues, string> _BDN2OIgnitionTimingValues = new BiDictionaryOneToOne<N2OIgnitionTimingValues, string>();
		private static readonly BiDictionaryOneToOne<N2OLambdaFeedbackValues, string> _BDN2OLambdaFeedbackValues = new BiDictionaryOneToOne<N2OLambdaFeedbackValues, string>();
		private static readonly BiDictionaryOneToOne<SyncResponses, string> _BDSyncResponses = new BiDictionaryOneToOne<SyncResponses, string>();
		private static readonly BiDictionaryOneToOne<RotaryInjectorTypes, string> _BDRotaryInjectorTypes = new BiDictionaryOneToOne<RotaryInjectorTypes, string>();


		/// <summary>
		/// Runs once, before the first use of any member of the class, and fills every table. An
		/// entry added here is usable at once by both the converter and the parser that share its
		/// table.
		/// </summary>
		static ValueStringConverters()
		{
			// These display strings are what IgnitionTypesParser must receive to get a member
			// back. If a string changes, text saved in the old wording no longer matches the
			// table. That text then reaches only the Enum.Parse fallback, which accepts member
			// names, not display strings.
			_BDIgnitionTypes.Add(IgnitionTypes.Sequential, "Sequential (Coil On Plug)");
			_BDIgnitionTypes.Add(IgnitionTypes.WastedSpark, "Wasted Spark");
			_BDIgnitionTypes.Add(IgnitionTypes.Distributed, "Distributor");
			_BDIgnitionTypes.Add(IgnitionTypes.Rotary, "Mazda RX-7, 1993-1995 OEM Igniter");

			_BDEngineCycleTypes.Add(EngineCycleTypes.TwoStroke, "2 Stroke");
			_BDEngineCycleTypes.Add(EngineCycleTypes.FourStroke, "4 Stroke");

			// Only FlexFuel has a display string. FuelTypesConverter writes any other FuelTypes
			// value as its member name, and FuelTypesParser reads it back through Enum.Parse.
			_BDFuelTypes.Add(FuelTypes.FlexFuel, "Flex Fuel");

			// The largest table. Each display string is distinct, so TimingTypesParser resolves
			// each one to a single member, and two members can never share a wording.
			_BDTimingTypes.Add(TimingTypes.SingleToothCam, "Cam sensor single tooth");
			_BDTimingTypes.Add(TimingTypes.Honda600RR, "Honda600R Cam sensor 3 teeth");
			_BDTimingTypes.Add(TimingTypes.SingleCamCrank1ToothMissing, "Cam with crank missing 1 tooth");
			_BDTimingTypes.Add(TimingTypes.SingleCamCrank1ToothMissingVVT, "Cam with crank missing 1 tooth single VVT");
			_BDTimingTypes.Add(TimingTypes.SingleCamCrank2ToothMissing, "Cam with crank missing 2 teeth");
			_BDTimingTypes.Add(TimingTypes.SingleCamCrank2ToothMissingVVT, "Cam with crank missing 2 teeth single VVT");
			_BDTimingTypes.Add(TimingTypes.HondaCivic5TCam12P_1Crank, "Honda Civic 5 tooth cam 12+1 crank");
			_BDTimingTypes.Add(TimingTypes.HondaRsx5T4TCams12_1CrankVVT, "Honda RSX 2 cam 12+1 crank single VVT");
			_BDTimingTypes.Add(TimingTypes.Subaruwrxsti_3t_3t_2t_2t_cams_36_2_2_2crank_vvt, "Subaru WRX STi VVT");
			_BDTimingTypes.Add(TimingTypes.OneGDSM2TCam4Crank, "1st/2nd Generation Diamond Star Motors");
			_BDTimingTypes.Add(TimingTypes.QG18E10TCam18_2Crank, "Nissan QG18DE");
			_BDTimingTypes.Add(TimingTypes.DodgeNgc15TCam36_2_2Crank, "Dodge 8 cylinder NGC VVT");
			_BDTimingTypes.Add(TimingTypes.DodgeViper92_4TCam20_2_2_2_2_2CRANK, "Dodge Viper 1992-95");
			_BDTimingTypes.Add(TimingTypes.DodgeViper96_1TCam20_2_2_2_2_2CRANK, "Dodge Viper 1996 and up");
			_BDTimingTypes.Add(TimingTypes.MitsubishiEvo8_9_2TCam4CrankVVT, "Mitsubishi EVO 8/9 VVT");
			_BDTimingTypes.Add(TimingTypes.GM_LS7_4T_CAM_60_2_CRANK_VVT, "GM LS7 4/60-2 VVT");
			_BDTimingTypes.Add(TimingTypes.BMW_S54_7T_6T_CAMS_60_2_CRANK_VVT, "BMW S54");
			_BDTimingTypes.Add(TimingTypes.BMW_S65_7T_6T_CAMS_60_2_CRANK_VVT, "BMW S65");
			_BDTimingTypes.Add(TimingTypes.NISSAN_VQ35_6T_6T_CAMS_36_2_2_2_CRANK_VVT, "Nissan VQ35 2 Cam VVT");
			_BDTimingTypes.Add(TimingTypes.NISSAN_VQ35_6T_6T_3T_3T_CAMS_36_2_2_2_CRANK_VVT, "Nissan VQ35 4 Cam VVT");
			_BDTimingTypes.Add(TimingTypes.NISSAN_VQ37_6T_6T_CAMS_36_2_2_2_CRANK_VVT, "Nissan VQ37");
			_BDTimingTypes.Add(TimingTypes.TOYOTA_2JZGTE_3T_CAM_36_2_CRANK_VVT, "Toyota 2JZGTE");
			_BDTimingTypes.Add(TimingTypes.DodgeViper4thGeneration_5t_Cam_60_2_Crank, "Dodge Viper 4th Gen");
			_BDTimingTypes.Add(TimingTypes.HondaJ35_37_3t_Cam_24_1_1_Crank, "Honda J37A1");
			_BDTimingTypes.Add(TimingTypes.SubaruEZ36_3t_3t_3t_3t_Cams_36_2_2_2Crank_VVT, "Subaru EZ36 4Cam VVT");
			_BDTimingTypes.Add(TimingTypes.Hondaf22c_3t_cam_12_crank_vvt, "Honda F22C");
			_BDTimingTypes.Add(TimingTypes.Porsche997_4t_4t_cams_60_2_crank_vvt, "Porsche 997");
			_BDTimingTypes.Add(TimingTypes.Fordcoyote_7t_7t_7t_7t_cams_36_1_crank_vvt, "Ford Coyote");
			_BDTimingTypes.Add(TimingTypes.Volkswagon_4t_cams_60_2_crank_vvt, "Volkswagon 1.8");
			_BDTimingTypes.Add(TimingTypes.Lamborghini_4t_4t_4t_4t_cams_36_1_1_1_1_crank_vvt, "Lamborghini V10");
			_BDTimingTypes.Add(TimingTypes.Gm_lfx_4t_4t_4t_4t_cams_60_2_crank_vvt, "GM LFX");
			_BDTimingTypes.Add(TimingTypes.Toyota_2gr_fe_3t_3t_3t_3t_cams_36_2_crank_vvt, "Toyota 2GR-FE");
			_BDTimingTypes.Add(TimingTypes.Yamaha_1800_1_cam_4_1_crank, "Yamaha 1.8 4+1 crank");
			_BDTimingTypes.Add(TimingTypes.Nissan_rb26dett_6_cam_180_crank, "Nissan RB26DETT 6-180");
			_BDTimingTypes.Add(TimingTypes.Nissan_sr20det_4_cam_180_crank, "Nissan SR20DET 4-180");
			_BDTimingTypes.Add(TimingTypes.Ford_4_6_3v_5_5_cam_36_1_crank, "Ford 4.6L 3V");
			_BDTimingTypes.Add(TimingTypes.Mazda_l_mzr_6_cam_36_2_2_2_crank_vvt, "Mazda L MZR");
			_BDTimingTypes.Add(TimingTypes.Toyota_3sge_3t_3t_cam_36_2_crank_vvt, "Toyota 3SGE");
			_BDTimingTypes.Add(TimingTypes.Chrysler_6_4_hemi_15t_cam_60_2_crank_vvt, "Chrysler 6.4L Hemi");
			_BDTimingTypes.Add(TimingTypes.Gm_ecotec_le5_4t_4t_cam_60_2_crank_vvt, "GM Ecotec LE5");
			_BDTimingTypes.Add(TimingTypes.Mazda_nb8c_3t_cam_4_crank_vvt, "Maxda NB8C VVT");

			_BDFuelPresureRegulatorReferences.Add(FuelPresureRegulatorReferences.ManifoldVacuumReference, "Manifold Vacuum Reference");
			_BDFuelPresureRegulatorReferences.Add(FuelPresureRegulatorReferences.AtmosphericReference, "Atmospheric Reference");

			// SpeedDensity is shown as "VE", so its display text differs from its member name. The
			// parser accepts both: "VE" through this table and "SpeedDensity" through the
			// Enum.Parse fallback.
			_BDAirflowCalculationMethods.Add(AirflowCalculationMethods.SpeedDensity, "VE");
			_BDAirflowCalculationMethods.Add(AirflowCalculationMethods.MAFAnalog, "0-5V MAF");
			_BDAirflowCalculationMethods.Add(AirflowCalculationMethods.MAFDigital, "Frequency MAF");

			_BDBoostModes.Add(BoostModes.BoostByTargetTable, "Boost by Target Table");
			_BDBoostModes.Add(BoostModes.BoostByTime, "Boost by Time");

			// true reads as "At Least" and false as "Less Than". Because bool has only two values,
			// both are mapped, which is why ConditionConverter can use a plain lookup with no
			// fallback.
			_BDConditionString.Add(true, "At Least");
			_BDConditionString.Add(false, "Less Than");

			_BD2StepInputMethodsString.Add(TwoStepInputMethods.ActiveWhen12V, "Active when switch connects to 12V");
			_BD2StepInputMethodsString.Add(TwoStepInputMethods.DisableWhen12V, "Disabled when switch connects to 12V");
			// A display string may hold any characters, such as the quotes here, because each
			// entry is looked up as one whole string rather than split apart.
			_BD2StepInputMethodsString.Add(TwoStepInputMethods.IgnoreSwitchInput, "Ignore switch input, 2 Step always active below '2 Step Maximum Vehicle Speed'");

			_BD2StepCutMethodsString.Add(TwoStepCutMethods.Disabled, "Disabled");
			_BD2StepCutMethodsString.Add(TwoStepCutMethods.FuelCutOnly, "Fuel Cut Only");
			_BD2StepCutMethodsString.Add(TwoStepCutMethods.SparkCutOnly, "Spark Cut Only");
			_BD2StepCutMethodsString.Add(TwoStepCutMethods.FuelAndSparkCut, "Fuel and Spark Cut");

			_BDKnockSensors.Add(KnockSensors.KnockSensor1, "Knock Sensor #1");
			_BDKnockSensors.Add(KnockSensors.KnockSensor2, "Knock Sensor #2");

			// The same three strings also appear in the two-step cut table, but the tables are
			// separate. "Fuel Cut Only" gives TractionControlMethods.FuelCutOnly here and
			// TwoStepCutMethods.FuelCutOnly through TwoStepCutMethodsParser, depending on which
			// parser is called.
			_BDTractionControlMethods.Add(TractionControlMethods.FuelCutOnly, "Fuel Cut Only");
			_BDTractionControlMethods.Add(TractionControlMethods.SparkCutOnly, "Spark Cut Only");
			_BDTractionControlMethods.Add(TractionControlMethods.FuelAndSparkCut, "Fuel and Spark Cut");

			_BDShiftCutMethods.Add(ShiftCutMethods.IgnRetardOnly, "Ign Retard Only");
			_BDShiftCutMethods.Add(ShiftCutMethods.IgnRetardAndFuelCut, "Ign Retard + Fuel Cut");
			_BDShiftCutMethods.Add(ShiftCutMethods.IgnRetardAndSparkCut, "Ign Retard + Spark Cut");
			_BDShiftCutMethods.Add(ShiftCutMethods.IgnRetardAndFuelSparkCut, "Ign Retard + Fuel and Spark Cut");

			_BDEdgeTriggerTypes.Add(EdgeTriggerTypes.FallingEdge, "Falling Edge");
			_BDEdgeTriggerTypes.Add(EdgeTriggerTypes.RisingEdge, "Rising Edge");
			_BDEdgeTriggerTypes.Add(EdgeTriggerTypes.RisingAndFallingEdges, "Both Rising and Falling Edges");

			// Seven N2O enable choices, from disabled through four solenoid stages; each gets its
			// own text.
			_BDN2OEnableValues.Add(N2OEnableValues.N2ODisable, "N2O Disabled");
			_BDN2OEnableValues.Add(N2OEnableValues.Enable1StageN2OSol, "Enable 1 Stage N2O Solenoid");
			_BDN2OEnableValues.Add(N2OEnableValues.Enable1StageN2OFuel, "Enable 1 Stage N2O & Fuel Sols");
			_BDN2OEnableValues.Add(N2OEnableValues.Enable2StageN2OSol, "Enable 2 Stage N2O Solenoids");
			_BDN2OEnableValues.Add(N2OEnableValues.Enable2StageN2OFuel, "Enable 2 Stage N2O & Fuel Sols");
			_BDN2OEnableValues.Add(N2OEnableValues.Enable3StageN2OSol, "Enable 3 Stage N2O Solenoids");
			_BDN2OEnableValues.Add(N2OEnableValues.Enable4StageN2OSol, "Enable 4 Stage N2O Solenoids");

			_BDN2OIgnitionTimingValues.Add(N2OIgnitionTimingValues.N2ORetardAsDelta, "Retard as Delta");
			_BDN2OIgnitionTimingValues.Add(N2OIgnitionTimingValues.N2ORetardAsFixed, "Retard as Fixed Timing");

			_BDN2OLambdaFeedbackValues.Add(N2OLambdaFeedbackValues.NormalLambdaFeedback, "Normal Lambda Feedback");
			_BDN2OLambdaFeedbackValues.Add(N2OLambdaFeedbackValues.DisabledLambdaFeedback, "Disable Lambda Feedback");
			_BDN2OLambdaFeedbackValues.Add(N2OLambdaFeedbackValues.OverrideTargetLambda, "Override Target Lambda");

			// Two of the three texts equal their member names; only ShutDown is shown with a
			// space, as "Shut Down".
			_BDSyncResponses.Add(SyncResponses.Ignore, "Ignore");
			_BDSyncResponses.Add(SyncResponses.ReSync, "ReSync");
			_BDSyncResponses.Add(SyncResponses.ShutDown, "Shut Down");

			_BDRotaryInjectorTypes.Add(RotaryInjectorTypes.Primary, "Primary");
			_BDRotaryInjectorTypes.Add(RotaryInjectorTypes.Secondary, "Secondary");
			_BDRotaryInjectorTypes.Add(RotaryInjectorTypes.ThirdStage, "3rd Stage");

			#region ECU KR Num to Value Converters

			// 64 band-pass entries in ascending order of the shown frequency. Each string is the
			// member name without the leading underscore, with the first remaining underscore
			// turned into a point and "_kHz" into " kHz". For example, _1_22_kHz pairs with "1.22
			// kHz" and _10_12_kHz with "10.12 kHz".
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._1_22_kHz, "1.22 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._1_26_kHz, "1.26 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._1_31_kHz, "1.31 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._1_35_kHz, "1.35 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._1_40_kHz, "1.40 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._1_45_kHz, "1.45 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._1_51_kHz, "1.51 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._1_57_kHz, "1.57 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._1_63_kHz, "1.63 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._1_71_kHz, "1.71 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._1_78_kHz, "1.78 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._1_87_kHz, "1.87 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._1_96_kHz, "1.96 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._2_07_kHz, "2.07 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._2_18_kHz, "2.18 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._2_31_kHz, "2.31 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._2_46_kHz, "2.46 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._2_54_kHz, "2.54 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._2_62_kHz, "2.62 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._2_71_kHz, "2.71 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._2_81_kHz, "2.81 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._2_92_kHz, "2.92 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._3_03_kHz, "3.03 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._3_15_kHz, "3.15 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._3_28_kHz, "3.28 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._3_43_kHz, "3.43 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._3_59_kHz, "3.59 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._3_76_kHz, "3.76 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._3_95_kHz, "3.95 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._4_16_kHz, "4.16 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._4_39_kHz, "4.39 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._4_66_kHz, "4.66 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._4_95_kHz, "4.95 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._5_12_kHz, "5.12 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._5_29_kHz, "5.29 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._5_48_kHz, "5.48 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._5_68_kHz, "5.68 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._5_90_kHz, "5.90 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._6_12_kHz, "6.12 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._6_37_kHz, "6.37 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._6_64_kHz, "6.64 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._6_94_kHz, "6.94 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._7_27_kHz, "7.27 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._7_63_kHz, "7.63 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._8_02_kHz, "8.02 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._8_46_kHz, "8.46 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._8_95_kHz, "8.95 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._9_50_kHz, "9.50 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._10_12_kHz, "10.12 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._10_46_kHz, "10.46 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._10_83_kHz, "10.83 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._11_22_kHz, "11.22 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._11_65_kHz, "11.65 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._12_10_kHz, "12.10 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._12_60_kHz, "12.60 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._13_14_kHz, "13.14 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._13_72_kHz, "13.72 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._14_36_kHz, "14.36 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._15_07_kHz, "15.07 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._15_84_kHz, "15.84 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._16_71_kHz, "16.71 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._17_67_kHz, "17.67 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._18_76_kHz, "18.76 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues._19_98_kHz, "19.98 kHz");

			// 64 gain entries listed from 2.000 down to 0.111 and named the same way, e.g. _0_944
			// pairs with "0.944". Three decimals are kept even with trailing zeros, as in "2.000"
			// and "0.500".
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._2_000, "2.000");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._1_882, "1.882");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._1_778, "1.778");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._1_684, "1.684");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._1_600, "1.600");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._1_523, "1.523");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._1_455, "1.455");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._1_391, "1.391");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._1_333, "1.333");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._1_280, "1.280");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._1_231, "1.231");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._1_185, "1.185");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._1_143, "1.143");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._1_063, "1.063");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._1_000, "1.000");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_944, "0.944");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_895, "0.895");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_850, "0.850");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_810, "0.810");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_773, "0.773");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_739, "0.739");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_708, "0.708");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_680, "0.680");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_654, "0.654");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_630, "0.630");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_607, "0.607");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_586, "0.586");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_567, "0.567");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_548, "0.548");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_500, "0.500");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_471, "0.471");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_444, "0.444");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_421, "0.421");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_400, "0.400");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_381, "0.381");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_364, "0.364");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_348, "0.348");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_333, "0.333");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_320, "0.320");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_308, "0.308");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_296, "0.296");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_286, "0.286");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_276, "0.276");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_267, "0.267");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_258, "0.258");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_250, "0.250");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_236, "0.236");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_222, "0.222");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_211, "0.211");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_200, "0.200");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_190, "0.190");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_182, "0.182");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_174, "0.174");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_167, "0.167");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_160, "0.160");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_154, "0.154");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_148, "0.148");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_143, "0.143");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_138, "0.138");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_133, "0.133");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_129, "0.129");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_125, "0.125");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_118, "0.118");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues._0_111, "0.111");

			// 32 integration-time entries, e.g. _40_us pairs with "40 us". The step between
			// entries widens as the value grows: 5 from 40 to 80, 10 up to 160, 20 up to 320 and
			// 40 up to 600.
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._40_us, "40 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._45_us, "45 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._50_us, "50 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._55_us, "55 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._60_us, "60 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._65_us, "65 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._70_us, "70 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._75_us, "75 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._80_us, "80 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._90_us, "90 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._100_us, "100 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._110_us, "110 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._120_us, "120 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._130_us, "130 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._140_us, "140 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._150_us, "150 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._160_us, "160 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._180_us, "180 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._200_us, "200 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._220_us, "220 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._240_us, "240 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._260_us, "260 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._280_us, "280 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._300_us, "300 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._320_us, "320 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._360_us, "360 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._400_us, "400 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._440_us, "440 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._480_us, "480 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._520_us, "520 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._560_us, "560 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues._600_us, "600 us");

			#endregion
		}

		#endregion

		/// <summary>
		/// Fallback converter for types with no display table; it returns whatever value.ToString()
		/// gives. A null reference-type value throws NullReferenceException here, because ToString
		/// is called on it directly.
		/// </summary>
		public static string DefaultConverter<T>(T value)
		{
			return value.ToString();
		}

		/// <summary>
		/// Identity parser for string settings: it returns the input unchanged. Both null and ""
		/// are rejected with ArgumentNullException, so an empty string cannot come back through
		/// this path.
		/// </summary>
		public static string StringParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentNullException("cannot parse value: null value.");
			return value;
		}

		#region Bool

		/// <summary>
		/// Boolean.Parse accepts "True" or "False" in any letter case, with surrounding whitespace.
		/// Text such as "1" or "yes" throws FormatException. This reads back the "True"/"False"
		/// that bool.ToString writes through DefaultConverter.
		/// </summary>
		public static bool BooleanParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");
			return Boolean.Parse(value);
		}

		#region CONDITION TYPE

		/// <summary>
		/// Maps a bool to its comparison text. The table has entries for both true and false, so
		/// every bool finds one.
		/// </summary>
		public static string ConditionConverter(bool value)
		{
			return _BDConditionString.GetByFirst(value);
		}

		/// <summary>
		/// Reverse of ConditionConverter: "At Least" gives true and "Less Than" gives false. Any
		/// other text goes straight to GetBySecond, with no Boolean.Parse fallback, so "True" is
		/// not read through this parser.
		/// </summary>
		public static bool ConditionParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");
			return _BDConditionString.GetBySecond(value);
		}

		#endregion

		#endregion

		#region Integer

		/// <summary>
		/// Byte.Parse uses the current culture and accepts values from 0 to 255. "256" or "-1"
		/// throws OverflowException, and "1.5" throws FormatException.
		/// </summary>
		public static byte ByteParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");
			return Byte.Parse(value);
		}

		/// <summary>
		/// Int32.Parse with the current culture. Text outside -2147483648 to 2147483647 throws
		/// OverflowException, and a decimal point or a letter throws FormatException.
		/// </summary>
		public static int Int32Parser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");
			return Int32.Parse(value);
		}

		#endregion

		#region Single

		#region single value

		/// <summary>
		/// Writes enough digits that SingleParser gets back the same float, e.g. 1.5f gives "1.5".
		/// This overload formats with the current culture, so the decimal separator follows the
		/// machine's settings.
		/// </summary>
		public static string SingleConverter(float value)
		{
			return value.ToString("r"); // r means roundtrip (this gives full accuracy AND shortest roundtrip possible)
		}

		/// <summary>
		/// Reads under the current culture, as SingleConverter writes. A value round-trips when it
		/// is written and read under the same culture. The array methods below use the invariant
		/// culture instead, so their text is written differently.
		/// </summary>
		public static float SingleParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");
			return Single.Parse(value);
		}

		#endregion

		#region one-dimensional array

		/// <summary>
		/// Writes a bracketed list with ", " between the elements, e.g. {1.5f, -2f} gives "[1.5,
		/// -2]". The invariant culture keeps the decimal mark a '.', so it never clashes with the
		/// ',' separator that SingleArrayParser splits on. A null or empty array throws
		/// ArgumentException.
		/// </summary>
		public static string SingleArrayConverter(float[] value)
		{
			if ((value == null) || (value.Length == 0)) throw new ArgumentException("cannot convert value: null or 0 length.");
			
			StringBuilder stringValue = new StringBuilder();
			// start the array with left square bracket
			stringValue.Append(@"[");
			// add first value
			stringValue.Append(value[0].ToString("r", CultureInfo.InvariantCulture));
			// Starts at index 1 because element 0 is already written. Each pass puts the separator
			// before its element, so nothing trails the last one, and a one-element array gives
			// "[1.5]".
			for (int i02 = 1; i02 < value.Length; i02++)
			{
				// append value separator followed with valut
				stringValue.Append(@", ").Append(value[i02].ToString("r", CultureInfo.InvariantCulture));
			}
			// end the array with right square bracket
			stringValue.Append(@"]");

			return stringValue.ToString();
		}

		/// <summary>
		/// Inverse of SingleArrayConverter: it strips the brackets, splits on commas and parses
		/// each piece with the invariant culture. Single2DArrayParser also calls it on each row it
		/// matches, so changes here affect both.
		/// </summary>
		public static float[] SingleArrayParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			// Whitespace is trimmed first so the bracket trim below reaches the brackets. Trimming
			// with the bracket set removes every leading and trailing '[' or ']', so "[[1, 2]]"
			// also becomes "1, 2".
			string regExString = value.Trim();
			// remove surronding square brackets
			regExString = regExString.Trim(new char[] { '[', ']' });

			// Split is much faster tahn RegEx and looks a little less confusing
			string[] stringValues = regExString.Split(new char[] { ',' });
			if (stringValues.Length == 0) throw new ArgumentException("cannot parse value: 0 length array");
			

			// One float per comma-separated piece. The space left after each comma is skipped by
			// Single.Parse's default number style, which allows leading and trailing whitespace.
			// "[]" trims to "", which splits into one empty piece, and Single.Parse then throws
			// FormatException. "[1, , 2]" fails the same way.
			float[] convertedValueArray = new float[stringValues.Length];
			for (int i02 = 0; i02 < stringValues.Length; i02++)
			{
				convertedValueArray[i02] = Single.Parse(stringValues[i02], CultureInfo.InvariantCulture);
			}
			
			return convertedValueArray;
		}

		#endregion

		#region two-dimensional array

		/// <summary>
		/// Writes each row with SingleArrayConverter, wraps the rows in an outer pair of brackets
		/// and starts from the last row. For example, {{1, 2}, {3, 4}} gives "[[3, 4], [1, 2]]".
		/// Single2DArrayParser undoes this reversal, so the two methods must change together. Rows
		/// may differ in length.
		/// </summary>
		public static string Single2DArrayConverter(float[][] value)
		{
			// Only the first row is checked here. A null or empty later row is rejected by
			// SingleArrayConverter with an ArgumentException when that row is written.
			if ((value == null) || (value.Length == 0) || (value[0].Length == 0)) throw new ArgumentException("cannot convert value: null or 0 length.");
			
			// keep track of array length
			int arrayLength = value.Length;
			StringBuilder stringValue = new StringBuilder();

			stringValue.Append(@"[");
			// The last row (index arrayLength - 1) is written first, with no separator before it.
			stringValue.Append(SingleArrayConverter(value[arrayLength - 1]));

			// Walks down to row 0, putting ", " before each row. A one-row array skips the loop,
			// so {{1.5f}} gives "[[1.5]]".
			for (int i02 = arrayLength - 2; i02 >= 0; i02--)
			{
				stringValue.Append(@", ").Append(SingleArrayConverter(value[i02]));
			}

			stringValue.Append(@"]");

			return stringValue.ToString();
		}

		/// <summary>
		/// Finds each innermost "[...]" group with a regular expression and parses each one with
		/// SingleArrayParser. The rows are stored in reverse match order, so text from
		/// Single2DArrayConverter comes back in its original row order.
		/// </summary>
		public static float[][] Single2DArrayParser(string value)
		{
			// Placed at the end of the character class, where '-' is taken literally rather than
			// as a range, so negative values such as "-2" are matched.
			string DASH = @"-";

			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			// C# regExPattern must use single '\' for escaping '['
			string regExPattern = @"\[([0-9,. " + DASH + "]+)\\]";
			
			// After the strings are joined, the pattern is \[([0-9,. -]+)\]: a '[', then one or
			// more digits, commas, points, spaces or minus signs, then ']'. The outer '[' is
			// followed directly by another '[', which is not in the class, so only the inner rows
			// match. A row holding any other character, such as a letter, is not matched and adds
			// no row to the result.
			Regex regEx = new Regex(regExPattern);
			// Matching scans the whole trimmed string, so any text between or around the rows is
			// skipped rather than rejected.
			MatchCollection matchCollection = regEx.Matches(value.Trim());
			
			// Throws when no row matched, e.g. for "[]" (the class needs at least one character)
			// or "[[a]]".
			if (!(matchCollection.Count > 0)) throw new ArgumentException("cannot parse value: 0 length array");

			// get the number of returned matches of [...] pattern
			int arrayLength = matchCollection.Count;
			// One slot per matched row. The slots are filled from the end toward the start.
			float[][] convertedValue = new float[arrayLength][];

			// the rows were written in reverse order, so they are read back in reverse
			for (int i02 = arrayLength - 1, i03 = 0; i02 >= 0; i02--, i03++)
			{
				// i03 walks the matches forward while i02 walks the slots backward. With the
				// matches "[3, 4]" then "[1, 2]", the first lands in slot 1 and the second in slot
				// 0, giving {{1, 2}, {3, 4}}. Each match's text keeps its brackets, which
				// SingleArrayParser trims off.
				convertedValue[i02] = SingleArrayParser(matchCollection[i03].ToString()); 
			}

			return convertedValue;
		}

		#endregion

		#endregion

		#region Enum

		/// <summary>
		/// Fallback used by every enum parser in this class. Enum.Parse matches member names
		/// case-sensitively and ignores surrounding whitespace. It also accepts a numeric string,
		/// even one that names no member, and comma-separated names, which it combines. If T is a
		/// struct that is not an enum, it throws ArgumentException.
		/// </summary>
		public static T EnumParser<T>(string value) where T : struct, IConvertible
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");
			return (T)Enum.Parse(typeof(T), value);
		}

		#region Ignition Types

		/// <summary>
		/// Pattern shared by every enum converter below. TryGetByFirst supplies the display string
		/// when the table has one; otherwise ToString gives the member name, or the bare number for
		/// a value with no named member. The matching parser reads back either form.
		/// </summary>
		public static string IgnitionTypesConverter(IgnitionTypes type)
		{
			string outType;

			if (_BDIgnitionTypes.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Pattern shared by every enum parser below: the table's display strings are tried first,
		/// then EnumParser. For example, IgnitionTypes.WastedSpark is read back from either "Wasted
		/// Spark" or "WastedSpark".
		/// </summary>
		public static IgnitionTypes IgnitionTypesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			IgnitionTypes igType;

			// The table is checked before Enum.Parse. If a display string ever equalled another
			// member's name, the table's member would win for that text.
			if (!_BDIgnitionTypes.TryGetBySecond(value, out igType)) return EnumParser<IgnitionTypes>(value);

			return igType;
		}

		#endregion

		#region Engine Cycle Types

		/// <summary>
		/// Gives "2 Stroke" or "4 Stroke" for the two mapped members. Any other value falls back to
		/// its name or number.
		/// </summary>
		public static string EngineCycleTypesConverter(EngineCycleTypes type)
		{
			string outType;

			if (_BDEngineCycleTypes.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Both "4 Stroke" and "FourStroke" give EngineCycleTypes.FourStroke. "4" misses the table
		/// and reaches Enum.Parse, which returns the value 4 as EngineCycleTypes, whether or not a
		/// member has that value.
		/// </summary>
		public static EngineCycleTypes EngineCycleTypesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			EngineCycleTypes outType;

			if (!_BDEngineCycleTypes.TryGetBySecond(value, out outType)) return EnumParser<EngineCycleTypes>(value);

			return outType;
		}

		#endregion

		#region Fuel Types

		/// <summary>
		/// Returns "Flex Fuel" for FlexFuel. Any other FuelTypes value comes back as its member
		/// name, because the table has no other entry.
		/// </summary>
		public static string FuelTypesConverter(FuelTypes type)
		{
			string outType;

			if (_BDFuelTypes.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// "Flex Fuel" matches the table. Any other text must be a FuelTypes member name or number,
		/// or Enum.Parse throws ArgumentException.
		/// </summary>
		public static FuelTypes FuelTypesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			FuelTypes outType;

			if (!_BDFuelTypes.TryGetBySecond(value, out outType)) return EnumParser<FuelTypes>(value);

			return outType;
		}

		#endregion

		#region Timing Types

		/// <summary>
		/// Returns the timing pattern's display string, or the member name for a member with no
		/// entry.
		/// </summary>
		public static string TimingTypesConverter(TimingTypes type)
		{
			string outType;

			if (_BDTimingTypes.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Text the table does not hold, such as a member name like SingleToothCam, goes on to
		/// Enum.Parse. Unknown wording that is not a member name throws ArgumentException there.
		/// </summary>
		public static TimingTypes TimingTypesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			TimingTypes outType;

			if (!_BDTimingTypes.TryGetBySecond(value, out outType)) return EnumParser<TimingTypes>(value);

			return outType;
		}

		#endregion

		#region Fuel Presure Regulator Reference

		/// <summary>
		/// Both members are mapped, each to its name with spaces, e.g. AtmosphericReference gives
		/// "Atmospheric Reference".
		/// </summary>
		public static string FuelPresureRegulatorReferencesConverter(FuelPresureRegulatorReferences type)
		{
			string outType;

			if (_BDFuelPresureRegulatorReferences.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Accepts "Manifold Vacuum Reference" or "Atmospheric Reference", or a member name through
		/// the fallback.
		/// </summary>
		public static FuelPresureRegulatorReferences FuelPresureRegulatorReferencesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			FuelPresureRegulatorReferences outType;

			if (!_BDFuelPresureRegulatorReferences.TryGetBySecond(value, out outType)) return EnumParser<FuelPresureRegulatorReferences>(value);

			return outType;
		}

		#endregion

		#region Airflow Calcualtion Method

		/// <summary>
		/// Returns "VE", "0-5V MAF" or "Frequency MAF" for the three mapped methods.
		/// </summary>
		public static string AirflowCalculationMethodsConverter(AirflowCalculationMethods type)
		{
			string outType;

			if (_BDAirflowCalculationMethods.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// "0-5V MAF" gives MAFAnalog through the table. "MAFAnalog" gives the same member through
		/// Enum.Parse.
		/// </summary>
		public static AirflowCalculationMethods AirflowCalculationMethodsParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			AirflowCalculationMethods outType;

			if (!_BDAirflowCalculationMethods.TryGetBySecond(value, out outType)) return EnumParser<AirflowCalculationMethods>(value);

			return outType;
		}

		#endregion

		#region Boost Mode

		/// <summary>
		/// Both boost modes are mapped to their names with spaces, e.g. BoostByTime gives "Boost by
		/// Time".
		/// </summary>
		public static string BoostModesConverter(BoostModes type)
		{
			string outType;

			if (_BDBoostModes.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// "Boost by Time" and "BoostByTime" both give BoostModes.BoostByTime: the first through
		/// the table, the second through the fallback.
		/// </summary>
		public static BoostModes BoostModesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			BoostModes outType;

			if (!_BDBoostModes.TryGetBySecond(value, out outType)) return EnumParser<BoostModes>(value);

			return outType;
		}

		#endregion

		#region 2 Step

		#region 2 Step Input Method

		/// <summary>
		/// Returns the full sentence-like text for each mapped input method. IgnoreSwitchInput's
		/// text is the longest and includes quotes.
		/// </summary>
		public static string TwoStepInputMethodsConverter(TwoStepInputMethods type)
		{
			string outType;

			if (_BD2StepInputMethodsString.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// The long texts must arrive exactly as the table holds them. A member name such as
		/// ActiveWhen12V also parses, through Enum.Parse.
		/// </summary>
		public static TwoStepInputMethods TwoStepInputMethodsParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			TwoStepInputMethods outType;

			if (!_BD2StepInputMethodsString.TryGetBySecond(value, out outType)) return EnumParser<TwoStepInputMethods>(value);

			return outType;
		}

		#endregion

		#region 2 Step Cut Method

		/// <summary>
		/// All four cut methods are mapped, including Disabled, whose text equals its member name.
		/// </summary>
		public static string TwoStepCutMethodsConverter(TwoStepCutMethods type)
		{
			string outType;

			if (_BD2StepCutMethodsString.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// "Disabled" resolves through the table before Enum.Parse is ever reached, and both routes
		/// give the same member.
		/// </summary>
		public static TwoStepCutMethods TwoStepCutMethodsParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			TwoStepCutMethods outType;

			if (!_BD2StepCutMethodsString.TryGetBySecond(value, out outType)) return EnumParser<TwoStepCutMethods>(value);

			return outType;
		}

		#endregion

		#endregion

		#region On-Board Knock

		#region Knock Sensors

		/// <summary>
		/// KnockSensor1 gives "Knock Sensor #1" and KnockSensor2 gives "Knock Sensor #2".
		/// </summary>
		public static string KnockSensorsConverter(KnockSensors type)
		{
			string outType;

			if (_BDKnockSensors.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// "Knock Sensor #2" gives KnockSensor2. The '#' text is held only in the table, so
		/// Enum.Parse could not read it.
		/// </summary>
		public static KnockSensors KnockSensorsParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			KnockSensors outType;

			if (!_BDKnockSensors.TryGetBySecond(value, out outType)) return EnumParser<KnockSensors>(value);

			return outType;
		}

		#endregion

		#region Knock Sensing Frequencies

		/// <summary>
		/// Gives the frequency text, e.g. _2_46_kHz gives "2.46 kHz". An unmapped value comes back
		/// as its member name, such as "_2_46_kHz", which the parser also accepts.
		/// </summary>
		public static string KnockBandPassFrequencyDisplayValuesConverter(KnockBandPassFrequencyDisplayValues type)
		{
			string outType;

			if (_BDKnockBandPassFrequencyDisplayValues.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// "2.46 kHz" gives _2_46_kHz. "2.46" alone is neither a display string nor a member name
		/// nor an integer, so Enum.Parse throws ArgumentException.
		/// </summary>
		public static KnockBandPassFrequencyDisplayValues KnockBandPassFrequencyDisplayValuesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			KnockBandPassFrequencyDisplayValues outType;

			if (!_BDKnockBandPassFrequencyDisplayValues.TryGetBySecond(value, out outType)) return EnumParser<KnockBandPassFrequencyDisplayValues>(value);

			return outType;
		}

		#endregion

		#region Knock Sensor Gain

		/// <summary>
		/// Gives the gain text with three decimals, e.g. _1_000 gives "1.000".
		/// </summary>
		public static string KnockGainControlDisplayValuesConverter(KnockGainControlDisplayValues type)
		{
			string outType;

			if (_BDKnockGainControlDisplayValues.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// "1.000" gives _1_000 through the table. "1" misses the table, and Enum.Parse returns the
		/// value whose underlying number is 1, which is not necessarily _1_000.
		/// </summary>
		public static KnockGainControlDisplayValues KnockGainControlDisplayValuesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			KnockGainControlDisplayValues outType;

			if (!_BDKnockGainControlDisplayValues.TryGetBySecond(value, out outType)) return EnumParser<KnockGainControlDisplayValues>(value);

			return outType;
		}

		#endregion

		#region Knock Signal Integration Duration

		/// <summary>
		/// Gives the time text, e.g. _100_us gives "100 us".
		/// </summary>
		public static string KnockIntegratorConstantDisplayValuesConverter(KnockIntegratorConstantDisplayValues type)
		{
			string outType;

			if (_BDKnockIntegratorConstantDisplayValues.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// "100 us" gives _100_us. "100" reaches Enum.Parse as a number and returns the value with
		/// underlying number 100, not necessarily _100_us.
		/// </summary>
		public static KnockIntegratorConstantDisplayValues KnockIntegratorConstantDisplayValuesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			KnockIntegratorConstantDisplayValues outType;

			if (!_BDKnockIntegratorConstantDisplayValues.TryGetBySecond(value, out outType)) return EnumParser<KnockIntegratorConstantDisplayValues>(value);

			return outType;
		}

		#endregion

		#endregion

		#region TC

		/// <summary>
		/// Uses the traction-control table only, so its texts resolve to TractionControlMethods
		/// even though the two-step cut table holds the same wording.
		/// </summary>
		public static string TractionControlMethodsConverter(TractionControlMethods type)
		{
			string outType;

			if (_BDTractionControlMethods.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// "Spark Cut Only" gives TractionControlMethods.SparkCutOnly here. The same text passed to
		/// TwoStepCutMethodsParser gives that enum's member instead.
		/// </summary>
		public static TractionControlMethods TractionControlMethodsParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			TractionControlMethods outType;

			if (!_BDTractionControlMethods.TryGetBySecond(value, out outType)) return EnumParser<TractionControlMethods>(value);

			return outType;
		}

		#endregion

		#region Clutch Cut

		/// <summary>
		/// All four shift-cut methods are mapped, e.g. IgnRetardAndFuelCut gives "Ign Retard + Fuel
		/// Cut".
		/// </summary>
		public static string ShiftCutMethodsConverter(ShiftCutMethods type)
		{
			string outType;

			if (_BDShiftCutMethods.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// The '+' texts exist only in the table, so Enum.Parse could not read them. A member name
		/// such as IgnRetardOnly parses through the fallback.
		/// </summary>
		public static ShiftCutMethods ShiftCutMethodsParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			ShiftCutMethods outType;

			if (!_BDShiftCutMethods.TryGetBySecond(value, out outType)) return EnumParser<ShiftCutMethods>(value);

			return outType;
		}

		#endregion

		#region Edge Trigger Types

		/// <summary>
		/// All three edge types are mapped, e.g. RisingAndFallingEdges gives "Both Rising and
		/// Falling Edges".
		/// </summary>
		public static string EdgeTriggerTypesConverter(EdgeTriggerTypes type)
		{
			string outType;

			if (_BDEdgeTriggerTypes.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// "Falling Edge" and "FallingEdge" both give EdgeTriggerTypes.FallingEdge.
		/// </summary>
		public static EdgeTriggerTypes EdgeTriggerTypesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			EdgeTriggerTypes outType;

			if (!_BDEdgeTriggerTypes.TryGetBySecond(value, out outType)) return EnumParser<EdgeTriggerTypes>(value);

			return outType;
		}

		#endregion

		#region N2O

		#region N2O Enable

		/// <summary>
		/// Gives the N2O enable text, e.g. Enable2StageN2OFuel gives "Enable 2 Stage N2O &amp; Fuel
		/// Sols".
		/// </summary>
		public static string N2OValuesConverter(N2OEnableValues type)
		{
			string outType;

			if (_BDN2OEnableValues.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Pairs with N2OValuesConverter: it reads the same seven texts from _BDN2OEnableValues,
		/// and member names through the fallback.
		/// </summary>
		public static N2OEnableValues N20EnableValuesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			N2OEnableValues outType;

			if (!_BDN2OEnableValues.TryGetBySecond(value, out outType)) return EnumParser<N2OEnableValues>(value);

			return outType;
		}

		#endregion

		#region N2O Ignition Timing

		/// <summary>
		/// N2ORetardAsDelta gives "Retard as Delta" and N2ORetardAsFixed gives "Retard as Fixed
		/// Timing".
		/// </summary>
		public static string N2OIgnitionTimingValuesConverter(N2OIgnitionTimingValues type)
		{
			string outType;

			if (_BDN2OIgnitionTimingValues.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Pairs with N2OIgnitionTimingValuesConverter. Both texts come from
		/// _BDN2OIgnitionTimingValues, with member names accepted through the fallback.
		/// </summary>
		public static N2OIgnitionTimingValues N20IgnitionTimingValuesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			N2OIgnitionTimingValues outType;

			if (!_BDN2OIgnitionTimingValues.TryGetBySecond(value, out outType)) return EnumParser<N2OIgnitionTimingValues>(value);

			return outType;
		}

		#endregion

		#region N2O Lambda Feedback

		/// <summary>
		/// All three feedback choices are mapped, e.g. DisabledLambdaFeedback gives "Disable Lambda
		/// Feedback".
		/// </summary>
		public static string N2OLambdaFeedbackValuesConverter(N2OLambdaFeedbackValues type)
		{
			string outType;

			if (_BDN2OLambdaFeedbackValues.TryGetByFirst(type, out outType)) return outType;
			
			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// "Disable Lambda Feedback" gives DisabledLambdaFeedback. The member name
		/// "DisabledLambdaFeedback" gives the same value through Enum.Parse.
		/// </summary>
		public static N2OLambdaFeedbackValues N2OLambdaFeedbackValuesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			N2OLambdaFeedbackValues outType;

			if (!_BDN2OLambdaFeedbackValues.TryGetBySecond(value, out outType)) return EnumParser<N2OLambdaFeedbackValues>(value);

			return outType;
		}

		#endregion

		#endregion

		/// <summary>
		/// Ignore and ReSync are written as their own names; ShutDown is written as "Shut Down".
		/// </summary>
		public static string SyncResponsesConverter(SyncResponses response)
		{
			string outType;

			if (_BDSyncResponses.TryGetByFirst(response, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return response.ToString();
		}

		/// <summary>
		/// "Shut Down" gives ShutDown through the table. "ShutDown" and the other two names also
		/// resolve, through either route.
		/// </summary>
		public static SyncResponses SyncResponsesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			SyncResponses outType;

			if (!_BDSyncResponses.TryGetBySecond(value, out outType)) return EnumParser<SyncResponses>(value);

			return outType;
		}

		#region Rotary Injector Types

		/// <summary>
		/// Primary and Secondary are written as their own names; only ThirdStage differs, as "3rd
		/// Stage".
		/// </summary>
		public static string RotaryInjectorTypeConverter(RotaryInjectorTypes type)
		{
			string outType;

			if (_BDRotaryInjectorTypes.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		#endregion

		#endregion
	}
}
