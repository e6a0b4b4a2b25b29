/*
 * Enums and constant classes giving fixed numeric codes for configuration choices: airflow method,
 * boost mode, fuel and ignition types, nitrous staging, edge triggers and knock-chip settings. It
 * also holds fuel density and stoich constants and coil-type bit masks. The numeric values are
 * what matter when a member is cast, as ELLambdaStagedItem does with InjectorTypes, so renumbering
 * a member changes the byte that is matched.
 */
namespace GALRILOR.InfinityTuner.Wizard
{
	using System.Security.Permissions;

	/// <summary>
	/// SpeedDensity is 0, so a zero-initialised field or default value means speed density.
	/// </summary>
	public enum AirflowCalculationMethods : byte
	{
		MAFDigital = 0x02 ,
		MAFAnalog = 0x01 ,
		SpeedDensity = 0x00
	}

	public enum BoostModes : byte
	{
		BoostByTime = 0x01 ,
		BoostByTargetTable = 0x00 ,
	}

	/// <summary>
	/// EnumCount equals the number of real members before it, so it can bound loops or arrays over
	/// these table types.
	/// </summary>
	public enum Fixed1DTableTypes : ushort
	{
		MAF_LS1 = 0x00 ,
		MAF_LS6 = 0x01 ,
		EnumCount = 0x02
	}

	public enum FuelPresureRegulatorReferences : byte
	{
		AtmosphericReference = 0x00 ,
		ManifoldVacuumReference = 0x01 ,
	}

	/// <summary>
	/// ELLambdaStagedItem matches only the byte values 0 and 1; an added member would reach its
	/// default branch.
	/// </summary>
	public enum InjectorTypes : byte
	{
		Primary = 0x00 ,
		Secondary = 0x01 ,
	}

	public enum KnockSensors : byte
	{
		KnockSensor1 = 0x00 ,
		KnockSensor2 = 0x01 ,
	}

	/// <summary>
	/// Zero disables. Values 1 to 4 and 5 to 6 are two runs whose member names restart the stage
	/// count, so the value alone is not a stage number; Enable1StageN2OFuel is 5.
	/// </summary>
	public enum N2OEnableValues : byte
	{
		N2ODisable = 0x00 ,
		Enable1StageN2OSol = 0x01 ,
		Enable2StageN2OSol = 0x02 ,
		Enable3StageN2OSol = 0x03 ,
		Enable4StageN2OSol = 0x04 ,
		Enable1StageN2OFuel = 0x05 ,
		Enable2StageN2OFuel = 0x06 ,
	}

	public enum N2OIgnitionTimingValues : byte
	{
		N2ORetardAsDelta = 0x00 ,
		N2ORetardAsFixed = 0x01 ,
	}

	public enum N2OLambdaFeedbackValues : byte
	{
		NormalLambdaFeedback = 0x00 ,
		DisabledLambdaFeedback = 0x01 ,
		OverrideTargetLambda = 0x02 ,
	}

	public static class ELAPIConstants
	{
		/// <summary>
		/// A coil-type byte packs a 2-bit setup field at bit 0 and an invert flag at bit 2. For
		/// 0x06, setup is 0x06 &amp; 0x03 = 2, and invert is set since 0x06 &amp; 0x04 = 4.
		/// </summary>
		public const byte COIL_TYPE_SETUP_SHIFT = 0;
		public const byte COIL_TYPE_SETUP_MASK = 0x03 ; // 2 bits
		public const byte COIL_TYPE_INVERT_SHIFT = 2 ;
		public const byte COIL_TYPE_INVERT_MASK = 0x04 ; // 1 bit
	}	

	public static class ELItemValue
	{
		public const float FUEL_DENSITY_E85 = 0.78F ;
		public const float FUEL_DENSITY_ETHANOL = 0.785F ;
		public const float FUEL_DENSITY_GASOLINE = 0.750F ;
		public const float FUEL_DENSITY_METHANOL = 0.792F ;
		public const float FUEL_DENSITY_FLEXFUEL = 0.78F ;

		public const float STOICH_RATIO_E85 = 10.0F ;
		public const float STOICH_RATIO_ETHANOL = 9.0F ;
		public const float STOICH_RATIO_GASOLINE = 14.7F ;
		public const float STOICH_RATIO_METHANOL = 6.47F ;
		/// <summary>
		/// Defined from STOICH_RATIO_E85, so changing the E85 ratio changes flex fuel too, while
		/// the flex-fuel density is a separate literal equal to the E85 one.
		/// </summary>
		public const float STOICH_RATIO_FLEXFUEL = STOICH_RATIO_E85 ;
	}

