/*
 * Guards the upgrade conversion: each hook reads the connected model and calls ConversionHook only
 * when model info is available and it is not a diagnostics model. No state is kept between the two
 * calls, so UpgradeAfterHook checks the model again.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using GALRILOR.Common;

namespace GALRILOR.InfinityTuner.Wizard
{
    public static class UpgradeHook
    {        
        public static Boolean UpgradeBeforeHook(Boolean passwordExists)
        {
            String resultString;

            ModelInfo modelInfo = WizardManager.GetInstance().GetModelInfoFromModel(out resultString, false);

            if (modelInfo == null)
            {
                WizardManager.GetInstance().ShowError(resultString);
                return false;
            }
            else if (modelInfo.IsDiagnosticsModel)
            {
                // Diagnostics models skip conversion and return false, just as missing model info
                // does.
                return false;
            }
            else
            {
                return ConversionHook.BeforeHook(passwordExists, ConversionHookType.UpgradeCalibration);
            }
        }

        public static void UpgradeAfterHook(Boolean passwordExists)
        {
            String resultString;

            // Get ModelInfo from connected Model
            ModelInfo modelInfo = WizardManager.GetInstance().GetModelInfoFromModel(out resultString, false);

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
                // AfterHook throws when a conversions folder exists but no Conversion was stored,
                // so this relies on UpgradeBeforeHook having completed.
                ConversionHook.AfterHook(passwordExists);
            }
        }
    }
}
