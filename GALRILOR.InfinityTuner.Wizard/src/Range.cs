using System;
using System.Globalization;
using Cureos.Measures;

namespace GALRILOR.InfinityTuner.Wizard
{
	/// <summary>
	/// A pair of floats. Lower can be greater than Upper, and only CheckValueInRangeHelper allows
	/// that when reverse ranges are allowed.
	/// </summary>
	public struct Range
	{
		public float Lower;
		public float Upper;

		public Range(float lower, float upper)
		{
			Lower = lower;
			Upper = upper;
		}

		#region comparison methods

		public override string ToString()
		{
			// Writes two decimals with the invariant culture, so the text may not parse back to the
			// same values.
			return string.Format(CultureInfo.InvariantCulture, @"{0:0.00}, {1:0.00}", Lower, Upper);
		}

		/// <summary>
		/// Given string must be format as "%f, %f" take comma as separator, zero or any number of white spaces are allowed
		/// </summary>
		public static Range Parse(string value)
		{
			// An empty string also throws ArgumentNullException here.
			if (string.IsNullOrEmpty(value))
				throw new ArgumentNullException("value is null");

			try
			{
				// Only the first two parts are read, so "1, 2, 3" parses as (1, 2). With fewer
				// than two parts the index error is wrapped in an ArgumentException. float.Parse
				// uses the invariant culture.
				var pair = value.Split(',');
				var valueLower = float.Parse(pair[0].Trim(), CultureInfo.InvariantCulture);
				var valueUpper = float.Parse(pair[1].Trim(), CultureInfo.InvariantCulture);
				return new Range(valueLower, valueUpper);
			}
			catch (Exception e)
			{
				throw new ArgumentException(@"cannot parse the value: " + value, e);
			}
		}

