/*
 * Keeps the injector setup consistent when there are more injectors than cylinders: 'Has Secondary
 * Injectors' must be true, and every injector whose zero-based number is at least the cylinder
 * count must be Secondary. NeedToValidate detects a breach, Run corrects it, and InitOnce hooks
 * event handlers on the three options so later edits are corrected or refused. All state is
 * static, and the handlers that call Run or block the flag act only while Enabled is true.
 */
namespace GALRILOR.InfinityTuner.Wizard 
{
    public sealed class SecondaryInjectorValidation
    {
        private static bool _inited;

        public static bool ConditionMet()
        {

            var cylOpt = WizardManager.GetInstance().Calibration.GetOptionAs<CylinderCount>("Number of Cylinders");
            var injOpt = WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors");
            var cylVal = cylOpt.Value;
            var injVal = injOpt.Value;
            return injVal > cylVal;
        }
        public static bool NeedToValidate()
        {

            var injOpt = WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors");

            var cylOpt = WizardManager.GetInstance().Calibration.GetOptionAs<CylinderCount>("Number of Cylinders");
            if (injOpt.Value > cylOpt.Value)
            {
                if (!WizardManager.GetInstance().Calibration.GetOption<bool>("Has Secondary Injectors").Value)
                    return true;
                // With 4 cylinders and 6 injectors, injectors 4 and 5 are checked, and either one
                // still being Primary means validation is needed.
                for (byte injNo = 0; injNo < injOpt.Value; injNo++)
                {
                    if (injNo > cylOpt.Value - 1 &&
                        injOpt.GetInjectorType(injNo) == InjectorTypes.Primary)
                        return true;
                }

            }

            return false;
        }

        public static string Description
        {
            get =>
                "The wizard detects 'Number of Injectors' is larger than 'Number of Cylinders'.\nThe following " +
                "validation rules will be used:\n\n- 'Has Secondary Injectors' should set to 'True';\n- Any injector " +
                "whose number is larger than 'Number of Cylinder' should set as 'Secondary' injector.";
        }

        public static void Run()
        {

            var injOpt = WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors");
            var cylOpt = WizardManager.GetInstance().Calibration.GetOptionAs<CylinderCount>("Number of Cylinders");
            if (injOpt.Value > cylOpt.Value)
            {
                // Setting the flag to true is not cancelled by the handler InitOnce adds, which
                // only blocks false.
                WizardManager.GetInstance().Calibration.GetOption<bool>("Has Secondary Injectors").Value = true;
                for (byte injNo = 0; injNo < injOpt.Value; injNo++)
                {
                    if (injNo > cylOpt.Value - 1 &&
                        injOpt.GetInjectorType(injNo) == InjectorTypes.Primary)
                    {
                        injOpt.SetInjectorType(injNo, InjectorTypes.Secondary);
                    }
                }
            }

        }

        public static bool Enabled { get; set; }

        public static void InitOnce()
        {
            // The guard keeps handlers from being attached more than once, and _inited is set only
            // after all subscriptions are made.
            if(_inited)
                return;
            // The handlers stay inert until Enabled is set to true.
            Enabled = false;

            var hasSecOpt = WizardManager.GetInstance().Calibration.GetOption<bool>("Has Secondary Injectors");
            hasSecOpt.ShouldCancelSetValue += delegate(object s, ShouldCancelSetValueEventArgs<bool> e)
            {
                if (!Enabled)
                    return;
                if (!ConditionMet())
                    return;
                // Only an attempt to set false is refused, and only while injectors outnumber
                // cylinders.
                if (!e.Value)
                {
                    e.Cancel = true;
                }
            };

 

            var cylOpt = WizardManager.GetInstance().Calibration.GetOptionAs<CylinderCount>("Number of Cylinders");
            cylOpt.PropertyChanged += (s, e) =>
            {
                if (!Enabled)
                    return;
                // A change of cylinder count re-runs Run, so injectors that newly exceed the count
                // become Secondary; the injector-count handler below does the same.
                if(string.Equals(e.PropertyName, "Value"))
                    Run();
            };

            var injOpt = WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors");
            injOpt.PropertyChanged += (s, e) =>
            {
                if (!Enabled)
                    return;
                if(string.Equals(e.PropertyName, "Value"))
                    Run();
            };

            injOpt.ShouldCancelSetInjectorType += delegate(object sender, ShouldCancelSetInjectorTypeArgs args)
            {
                // Unlike the other handlers, this one ignores Enabled, so making an excess
                // injector Primary is refused whenever injectors outnumber cylinders.
                if (injOpt.Value > cylOpt.Value && args.InjectorNumber > cylOpt.Value - 1 && args.InjectorType == InjectorTypes.Primary)
                {
                    args.Cancel = true;
                }
            };

            _inited = true;

        }
    }
}
