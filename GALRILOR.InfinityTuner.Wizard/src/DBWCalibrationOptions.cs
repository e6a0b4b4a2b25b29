using System;

namespace GALRILOR.InfinityTuner.Wizard
{
  /// <summary>
  /// DBW AutoCAL Duty, no "Set" equivalent
  /// </summary>
  public class DBWAutoCALDuty : Int32CalibrationOptionFromNoOp
  {
    public const String NAME = "DBW_AutoCAL_Duty";

    /// <summary>
    /// Range -100..100 allows negative duty. The option name and the model key are the same string.
    /// </summary>
    public DBWAutoCALDuty(IOptionsContainer cal)
      : base(cal, NAME, -100, 100, "DBW", "DBW_AutoCAL_Duty")
    {
    }
  }
  
  /// <summary>
  /// DBW1 AutoCAL Enable, no "Set" equivalent
  /// </summary>
  public class DBW1AutoCALEnable : BooleanCalibrationOptionFromNoOp
  {

    public const String NAME = "DBW1_AutoCAL_Enable";

    /// <summary>
    /// The name and key are identical, so renaming one without the other breaks the lookup.
    /// </summary>
    public DBW1AutoCALEnable(IOptionsContainer cal)
      : base(cal, NAME, "DBW", "DBW1_AutoCAL_Enable")
    {
    }

  }
  
  /// <summary>
  /// DBW2 AutoCAL Enable, no "Set" equivalent
  /// </summary>
  public class DBW2AutoCALEnable : BooleanCalibrationOptionFromNoOp
  {

    public const String NAME = "DBW2_AutoCAL_Enable";

    public DBW2AutoCALEnable(IOptionsContainer cal)
      : base(cal, NAME, "DBW", "DBW2_AutoCAL_Enable")
    {
    }

  }
  
  /// <summary>
  /// APP1 Volts min/max custom Calibration Option
  /// </summary>
  public class DBWAPP1MinMax : InputCalibrationOptionFromAIC
  {

    /// <summary>
    /// "new" hides the base NAME. Code that reads NAME through the base type gets the base value,
    /// not this one.
    /// </summary>
    public new const String NAME = "DBW_APP1 [%]";

    public DBWAPP1MinMax(IOptionsContainer cal)
      : base(cal, NAME, 0, 5, new String[] { "DBW" }, "DBW_APP1 [%]", 0.1f, null)
    {
    }
  }
  
  /// <summary>
  /// APP1 Volts min/max custom Calibration Option
  /// </summary>
  public class DBWAPP1Clamp : ClampOutputCalibrationOptionFromAIC
  {

    public new const String NAME = "DBW_APP1 Clamp Low | DBW_APP1 Clamp High";

    /// <summary>
    /// The clamp range -5..105 leaves 5 units of margin on each side of 0..100%, so a clamp can sit
    /// just past either end. The trailing true is passed to the base unchanged.
    /// </summary>
    public DBWAPP1Clamp(IOptionsContainer cal)
      : base(cal, NAME, -5, 105, new String[] { "DBW" }, "DBW_APP1 [%]", 0.1f, null, true)
    {
    }
  }
  
  /// <summary>
  /// APP2 Volts min/max custom Calibration Option
  /// </summary>
  public class DBWAPP2MinMax : InputCalibrationOptionFromAIC
  {

    public new const String NAME = "DBW_APP2 [%]";

    public DBWAPP2MinMax(IOptionsContainer cal)
      : base(cal, NAME, 0, 5, new String[] { "DBW" }, "DBW_APP2 [%]", 0.1f, null)
    {
    }
  }
  
  /// <summary>
  /// APP2 Volts min/max custom Calibration Option
  /// </summary>
  public class DBWAPP2Clamp : ClampOutputCalibrationOptionFromAIC
  {

    public new const String NAME = "DBW_APP2 Clamp Low | DBW_APP2 Clamp High";

    public DBWAPP2Clamp(IOptionsContainer cal)
      : base(cal, NAME, -5, 105, new String[] { "DBW" }, "DBW_APP2 [%]", 0.1f, null, true)
    {
    }
  }
  
  /// <summary>
  /// TPS1_A Volts min/max custom Calibration Option
  /// </summary>
  public class DBW1TPSAMinMax : InputCalibrationOptionFromAIC
  {

    public new const String NAME = "DBW1_TPSA [%]";

    public DBW1TPSAMinMax(IOptionsContainer cal)
      : base(cal, NAME, 0, 5, new String[] { "DBW" }, "DBW1_TPSA [%]", 0.1f, null)
    {
    }
  }
  
  /// <summary>
  /// TPS1_A Volts min/max custom Calibration Option
  /// </summary>
  public class DBW1TPSAClamp : ClampOutputCalibrationOptionFromAIC
  {

