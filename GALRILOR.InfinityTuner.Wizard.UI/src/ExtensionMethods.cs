/*
 * Looks up a wizard control by name in a dictionary and runs an action on it, returning whether it
 * ran.
 */
using System;
using System.Collections.Generic;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    static class ExtensionMethods
    {
        public static bool FindAndDo(this Dictionary<string, IWizardUserControl> dict, 
            string wizardName, Action<IWizardUserControl> action)
        {
            // A null name is rejected here, so it never reaches TryGetValue, which would throw on
            // it.
            if (String.IsNullOrEmpty(wizardName))
            {
                return false;
            }

            IWizardUserControl uctrl;

            if (!dict.TryGetValue(wizardName, out uctrl))
            {
                return false;
            }

            // The action is skipped whenever the result is false.
            action(uctrl);
            return true;
        }
    }
}