		/// <summary>
		/// Check whether the test value is in the range defined by lower and upper.
		/// </summary>
		/// <param name="testValue">Value to be tested.</param>
		/// <param name="staticRangeLower">The lower static range, marks the lower value in static range.</param>
		/// <param name="staticRangeUpper">The upper static range, marks the upper value in static range.</param>
		/// <param name="fallbackValue">The fallback value if lower and upper validation failed.
		/// It can be a predefined data set by someone. It will try to use a new range based it by reposition the range of test value.</param>
		/// <param name="resolution">The resolution of Value.</param>
		/// <param name="nearestValue">The nearest valid range; if fully in range, it is the test value itself.</param>
		/// <param name="allowReverseRange">Indicates whether reverse range is allowed, i.e. lower portion might be greter than
		/// upper portion.</param>
		/// <returns>Returns -1 if test value is lower than valid or invalid.
		/// Return 1 if test value is higher than valid.
		/// If test value is within range, return 0.</returns>
        public static int CheckValueInRangeHelper(Range testValue, float staticRangeLower, float staticRangeUpper, Range fallbackValue,
            float resolution, out Range nearestValue, bool allowReverseRange = false)
        {
             // It will not consider this cases as errors because we cannot compare floating values with 100% correctness.
             // A tolerance method is needed here.

            // Static range validation
            if (staticRangeLower.SingleValueCompare(staticRangeUpper, resolution) >= 0)
            {
                // Comparisons use the resolution as tolerance, so bounds within one resolution
                // step count as equal and are refused.
                throw new ArgumentException("static range lower must be smaller than static range upper");
            }

            // Fallback value validation
            // If reverse range is allowed, exchange lower and upper if the value is not right.
            float fallbackLower = fallbackValue.Lower, fallbackUpper = fallbackValue.Upper;
            // With reverse ranges allowed, the pair is sorted before checking, so (5, 1) is
            // checked as (1, 5).
            if(allowReverseRange){
                fallbackLower = Math.Min(fallbackValue.Lower, fallbackValue.Upper);
                fallbackUpper = Math.Max(fallbackValue.Lower, fallbackValue.Upper);
            }
            if(fallbackLower.SingleValueCompare(fallbackUpper, resolution) >= 0){
                throw new ArgumentException("fallback value is invalid");
            }
            // The fallback must lie inside the static range, otherwise the method throws instead
            // of returning.
            if(fallbackLower.SingleValueCompare(staticRangeLower, resolution) < 0){
                throw new ArgumentException("fallback value is invalid");
            }
            if(fallbackUpper.SingleValueCompare(staticRangeUpper, resolution) > 0){
                throw new ArgumentException("fallback value is invalid");                
            }

            // Test value validation
            // If reverse range is allowed, exchange lower and upper if the value is not right.
            float testLower = testValue.Lower, testUpper = testValue.Upper;
            if(allowReverseRange){
                testLower = Math.Min(testValue.Lower, testValue.Upper);
                testUpper = Math.Max(testValue.Lower, testValue.Upper);
            }
            // An empty or inverted test range counts as too low, and the fallback is offered.
            if(testLower.SingleValueCompare(testUpper, resolution) >= 0){
                nearestValue = fallbackValue;
                return -1;
            }

            // Cases follow the sorted lower end: below the static range, above it, or inside it.
            if (testLower.SingleValueCompare(staticRangeLower, resolution) == -1)
            {
                if (testUpper.SingleValueCompare(staticRangeLower, resolution) == -1)
                {
                    // whole value is lower than range, use fall-back range
                    nearestValue = fallbackValue;
                }
                else if (testUpper.SingleValueCompare(staticRangeUpper, resolution) == 1)
                {
                    // lower < range and upper > range, this range is short than required
                    // use static range
                    // but preserves direction of input range
                    if(testValue.Lower == testLower){
                        nearestValue = new Range(staticRangeLower, staticRangeUpper);
                    } else {
                        nearestValue = new Range(staticRangeUpper, staticRangeLower);
                    }

                }
                else
                {
                    // partially in range, try to reposition it
                    // lower   [static)
                    // upper    [       )
                    if(testValue.Lower == testLower){
                        // Clamps only the low end. With static 0..100, test (-5, 50) gives (0,
                        // 50).
                        nearestValue = new Range(staticRangeLower, testValue.Upper);
                    } else {
                        nearestValue = new Range(testValue.Lower, staticRangeLower);
                    }
                }
                return -1;
            }
            else if (testLower.SingleValueCompare(staticRangeUpper, resolution) == 1)
            {
                // wholly higher than range, use fall-back range
                nearestValue = fallbackValue;
                // The whole range is above the static range, so the fallback is used.
                return 1;
            }
            else
            {
                // partially in range, try to reposition it
                if (testUpper.SingleValueCompare(staticRangeUpper, resolution) == 1)
                {
                    // lower   [      )
                    // upper     [   )]
                    if(testValue.Lower == testUpper){
                        // Here the input was descending, so its lower field is the high end. With
                        // static 0..100, test (150, 50) gives (100, 150).
                        nearestValue = new Range(staticRangeUpper, testValue.Upper);
                    } else {
                        // Ascending input: test (50, 150) with static 0..100 gives (50, 100).
                        nearestValue = new Range(testValue.Lower, staticRangeUpper);
                    }
                    return 1;
                }
                else
                {
                    // wholly in the range
                    nearestValue = testValue;
                    return 0;
                }
            }
        }
		#endregion comparison methods

		#region Equals and Compare

		/// <summary>
		/// Compare the range with the given resolution.
		/// </summary>
		/// <param name="from">The range one.</param>
		/// <param name="to">The range two.</param>
		/// <param name="resolution">The resolution to compare.</param>
		/// <returns>Return "true" if the contents of the two ranges is equal,
		/// otherwise, return "false".</returns>
		public static bool ValueEquals(Range from, Range to, float resolution)
		{
			return ValueCompare(from, to, resolution) == 0;
		}

		/// <summary>
		/// Compare the range with the given resolution.
		/// </summary>
		/// <param name="from">The range one.</param>
		/// <param name="to">The range two.</param>
		/// <param name="resolution">The resolution to compare.</param>
		/// <returns>Return "0" if the contents of the two ranges is equal,
		///  return "-1", when [from.Lower, from.Upper] is lower than [to.Lower, to.Upper],
		///  otherwise, return "1".</returns>
		public static int ValueCompare(Range from, Range to, float resolution)
		{
			// Each end is compared within the resolution.
			var lowerRes = from.Lower.SingleValueCompare(to.Lower, resolution);
			var upperRes = from.Upper.SingleValueCompare(to.Upper, resolution);

			if (lowerRes == 0 && upperRes == 0)
			{
				return 0;
			}
			// This is not a strict order: any end smaller gives -1. So (1, 9) against (2, 8) gives
			// -1, and the reverse pair gives -1 too.
			if (lowerRes == -1 || upperRes == -1)
			{
				return -1;
			}
			return 1;
		}
		#endregion
	}
}
