/*
 * Builds the quantity list by reflection over this assembly. Every public static field holding an
 * IUnit, on a type that implements IQuantity, is collected. The units are then grouped into one
 * QuantityAdapter per distinct quantity.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cureos.Measures;

namespace GALRILOR.Metric
{
	public static class AQQuantityCollection
	{
		public static IEnumerable<QuantityAdapter> Quantities { get; private set; }
		
		static AQQuantityCollection()
		{
			IEnumerable<IUnit> units =
				Assembly.GetExecutingAssembly()
				.GetTypes()
				.Where(type => type.GetInterfaces().Contains(typeof(IQuantity)))
				.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public))
				.Select(fieldInfo => fieldInfo.GetValue(null) as IUnit)
				.Where(obj => !object.ReferenceEquals(obj, null))
				;

			// Both queries are lazy, so each enumeration of Quantities repeats the reflection.
			// Distinct and the per-quantity filter rely on the quantity's Equals.
			Quantities = units.Select(unit => unit.Quantity).Distinct().Select(quantity => new QuantityAdapter(quantity, units.Where(unit => unit.Quantity.Equals(quantity))));
		}
	}
}
