/*
 * An option whose value is a float table kept in one array field of one EL item, with Usage
 * choosing the field (table values or a breakpoint axis). Lower and upper bound tables are built
 * from min, max, width, resolution and usage, and are rebuilt when a table of another length is
 * checked. Comparisons allow a tolerance of Resolution. Reading and saving both go through
 * ELGenericItem with the same item and field key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cureos.Measures;
using GALRILOR.Metric;

namespace GALRILOR.InfinityTuner.Wizard
{
	public class Single1DTableCalibrationOption : CalibrationOptionBase<float[]>
	{
		#region Constructors & their helper methods

		/// <summary>
		/// TableUtility builds the lower bound table with true and the upper one with false from
		/// the same inputs. Only the first EL item name is used for every model access.
		/// </summary>
		internal Single1DTableCalibrationOption(IOptionsContainer cal, string name
			, float minValue, float maxValue, int width, IEnumerable<string> wizardTypes, string usedELItemName
			, float resolution = 0.1f, string comments = null, UsageOf1DTable usage = UsageOf1DTable.TableValue)
            : base(cal, name
			, TableUtility.Create1DTable(minValue, maxValue, width, resolution, usage, true)
			, TableUtility.Create1DTable(minValue, maxValue, width, resolution, usage, false)
			, wizardTypes, new[] { usedELItemName }
			, ValueStringConverters.SingleArrayParser, ValueStringConverters.SingleArrayConverter
			, resolution, comments)
		{
			Usage = usage;
			Width = width;
		}

		public static Single1DTableCalibrationOption Create(IOptionsContainer cal, string name, IEnumerable<string> wizardTypes, string usedELItemName,
			float minValue, float maxValue, int width, string sourceUnits, string displayUnits, bool unitLocked,
			float resolution, string comments, UsageOf1DTable usage = UsageOf1DTable.TableValue)
		{
			// The constructor takes no unit arguments, so unit IDs and the lock flag are set on
			// the option after it is built.
			var optionInfo = SingleOptionMetaInformation.Create(minValue, maxValue, sourceUnits, displayUnits, unitLocked);
			var option = new Single1DTableCalibrationOption(cal, name, optionInfo.MinValue, optionInfo.MaxValue, width, wizardTypes, usedELItemName, resolution, comments, usage);
			option._sourceUnitID = optionInfo.SourceUnitID;
			option._displayUnitID = optionInfo.DisplayUnitID;
			option.UnitLocked = optionInfo.UnitLocked;
			return option;
		}
		#endregion

		#region UnitConverter and ValueConverter
		public override UnitConverterFunc<float[]> UnitConverter
		{
			get { return UnitConverters.Single1DUnitConverter; }
		}


		public override bool MatchesValueString(string valueString, out bool isExactMatch)
		{
			isExactMatch = false;
			var from = StringToValueConverter(valueString);
            
			// UsageOf1DTable adds an indirect level to the breakpoints / values, complicating matching calculations.
			switch (Usage) {
				// A string that differs from Value can still match: the EL item predicts what it
				// would store after the write, and that prediction is compared with Value. A
				// failed prediction gives false.
				case UsageOf1DTable.TableValue: {
                        if (ValueEquals(from, Value)) {
                            isExactMatch = true;
                            return true;
                        }
                        float[] to = null;
                        if (!ELGenericItem.PredictSetArrayResult(Tuple.Create(UsedELItemNames.First(), GetELStructFieldName(Usage)), from, ref to))
                            return false;
                        var matches = ValueEquals(to, Value);
						isExactMatch = matches;
						return matches;
					}
				// Breakpoint usages skip the prediction and compare the parsed table directly.
				default: {
						var matches = ValueEquals(from, Value);
						isExactMatch = matches;
						return matches;
					}
			}
		}
		#endregion

		#region CheckValueInRange

		public override int CheckValueInRange(float[] testValue, out float[] nearestValue)
		{
			// A null table, or one longer than the bounds, is rejected, and the lower bound table
			// is returned as the nearest value.
			if (testValue == null || testValue.Length > MinValue.Length)
			{
				// This means the table is bad.
				nearestValue = MinValue;
				return -1;
			}
			var minValue = MinValue;
			// A shorter table gets bounds rebuilt at its own length, from MinValue[0] to the last
			// MaxValue entry. For example, 10-entry bounds and a 6-entry test give new 6-entry
			// bound tables.
			if (testValue.Length != MinValue.Length)
			{
				minValue = TableUtility.Create1DTable(MinValue[0], MaxValue[MaxValue.Length - 1], testValue.Length,
					Resolution, Usage, true);
			}
			var maxValue = MaxValue;
			if (testValue.Length != MaxValue.Length)
			{
				maxValue = TableUtility.Create1DTable(MinValue[0], MaxValue[MaxValue.Length - 1], testValue.Length,
					Resolution, Usage, false);
			}

			// The first element outside its bound decides the result, and the whole bound table is
			// returned rather than a clamped copy of the input.
			for (int i = 0; i < testValue.Length; i++)
			{
				if (testValue[i].SingleValueCompare(minValue[i], Resolution) == -1)
				{
					nearestValue = minValue;
					return -1;
				}
				if (testValue[i].SingleValueCompare(maxValue[i], Resolution) == 1)
				{
					nearestValue = maxValue;
					return 1;
				}
			}
			nearestValue = testValue;
			return 0;
		}
		#endregion
		#region Two tables value comparison

		public override int ValueCompare(float[] from, float[] to)
		{
			// Null sorts below any table and two nulls are equal. Otherwise contents are compared
			// within Resolution.
			if (from == null && to == null)
				return 0;
			if (from == null)
				return -1;
			if (to == null)
				return +1;
			return Utility.ContentCompare(from, to, Resolution);
		}
		#endregion
		#region Load / save from / to model

		protected override bool ReadFromModelCore(ref float[] readin)
		{
			return ELGenericItem.GetArray(Tuple.Create(UsedELItemNames.First(), GetELStructFieldName(Usage)), ref readin);
		}

		protected override bool SaveToModelCore()
		{
			return ELGenericItem.SetArray(Tuple.Create(UsedELItemNames.First(), GetELStructFieldName(Usage)), Value);
		}
		#endregion

		public UsageOf1DTable Usage { get; private set; }
		public int Width { get; private set; }

		#region Private helper functions

		/// <summary>
		/// Any usage not listed here throws.
		/// </summary>
		private static ELStructFieldNames GetELStructFieldName(UsageOf1DTable usage)
		{
			switch (usage)
			{
				case UsageOf1DTable.TableValue:
					return ELStructFieldNames.value_1D;
				case UsageOf1DTable.TableBreakpoints:
					return ELStructFieldNames.axis_points;
				case UsageOf1DTable.TableBreakpointsX:
					return ELStructFieldNames.axis0_points;
				case UsageOf1DTable.TableBreakpointsY:
					return ELStructFieldNames.axis1_points;
				default:
					throw new NotImplementedException(usage.ToString());
			}
		}
		#endregion
	}
}
