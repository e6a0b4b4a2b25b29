namespace GALRILOR.InfinityTuner.Wizard
{
	#region Using declarations
	using System;
	#endregion

	/// <summary>
	/// Numeric conversion helper class
	/// </summary>
	public static class NumericConverter
	{
		#region Public methods

		/// <summary>
		/// Converts a decimal value to a byte value, guarding against overflow
		/// </summary>
		/// <param name="value">Value to be converted</param>
		/// <returns>Converted byte</returns>
		/// <remarks>
		/// Value will be capped to byte.MaxValue or byte.MinValue on overflow or underflow
		/// </remarks>
		public static byte ToByte(decimal value)
		{
			// Checking the bounds before Convert.ToByte keeps out-of-range input from throwing
			// OverflowException; values in range are rounded by Convert, not truncated.
			return (value > byte.MaxValue) ? byte.MaxValue
				: (value < byte.MinValue) ? byte.MinValue
				: Convert.ToByte(value);
		}
	
		/// <summary>
		/// Converts a double value to a byte value, guarding against overflow
		/// </summary>
		/// <param name="value">Value to be converted</param>
		/// <returns>Converted byte</returns>
		/// <remarks>
		/// Value will be capped to byte.MaxValue or byte.MinValue on overflow or underflow
		/// </remarks>
		public static byte ToByte(double value)
		{
			return (value > byte.MaxValue) ? byte.MaxValue
				: (value < byte.MinValue) ? byte.MinValue
				: Convert.ToByte(value);
		}

		/// <summary>
		/// Converts an integer value to a byte value, guarding against overflow
		/// </summary>
		/// <param name="value">Value to be converted</param>
		/// <returns>Converted byte</returns>
		/// <remarks>
		/// Value will be capped to byte.MaxValue or byte.MinValue on overflow or underflow
		/// </remarks>
		public static byte ToByte(int value)
		{
			return (value > byte.MaxValue) ? byte.MaxValue
				: (value < byte.MinValue) ? byte.MinValue
				: Convert.ToByte(value);
		}

		/// <summary>
		/// Converts a decimal value to an integer value, guarding against overflow
		/// </summary>
		/// <param name="value">Value to be converted</param>
		/// <returns>Converted integer</returns>
		/// <remarks>
		/// Value will be capped to int.MaxValue or int.MinValue on overflow or underflow
		/// </remarks>
		public static int ToInt32(decimal value)
		{
			return (value > int.MaxValue) ? int.MaxValue
				: (value < int.MinValue) ? int.MinValue
				: Convert.ToInt32(value);
		}

		/// <summary>
		/// Converts a double value to an integer value, guarding against overflow
		/// </summary>
		/// <param name="value">Value to be converted</param>
		/// <returns>Converted integer</returns>
		/// <remarks>
		/// Value will be capped to int.MaxValue or int.MinValue on overflow or underflow
		/// </remarks>
		public static int ToInt32(double value)
		{
			// NaN fails both comparisons and reaches Convert.ToInt32, which throws on NaN, so only
			// finite or infinite values are clamped.
			return (value > int.MaxValue) ? int.MaxValue
			       : (value < int.MinValue) ? int.MinValue
			       : Convert.ToInt32(value);
		}

		/// <summary>
		/// Converts a decimal value to a 32-bit floating point value, guarding against overflow
		/// </summary>
		/// <param name="value">Value to be converted</param>
		/// <returns>Converted 32-bit floating point</returns>
		/// <remarks>
		/// Value will be capped to float.MaxValue or float.MinValue on overflow or underflow
		/// </remarks>
		public static float ToSingle(decimal value)
		{
			// The comparison is done in double because float and decimal are not directly
			// comparable; Convert.ToSingle on a decimal cannot overflow, so these branches matter
			// only if the range check changes.
			return ((double)value > float.MaxValue) ? float.MaxValue
				: ((double)value < float.MinValue) ? float.MinValue
				: Convert.ToSingle(value);
		}

		/// <summary>
		/// Converts a double value to a 32-bit floating point value, guarding against overflow
		/// </summary>
		/// <param name="value">Value to be converted</param>
		/// <returns>Converted 32-bit floating point</returns>
		/// <remarks>
		/// Value will be capped to float.MaxValue or float.MinValue on overflow or underflow
		/// </remarks>
		public static float ToSingle(double value)
		{
			return (value > float.MaxValue) ? float.MaxValue
				: (value < float.MinValue) ? float.MinValue
				: Convert.ToSingle(value);
		}

		/// <summary>
		/// Estimates how many decimal places (0 to 5) are needed to show a float, working on its
		/// fractional part scaled by 100000. For example, 2.25 gives 25000, which is divisible by
		/// 1000 but not by 10000, so it returns 2.
		/// </summary>
		public static int GetDecimalPlaces(float number)
		{
			if (number == 0)
			{
				return 0;
			}

			float decimalComponent = (float)(number - Math.Truncate(number));
			if (decimalComponent == 0)
			{
				return 0;
			}

			// A fractional part too small to register at five places is treated as needing the
			// full five digits rather than none.
			if (Math.Abs(decimalComponent) < 0.000001)
			{
				return 5;
			}

			// Float rounding error can push this to 100000 (for example 0.999999 scaled); that
			// value falls through every modulus check to the final return of 5.
			int intValue = Convert.ToInt32(decimalComponent * 100000);
			if (intValue == 0)
			{
				return 0;
			}

			// The checks run from the finest digit to the coarsest, so the first nonzero remainder
			// marks the last significant place.
			if (intValue % 10 != 0)
			{
				return 5;
			}

			if (intValue % 100 != 0)
			{
				return 4;
			}

			if (intValue % 1000 != 0)
			{
				return 3;
			}

			if (intValue % 10000 != 0)
			{
				return 2;
			}

			if (intValue % 100000 != 0)
			{
				return 1;
			}

			return 5;
		}

		#endregion
	}
}
