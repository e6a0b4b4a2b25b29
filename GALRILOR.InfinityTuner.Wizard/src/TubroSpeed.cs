/*
 * Exposes a calibration option whose shown value is 60 divided by the stored value. Reading
 * converts the stored item value x to 60/x, and saving writes 60/Value to both the test output and
 * the initial value.
 */
namespace GALRILOR.InfinityTuner.Wizard
{
	#region Using declarations
	using System.Linq;
	#endregion
	
	public class TubroSpeed : SingleCalibrationOptionFromNoOp
	{
		#region Private member variables

		public const string NAME = "Turbo Speed Pulses per Rev";

		#endregion

		#region Constructors

		public TubroSpeed(IOptionsContainer cal)
			: base(cal, NAME, 0.1f, 20f, new[] { "Turbo Speed" }, "TS_C", 0.1f)
		{
		}
		#endregion

		#region SingleCalibrationOptionFromNoOp interface
		protected override bool ReadFromModelCore(ref float readin)
		{
			bool outReadinSuccess = false;
			if (!ELGenericItem.GetBothOutputAndInitialValue(UsedELItemNames.First(), AllowDifferentInitOut, UseInitialValue, ref readin, ref outReadinSuccess))
			{
				return false;
			}

			// Zero is left as zero instead of being divided; a stored 12 reads as 5.
			if (readin != 0)
			{
				readin = 60 / readin;
			}

			if (!AllowDifferentInitOut)
			{
				return outReadinSuccess;
			}
			
			return true;
		}

		protected override bool SaveToModelCore()
		{
			// A zero Value saves MinValue instead of dividing by zero; a Value of 3 saves 20.
			float setValue = MinValue;
			if (Value != 0)
			{
				setValue = 60 / (float)Value;
			}

			return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), setValue);
		}
		#endregion
	}
}
