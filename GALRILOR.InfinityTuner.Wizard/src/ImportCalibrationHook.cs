/*
 * Guards calibration import so conversion runs only for a connected model that is not a
 * diagnostics model. ImportBeforeHook records in the static _cancelImport flag whether conversion
 * was skipped, and ImportAfterHook reads it, so the two must run in that order for each import.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using GALRILOR.Common;

namespace GALRILOR.InfinityTuner.Wizard
{
    public static class ImportCalibrationHook
    {
        /// <summary>
        /// Shared by the two hooks and reset at the start of every ImportBeforeHook.
        /// </summary>
        private static Boolean _cancelImport = false; // Stores state if import should be canceled
        
        public static Boolean ImportBeforeHook()
        {
            _cancelImport = false;

            // Get ModelInfo from connected Model
            String resultString;
            var modelInfo = WizardManager.GetInstance().GetModelInfoFromModel(out resultString, false);
            
            if (modelInfo == null)
            {
                WizardManager.GetInstance().ShowError(resultString);
                _cancelImport = true; 
                // Returns true although conversion is skipped, while UpgradeBeforeHook returns
                // false in the same cases; the flag then makes ImportAfterHook do nothing.
                return true;
            }
            else if (modelInfo.IsDiagnosticsModel)
            {
                _cancelImport = true;
                return true;
            }
            else
            {
                return ConversionHook.BeforeHook(false, ConversionHookType.ImportCalibration);
            }
        }

        public static void ImportAfterHook()
        {
            if (_cancelImport == true)
            {
                return;
            }

            // Also returns when BeforeHook stored no Conversion, for example with no conversions
            // folder, so AfterHook's null check never throws here.
            if (WizardManager.GetInstance().Conversion == null)
            {
                return;
            }

            // Get ModelInfo from connected Model
            String resultString;
            var modelInfo = WizardManager.GetInstance().GetModelInfoFromModel(out resultString, false);

            if (modelInfo == null)
            {
                WizardManager.GetInstance().ShowError(resultString);
                return;
            }
            else if (modelInfo.IsDiagnosticsModel)
            {
                return;
            }
            else
            {
                ConversionHook.AfterHook(false);
            }
        }
    }
}
