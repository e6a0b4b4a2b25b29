namespace GALRILOR.InfinityTuner.Wizard
{
	using GALRILOR.Metric;
	/// <summary>
	/// Static class containing event handlers for performing unit conversions between metric systems of values
	/// </summary>
	public static class UnitConverters
	{
		#region Public methods

		/// <summary>
		/// Identity converter for value types with no unit meaning; both unit IDs are ignored.
		/// </summary>
		public static T DefaultUnitConverter<T>(T value, ushort fromUnitID, ushort toUnitID)
		{
			return value;
		}

		/// <summary>
		/// Performs unit conversion from a byte value in one metric system to another
		/// </summary>
		/// <param name="value">Value to be converted</param>
		/// <param name="fromUnitID">Unit ID of original value</param>
		/// <param name="toUnitID">Unit ID of target value</param>
		/// <returns>Converted byte</returns>
		public static byte ByteToByte(byte value, ushort fromUnitID, ushort toUnitID)
		{
			// Same-unit requests skip MetricSystem entirely, so the value comes back unchanged
			// with no rounding or clamping.
			if (fromUnitID == toUnitID)
			{
				return value;
			}

			double convertedValue = 0;
			if (!MetricSystem.Convert(value, fromUnitID, toUnitID, ref convertedValue))
			{
				// When the conversion fails, the original value is returned rather than an error,
				// so callers cannot tell a failed conversion from an identity one.
				return value;
			}

			// The converted result is clamped to 0..255 and rounded, so, for example, 300 becomes
			// 255.
			return NumericConverter.ToByte(convertedValue);
		}
		
		/// <summary>
		/// Performs unit conversion from a byte value to a single value
		/// </summary>
		/// <param name="value">Value to be converted</param>
		/// <param name="fromUnitID">Unit ID of original value</param>
		/// <param name="toUnitID">Unit ID of target value</param>
		/// <returns>Converted single value</returns>
		public static float ByteToSingle(byte value, ushort fromUnitID, ushort toUnitID)
		{
			if (fromUnitID == toUnitID)
			{
				return value;
			}

			double convertedValue = 0;
			if (!MetricSystem.Convert(value, fromUnitID, toUnitID, ref convertedValue))
			{
				return value;
			}

			return NumericConverter.ToSingle(convertedValue);
		}
		
		/// <summary>
		/// Performs unit conversion from a single value to a byte value
		/// </summary>
		/// <param name="value">Value to be converted</param>
		/// <param name="fromUnitID">Unit ID of original value</param>
		/// <param name="toUnitID">Unit ID of target value</param>
		/// <returns>Converted byte</returns>
		public static byte SingleToByte(float value, ushort fromUnitID, ushort toUnitID)
		{
			if (fromUnitID == toUnitID)
			{
				// Even without unit conversion the float must be clamped and rounded to fit a
				// byte, unlike the same-type converters above.
				return NumericConverter.ToByte(value);
			}

			double convertedValue = 0;
			if (!MetricSystem.Convert(value, fromUnitID, toUnitID, ref convertedValue))
			{
				// On conversion failure, the input is still narrowed to a byte so the return type
				// holds.
				return NumericConverter.ToByte(value);
			}

			return NumericConverter.ToByte(convertedValue);
		}
		
		/// <summary>
		/// Performs unit conversion from an integer value in one metric system to another
		/// </summary>
		/// <param name="value">Value to be converted</param>
		/// <param name="fromUnitID">Unit ID of original value</param>
		/// <param name="toUnitID">Unit ID of target value</param>
		/// <returns>Converted integer</returns>
		public static int Int32ToInt32(int value, ushort fromUnitID, ushort toUnitID)
		{
			if (fromUnitID == toUnitID)
			{
				return value;
			}

			double convertedValue = 0;
			if (!MetricSystem.Convert(value, fromUnitID, toUnitID, ref convertedValue))
			{
				return value;
			}

			return NumericConverter.ToInt32(convertedValue);
		}
		
		/// <summary>
		/// Performs unit conversion from an integer value in one metric system to a single value
		/// </summary>
		/// <param name="value">Value to be converted</param>
		/// <param name="fromUnitID">Unit ID of original value</param>
		/// <param name="toUnitID">Unit ID of target value</param>
		/// <returns>Converted single value</returns>
		public static float Int32ToSingle(int value, ushort fromUnitID, ushort toUnitID)
		{
			if (fromUnitID == toUnitID)
			{
				return value;
			}

			double convertedValue = 0;
			if (!MetricSystem.Convert(value, fromUnitID, toUnitID, ref convertedValue))
			{
				return value;
			}

			return NumericConverter.ToSingle(convertedValue);
		}
		
		/// <summary>
		/// Performs unit conversion from a single value to an integer value
		/// </summary>
		/// <param name="value">Value to be converted</param>
		/// <param name="fromUnitID">Unit ID of original value</param>
		/// <param name="toUnitID">Unit ID of target value</param>
		/// <returns>Converted integer</returns>
		public static int SingleToInt32(float value, ushort fromUnitID, ushort toUnitID)
		{
			if (fromUnitID == toUnitID)
			{
				// The float is clamped and rounded into int range even when units match.
				return NumericConverter.ToInt32(value);
			}

			double convertedValue = 0;
			if (!MetricSystem.Convert(value, fromUnitID, toUnitID, ref convertedValue))
			{
				return NumericConverter.ToInt32(value);
			}

			return NumericConverter.ToInt32(convertedValue);
		}
		
		/// <summary>
		/// Performs unit conversion from a single value in one metric system to another
		/// </summary>
		/// <param name="value">Value to be converted</param>
		/// <param name="fromUnitID">Unit ID of original value</param>
		/// <param name="toUnitID">Unit ID of target value</param>
		/// <returns>Converted single value</returns>
		public static float SingleToSingle(float value, ushort fromUnitID, ushort toUnitID)
		{
			if (fromUnitID == toUnitID)
			{
				return value;
			}
			
			double convertedValue = 0;
			if (!MetricSystem.Convert(value, fromUnitID, toUnitID, ref convertedValue))
			{
				return value;
			}

			return NumericConverter.ToSingle(convertedValue);
		}

		/// <summary>
		/// Performs unit conversion on a single value array
		/// </summary>
		/// <param name="value">Value collection to be converted</param>
		/// <param name="fromUnitID">Unit ID of original value</param>
		/// <param name="toUnitID">Unit ID of target value</param>
		/// <returns>Converted single value collection</returns>
		public static float[] Single1DUnitConverter(float[] value, ushort fromUnitID, ushort toUnitID)
		{
			// Array conversion is delegated to TableUtility; the same-unit and failure handling is
			// whatever that method does.
			return TableUtility.DoUnitConversion(value, fromUnitID, toUnitID);
		}

		/// <summary>
		/// Performs unit conversion on a single value two dimensional array
		/// </summary>
		/// <param name="value">Value collection to be converted</param>
		/// <param name="fromUnitID">Unit ID of original value</param>
		/// <param name="toUnitID">Unit ID of target value</param>
		/// <returns>Converted single value collection</returns>
		public static float[][] Single2DUnitConverter(float[][] value, ushort fromUnitID, ushort toUnitID)
		{
			return TableUtility.DoUnitConversion(value, fromUnitID, toUnitID);
		}

		/// <summary>
		/// Performs unit conversion on an lower-upper range value
		/// </summary>
		/// <param name="value">Range to be converted</param>
		/// <param name="fromUnitID">Unit ID of original value</param>
		/// <param name="toUnitID">Unit ID of target value</param>
		/// <returns>Converted range</returns>
		public static Range RangeUnitConverter(Range value, ushort fromUnitID, ushort toUnitID)
		{
			// Lower and upper are converted separately; if either fails, the whole original range
			// is returned so the two ends never mix units.
			if (fromUnitID == toUnitID)
			{
				return value;
			}
			
			double convertedLower = 0;
			double convertedUpper = 0;
			if (!MetricSystem.Convert(value.Lower, fromUnitID, toUnitID, ref convertedLower))
			{
				return value;
			}
			
			if (!MetricSystem.Convert(value.Upper, fromUnitID, toUnitID, ref convertedUpper))
			{
				return value;
			}

			// A unit conversion with a negative factor or offset may leave Lower above Upper; no
			// reordering is done here.
			return new Range(NumericConverter.ToSingle(convertedLower), NumericConverter.ToSingle(convertedUpper));
		}
		#endregion
	}
}