	/// <summary>
	/// Values run from 0 to 47 without gaps, one per member.
	/// </summary>
	public enum ELStructFieldNames : int
	{
		outputValue = 0 ,
		clamp_lower = 1 ,
		clamp_upper = 2 ,
		axis_points = 3 ,
		axis0_points = 4 ,
		axis1_points = 5 ,
		axis_selector = 6 ,
		axis0_selector = 7 ,
		axis1_selector = 8 ,
		cell_adjust_1D = 9 ,
		cell_adjust_2D = 10 ,
		value_1D = 11 ,
		value_2D = 12 ,
		spark_base_timings = 13 ,
		injector_base_timings = 14 ,
		spark_knock_sense_indexes = 15 ,
		spark_knock_sense_timings = 16 ,
		spark_knock_sense_widths = 17 ,
		displacement = 18 ,
		num_coils = 19 ,
		num_sparks = 20 ,
		num_injectors = 21 ,
		coil_type = 22 ,
		num_cylinders = 23 ,
		cycles = 24 ,
		timing_type = 25 ,
		crank = 26 ,
		cam0 = 27 ,
		cam1 = 28 ,
		cam2 = 29 ,
		cam3 = 30 ,
		sync_response = 31 ,
		harness_pin_number = 32 ,
		noise_cancellation = 33 ,
		number_of_teeth = 34 ,
		edge_trigger = 35 ,
		input_min = 36 ,
		input_max = 37 ,
		clamping_override = 38 ,
		clamping_override_enable = 39 ,
		_output_type = 40 ,
		_table_type = 41 ,
		event_index = 42 ,
		event_latch = 43 ,
		event_type = 44 ,
		cell_min_1D = 45 ,
		cell_min_2D = 46 ,
		value_NA = 47
	}

	/// <summary>
	/// RisingEdge is 0 and so is the default; 2 selects both edges.
	/// </summary>
	public enum EdgeTriggerTypes : byte
	{
		RisingAndFallingEdges = 0x02 ,
		FallingEdge = 0x01 ,
		RisingEdge = 0x00 ,
	}

	/// <summary>
	/// Values equal the stroke counts in the member names rather than starting at 0, so zero is not
	/// a named value.
	/// </summary>
	public enum EngineCycleTypes : byte
	{
		FourStroke = 0x04 ,
		TwoStroke = 0x02
	}

	public enum FuelTypes : byte
	{
		FlexFuel = 0x04 ,
		E85 = 0x03 ,
		Methanol = 0x02 ,
		Ethanol = 0x01 ,
		Gasoline = 0x00
	}

	public enum IgnitionTypes : byte
	{
		Rotary = 0x03 ,
		Distributed = 0x02 ,
		WastedSpark = 0x01 ,
		Sequential = 0x00
	}

	/// <summary>
	/// Codes cover 0x00 to 0x3f, 64 members, and the kHz value in each name rises with the code.
	/// </summary>
	public enum KnockBandPassFrequencyDisplayValues : byte
	{
		_19_98_kHz = 0x3f ,
		_18_76_kHz = 0x3e ,
		_17_67_kHz = 0x3d ,
		_16_71_kHz = 0x3c ,
		_15_84_kHz = 0x3b ,
		_15_07_kHz = 0x3a ,
		_14_36_kHz = 0x39 ,
		_13_72_kHz = 0x38 ,
		_13_14_kHz = 0x37 ,
		_12_60_kHz = 0x36 ,
		_12_10_kHz = 0x35 ,
		_11_65_kHz = 0x34 ,
		_11_22_kHz = 0x33 ,
		_10_83_kHz = 0x32 ,
		_10_46_kHz = 0x31 ,
		_10_12_kHz = 0x30 ,
		_9_50_kHz = 0x2f ,
		_8_95_kHz = 0x2e ,
		_8_46_kHz = 0x2d ,
		_8_02_kHz = 0x2c ,
		_7_63_kHz = 0x2b ,
		_7_27_kHz = 0x2a ,
		_6_94_kHz = 0x29 ,
		_6_64_kHz = 0x28 ,
		_6_37_kHz = 0x27 ,
		_6_12_kHz = 0x26 ,
		_5_90_kHz = 0x25 ,
		_5_68_kHz = 0x24 ,
		_5_48_kHz = 0x23 ,
		_5_29_kHz = 0x22 ,
		_5_12_kHz = 0x21 ,
		_4_95_kHz = 0x20 ,
		_4_66_kHz = 0x1f ,
		_4_39_kHz = 0x1e ,
		_4_16_kHz = 0x1d ,
		_3_95_kHz = 0x1c ,
		_3_76_kHz = 0x1b ,
		_3_59_kHz = 0x1a ,
		_3_43_kHz = 0x19 ,
		_3_28_kHz = 0x18 ,
		_3_15_kHz = 0x17 ,
		_3_03_kHz = 0x16 ,
		_2_92_kHz = 0x15 ,
		_2_81_kHz = 0x14 ,
		_2_71_kHz = 0x13 ,
		_2_62_kHz = 0x12 ,
		_2_54_kHz = 0x11 ,
		_2_46_kHz = 0x10 ,
		_2_31_kHz = 0x0f ,
		_2_18_kHz = 0x0e ,
		_2_07_kHz = 0x0d ,
		_1_96_kHz = 0x0c ,
		_1_87_kHz = 0x0b ,
		_1_78_kHz = 0x0a ,
		_1_71_kHz = 0x09 ,
		_1_63_kHz = 0x08 ,
		_1_57_kHz = 0x07 ,
		_1_51_kHz = 0x06 ,
		_1_45_kHz = 0x05 ,
		_1_40_kHz = 0x04 ,
		_1_35_kHz = 0x03 ,
		_1_31_kHz = 0x02 ,
		_1_26_kHz = 0x01 ,
		_1_22_kHz = 0x00
	}