    public new const String NAME = "DBW1_TPSA Clamp Low | DBW1_TPSA Clamp High";

    public DBW1TPSAClamp(IOptionsContainer cal)
      : base(cal, NAME, -5, 105, new String[] { "DBW" }, "DBW1_TPSA [%]", 0.1f, null, true)
    {
    }
  }
  
  /// <summary>
  /// TPS1_B Volts min/max custom Calibration Option
  /// </summary>
  public class DBW1TPSBMinMax : InputCalibrationOptionFromAIC
  {

    public new const String NAME = "DBW1_TPSB [%]";

    public DBW1TPSBMinMax(IOptionsContainer cal)
      : base(cal, NAME, 0, 5, new String[] { "DBW" }, "DBW1_TPSB [%]", 0.1f, null)
    {
    }
  }
  
  /// <summary>
  /// TPS1_B Volts min/max custom Calibration Option
  /// </summary>
  public class DBW1TPSBClamp : ClampOutputCalibrationOptionFromAIC
  {

    public new const String NAME = "DBW1_TPSB Clamp Low | DBW1_TPSB Clamp High";

    public DBW1TPSBClamp(IOptionsContainer cal)
      : base(cal, NAME, -5, 105, new String[] { "DBW" }, "DBW1_TPSB [%]", 0.1f, null, true)
    {
    }
  }
  
  /// <summary>
  /// TPS2_A Volts min/max custom Calibration Option
  /// </summary>
  public class DBW2TPSAMinMax : InputCalibrationOptionFromAIC
  {

    public new const String NAME = "DBW2_TPSA [%]";

    public DBW2TPSAMinMax(IOptionsContainer cal)
      : base(cal, NAME, 0, 5, new String[] { "DBW" }, "DBW2_TPSA [%]", 0.1f, null)
    {
    }
  }
  
  /// <summary>
  /// TPS2_A Volts min/max custom Calibration Option
  /// </summary>
  public class DBW2TPSAClamp : ClampOutputCalibrationOptionFromAIC
  {

    public new const String NAME = "DBW2_TPSA Clamp Low | DBW2_TPSA Clamp High";

    public DBW2TPSAClamp(IOptionsContainer cal)
      : base(cal, NAME, -5, 105, new String[] { "DBW" }, "DBW2_TPSA [%]", 0.1f, null, true)
    {
    }
  }
  
  /// <summary>
  /// TPS2_B Volts min/max custom Calibration Option
  /// </summary>
  public class DBW2TPSBMinMax : InputCalibrationOptionFromAIC
  {

    public new const String NAME = "DBW2_TPSB [%]";

    public DBW2TPSBMinMax(IOptionsContainer cal)
      : base(cal, NAME, 0, 5, new String[] { "DBW" }, "DBW2_TPSB [%]", 0.1f, null)
    {
    }
  }
  
  /// <summary>
  /// TPS2_B Volts min/max custom Calibration Option
  /// </summary>
  public class DBW2TPSBClamp : ClampOutputCalibrationOptionFromAIC
  {

    public new const String NAME = "DBW2_TPSB Clamp Low | DBW2_TPSB Clamp High";

    public DBW2TPSBClamp(IOptionsContainer cal)
      : base(cal, NAME, -5, 105, new String[] { "DBW" }, "DBW2_TPSB [%]", 0.1f, null, true)
    {
    }
  }

  public class DBWAPP12Rel : Single1DTableCalibrationOption
  {

    public new const String NAME = "DBW_APP_12_Rel";

    /// <summary>
    /// The range is 0..100 with step 0.1. The value is used as a table value, not as an axis.
    /// </summary>
    public DBWAPP12Rel(IOptionsContainer cal)
      : base(cal, NAME, 0, 100, 3, new String[] { "DBW" }, "DBW_APP_12_Rel", 0.1f, null, UsageOf1DTable.TableValue)
    {
    }
  }
  
  public class DBW1TPSABRel : Single1DTableCalibrationOption
  {

    public new const String NAME = "DBW1_TPS_AB_Rel";

    public DBW1TPSABRel(IOptionsContainer cal)
      : base(cal, NAME, 0, 100, 3, new String[] { "DBW" }, "DBW1_TPS_AB_Rel", 0.1f, null, UsageOf1DTable.TableValue)
    {
    }
  }
  
  public class DBW2TPSABRel : Single1DTableCalibrationOption
  {

    public new const String NAME = "DBW2_TPS_AB_Rel";

    public DBW2TPSABRel(IOptionsContainer cal)
      : base(cal, NAME, 0, 100, 3, new String[] { "DBW" }, "DBW2_TPS_AB_Rel", 0.1f, null, UsageOf1DTable.TableValue)
    {
    }
  }
  
