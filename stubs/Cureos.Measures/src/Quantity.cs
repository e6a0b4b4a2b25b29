// Stand-in for Cureos.Measures (csunits), the third-party units library that no registry serves:
// only the quantity, dimension and adapter types GALRILOR.Metric calls. It declares no quantity types.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cureos.Measures
{
	public interface IQuantity
	{
		QuantityDimension Dimension { get; }
		IUnit StandardUnit { get; }
	}

	public interface IQuantity<Q> : IQuantity where Q : struct, IQuantity<Q>
	{
		new IUnit<Q> StandardUnit { get; }
	}

	/// <summary>
	/// Exponents of the base dimensions. A reference type: every operator returns a new instance,
	/// so each quantity holding its own instance stays apart from others of equal exponents.
	/// </summary>
	public sealed class QuantityDimension
	{
		// Length, Mass, Time, ElectricCurrent, Temperature, Number, Radian
		readonly int[] _exponents;

		QuantityDimension(int[] exponents)
		{
			_exponents = exponents;
		}

		static QuantityDimension Base(int index)
		{
			var e = new int[7];
			e[index] = 1;
			return new QuantityDimension(e);
		}

		public static readonly QuantityDimension Length = Base(0);
		public static readonly QuantityDimension Mass = Base(1);
		public static readonly QuantityDimension Time = Base(2);
		public static readonly QuantityDimension ElectricCurrent = Base(3);
		public static readonly QuantityDimension Temperature = Base(4);
		public static readonly QuantityDimension Number = Base(5);
		public static readonly QuantityDimension Radian = Base(6);

		public static QuantityDimension operator *(QuantityDimension a, QuantityDimension b)
		{
			return new QuantityDimension(a._exponents.Zip(b._exponents, (x, y) => x + y).ToArray());
		}

		public static QuantityDimension operator /(QuantityDimension a, QuantityDimension b)
		{
			return new QuantityDimension(a._exponents.Zip(b._exponents, (x, y) => x - y).ToArray());
		}

		public static QuantityDimension operator ^(QuantityDimension a, int power)
		{
			return new QuantityDimension(a._exponents.Select(x => x * power).ToArray());
		}
	}

	public class QuantityAdapter
	{
		public QuantityAdapter(IQuantity quantity, IEnumerable<IUnit> units)
		{
			Quantity = quantity;
			Units = units;
		}

		public IQuantity Quantity { get; private set; }

		public IEnumerable<IUnit> Units { get; private set; }
	}

	/// <summary>
	/// The library's own quantities; this stand-in declares none.
	/// </summary>
	public static class QuantityCollection
	{
		public static IEnumerable<QuantityAdapter> Quantities
		{
			get { return Enumerable.Empty<QuantityAdapter>(); }
		}
	}
}
