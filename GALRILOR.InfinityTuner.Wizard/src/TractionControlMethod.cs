/*
 * Maps the traction control method option onto two on/off output items, reads the method back from
 * them, and writes it to them. The constructor gives the base class the item names in a fixed
 * order, and both read and save depend on that order. The first item is on for fuel cut and the
 * second for spark cut, so both on means fuel and spark cut.
 */
using GALRILOR.Common;
using GALRILOR.InfinityTuner.Wizard;
using System.Windows;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class TractionControlMethod : CalibrationOptionBase<TractionControlMethods>
    {

        public const string NAME = "Traction Control Method";

        public TractionControlMethod(IOptionsContainer cal)
            : base(cal, NAME, TractionControlMethods.FuelCutOnly, TractionControlMethods.FuelAndSparkCut, new[] { SetupWizardTypes.TractionControl }, new[] { ELItemNames.TC_F, ELItemNames.TC_S },
                ValueStringConverters.TractionControlMethodsParser, ValueStringConverters.TractionControlMethodsConverter)
        {
        }

        /// <summary>
        /// Both items off matches no method and fails the read.
        /// </summary>
        protected override bool ReadFromModelCore (ref TractionControlMethods readin)
        {
            float value = 0;
            float value2 = 0;
            // If either item fails to read, false is returned and readin is left as it was.
            if (!ReadOutputValue (UsedELItemNames.ElementAt (0), ref value) ||
                !ReadOutputValue (UsedELItemNames.ElementAt (1), ref value2))
            {
                return false;
            }
            // Any nonzero value counts as on, not only 1.
            if (value != 0 && value2 != 0)
            {
                readin = TractionControlMethods.FuelAndSparkCut;
            }
            else if (value != 0 || value2 != 0)
            {
                // Example: first 1 and second 0 gives FuelCutOnly; first 0 and second 1 gives
                // SparkCutOnly.
                readin = value == 0 ? TractionControlMethods.SparkCutOnly : TractionControlMethods.FuelCutOnly;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes two on/off items: the first is 0 only for SparkCutOnly, the second is 0 only for FuelCutOnly,
        /// so any other method sets both to 1.
        /// </summary>
        protected override bool SaveToModelCore ()
        {
            string name = this.UsedELItemNames.ElementAt (0);
            float value;
            if (this.Value == TractionControlMethods.SparkCutOnly)
            {
                value = 0;
            }
            else
            {
                value = 1;
            }
            // Writes both the test output and the initial value of the item; if this fails, the
            // second item is not written.
            var s1 = ELGenericItem.SetBothTestOutputAndInitialValue (name, value);
            if (!s1)
            {
                return false;
            }
            string name2 = this.UsedELItemNames.ElementAt (1);
            float value2;
            // Together with the first flag this gives 1,0 for FuelCutOnly, 0,1 for SparkCutOnly
            // and 1,1 otherwise, which read back gives the same method.
            if (this.Value == TractionControlMethods.FuelCutOnly)
            {
                value2 = 0;
            }
            else
            {
                value2 = 1;
            }
            return ELGenericItem.SetBothTestOutputAndInitialValue (name2, value2);
        }
    }
}
