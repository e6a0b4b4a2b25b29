/*
 * Keeps the secondary injector settings consistent when there are more injectors than cylinders.
 * NeedToValidate reports whether a calibration breaks that rule. Validate corrects it by setting
 * 'Has Secondary Injectors' and marking every injector beyond the cylinder count as Secondary.
 * Register attaches event handlers so that edits either trigger those changes or are blocked. All
 * three look up options by display name.
 */
using System;
using System.ComponentModel;

namespace GALRILOR.InfinityTuner.Wizard
{
    public static class ValidationOnSecondaryInjectors
    {
        public static string Description
        {
            get
            {
                return @"The wizard detects 'Number of Injectors' is larger than 'Number of Cylinders'." + "\n" +
                    @"The following validation rules will be used:" + "\n\n" +
                    @"- 'Has Secondary Injectors' should set to 'True';" + "\n" +
                    @"- Any injector whose number is larger than 'Number of Cylinder' should set as 'Secondary' injector.";
            }
        }

        public static bool NeedToValidate(Calibration cal)
        {
            if (cal == null) {
                return false;
            }

            // Injectors are numbered from 0, so any index above cylCount - 1 is a surplus
            // injector. With 4 cylinders and 6 injectors, indices 4 and 5 must be Secondary.
            var injCount = cal.GetOptionAs<InjectorCount>("Number of Injectors");
            var cylCount = cal.GetOptionAs<CylinderCount>("Number of Cylinders");
            if (injCount.Value > cylCount.Value) {
                var hasSec = cal.GetOption<Boolean>("Has Secondary Injectors");
                if (!hasSec.Value) {
                    return true;
                }

                for (byte i = 0; i < injCount.Value; i++) {
                    if (i > (cylCount.Value - 1)) {
                        if (injCount.GetInjectorType(i) == InjectorTypes.Primary) {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public static void Validate(Calibration cal)
        {
            if (cal == null) {
                return;
            }

            var injCount = cal.GetOptionAs<InjectorCount>("Number of Injectors");
            var cylCount = cal.GetOptionAs<CylinderCount>("Number of Cylinders");
            if (injCount.Value > cylCount.Value) {
                cal.GetOption<bool>("Has Secondary Injectors").Value = true;
                for (byte i = 0; i < injCount.Value; i++) {
                    if (i > (cylCount.Value - 1)) {
                        if (injCount.GetInjectorType(i) == InjectorTypes.Primary) {
                            injCount.SetInjectorType(i, InjectorTypes.Secondary);
                        }
                    }
                }
            }
        }

        public static void Register(Calibration cal)
        {
            // The flag stops a second call from subscribing every handler again, which would run
            // Validate twice on each change.
            if (cal.ValidationOnSecondaryInjectorsRegistered) {
                return;
            }

            // Disable the validation during Calibration data load.
            cal.ValidationOnSecondaryInjectorsEnabled = false;

            // Clearing the flag is refused while there are more injectors than cylinders, but only
            // while validation is enabled. Setting it to true is never blocked.
            cal.GetOption<bool>("Has Secondary Injectors").ShouldCancelSetValue += (o, e) =>
            {
                if (!e.Value && cal.ValidationOnSecondaryInjectorsEnabled) {
                    var cylCount = cal.GetOptionAs<CylinderCount>("Number of Cylinders").Value;
                    var injCount = cal.GetOptionAs<InjectorCount>("Number of Injectors").Value;
                    if (injCount > cylCount) {
                        e.Cancel = true;
                    }
                }
            };

            // Changing either count reruns Validate, which may set the flag and retype injectors.
            // Register leaves the enabled flag false, so these handlers do nothing until it is set
            // to true.
            cal.GetOptionAs<CylinderCount>("Number of Cylinders").PropertyChanged +=
                (o, e) =>
                {
                    if (string.Equals(e.PropertyName, "Value") && cal.ValidationOnSecondaryInjectorsEnabled) {
                        Validate(cal);
                    }
                };

            var injCount = cal.GetOptionAs<InjectorCount>("Number of Injectors");
            cal.GetOptionAs<InjectorCount>("Number of Injectors").PropertyChanged +=
                (o, e) =>
                {
                    if (string.Equals(e.PropertyName, "Value") && cal.ValidationOnSecondaryInjectorsEnabled) {
                        Validate(cal);
                    }
                };

            // Unlike the other handlers, this check ignores the enabled flag, so a surplus
            // injector cannot be set back to Primary even while validation is disabled.
            injCount.ShouldCancelSetInjectorType += (o, e) =>
            {
                var cylCount = cal.GetOptionAs<CylinderCount>("Number of Cylinders").Value;
                var injCount0 = cal.GetOptionAs<InjectorCount>("Number of Injectors").Value;
                if (injCount0 > cylCount && e.InjectorNumber > (cylCount - 1) && e.InjectorType == InjectorTypes.Primary) {
                    e.Cancel = true;
                }
            };

            cal.ValidationOnSecondaryInjectorsRegistered = true;
        }
    }
}
