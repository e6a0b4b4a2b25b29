/*
 * Turns the display name of a predefined option into a new option object bound to the given
 * calibration. The switch matches names exactly (ordinal and case-sensitive), so a name that
 * differs only in case or spacing falls to the default. The default returns null, as a null or
 * empty name does. Families of similar names (per cam, per injector, per coil, per sync state)
 * share one class and differ only in an extra constructor argument. Each call builds a fresh
 * instance and nothing is cached, so two calls with the same name give two separate objects.
 */
using System;

namespace GALRILOR.InfinityTuner.Wizard
{
    public static class PredefinedOptionFactory
    {
        /// <summary>
        /// Callers must check for null, since it is returned both for a missing name and for any
        /// name without a case. The cal argument is not checked here and is passed unchanged to
        /// every constructor.
        /// </summary>
        public static ICalibrationOptionBase CreateOption(string name, Calibration cal)
        {
            if (string.IsNullOrEmpty(name)) {
                return null;
            }

            switch (name) {
                // These crank and timing options take only the calibration, and each name builds
                // its own class.
                case "Cam/Crank Timing Type":
                    return new CamCrankTimingType(cal);
                case "Crank Harness Pin":
                    return new CrankHarnessPin(cal);
                case "Crank Noise Cancellation":
                    return new CrankNoiseCancellation(cal);
                case "Crank Teeth Count":
                    return new CrankTeethCount(cal);
                case "Crank Edge Trigger Type":
                    return new CrankEdgeTriggerType(cal);
                // The four cam harness pins share one class, and the digit in the name picks the
                // Cams value, e.g. "Cam 3 Harness Pin" gives Cams.Cam3. The noise cancellation,
                // teeth count and edge trigger groups below follow the same pattern.
                case "Cam 1 Harness Pin":
                    return new CamHarnessPin(Cams.Cam1, cal);
                case "Cam 2 Harness Pin":
                    return new CamHarnessPin(Cams.Cam2, cal);
                case "Cam 3 Harness Pin":
                    return new CamHarnessPin(Cams.Cam3, cal);
                case "Cam 4 Harness Pin":
                    return new CamHarnessPin(Cams.Cam4, cal);
                case "Cam 1 Noise Cancellation":
                    return new CamNoiseCancellation(Cams.Cam1, cal);
                case "Cam 2 Noise Cancellation":
                    return new CamNoiseCancellation(Cams.Cam2, cal);
                case "Cam 3 Noise Cancellation":
                    return new CamNoiseCancellation(Cams.Cam3, cal);
                case "Cam 4 Noise Cancellation":
                    return new CamNoiseCancellation(Cams.Cam4, cal);
                case "Cam 1 Teeth Count":
                    return new CamTeethCount(Cams.Cam1, cal);
                case "Cam 2 Teeth Count":
                    return new CamTeethCount(Cams.Cam2, cal);
                case "Cam 3 Teeth Count":
                    return new CamTeethCount(Cams.Cam3, cal);
                case "Cam 4 Teeth Count":
                    return new CamTeethCount(Cams.Cam4, cal);
                case "Cam 1 Edge Trigger Type":
                    return new CamEdgeTriggerType(Cams.Cam1, cal);
                case "Cam 2 Edge Trigger Type":
                    return new CamEdgeTriggerType(Cams.Cam2, cal);
                case "Cam 3 Edge Trigger Type":
                    return new CamEdgeTriggerType(Cams.Cam3, cal);
                case "Cam 4 Edge Trigger Type":
                    return new CamEdgeTriggerType(Cams.Cam4, cal);
                // All sync responses share one class keyed by a sync state. These first six names
                // use named states directly.
                case "Cam/Crank Sync Response when Not Synced":
                    return new CamCrankSyncResponse(SyncStates.NotSynced, cal);
                case "Cam/Crank Sync Response when Synced":
                    return new CamCrankSyncResponse(SyncStates.Synced, cal);
                case "Cam/Crank Sync Response when Sync Error Crank Tooth Missed":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_CRANK_TOOTH_MISSED, cal);
                case "Cam/Crank Sync Response when Sync Error Crank Tooth Present":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_CRANK_TOOTH_PRESENT, cal);
                case "Cam/Crank Sync Response when Sync Error Primary Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_PRIMARY_CAM_SIGNATURE, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE, cal);
                // Each numbered secondary signature is offset from the base state by its number
                // plus one, because the unnumbered name above already uses the base itself. For
                // example "Secondary 0" passes base + 1 and "Secondary 15" passes base + 16.
                case "Cam/Crank Sync Response when Sync Error Secondary 0 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 1, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 1 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 2, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 2 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 3, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 3 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 4, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 4 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 5, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 5 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 6, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 6 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 7, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 7 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 8, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 8 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 9, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 9 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 10, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 10 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 11, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 11 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 12, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 12 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 13, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 13 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 14, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 14 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 15, cal);
                case "Cam/Crank Sync Response when Sync Error Secondary 15 Cam Signature":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_SECONDARY_CAM_SIGNATURE + 16, cal);
                // Generic errors map with no shift: "Generic N" passes SYNC_ERROR_GENERIC0 + N,
                // which gives ten states from +0 to +9.
                case "Cam/Crank Sync Response when Sync Error Generic 0":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_GENERIC0 + 0, cal);
                case "Cam/Crank Sync Response when Sync Error Generic 1":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_GENERIC0 + 1, cal);
                case "Cam/Crank Sync Response when Sync Error Generic 2":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_GENERIC0 + 2, cal);
                case "Cam/Crank Sync Response when Sync Error Generic 3":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_GENERIC0 + 3, cal);
                case "Cam/Crank Sync Response when Sync Error Generic 4":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_GENERIC0 + 4, cal);
                case "Cam/Crank Sync Response when Sync Error Generic 5":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_GENERIC0 + 5, cal);
                case "Cam/Crank Sync Response when Sync Error Generic 6":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_GENERIC0 + 6, cal);
                case "Cam/Crank Sync Response when Sync Error Generic 7":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_GENERIC0 + 7, cal);
                case "Cam/Crank Sync Response when Sync Error Generic 8":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_GENERIC0 + 8, cal);
                case "Cam/Crank Sync Response when Sync Error Generic 9":
                    return new CamCrankSyncResponse(SyncStates.SYNC_ERROR_GENERIC0 + 9, cal);
                // The engine setup options below each build their own class from the calibration
                // alone.
                case "Airflow Calculation Method":
                    return new AirflowCalculationMethod(cal);
                case "Engine Displacement":
                    return new EngineDisplacement(cal);
                // ValidationOnSecondaryInjectors fetches this option by this same label, so the
                // two strings must stay identical.
                case "Number of Cylinders":
                    return new CylinderCount(cal);
                case "Engine Cycle Type":
                    return new EngineCycleType(cal);
                case "Firing Order":
                    return new FiringOrder(cal);
                // Unlike its neighbours, this label has no spaces, and callers must pass it
                // exactly that way.
                case "SparksPerCycle":
                    return new SparksPerCycle(cal);
                // The bracketed unit text is part of the label and must match character for
                // character.
                case "Trig Offset [degBTDC]":
                    return new TrigOffset(cal);
                // Fuel property options come in pairs on one class, told apart by
                // InjectorTypes.Primary or InjectorTypes.Secondary.
                case "Primary Injector Fuel Stoichiometric Ratio":
                    return new FuelStoichRatio(InjectorTypes.Primary, cal);
                case "Secondary Injector Fuel Stoichiometric Ratio":
                    return new FuelStoichRatio(InjectorTypes.Secondary, cal);
                case "Primary Injector Fuel Specific Gravity":
                    return new FuelSpecificGravity(InjectorTypes.Primary, cal);
                case "Secondary Injector Fuel Specific Gravity":
                    return new FuelSpecificGravity(InjectorTypes.Secondary, cal);
                // ValidationOnSecondaryInjectors also looks this option up by this label, so a
                // rename here must be made there too.
                case "Number of Injectors":
                    return new InjectorCount(cal);
                // Third-stage flags exist only for injectors 5 to 12, and the injector number
                // becomes a zero-based index: "Injector 5" passes 4 and "Injector 12" passes 11.
                // The same name for injectors 1 to 4 has no case, so it returns null.
                case "Injector 5 3rd Stage Enabled":
                    return new Injector3rdStageEnabled(4, cal);
                case "Injector 6 3rd Stage Enabled":
                    return new Injector3rdStageEnabled(5, cal);
                case "Injector 7 3rd Stage Enabled":
                    return new Injector3rdStageEnabled(6, cal);
                case "Injector 8 3rd Stage Enabled":
                    return new Injector3rdStageEnabled(7, cal);
                case "Injector 9 3rd Stage Enabled":
                    return new Injector3rdStageEnabled(8, cal);
                case "Injector 10 3rd Stage Enabled":
                    return new Injector3rdStageEnabled(9, cal);
                case "Injector 11 3rd Stage Enabled":
                    return new Injector3rdStageEnabled(10, cal);
                case "Injector 12 3rd Stage Enabled":
                    return new Injector3rdStageEnabled(11, cal);
                // Enable flags cover all twelve injectors with zero-based indices, e.g. "Injector
                // 1 Enabled" passes 0.
                case "Injector 1 Enabled":
                    return new InjectorEnabled(0, cal);
                case "Injector 2 Enabled":
                    return new InjectorEnabled(1, cal);
                case "Injector 3 Enabled":
                    return new InjectorEnabled(2, cal);
                case "Injector 4 Enabled":
                    return new InjectorEnabled(3, cal);
                case "Injector 5 Enabled":
                    return new InjectorEnabled(4, cal);
                case "Injector 6 Enabled":
                    return new InjectorEnabled(5, cal);
                case "Injector 7 Enabled":
                    return new InjectorEnabled(6, cal);
                case "Injector 8 Enabled":
                    return new InjectorEnabled(7, cal);
                case "Injector 9 Enabled":
                    return new InjectorEnabled(8, cal);
                case "Injector 10 Enabled":
                    return new InjectorEnabled(9, cal);
                case "Injector 11 Enabled":
                    return new InjectorEnabled(10, cal);
                case "Injector 12 Enabled":
                    return new InjectorEnabled(11, cal);
                // Coil enable flags work like the injector ones: coil N passes N - 1, from 0 for
                // coil 1 up to 11 for coil 12.
                case "Coil 1 Enabled":
                    return new CoilEnabled(0, cal);
                case "Coil 2 Enabled":
                    return new CoilEnabled(1, cal);
                case "Coil 3 Enabled":
                    return new CoilEnabled(2, cal);
                case "Coil 4 Enabled":
                    return new CoilEnabled(3, cal);
                case "Coil 5 Enabled":
                    return new CoilEnabled(4, cal);
                case "Coil 6 Enabled":
                    return new CoilEnabled(5, cal);
                case "Coil 7 Enabled":
                    return new CoilEnabled(6, cal);
                case "Coil 8 Enabled":
                    return new CoilEnabled(7, cal);
                case "Coil 9 Enabled":
                    return new CoilEnabled(8, cal);
                case "Coil 10 Enabled":
                    return new CoilEnabled(9, cal);
                case "Coil 11 Enabled":
                    return new CoilEnabled(10, cal);
                case "Coil 12 Enabled":
                    return new CoilEnabled(11, cal);
                case "Boost Mode":
                    return new BoostMode(cal);
                // A case label must be a compile-time constant, so NAME is a const string. It must
                // also differ from every other label here, or the switch will not compile.
                case BoostByTargetTableSelection.NAME:
                    return new BoostByTargetTableSelection(cal);
                case "2 Step Input Method":
                    return new TwoStepInputMethod(cal);
                case "2 Step Cut Method":
                    return new TwoStepCutMethod(cal);
                case "Ignition Type":
                    return new IgnitionType(cal);
                case "Number of Coils":
                    return new CoilCount(cal);
                // The sensor calibration labels include a bracketed unit that must match exactly.
                case "Air Temp Calibration [C]":
                    return new AirTempCal(cal);
                // Regulator references also pair Primary and Secondary injector types on one
                // class.
                case "Primary Fuel Pressure Regulator Reference":
                    return new FuelPressureRegulatorReference(InjectorTypes.Primary, cal);
                case "Secondary Fuel Pressure Regulator Reference":
                    return new FuelPressureRegulatorReference(InjectorTypes.Secondary, cal);
                case "Coolant Temp Calibration [C]":
                    return new CoolantTempCal(cal);
                case "MAF Analog Calibration":
                    return new MAFAnalogCal(cal);
                case "MAF Digital Calibration":
                    return new MAFDigitalCal(cal);
                case "Traction Control Method":
                    return new TractionControlMethod(cal);
                case "Turbo Speed Pulses per Rev":
                    return new TubroSpeed(cal);
                // Each knock signal conditioning option (bandpass frequency, amplifier gain and
                // integrator time) builds its own class.
                case "Bandpass Center Frequency":
                    return new KnockBandPassFrequency(cal);
                case "Amplifier Gain":
                    return new KnockGainControl(cal);
                case "Integrator (smoothing) Time":
                    return new KnockIntegratorConstant(cal);
                case "Shift Cut Method":
                    return new ShiftCutMethod(cal);
                // Each nitrous stage has its own lambda feedback class rather than one class with
                // a stage argument.
                case "N2O Enable":
                    return new N2OEnable(cal);
                case "N2O Ignition Timing":
                    return new N2OIgnitionTiming(cal);
                case "Stage 1 Lambda Feedback":
                    return new N2OS1AFRStat(cal);
                case "Stage 2 Lambda Feedback":
                    return new N2OS2AFRStat(cal);
                case "Stage 3 Lambda Feedback":
                    return new N2OS3AFRStat(cal);
                case "Stage 4 Lambda Feedback":
                    return new N2OS4AFRStat(cal);
                case "Key Off Commit":
                    return new KeyOffCommit(cal);
                // Both load axis labels are constants on LoadAxisSelector. Both cases build that
                // class, with the VE table or the base and flex ignition map as the target.
                case LoadAxisSelector.NAME_VETABLE:
                    return new LoadAxisSelector(LoadAxisSelectorTarget.VETable, cal);
                case LoadAxisSelector.NAME_BaseAndFlexIgnMap:
                    return new LoadAxisSelector(LoadAxisSelectorTarget.BaseAndFlexIgnMap, cal);
                default:
                    // If the name does not get a valid name, return "null" for it.
                    return null;
            }
        }
    }
}
