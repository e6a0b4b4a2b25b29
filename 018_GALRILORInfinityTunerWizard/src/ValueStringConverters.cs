using System;
using System.Text;
using System.Text.RegularExpressions;

using GALRILOR.Common;

namespace GALRILOR.InfinityTuner.Wizard
{
	/// <summary>
	/// Maps stored option values to the labels shown to users and back. Each option has its own
	/// bi-dictionary, so the same label can appear in two options, such as "Fuel Cut Only" for 2
	/// Step and for traction control, without clashing.
	/// </summary>
	public static class ValueStringConverters
	{
		#region Bi-Dictionaries

		private static readonly BiDictionaryOneToOne<IgnitionTypes, string> _BDIgnitionTypes = new BiDictionaryOneToOne<IgnitionTypes, string>();
		private static readonly BiDictionaryOneToOne<EngineCycleTypes, string> _BDEngineCycleTypes = new BiDictionaryOneToOne<EngineCycleTypes, string>();
		private static readonly BiDictionaryOneToOne<FuelTypes, string> _BDFuelTypes = new BiDictionaryOneToOne<FuelTypes, string>();
		private static readonly BiDictionaryOneToOne<TimingTypes, string> _BDTimingTypes = new BiDictionaryOneToOne<TimingTypes, string>();
		private static readonly BiDictionaryOneToOne<FuelPresureRegulatorReferences, string> _BDFuelPresureRegulatorReferences = new BiDictionaryOneToOne<FuelPresureRegulatorReferences, string>();
		private static readonly BiDictionaryOneToOne<AirflowCalculationMethods, string> _BDAirflowCalculationMethods = new BiDictionaryOneToOne<AirflowCalculationMethods, string>();
		private static readonly BiDictionaryOneToOne<BoostModes, string> _BDBoostModes = new BiDictionaryOneToOne<BoostModes, string>();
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
		/// Fills every bi-dictionary once, before the first converter or parser runs. Within one
		/// dictionary each label must be unique, because a parser turns one label back into exactly
		/// one value. Labels must also match the UI text character for character, since the lookup
		/// by label is an exact string match.
		/// </summary>
		static ValueStringConverters()
		{
			_BDIgnitionTypes.Add(IgnitionTypes.DirectFire, "Sequential (Coil On Plug)");
			_BDIgnitionTypes.Add(IgnitionTypes.WastedSpark, "Wasted Spark");
			_BDIgnitionTypes.Add(IgnitionTypes.Distributor, "Distributor");
			_BDIgnitionTypes.Add(IgnitionTypes.MazdaRx7, "Mazda RX-7, 1993-1995 OEM Igniter");

			_BDEngineCycleTypes.Add(EngineCycleTypes.TwoStroke, "2 Stroke");
			_BDEngineCycleTypes.Add(EngineCycleTypes.FourStroke, "4 Stroke");

			// Only FlexFuel has a label. Every other FuelTypes value is shown and parsed by its
			// enum member name through the fallbacks in FuelTypesConverter and FuelTypesParser.
			_BDFuelTypes.Add(FuelTypes.FlexFuel, "Flex Fuel");

			_BDTimingTypes.Add(TimingTypes.SingleToothCamSensor, "Cam sensor single tooth");
			_BDTimingTypes.Add(TimingTypes.Honda600RCamSensor3Teeth, "Honda600R Cam sensor 3 teeth");
			_BDTimingTypes.Add(TimingTypes.CamWithCrankMissingOneTooth, "Cam with crank missing 1 tooth");
			_BDTimingTypes.Add(TimingTypes.CamWithCrankMissingOneToothSingleVVT, "Cam with crank missing 1 tooth single VVT");
			_BDTimingTypes.Add(TimingTypes.CamWithCrankMissingTwoTeeth, "Cam with crank missing 2 teeth");
			_BDTimingTypes.Add(TimingTypes.CamWithCrankMissingTwoTeethSingleVVT, "Cam with crank missing 2 teeth single VVT");
			_BDTimingTypes.Add(TimingTypes.HondaCivic5ToothCam12Plus1Crank, "Honda Civic 5 tooth cam 12+1 crank");
			_BDTimingTypes.Add(TimingTypes.HondaRsx2Cam12Plus1CrankSingleVVT, "Honda RSX 2 cam 12+1 crank single VVT");
			_BDTimingTypes.Add(TimingTypes.SubaruWrxStiVVT, "Subaru WRX STi VVT");
			_BDTimingTypes.Add(TimingTypes.FirstOrSecondGenerationDiamondStarMotors, "1st/2nd Generation Diamond Star Motors");
			_BDTimingTypes.Add(TimingTypes.NissanQg18De, "Nissan QG18DE");
			_BDTimingTypes.Add(TimingTypes.Dodge8CylinderNgcVvt, "Dodge 8 cylinder NGC VVT");
			_BDTimingTypes.Add(TimingTypes.DodgeViper19921995, "Dodge Viper 1992-95");
			_BDTimingTypes.Add(TimingTypes.DodgeViper19961AndUp, "Dodge Viper 1996 and up");
			_BDTimingTypes.Add(TimingTypes.MitsubishiEvo89Vvt, "Mitsubishi EVO 8/9 VVT");
			_BDTimingTypes.Add(TimingTypes.GmLs74To60MinusTwoVvt, "GM LS7 4/60-2 VVT");
			_BDTimingTypes.Add(TimingTypes.BmwS54, "BMW S54");
			_BDTimingTypes.Add(TimingTypes.BmwS65, "BMW S65");
			_BDTimingTypes.Add(TimingTypes.NissanVq35TwoCamVvt, "Nissan VQ35 2 Cam VVT");
			_BDTimingTypes.Add(TimingTypes.NissanVq35FourCamVvt, "Nissan VQ35 4 Cam VVT");
			_BDTimingTypes.Add(TimingTypes.NissanVq37, "Nissan VQ37");
			_BDTimingTypes.Add(TimingTypes.Toyota2Jzgte, "Toyota 2JZGTE");
			_BDTimingTypes.Add(TimingTypes.DodgeViper4thGen, "Dodge Viper 4th Gen");
			_BDTimingTypes.Add(TimingTypes.HondaJ37A1, "Honda J37A1");
			_BDTimingTypes.Add(TimingTypes.SubaruEz36FourCamVvt, "Subaru EZ36 4Cam VVT");
			_BDTimingTypes.Add(TimingTypes.HondaF22C, "Honda F22C");
			_BDTimingTypes.Add(TimingTypes.Porsche997, "Porsche 997");
			_BDTimingTypes.Add(TimingTypes.FordCoyote, "Ford Coyote");
			_BDTimingTypes.Add(TimingTypes.Volkswagen18, "Volkswagon 1.8");
			_BDTimingTypes.Add(TimingTypes.LamborghiniV10, "Lamborghini V10");
			_BDTimingTypes.Add(TimingTypes.GmLfx, "GM LFX");
			_BDTimingTypes.Add(TimingTypes.Toyota2GrFe, "Toyota 2GR-FE");
			_BDTimingTypes.Add(TimingTypes.Yamaha18FourPlusOneCrank, "Yamaha 1.8 4+1 crank");
			_BDTimingTypes.Add(TimingTypes.NissanRb26DeTt, "Nissan RB26DETT 6-180");
			_BDTimingTypes.Add(TimingTypes.NissanSr20De, "Nissan SR20DET 4-180");
			_BDTimingTypes.Add(TimingTypes.Ford46L3V, "Ford 4.6L 3V");
			_BDTimingTypes.Add(TimingTypes.MazdaLMzr, "Mazda L MZR");
			_BDTimingTypes.Add(TimingTypes.Toyota3Sge, "Toyota 3SGE");
			_BDTimingTypes.Add(TimingTypes.Chrysler64LHemi, "Chrysler 6.4L Hemi");
			_BDTimingTypes.Add(TimingTypes.GmEcotecLe5, "GM Ecotec LE5");
			_BDTimingTypes.Add(TimingTypes.MazdaNb8cVvt, "Maxda NB8C VVT");

			_BDFuelPresureRegulatorReferences.Add(FuelPresureRegulatorReferences.ManifoldVacuumReference, "Manifold Vacuum Reference");
			_BDFuelPresureRegulatorReferences.Add(FuelPresureRegulatorReferences.AtmosphericReference, "Atmospheric Reference");

			// Speed_Density is shown as "VE". Changing this label makes any saved text that holds
			// "VE" fall through to EnumParser, which fails because "VE" is not a member name.
			_BDAirflowCalculationMethods.Add(AirflowCalculationMethods.Speed_Density, "VE");
			_BDAirflowCalculationMethods.Add(AirflowCalculationMethods.VoltageMAF, "0-5V MAF");
			_BDAirflowCalculationMethods.Add(AirflowCalculationMethods.FrequencyMAF, "Frequency MAF");

			_BDBoostModes.Add(BoostModes.TargetByTable, "Boost by Target Table");
			_BDBoostModes.Add(BoostModes.TargetByTime, "Boost by Time");

			// Maps a bool to a comparison word, so true is saved as "At Least" and false as "Less
			// Than", not "True" and "False".
			_BDConditionString.Add(true, "At Least");
			_BDConditionString.Add(false, "Less Than");

			_BD2StepInputMethodsString.Add(TwoStepInputMethods.EnabledViaSwitch, "Active when switch connects to 12V");
			_BD2StepInputMethodsString.Add(TwoStepInputMethods.DisabledViaSwitchInput, "Disabled when switch connects to 12V");
			_BD2StepInputMethodsString.Add(TwoStepInputMethods.IgnoreSwitchInput, "Ignore switch input, 2 Step always active below '2 Step Maximum Vehicle Speed'");

			_BD2StepCutMethodsString.Add(TwoStepCutMethods.Disabled, "Disabled");
			_BD2StepCutMethodsString.Add(TwoStepCutMethods.FuelCutOnly, "Fuel Cut Only");
			_BD2StepCutMethodsString.Add(TwoStepCutMethods.SparkCutOnly, "Spark Cut Only");
			_BD2StepCutMethodsString.Add(TwoStepCutMethods.FuelAndSparkCut, "Fuel and Spark Cut");

			_BDKnockSensors.Add(KnockSensors.KnockSensor1, "Knock Sensor #1");
			_BDKnockSensors.Add(KnockSensors.KnockSensor2, "Knock Sensor #2");

			_BDTractionControlMethods.Add(TractionControlMethods.FuelCutOnly, "Fuel Cut Only");
			_BDTractionControlMethods.Add(TractionControlMethods.SparkCutOnly, "Spark Cut Only");
			_BDTractionControlMethods.Add(TractionControlMethods.FuelAndSparkCut, "Fuel and Spark Cut");

			_BDShiftCutMethods.Add(ShiftCutMethods.IgnitionRetardOnly, "Ign Retard Only");
			_BDShiftCutMethods.Add(ShiftCutMethods.IgnitionRetardPlusFuelCut, "Ign Retard + Fuel Cut");
			_BDShiftCutMethods.Add(ShiftCutMethods.IgnitionRetardPlusSparkCut, "Ign Retard + Spark Cut");
			_BDShiftCutMethods.Add(ShiftCutMethods.IgnitionRetardPlusFuelAndSparkCut, "Ign Retard + Fuel and Spark Cut");

			_BDEdgeTriggerTypes.Add(EdgeTriggerTypes.FallingEdge, "Falling Edge");
			_BDEdgeTriggerTypes.Add(EdgeTriggerTypes.RisingEdge, "Rising Edge");
			_BDEdgeTriggerTypes.Add(EdgeTriggerTypes.BothRisingAndFallingEdge, "Both Rising and Falling Edges");

			_BDN2OEnableValues.Add(N2OEnableValues.Disabled, "N2O Disabled");
			_BDN2OEnableValues.Add(N2OEnableValues.OneStage, "Enable 1 Stage N2O Solenoid");
			_BDN2OEnableValues.Add(N2OEnableValues.OneStageWithFuelData, "Enable 1 Stage N2O & Fuel Sols");
			_BDN2OEnableValues.Add(N2OEnableValues.TwoStage, "Enable 2 Stage N2O Solenoids");
			_BDN2OEnableValues.Add(N2OEnableValues.TwoStageWithFuelData, "Enable 2 Stage N2O & Fuel Sols");
			_BDN2OEnableValues.Add(N2OEnableValues.ThreeStage, "Enable 3 Stage N2O Solenoids");
			_BDN2OEnableValues.Add(N2OEnableValues.FourStage, "Enable 4 Stage N2O Solenoids");

			_BDN2OIgnitionTimingValues.Add(N2OIgnitionTimingValues.RetardAsDelta, "Retard as Delta");
			_BDN2OIgnitionTimingValues.Add(N2OIgnitionTimingValues.RetardAsFixedTiming, "Retard as Fixed Timing");

			_BDN2OLambdaFeedbackValues.Add(N2OLambdaFeedbackValues.Normal, "Normal Lambda Feedback");
			_BDN2OLambdaFeedbackValues.Add(N2OLambdaFeedbackValues.Disable, "Disable Lambda Feedback");
			_BDN2OLambdaFeedbackValues.Add(N2OLambdaFeedbackValues.OverrideTargetLambda, "Override Target Lambda");

			_BDSyncResponses.Add(SyncResponses.Ignore, "Ignore");
			_BDSyncResponses.Add(SyncResponses.ReSync, "ReSync");
			_BDSyncResponses.Add(SyncResponses.ShutDown, "Shut Down");

			_BDRotaryInjectorTypes.Add(RotaryInjectorTypes.RotaryPrimary, "Primary");
			_BDRotaryInjectorTypes.Add(RotaryInjectorTypes.RotarySecondary, "Secondary");
			_BDRotaryInjectorTypes.Add(RotaryInjectorTypes.RotaryThirdStage, "3rd Stage");

			#region ECU KR Num to Value Converters

			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency1, "1.22 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency2, "1.26 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency3, "1.31 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency4, "1.35 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency5, "1.40 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency6, "1.45 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency7, "1.51 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency8, "1.57 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency9, "1.63 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency10, "1.71 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency11, "1.78 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency12, "1.87 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency13, "1.96 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency14, "2.07 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency15, "2.18 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency16, "2.31 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency17, "2.46 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency18, "2.54 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency19, "2.62 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency20, "2.71 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency21, "2.81 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency22, "2.92 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency23, "3.03 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency24, "3.15 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency25, "3.28 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency26, "3.43 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency27, "3.59 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency28, "3.76 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency29, "3.95 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency30, "4.16 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency31, "4.39 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency32, "4.66 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency33, "4.95 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency34, "5.12 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency35, "5.29 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency36, "5.48 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency37, "5.68 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency38, "5.90 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency39, "6.12 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency40, "6.37 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency41, "6.64 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency42, "6.94 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency43, "7.27 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency44, "7.63 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency45, "8.02 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency46, "8.46 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency47, "8.95 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency48, "9.50 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency49, "10.12 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency50, "10.46 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency51, "10.83 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency52, "11.22 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency53, "11.65 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency54, "12.10 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency55, "12.60 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency56, "13.14 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency57, "13.72 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency58, "14.36 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency59, "15.07 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency60, "15.84 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency61, "16.71 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency62, "17.67 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency63, "18.76 kHz");
			_BDKnockBandPassFrequencyDisplayValues.Add(KnockBandPassFrequencyDisplayValues.FireFrequency64, "19.98 kHz");

			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain1, "2.000");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain2, "1.882");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain3, "1.778");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain4, "1.684");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain5, "1.600");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain6, "1.523");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain7, "1.455");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain8, "1.391");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain9, "1.333");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain10, "1.280");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain11, "1.231");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain12, "1.185");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain13, "1.143");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain14, "1.063");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain15, "1.000");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain16, "0.944");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain17, "0.895");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain18, "0.850");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain19, "0.810");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain20, "0.773");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain21, "0.739");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain22, "0.708");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain23, "0.680");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain24, "0.654");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain25, "0.630");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain26, "0.607");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain27, "0.586");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain28, "0.567");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain29, "0.548");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain30, "0.500");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain31, "0.471");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain32, "0.444");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain33, "0.421");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain34, "0.400");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain35, "0.381");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain36, "0.364");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain37, "0.348");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain38, "0.333");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain39, "0.320");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain40, "0.308");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain41, "0.296");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain42, "0.286");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain43, "0.276");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain44, "0.267");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain45, "0.258");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain46, "0.250");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain47, "0.236");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain48, "0.222");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain49, "0.211");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain50, "0.200");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain51, "0.190");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain52, "0.182");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain53, "0.174");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain54, "0.167");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain55, "0.160");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain56, "0.154");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain57, "0.148");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain58, "0.143");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain59, "0.138");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain60, "0.133");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain61, "0.129");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain62, "0.125");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain63, "0.118");
			_BDKnockGainControlDisplayValues.Add(KnockGainControlDisplayValues.Gain64, "0.111");

			// The integrator steps are uneven: 5 us up to 80 us, then 10 us, 20 us and 40 us. For
			// example, entry 9 is "80 us" and entry 10 is "90 us".
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant1, "40 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant2, "45 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant3, "50 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant4, "55 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant5, "60 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant6, "65 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant7, "70 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant8, "75 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant9, "80 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant10, "90 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant11, "100 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant12, "110 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant13, "120 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant14, "130 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant15, "140 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant16, "150 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant17, "160 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant18, "180 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant19, "200 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant20, "220 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant21, "240 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant22, "260 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant23, "280 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant24, "300 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant25, "320 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant26, "360 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant27, "400 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant28, "440 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant29, "480 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant30, "520 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant31, "560 us");
			_BDKnockIntegratorConstantDisplayValues.Add(KnockIntegratorConstantDisplayValues.IntegratorConstant32, "600 us");

			#endregion
		}

		#endregion

		/// <summary>
		/// Used for types with no label mapping. The text is whatever the value's own ToString
		/// gives. A null reference value throws NullReferenceException here.
		/// </summary>
		public static string DefaultConverter<T>(T value)
		{
			return value.ToString();
		}

		/// <summary>
		/// Rejects both null and empty text, so an empty string can never be stored as a value.
		/// </summary>
		public static string StringParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentNullException("cannot parse value: null value.");
			return value;
		}

		#region Bool

		/// <summary>
		/// Boolean.Parse accepts only "True" or "False", ignoring case and surrounding white space.
		/// Any other text throws FormatException.
		/// </summary>
		public static bool BooleanParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");
			return Boolean.Parse(value);
		}

		#region CONDITION TYPE

		public static string ConditionConverter(bool value)
		{
			return _BDConditionString.GetByFirst(value);
		}

		/// <summary>
		/// Accepts only the two labels "At Least" and "Less Than". There is no enum-name fallback
		/// here, unlike the enum parsers.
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
		/// Byte.Parse throws OverflowException outside 0 to 255, for example on "256", and
		/// FormatException on non-numeric text.
		/// </summary>
		public static byte ByteParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");
			return Byte.Parse(value);
		}

		/// <summary>
		/// Int32.Parse throws OverflowException outside the Int32 range and FormatException on
		/// non-numeric text.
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
		/// The "r" format gives the shortest text that parses back to the same float. For example,
		/// 0.1f is written as "0.1", not as its full binary expansion.
		/// </summary>
		public static string SingleConverter(float value)
		{
			return value.ToString("r"); // r means roundtrip (this gives full accuracy AND shortest roundtrip possible)
		}

		/// <summary>
		/// Single.Parse uses the current culture, so this parser and SingleConverter must run under
		/// the same culture for text to round-trip.
		/// </summary>
		public static float SingleParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");
			return Single.Parse(value);
		}

		#endregion

		#region one-dimensional array

		/// <summary>
		/// Writes a row as "[a, b, c]". For example, { 1, 2.5f } becomes "[1, 2.5]". Null or empty
		/// input throws, so every row written holds at least one number.
		/// </summary>
		public static string SingleArrayConverter(float[] value)
		{
			if ((value == null) || (value.Length == 0)) throw new ArgumentException("cannot convert value: null or 0 length.");
			
			StringBuilder stringValue = new StringBuilder();
			// start the array with left square bracket
			stringValue.Append(@"[");
			// add first value
			stringValue.Append(SingleConverter(value[0]));
			// Separators go before each value after the first, so there is no trailing ", " for
			// the parser to meet.
			for (int i02 = 1; i02 < value.Length; i02++)
			{
				// append value separator followed with valut
				stringValue.Append(@", ").Append(SingleConverter(value[i02]));
			}
			// end the array with right square bracket
			stringValue.Append(@"]");

			return stringValue.ToString();
		}

		/// <summary>
		/// Reads the "[a, b, c]" form written by SingleArrayConverter. Only brackets at the ends
		/// are trimmed. The spaces left after each comma are accepted because Single.Parse allows
		/// leading and trailing white space by default.
		/// </summary>
		public static float[] SingleArrayParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			// Outer white space is trimmed before the brackets. Otherwise a leading space would
			// stop Trim('[', ']') from reaching the bracket.
			string regExString = value.Trim();
			// remove surronding square brackets
			regExString = regExString.Trim(new char[] { '[', ']' });

			// Split is much faster tahn RegEx and looks a little less confusing
			string[] stringValues = regExString.Split(new char[] { ',' });
			if (stringValues.Length == 0) throw new ArgumentException("cannot parse value: 0 length array");
			

			// A value with an empty element, such as "[1,,2]" or "[]", yields an empty string for
			// that element, and Single.Parse then throws FormatException.
			float[] convertedValueArray = new float[stringValues.Length];
			for (int i02 = 0; i02 < stringValues.Length; i02++)
			{
				convertedValueArray[i02] = Single.Parse(stringValues[i02]);
			}
			
			return convertedValueArray;
		}

		#endregion

		#region two-dimensional array

		/// <summary>
		/// Writes a table as "[[row], [row], ...]", with the rows in reverse order. For example, {
		/// {1,2}, {3,4} } becomes "[[3, 4], [1, 2]]". Single2DArrayParser reverses the order again,
		/// so the two must change together. Only the first row is checked for zero length. A later
		/// empty or null row throws from SingleArrayConverter.
		/// </summary>
		public static string Single2DArrayConverter(float[][] value)
		{
			if ((value == null) || (value.Length == 0) || (value[0].Length == 0)) throw new ArgumentException("cannot convert value: null or 0 length.");
			
			// keep track of array length
			int arrayLength = value.Length;
			StringBuilder stringValue = new StringBuilder();

			stringValue.Append(@"[");
			// The last row is written first and without a separator, so the loop below can start
			// at arrayLength - 2 and put ", " before each remaining row.
			stringValue.Append(SingleArrayConverter(value[arrayLength - 1]));

			for (int i02 = arrayLength - 2; i02 >= 0; i02--)
			{
				stringValue.Append(@", ").Append(SingleArrayConverter(value[i02]));
			}

			stringValue.Append(@"]");

			return stringValue.ToString();
		}

		/// <summary>
		/// Finds each inner "[...]" row with a regular expression instead of splitting on commas,
		/// because commas separate both the rows and the numbers inside them.
		/// </summary>
		public static float[][] Single2DArrayParser(string value)
		{
			// The dash is kept in the character class so that negative numbers match.
			string DASH = @"-";

			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			// C# regExPattern must use single '\' for escaping '['
			string regExPattern = @"\[([0-9,. " + DASH + "]+)\\]";
			
			// The character class excludes '[', so the outer bracket never starts a match. Each
			// match is exactly one inner row, such as "[3, 4]". Text outside the matches is
			// ignored.
			Regex regEx = new Regex(regExPattern);
			MatchCollection matchCollection = regEx.Matches(value.Trim());
			
			// Text with no row that fits the pattern, for example "[]" or plain numbers without
			// brackets, is rejected here and never returns an empty table.
			if (!(matchCollection.Count > 0)) throw new ArgumentException("cannot parse value: 0 length array");

			// get the number of returned matches of [...] pattern
			int arrayLength = matchCollection.Count;
			// Rows may differ in length. Each row array is sized by its own match, which gives a
			// jagged table.
			float[][] convertedValue = new float[arrayLength][];

			// the rows were written in reverse order, so they are read back in reverse
			for (int i02 = arrayLength - 1, i03 = 0; i02 >= 0; i02--, i03++)
			{
				// Match i03 fills row arrayLength - 1 - i03. With two matches, "[3, 4]" fills row
				// 1 and "[1, 2]" fills row 0, which restores the order before
				// Single2DArrayConverter wrote it.
				convertedValue[i02] = SingleArrayParser(matchCollection[i03].ToString()); 
			}

			return convertedValue;
		}

		#endregion

		#endregion

		#region Enum

		/// <summary>
		/// Enum.Parse is case-sensitive here and also accepts numeric text. Because of that, "7"
		/// yields a value of 7 even when no member has that value. Unknown names throw
		/// ArgumentException.
		/// </summary>
		public static T EnumParser<T>(string value) where T : struct, IConvertible
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");
			return (T)Enum.Parse(typeof(T), value);
		}

		#region Ignition Types

		/// <summary>
		/// When the value has a label, that label is returned. Otherwise the member name, or the
		/// number for an undefined value, is returned. Both forms are read back by
		/// IgnitionTypesParser.
		/// </summary>
		public static string IgnitionTypesConverter(IgnitionTypes type)
		{
			string outType;

			if (_BDIgnitionTypes.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Tries the label first and then the enum member name. For example, "Wasted Spark" and
		/// "WastedSpark" both give IgnitionTypes.WastedSpark.
		/// </summary>
		public static IgnitionTypes IgnitionTypesParser(string value)
		{
			if (string.IsNullOrEmpty(value)) throw new ArgumentException("cannot parse value: null value.");

			IgnitionTypes igType;

			if (!_BDIgnitionTypes.TryGetBySecond(value, out igType)) return EnumParser<IgnitionTypes>(value);

			return igType;
		}

		#endregion

		#region Engine Cycle Types

		/// <summary>
		/// Same label-or-name scheme as IgnitionTypesConverter. "2 Stroke" is the label, and the
		/// member name is returned for any unmapped value.
		/// </summary>
		public static string EngineCycleTypesConverter(EngineCycleTypes type)
		{
			string outType;

			if (_BDEngineCycleTypes.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Tries the label first, so "4 Stroke" works. If no label matches, the text is treated as
		/// a member name, such as "FourStroke".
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
		/// Every value except FlexFuel has no label here, so this returns the member name for all
		/// of them.
		/// </summary>
		public static string FuelTypesConverter(FuelTypes type)
		{
			string outType;

			if (_BDFuelTypes.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// "Flex Fuel" is matched by label. All other fuel types are parsed by member name.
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
		/// The label is returned when one exists. The member name is returned for timing types that
		/// have no label.
		/// </summary>
		public static string TimingTypesConverter(TimingTypes type)
		{
			string outType;

			if (_BDTimingTypes.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Labels are matched exactly. Any text that is not a label must be a TimingTypes member
		/// name, or EnumParser throws.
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
		/// Returns the label or the member name. FuelPresureRegulatorReferencesParser reads both
		/// forms.
		/// </summary>
		public static string FuelPresureRegulatorReferencesConverter(FuelPresureRegulatorReferences type)
		{
			string outType;

			if (_BDFuelPresureRegulatorReferences.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Tries the label first, then the member name, such as "AtmosphericReference".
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
		/// Returns "VE", "0-5V MAF" or "Frequency MAF" when mapped, or the member name otherwise.
		/// </summary>
		public static string AirflowCalculationMethodsConverter(AirflowCalculationMethods type)
		{
			string outType;

			if (_BDAirflowCalculationMethods.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// "VE" maps to Speed_Density. The member name "Speed_Density" is also accepted through the
		/// fallback.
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
		/// Returns the label or the member name. BoostModesParser reads both forms.
		/// </summary>
		public static string BoostModesConverter(BoostModes type)
		{
			string outType;

			if (_BDBoostModes.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Tries the label first, then the member name.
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
		/// Returns the long switch description when mapped, or the member name otherwise.
		/// </summary>
		public static string TwoStepInputMethodsConverter(TwoStepInputMethods type)
		{
			string outType;

			if (_BD2StepInputMethodsString.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// The whole label must match exactly, including the quoted speed-setting name in the
		/// IgnoreSwitchInput label.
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
		/// Returns the label or the member name. TwoStepCutMethodsParser reads both forms.
		/// </summary>
		public static string TwoStepCutMethodsConverter(TwoStepCutMethods type)
		{
			string outType;

			if (_BD2StepCutMethodsString.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Uses only the 2 Step dictionary. The same text in the traction-control dictionary is
		/// looked up separately and does not affect this result.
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
		/// Returns "Knock Sensor #1" or "#2" when mapped, or the member name otherwise.
		/// </summary>
		public static string KnockSensorsConverter(KnockSensors type)
		{
			string outType;

			if (_BDKnockSensors.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Tries the label first, then the member name.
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
		/// Shows the frequency text, such as "1.22 kHz", for a stored band-pass value.
		/// </summary>
		public static string KnockBandPassFrequencyDisplayValuesConverter(KnockBandPassFrequencyDisplayValues type)
		{
			string outType;

			if (_BDKnockBandPassFrequencyDisplayValues.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Needs the exact label text, including the two decimals and " kHz". For example, "1.22
		/// kHz" matches but "1.220kHz" does not, and it then falls through to EnumParser.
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
		/// Shows the gain as text with three decimals, such as "2.000".
		/// </summary>
		public static string KnockGainControlDisplayValuesConverter(KnockGainControlDisplayValues type)
		{
			string outType;

			if (_BDKnockGainControlDisplayValues.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Labels must match to three decimals. "2" does not match "2.000", so it falls to
		/// EnumParser, which reads it as the numeric value 2 rather than Gain1.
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
		/// Shows the integration time in microseconds, such as "40 us".
		/// </summary>
		public static string KnockIntegratorConstantDisplayValuesConverter(KnockIntegratorConstantDisplayValues type)
		{
			string outType;

			if (_BDKnockIntegratorConstantDisplayValues.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// The label needs the space and the "us" suffix. Any other text is passed to EnumParser.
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
		/// Returns the label or the member name. TractionControlMethodsParser reads both forms.
		/// </summary>
		public static string TractionControlMethodsConverter(TractionControlMethods type)
		{
			string outType;

			if (_BDTractionControlMethods.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Tries the label first, then the member name.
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
		/// Returns the "Ign Retard ..." label when mapped, or the member name otherwise.
		/// </summary>
		public static string ShiftCutMethodsConverter(ShiftCutMethods type)
		{
			string outType;

			if (_BDShiftCutMethods.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Tries the label first, then the member name.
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
		/// Returns the label or the member name. EdgeTriggerTypesParser reads both forms.
		/// </summary>
		public static string EdgeTriggerTypesConverter(EdgeTriggerTypes type)
		{
			string outType;

			if (_BDEdgeTriggerTypes.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Tries the label first, then the member name.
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
		/// Returns the nitrous stage label when mapped, or the member name otherwise.
		/// </summary>
		public static string N2OValuesConverter(N2OEnableValues type)
		{
			string outType;

			if (_BDN2OEnableValues.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Tries the label first, then the member name. This parser pairs with N2OValuesConverter.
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
		/// Returns "Retard as Delta" or "Retard as Fixed Timing" when mapped, or the member name
		/// otherwise.
		/// </summary>
		public static string N2OIgnitionTimingValuesConverter(N2OIgnitionTimingValues type)
		{
			string outType;

			if (_BDN2OIgnitionTimingValues.TryGetByFirst(type, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Tries the label first, then the member name. This parser pairs with
		/// N2OIgnitionTimingValuesConverter.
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
		/// Returns the lambda feedback label when mapped, or the member name otherwise.
		/// </summary>
		public static string N2OLambdaFeedbackValuesConverter(N2OLambdaFeedbackValues type)
		{
			string outType;

			if (_BDN2OLambdaFeedbackValues.TryGetByFirst(type, out outType)) return outType;
			
			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return type.ToString();
		}

		/// <summary>
		/// Tries the label first, then the member name.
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
		/// Returns the label or the member name. SyncResponsesParser reads both forms.
		/// </summary>
		public static string SyncResponsesConverter(SyncResponses response)
		{
			string outType;

			if (_BDSyncResponses.TryGetByFirst(response, out outType)) return outType;

			// even if the value is not found in the bi-dictionary, the code may treat it as 'custom'
			return response.ToString();
		}

		/// <summary>
		/// "Shut Down" is the label and "ShutDown" is the member name. Both parse to the same
		/// value.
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
		/// Returns "Primary", "Secondary" or "3rd Stage" when mapped, or the member name otherwise.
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