	/// <summary>
	/// Also 64 codes from 0x00 to 0x3f, but here the value in the name falls as the code rises:
	/// 0x00 is _2_000 and 0x3f is _0_111.
	/// </summary>
	public enum KnockGainControlDisplayValues : byte
	{
		_0_111 = 0x3f ,
		_0_118 = 0x3e ,
		_0_125 = 0x3d ,
		_0_129 = 0x3c ,
		_0_133 = 0x3b ,
		_0_138 = 0x3a ,
		_0_143 = 0x39 ,
		_0_148 = 0x38 ,
		_0_154 = 0x37 ,
		_0_160 = 0x36 ,
		_0_167 = 0x35 ,
		_0_174 = 0x34 ,
		_0_182 = 0x33 ,
		_0_190 = 0x32 ,
		_0_200 = 0x31 ,
		_0_211 = 0x30 ,
		_0_222 = 0x2f ,
		_0_236 = 0x2e ,
		_0_250 = 0x2d ,
		_0_258 = 0x2c ,
		_0_267 = 0x2b ,
		_0_276 = 0x2a ,
		_0_286 = 0x29 ,
		_0_296 = 0x28 ,
		_0_308 = 0x27 ,
		_0_320 = 0x26 ,
		_0_333 = 0x25 ,
		_0_348 = 0x24 ,
		_0_364 = 0x23 ,
		_0_381 = 0x22 ,
		_0_400 = 0x21 ,
		_0_421 = 0x20 ,
		_0_444 = 0x1f ,
		_0_471 = 0x1e ,
		_0_500 = 0x1d ,
		_0_548 = 0x1c ,
		_0_567 = 0x1b ,
		_0_586 = 0x1a ,
		_0_607 = 0x19 ,
		_0_630 = 0x18 ,
		_0_654 = 0x17 ,
		_0_680 = 0x16 ,
		_0_708 = 0x15 ,
		_0_739 = 0x14 ,
		_0_773 = 0x13 ,
		_0_810 = 0x12 ,
		_0_850 = 0x11 ,
		_0_895 = 0x10 ,
		_0_944 = 0x0f ,
		_1_000 = 0x0e ,
		_1_063 = 0x0d ,
		_1_143 = 0x0c ,
		_1_185 = 0x0b ,
		_1_231 = 0x0a ,
		_1_280 = 0x09 ,
		_1_333 = 0x08 ,
		_1_391 = 0x07 ,
		_1_455 = 0x06 ,
		_1_523 = 0x05 ,
		_1_600 = 0x04 ,
		_1_684 = 0x03 ,
		_1_778 = 0x02 ,
		_1_882 = 0x01 ,
		_2_000 = 0x00
	}

	/// <summary>
	/// 32 codes, 0x00 to 0x1f, whose microsecond values rise in steps of 5, then 10, 20 and 40 µs.
	/// </summary>
	public enum KnockIntegratorConstantDisplayValues : byte
	{
		_600_us = 0x1f ,
		_560_us = 0x1e ,
		_520_us = 0x1d ,
		_480_us = 0x1c ,
		_440_us = 0x1b ,
		_400_us = 0x1a ,
		_360_us = 0x19 ,
		_320_us = 0x18 ,
		_300_us = 0x17 ,
		_280_us = 0x16 ,
		_260_us = 0x15 ,
		_240_us = 0x14 ,
		_220_us = 0x13 ,
		_200_us = 0x12 ,
		_180_us = 0x11 ,
		_160_us = 0x10 ,
		_150_us = 0x0f ,
		_140_us = 0x0e ,
		_130_us = 0x0d ,
		_120_us = 0x0c ,
		_110_us = 0x0b ,
		_100_us = 0x0a ,
		_90_us = 0x09 ,
		_80_us = 0x08 ,
		_75_us = 0x07 ,
		_70_us = 0x06 ,
		_65_us = 0x05 ,
		_60_us = 0x04 ,
		_55_us = 0x03 ,
		_50_us = 0x02 ,
		_45_us = 0x01 ,
		_40_us = 0x00
	}

	/// <summary>
	/// Starts at 1 rather than 0, so default(LambdaSensors) is no named member.
	/// </summary>
	public enum LambdaSensors : byte
	{
		Lambda1 = 0x01 ,
		Lambda2 = 0x02 ,
	}
}
