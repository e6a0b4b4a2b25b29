/*
 * Defines which lambda sensor, Lambda1 or Lambda2 as the enum bounds, drives a given injector's
 * lambda feedback. The 0-based injector number produces a formatted display name and selects one
 * of twelve fixed EL item names. The value is read with ReadEnumFromOutputValue and saved as its
 * integer to both the test output and the initial value of that item.
 */
using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class InjectorLambdaFBSource : CalibrationOptionBase<LambdaSensors>
    {
        /// <summary>
        /// GetRequiredELName runs in this base call, so injector numbers above 11 throw before the
        /// body runs. Only the enum parser is supplied; the value-to-string converter is null.
        /// </summary>
        public InjectorLambdaFBSource(byte injectorNumber, IOptionsContainer cal)
            : base(cal, FormatName(injectorNumber), LambdaSensors.Lambda1, LambdaSensors.Lambda2, new[] { SetupWizardTypes.Injector }, new[] { GetRequiredELName(injectorNumber) },
                ValueStringConverters.EnumParser<LambdaSensors>, null)
        {
            InjectorNumber = injectorNumber;
        }

        protected override bool ReadFromModelCore(ref LambdaSensors readin)
        {
            return ReadEnumFromOutputValue(UsedELItemNames.First(), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            // The enum's integer is written to both the test output and the initial value of the
            // injector's item.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }

        public byte InjectorNumber { get; private set; }

        /// <summary>
        /// The display name is 1-based and accepts any byte. For example, injectorNumber 2 gives
        /// "Injector 3 Lambda Feedback".
        /// </summary>
        public static string FormatName(byte injectorNumber)
        {
            return $"Injector {injectorNumber + 1} Lambda Feedback";
        }
        /// <summary>
        /// Only 0 to 11 have item names, with 0 giving "Inj1LambdaFBSource" and 11 giving
        /// "Inj12LambdaFBSource". Any other value throws with the number as the message.
        /// </summary>
        private static string GetRequiredELName(byte injectorNumber)
        {
            switch(injectorNumber)
            {
                case 0:
                    return "Inj1LambdaFBSource";
                case 1:
                    return "Inj2LambdaFBSource";
                case 2:
                    return "Inj3LambdaFBSource";
                case 3:
                    return "Inj4LambdaFBSource";
                case 4:
                    return "Inj5LambdaFBSource";
                case 5:
                    return "Inj6LambdaFBSource";
                case 6:
                    return "Inj7LambdaFBSource";
                case 7:
                    return "Inj8LambdaFBSource";
                case 8:
                    return "Inj9LambdaFBSource";
                case 9:
                    return "Inj10LambdaFBSource";
                case 10:
                    return "Inj11LambdaFBSource";
                case 11:
                    return "Inj12LambdaFBSource";
                default:
                    throw new NotImplementedException(injectorNumber.ToString());
            }
        }
    }
}