  public class DBWBias : Single1DTableCalibrationOption
  {

    public new const String NAME = "DBW_Bias";

    /// <summary>
    /// Unlike the relation tables, bias allows -100..100 and passes 5 where they pass 3.
    /// </summary>
    public DBWBias(IOptionsContainer cal)
      : base(cal, NAME, -100, 100, 5, new String[] { "DBW" }, "DBW_Bias [%]", 0.1f, null, UsageOf1DTable.TableValue)
    {
    }
  }
  
  /// <summary>
  /// DBW Bump to Open Enable option.
  /// </summary>
  public class DBWBTOEnable : BooleanCalibrationOptionFromNoOp
  {

    public const String NAME = "DBW_BTO_Enable";

    /// <summary>
    /// The bump-to-open options share the "DBW" group and are read and written through keys named
    /// after the option.
    /// </summary>
    public DBWBTOEnable(IOptionsContainer cal)
      : base(cal, NAME, "DBW", "DBW_BTO_Enable")
    {
    }
  }
  
  /// <summary>
  /// DBW Bump to Open APP option.
  /// </summary>
  public class DBWBTOAPP : Int32CalibrationOptionFromNoOp
  {

    public new const String NAME = "DBW_BTO_APP";

    /// <summary>
    /// Capped at 99 rather than 100. The unit comes from the key label, in percent.
    /// </summary>
    public DBWBTOAPP(IOptionsContainer cal)
      : base(cal, NAME, 0, 99, "DBW", "DBW_BTO_APP [%]")
    {
    }
  }
  
  /// <summary>
  /// DBW Bump to Open RPM option.
  /// </summary>
  public class DBWBTORPM : Int32CalibrationOptionFromNoOp
  {

    public new const String NAME = "DBW_BTO_RPM";

    /// <summary>
    /// Range 0..15000, with RPM as the unit in the key label.
    /// </summary>
    public DBWBTORPM(IOptionsContainer cal)
      : base(cal, NAME, 0, 15000, "DBW", "DBW_BTO_RPM [RPM]")
    {
    }
  }
  
  /// <summary>
  /// DBW Bump to Open Speed option.
  /// </summary>
  public class DBWBTOSpeed : Int32CalibrationOptionFromNoOp
  {

    public new const String NAME = "DBW_BTO_Speed";

    /// <summary>
    /// Range 0..200, with MPH as the unit in the key label.
    /// </summary>
    public DBWBTOSpeed(IOptionsContainer cal)
      : base(cal, NAME, 0, 200, "DBW", "DBW_BTO_Speed [MPH]")
    {
    }
  }
  
  /// <summary>
  /// DBW Bump to Open Time option.
  /// </summary>
  public class DBWBTOTime : Int32CalibrationOptionFromNoOp
  {

    public new const String NAME = "DBW_BTO_Time";

    /// <summary>
    /// Range 0..10000, with milliseconds as the unit in the key label.
    /// </summary>
    public DBWBTOTime(IOptionsContainer cal)
      : base(cal, NAME, 0, 10000, "DBW", "DBW_BTO_Time [mS]")
    {
    }
  }
  
  /// <summary>
  /// Min & Max Throttle volts option.
  /// </summary>
  public class DBWTPSVoltsMinMax : InputCalibrationOptionFromAIC
  {

    public new const String NAME = "TPS Min Volts | TPS Max Volts";

    /// <summary>
    /// This one is grouped under "Set Throttle Range", while its clamp counterpart stays under
    /// "DBW". Both use the "Throttle_raw [%]" key.
    /// </summary>
    public DBWTPSVoltsMinMax(IOptionsContainer cal)
      : base(cal, NAME, 0, 5, new String[] { "Set Throttle Range" }, "Throttle_raw [%]", 0.1f, null)
    {
    }
  }
  
  /// <summary>
  /// Min & Max Throttle volts clamp option.
  /// </summary>
  public class DBWTPSVoltsMinMaxClamp : ClampOutputCalibrationOptionFromAIC
  {

    public new const String NAME = "TPS Min Volts Clamp | TPS Max Volts Clamp";

    public DBWTPSVoltsMinMaxClamp(IOptionsContainer cal)
      : base(cal, NAME, -5, 105, new String[] { "DBW" }, "Throttle_raw [%]", 0.1f, null, true)
    {
    }
  }

  public class DBWIdleFeedbackInvert : BooleanCalibrationOptionFromNoOp
  {
    public new const String NAME = "Idle Feedback Invert";

    /// <summary>
    /// The model key "IdleInvert" differs from the option name, so the two cannot be derived from
    /// each other.
    /// </summary>
    public DBWIdleFeedbackInvert(IOptionsContainer cal)
      : base(cal, NAME, "DBW", "IdleInvert")
    {
    }
  }
}
