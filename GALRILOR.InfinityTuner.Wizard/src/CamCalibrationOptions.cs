/*
 * Defines wizard calibration options for cam and crank settings, each of which reads and writes
 * one value through ELGenericItem using a tuple key that starts with the first entry of
 * UsedELItemNames. The per-cam options (noise cancellation, teeth count and edge trigger) are
 * built for one cam: the constructor turns that cam into an option name through FormatName and
 * into a struct field through CamHelper, and both read and save combine that field with a fixed
 * leaf field. The timing type option uses a two-part key with no cam struct. The sync response
 * option shares one byte array among all sync states and indexes it by the state's numeric value.
 * Enum values are stored as single bytes and cast back on read.
 */
using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
  /// <summary>
  /// Byte-valued option holding one cam's noise cancellation setting, located by the cam's struct
  /// field plus the noise_cancellation leaf.
  /// </summary>
  public class CamNoiseCancellation : ByteTypeCalibrationOption
  {
    /// <summary>
    /// One name per supported cam, so each instance gets a distinct option name; FormatName is the
    /// only place these are chosen.
    /// </summary>
    public const String NAME_CAM1 = "Cam 1 Noise Cancellation";
    public const String NAME_CAM2 = "Cam 2 Noise Cancellation";
    public const String NAME_CAM3 = "Cam 3 Noise Cancellation";
    public const String NAME_CAM4 = "Cam 4 Noise Cancellation";
    
    /// <summary>
    /// Set once in the constructor and reused by every read and save, so an instance always
    /// addresses the same cam's entry.
    /// </summary>
    private ELStructFieldNames ELStructFieldName { get; set; }

    /// <summary>
    /// FormatName runs while the base arguments are evaluated, so an unsupported cam throws
    /// NotImplementedException before the base constructor or CamHelper is reached; 0 and 255 span
    /// the whole byte range.
    /// </summary>
    public CamNoiseCancellation(Cams cam, IOptionsContainer cal)
    : base(cal, FormatName(cam), 0, 255, new String[] { "Cam/Crank" }, "Engine Description", 1f, null)
    {
      ELStructFieldName = CamHelper.GetELStructFieldName(cam);
    }

    /// <summary>
    /// Returns the success flag from GetByteValue unchanged, and the byte is written straight into
    /// the caller's readin through the ref parameter.
    /// </summary>
    protected override bool ReadFromModelCore(ref byte readin)
    {
      // The key has three parts: item name, cam struct field and leaf field; First() throws
      // InvalidOperationException if UsedELItemNames is empty.
      return ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldName, ELStructFieldNames.noise_cancellation), ref readin);
    }

    protected override bool SaveToModelCore()
    {
      // Writes Value to the same three-part key that ReadFromModelCore reads, so a save followed
      // by a read returns the same byte.
      return ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldName, ELStructFieldNames.noise_cancellation), Value);
    }

    /// <summary>
    /// Example: Cams.Cam3 gives "Cam 3 Noise Cancellation"; any Cams value outside Cam1 to Cam4
    /// throws.
    /// </summary>
    public static String FormatName(Cams cam)
    {
      switch (cam)
      {
        case Cams.Cam1: return NAME_CAM1;
        case Cams.Cam2: return NAME_CAM2;
        case Cams.Cam3: return NAME_CAM3;
        case Cams.Cam4: return NAME_CAM4;
        default: throw new NotImplementedException(cam.ToString());
      }
    }
  }

  /// <summary>
  /// Same pattern as the noise cancellation option, but it stores the number_of_teeth leaf of the
  /// cam's struct.
  /// </summary>
  public class CamTeethCount : ByteTypeCalibrationOption
  {
    
    public const String NAME_CAM1 = "Cam 1 Teeth Count";
    public const String NAME_CAM2 = "Cam 2 Teeth Count";
    public const String NAME_CAM3 = "Cam 3 Teeth Count";
    public const String NAME_CAM4 = "Cam 4 Teeth Count";
    
    private ELStructFieldNames ELStructFieldName { get; set; }
    
    /// <summary>
    /// The base receives 0 and 180 here rather than the full byte range used for noise
    /// cancellation.
    /// </summary>
    public CamTeethCount(Cams cam, IOptionsContainer cal)
    : base(cal, FormatName(cam), 0, 180, new String[] { "Cam/Crank" }, "Engine Description", 1f, null)
    {
      ELStructFieldName = CamHelper.GetELStructFieldName(cam);
    }

    protected override bool ReadFromModelCore(ref byte readin)
    {
      // Uses the same item and cam field as the other per-cam options and differs only in the leaf
      // field.
      return ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldName, ELStructFieldNames.number_of_teeth), ref readin);
    }

    protected override bool SaveToModelCore()
    {
      return ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldName, ELStructFieldNames.number_of_teeth), Value);
    }

    /// <summary>
    /// Example: Cams.Cam1 gives "Cam 1 Teeth Count"; any other unlisted value throws
    /// NotImplementedException.
    /// </summary>
    public static String FormatName(Cams cam)
    {
      switch (cam)
      {
        case Cams.Cam1: return NAME_CAM1;
        case Cams.Cam2: return NAME_CAM2;
        case Cams.Cam3: return NAME_CAM3;
        case Cams.Cam4: return NAME_CAM4;
        default: throw new NotImplementedException(cam.ToString());
      }
    }
  }

  /// <summary>
  /// Enum-typed option for one cam's edge trigger setting, which the model stores as a byte.
  /// </summary>
  public class CamEdgeTriggerType : CalibrationOptionBase<EdgeTriggerTypes>
  {
    public const String NAME_CAM1 = "Cam 1 Edge Trigger Type";
    public const String NAME_CAM2 = "Cam 2 Edge Trigger Type";
    public const String NAME_CAM3 = "Cam 3 Edge Trigger Type";
    public const String NAME_CAM4 = "Cam 4 Edge Trigger Type";
    
    private ELStructFieldNames ELStructFieldName { get; set; }

    /// <summary>
    /// The range runs from RisingEdge to RisingAndFallingEdges, and the parser and converter pair
    /// handles turning the enum to and from text.
    /// </summary>
    public CamEdgeTriggerType(Cams cam, IOptionsContainer cal)
        : base(cal, FormatName(cam), EdgeTriggerTypes.RisingEdge, EdgeTriggerTypes.RisingAndFallingEdges, new[] { SetupWizardTypes.CamCrank }, new[] { ELItemNames.Engine_Description },
            ValueStringConverters.EdgeTriggerTypesParser, ValueStringConverters.EdgeTriggerTypesConverter)
    {
        ELStructFieldName = CamHelper.GetELStructFieldName(cam);
    }

    protected override bool ReadFromModelCore(ref EdgeTriggerTypes readin)
    {
        // A byte local is needed because GetByteValue takes a ref byte, not a ref to the enum.
        byte value = 0;
        // On a failed read the method returns before readin is assigned, so the caller's value is
        // left as it was.
        if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldName, ELStructFieldNames.edge_trigger), ref value))
            return false;
        // A C# enum cast does no range check, so a byte that matches no named member still becomes
        // an EdgeTriggerTypes value.
        readin = (EdgeTriggerTypes)value;
        return true;
    }

    protected override bool SaveToModelCore()
    {
      // The enum is written as its numeric value narrowed to one byte, which is the inverse of the
      // cast in ReadFromModelCore.
      return ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldName, ELStructFieldNames.edge_trigger), (Byte)Value);
    }

    public static String FormatName(Cams cam)
    {
      switch (cam)
      {
        case Cams.Cam1: return NAME_CAM1;
        case Cams.Cam2: return NAME_CAM2;
        case Cams.Cam3: return NAME_CAM3;
        case Cams.Cam4: return NAME_CAM4;
        default: throw new NotImplementedException(cam.ToString());
      }
    }
  }

  /// <summary>
  /// A single option, not one per cam, holding the cam/crank timing type.
  /// </summary>
  public class CamCrankTimingType : CalibrationOptionBase<TimingTypes>
  {
    public const String NAME = "Cam/Crank Timing Type";
    
    /// <summary>
    /// The range runs from SingleToothCam to Mazda_nb8c_3t_cam_4_crank_vvt, so the base works with
    /// the enum's declared values between these two.
    /// </summary>
    public CamCrankTimingType(IOptionsContainer cal)
        : base(cal, NAME, TimingTypes.SingleToothCam, TimingTypes.Mazda_nb8c_3t_cam_4_crank_vvt, new[] { SetupWizardTypes.CamCrank }, new[] { ELItemNames.Engine_Description },
            ValueStringConverters.TimingTypesParser, ValueStringConverters.TimingTypesConverter)
    {
    }

    protected override bool ReadFromModelCore(ref TimingTypes readin)
    {
        byte value = 0;
        // The key has only two parts because timing_type sits directly under the item, not inside
        // a cam struct.
        if (!ELGenericItem.GetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.timing_type), ref value))
            return false;
        // Cast back from the stored byte; this is the same byte-to-enum convention the edge
        // trigger option uses.
        readin = (TimingTypes)value;
        return true;
    }

    protected override bool SaveToModelCore()
    {
      return ELGenericItem.SetByteValue(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.timing_type), (Byte)Value);
    }
  }

  /// <summary>
  /// One instance per sync state, and each instance owns one slot of the shared sync_response byte
  /// array.
  /// </summary>
  public class CamCrankSyncResponse : CalibrationOptionBase<SyncResponses>
  {
    /// <summary>
    /// One name per SyncStates member that FormatName handles, so each sync state's option has a
    /// distinct name.
    /// </summary>
    public const String NAME_SYNC_STATE_NOT_SYNCED = "Cam/Crank Sync Response when Not Synced";
    public const String NAME_SYNC_STATE_SYNCED = "Cam/Crank Sync Response when Synced";
    public const String NAME_SYNC_STATE_SYNC_ERROR_CRANK_TOOTH_MISSED = "Cam/Crank Sync Response when Sync Error Crank Tooth Missed";
    public const String NAME_SYNC_STATE_SYNC_ERROR_CRANK_TOOTH_PRESENT = "Cam/Crank Sync Response when Sync Error Crank Tooth Present";
    public const String NAME_SYNC_STATE_SYNC_ERROR_PRIMARY_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Primary Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY0_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 0 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY1_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 1 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY2_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 2 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY3_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 3 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY4_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 4 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY5_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 5 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY6_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 6 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY7_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 7 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY8_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 8 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY9_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 9 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY10_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 10 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY11_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 11 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY12_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 12 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY13_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 13 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY14_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 14 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_SECONDARY15_CAM_SIGNATURE = "Cam/Crank Sync Response when Sync Error Secondary 15 Cam Signature";
    public const String NAME_SYNC_STATE_SYNC_ERROR_GENERIC0 = "Cam/Crank Sync Response when Sync Error Generic 0";
    public const String NAME_SYNC_STATE_SYNC_ERROR_GENERIC1 = "Cam/Crank Sync Response when Sync Error Generic 1";
    public const String NAME_SYNC_STATE_SYNC_ERROR_GENERIC2 = "Cam/Crank Sync Response when Sync Error Generic 2";
    public const String NAME_SYNC_STATE_SYNC_ERROR_GENERIC3 = "Cam/Crank Sync Response when Sync Error Generic 3";
    public const String NAME_SYNC_STATE_SYNC_ERROR_GENERIC4 = "Cam/Crank Sync Response when Sync Error Generic 4";
    public const String NAME_SYNC_STATE_SYNC_ERROR_GENERIC5 = "Cam/Crank Sync Response when Sync Error Generic 5";
    public const String NAME_SYNC_STATE_SYNC_ERROR_GENERIC6 = "Cam/Crank Sync Response when Sync Error Generic 6";
    public const String NAME_SYNC_STATE_SYNC_ERROR_GENERIC7 = "Cam/Crank Sync Response when Sync Error Generic 7";
    public const String NAME_SYNC_STATE_SYNC_ERROR_GENERIC8 = "Cam/Crank Sync Response when Sync Error Generic 8";
    public const String NAME_SYNC_STATE_SYNC_ERROR_GENERIC9 = "Cam/Crank Sync Response when Sync Error Generic 9";
    
    /// <summary>
    /// Used both to pick the option name and as the array index into sync_response.
    /// </summary>
    private SyncStates SyncState { get; set; }

    /// <summary>
    /// FormatName runs first, so an unhandled sync state throws before SyncState is stored.
    /// </summary>
    public CamCrankSyncResponse(SyncStates syncState, IOptionsContainer cal)
        : base(cal, FormatName(syncState), SyncResponses.Ignore, SyncResponses.ShutDown, new[] { SetupWizardTypes.CamCrank }, new[] { ELItemNames.Engine_Description },
            ValueStringConverters.SyncResponsesParser, ValueStringConverters.SyncResponsesConverter)
    {
        SyncState = syncState;
    }

    /// <summary>
    /// Reads the whole sync_response array and returns only this state's element.
    /// </summary>
    protected override bool ReadFromModelCore(ref SyncResponses readin)
    {
      Byte[] array = null;
      if (!ELGenericItem.GetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.sync_response), ref array)) return false;
      // The index is the numeric value of SyncState. For example, a state whose value is 3 reads
      // array[3]. An index past the array's end throws IndexOutOfRangeException.
      readin = (SyncResponses)array[(Int32)SyncState];
      return true;
    }

    /// <summary>
    /// Read-modify-write: fetches the array, changes only this state's slot, then writes the whole
    /// array back, so the responses of other states stay as they were read.
    /// </summary>
    protected override bool SaveToModelCore()
    {
      Byte[] array = null;
      // If the array cannot be fetched, the method returns false before anything is written.
      if (!ELGenericItem.GetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.sync_response), ref array)) return false;
      array[(Int32)SyncState] = (Byte)Value;
      // The write-back uses the same two-part key as the read, so all sync states share one stored
      // array.
      return ELGenericItem.SetArray(Tuple.Create(UsedELItemNames.First(), ELStructFieldNames.sync_response), array);
    }

    /// <summary>
    /// The cases are not in the same order as the constants, but each state maps to its own
    /// constant; SYNC_ERROR_SECONDARY_CAM_SIGNATURE and the numbered secondary states get separate
    /// names.
    /// </summary>
    public static String FormatName(SyncStates state)
    {
      switch (state)
      {
        case SyncStates.NotSynced: return NAME_SYNC_STATE_NOT_SYNCED;
        case SyncStates.Synced: return NAME_SYNC_STATE_SYNCED;
        case SyncStates.SYNC_ERROR_CRANK_TOOTH_MISSED: return NAME_SYNC_STATE_SYNC_ERROR_CRANK_TOOTH_MISSED;
        case SyncStates.SYNC_ERROR_CRANK_TOOTH_PRESENT: return NAME_SYNC_STATE_SYNC_ERROR_CRANK_TOOTH_PRESENT;
        case SyncStates.SYNC_ERROR_GENERIC0: return NAME_SYNC_STATE_SYNC_ERROR_GENERIC0;
        case SyncStates.SYNC_ERROR_GENERIC1: return NAME_SYNC_STATE_SYNC_ERROR_GENERIC1;
        case SyncStates.SYNC_ERROR_GENERIC2: return NAME_SYNC_STATE_SYNC_ERROR_GENERIC2;
        case SyncStates.SYNC_ERROR_GENERIC3: return NAME_SYNC_STATE_SYNC_ERROR_GENERIC3;
        case SyncStates.SYNC_ERROR_GENERIC4: return NAME_SYNC_STATE_SYNC_ERROR_GENERIC4;
        case SyncStates.SYNC_ERROR_GENERIC5: return NAME_SYNC_STATE_SYNC_ERROR_GENERIC5;
        case SyncStates.SYNC_ERROR_GENERIC6: return NAME_SYNC_STATE_SYNC_ERROR_GENERIC6;
        case SyncStates.SYNC_ERROR_GENERIC7: return NAME_SYNC_STATE_SYNC_ERROR_GENERIC7;
        case SyncStates.SYNC_ERROR_GENERIC8: return NAME_SYNC_STATE_SYNC_ERROR_GENERIC8;
        case SyncStates.SYNC_ERROR_GENERIC9: return NAME_SYNC_STATE_SYNC_ERROR_GENERIC9;
        case SyncStates.SYNC_ERROR_PRIMARY_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_PRIMARY_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY0_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY0_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY10_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY10_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY11_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY11_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY12_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY12_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY13_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY13_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY14_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY14_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY15_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY15_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY1_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY1_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY2_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY2_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY3_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY3_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY4_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY4_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY5_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY5_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY6_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY6_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY7_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY7_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY8_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY8_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY9_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY9_CAM_SIGNATURE;
        case SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE: return NAME_SYNC_STATE_SYNC_ERROR_SECONDARY_CAM_SIGNATURE;
        // Any SyncStates value not listed above throws, which also stops construction of that
        // option.
        default: throw new NotImplementedException(state.ToString());
      }
    }
  }
  
}
