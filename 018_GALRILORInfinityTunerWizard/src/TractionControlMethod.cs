using GALRILOR.Common;
using GALRILOR.Common.Models;
using GALRILOR.InfinityTuner.Wizard;
using System.Windows;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class TractionControlMethod : CalibrationOptionBase<TractionControlMethods>
    {

        public const string NAME = "Traction Control Method";

        /// <summary>
        /// Writes two on/off items: the first is 0 only for Slip, the second is 0 only for Torque,
        /// so any other method sets both to 1.
        /// </summary>
        protected override bool SaveToModelCore ()
        {
            string name = this.UsedELItemNames.ElementAt (0);
            float value;
            if (this.Value == TractionControlMethods.Slip)
            {
                value = 0;
            }
            else
            {
                value = 1;
            }
            // If the first write fails the second item is left untouched and false is returned.
            var s1 = ELGenericItem.SetBothTestOutputAndInitialValue (name, value);
            if (!s1)
            {
                return false;
            }
            string name2 = this.UsedELItemNames.ElementAt (1);
            float value2;
            if (this.Value == TractionControlMethods.Torque)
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
