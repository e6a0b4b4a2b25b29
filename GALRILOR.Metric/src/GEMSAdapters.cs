using Cureos.Measures;

namespace GALRILOR.Metric
{
	/// <summary>
	/// The name a quantity has in GEMS scripts.
	/// </summary>
	public interface IGEMSQuantityAdapter
	{
		string GEMSName { get; }
	}

	/// <summary>
	/// The name a unit has in GEMS scripts.
	/// </summary>
	public interface IGEMSUnitAdapter
	{
		string GEMSName { get; }
	}

	/// <summary>
	/// A Cureos unit that also carries its GEMS name; the quantities declare their units with it.
	/// </summary>
	public class Unit<Q> : Cureos.Measures.Unit<Q>, IGEMSUnitAdapter where Q : struct, IQuantity<Q>
	{
		public Unit(string symbol) : base(symbol)
		{
		}

		public Unit(string symbol, double factorToStandard) : base(symbol, factorToStandard)
		{
		}

		public Unit(string symbol, System.Func<double, double> toStandard, System.Func<double, double> fromStandard) : base(symbol, toStandard, fromStandard)
		{
		}

		public Unit(UnitPrefix prefix) : base(prefix)
		{
		}

		public string GEMSName { get; set; }
	}
}
