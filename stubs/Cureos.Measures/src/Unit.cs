// Stand-in for Cureos.Measures (csunits), the third-party units library that no registry serves:
// units, prefixes and measures as GALRILOR.Metric calls them. Amounts convert through the standard unit.
using System;

namespace Cureos.Measures
{
	public interface IUnit
	{
		string Symbol { get; }
		string DisplayName { get; }
		IQuantity Quantity { get; }
		Func<double, double> AmountToStandardUnitConverter { get; }
		Func<double, double> AmountFromStandardUnitConverter { get; }
	}

	public interface IUnit<Q> : IUnit where Q : struct, IQuantity<Q>
	{
	}

	public class Unit<Q> : IUnit<Q> where Q : struct, IQuantity<Q>
	{
		/// <summary>
		/// The standard unit of Q.
		/// </summary>
		public Unit(string symbol) : this(symbol, a => a, a => a)
		{
		}

		public Unit(string symbol, double factorToStandard) : this(symbol, a => a * factorToStandard, a => a / factorToStandard)
		{
		}

		public Unit(string symbol, Func<double, double> toStandard, Func<double, double> fromStandard)
		{
			Symbol = symbol;
			AmountToStandardUnitConverter = toStandard;
			AmountFromStandardUnitConverter = fromStandard;
		}

		/// <summary>
		/// The standard unit of Q with a prefix, e.g. Milli on "A" gives "mA".
		/// </summary>
		public Unit(UnitPrefix prefix) : this(prefix.Symbol + default(Q).StandardUnit.Symbol, prefix.Factor)
		{
		}

		public string Symbol { get; private set; }

		public string DisplayName { get; protected set; }

		public IQuantity Quantity { get { return default(Q); } }

		public Func<double, double> AmountToStandardUnitConverter { get; private set; }

		public Func<double, double> AmountFromStandardUnitConverter { get; private set; }
	}

	public sealed class UnitPrefix
	{
		public static readonly UnitPrefix Milli = new UnitPrefix("m", 1.0e-3);

		UnitPrefix(string symbol, double factor)
		{
			Symbol = symbol;
			Factor = factor;
		}

		public string Symbol { get; private set; }

		public double Factor { get; private set; }
	}

	public static class Factors
	{
		public const double RadiansPerDegree = Math.PI / 180.0;
	}

	public struct Measure<Q> where Q : struct, IQuantity<Q>
	{
		public Measure(double amount, IUnit<Q> unit) : this()
		{
			StandardAmount = unit.AmountToStandardUnitConverter(amount);
		}

		public double StandardAmount { get; private set; }
	}

	public struct StandardMeasure<Q> where Q : struct, IQuantity<Q>
	{
		public StandardMeasure(double standardAmount) : this()
		{
			StandardAmount = standardAmount;
		}

		public double StandardAmount { get; private set; }

		public double GetAmount(IUnit<Q> unit)
		{
			return unit.AmountFromStandardUnitConverter(StandardAmount);
		}
	}

	/// <summary>
	/// Arithmetic on standard amounts; the quantities' standard units must agree (m/s = m / s).
	/// </summary>
	public static class ArithmeticOperations
	{
		public static void Divide<Q, Q1, Q2>(Measure<Q1> numerator, Measure<Q2> denominator, ref StandardMeasure<Q> result)
			where Q : struct, IQuantity<Q> where Q1 : struct, IQuantity<Q1> where Q2 : struct, IQuantity<Q2>
		{
			result = new StandardMeasure<Q>(numerator.StandardAmount / denominator.StandardAmount);
		}

		public static void Times<Q, Q1, Q2>(Measure<Q1> lhs, Measure<Q2> rhs, ref StandardMeasure<Q> result)
			where Q : struct, IQuantity<Q> where Q1 : struct, IQuantity<Q1> where Q2 : struct, IQuantity<Q2>
		{
			result = new StandardMeasure<Q>(lhs.StandardAmount * rhs.StandardAmount);
		}
	}
}
