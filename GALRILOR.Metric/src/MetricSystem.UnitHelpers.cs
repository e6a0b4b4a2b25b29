using Cureos.Measures;

namespace GALRILOR.Metric
{
	public partial class MetricSystem
	{
		/// <summary>
		/// A null unit is of no quantity.
		/// </summary>
		public static bool IsUnitOfQuantity<Q>(IUnit unit) where Q : struct, IQuantity<Q>
		{
			return unit is IUnit<Q>;
		}

		/// <summary>
		/// The symbol the host shows for a unit; the host takes the same symbols as this library.
		/// </summary>
		public static string GetUnitSymbolForInfinityTuner(ushort unitID)
		{
			return GetUnitSymbol(unitID);
		}
	}
}
