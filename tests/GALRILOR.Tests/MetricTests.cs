/*
 * Checks the unit system loaded from its shipped XML file. Each unit's ID maps to its full name
 * and symbol and back, conversion works within one quantity, and units of two quantities or an
 * unknown ID are refused. The constructor loads the file before every test.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Cureos.Measures;
using GALRILOR.Metric;
using GALRILOR.Metric.Quantities;
using Xunit;

namespace GALRILOR.Tests
{
    public class MetricTests
    {
        public MetricTests()
        {
            MetricSystem.InitWithUnitsXML(false);
        }

        [Fact]
        public void InitWithUnitsXMLLoadsTheShippedFileWhichNamesEveryUnit()
        {
            var units = XDocument.Load(MetricSystem.XmlFileName).Root.Elements("Unit").ToList();
            // The file lists 59 units, and each element's text is the full name of the unit with
            // its ID attribute.
            Assert.Equal(59, units.Count);
            foreach (var unit in units)
            {
                Assert.Equal(unit.Value, MetricSystem.GetUnit(ushort.Parse(unit.Attribute("ID").Value)).GetFullName());
            }
            // Nothing appended beyond the file: the build has no unit the file lacks.
            Assert.True(MetricSystem.IsUnitIDOutOfRange((ushort)(units.Count + 1)));
        }

        [Fact]
        public void ConvertBetweenUnitsOfOneQuantity()
        {
            double dst = 0;
            // 100 °C converts to 212 °F, compared to six decimal places; 100 kPa absolute converts
            // to about 14.5038 psi absolute, compared to four.
            Assert.True(MetricSystem.Convert(100, MetricSystem.GetUnitID(Temperature.Celsius), MetricSystem.GetUnitID(Temperature.Fahrenheit), ref dst));
            Assert.Equal(212, dst, 6);
            Assert.True(MetricSystem.Convert(100, MetricSystem.GetUnitID(PressureAbsolute.KiloPascalAbsolute), MetricSystem.GetUnitID(PressureAbsolute.PoundsPerSquareInchAbsolute), ref dst));
            Assert.Equal(14.5038, dst, 4);
        }

        [Fact]
        public void ConvertRefusesUnitsOfTwoQuantities()
        {
            double dst = 0;
            // Units of mismatched quantities throw ArgumentException instead of returning false.
            Assert.Throws<ArgumentException>(() => MetricSystem.Convert(1, MetricSystem.GetUnitID(Length.Meter), MetricSystem.GetUnitID(Time.Second), ref dst));
            // Gauge and absolute pressure share a physical dimension but stay two quantities.
            Assert.Throws<ArgumentException>(() => MetricSystem.Convert(1, MetricSystem.GetUnitID(PressureGauge.BarGauge), MetricSystem.GetUnitID(PressureAbsolute.BarAbsolute), ref dst));
            // Revolutions per minute and hertz are likewise kept as two quantities.
            Assert.False(MetricSystem.IsSameQuantity(MetricSystem.GetUnitID(RotationalSpeed.RevolutionPerMinute), MetricSystem.GetUnitID(Frequency.Hertz)));
        }

        [Fact]
        public void ConvertOfAnUnknownUnitIDGivesFalse()
        {
            double dst = 7;
            // ID 0 is unknown: Convert gives false and leaves dst at 7.
            Assert.False(MetricSystem.Convert(1, (ushort)0, MetricSystem.GetUnitID(Length.Meter), ref dst));
            Assert.Equal(7, dst);
        }

        [Fact]
        public void UnitSymbolAndIDRoundTrip()
        {
            // IDs run from 1 to 59, matching the file's count.
            var ids = Enumerable.Range(1, 59).Select(i => (ushort)i).ToList();
            foreach (var id in ids)
            {
                IUnit unit = MetricSystem.GetUnit(id);
                Assert.Equal(id, MetricSystem.GetUnitID(unit));
                Assert.Equal(unit.Symbol, MetricSystem.GetUnitSymbol(id));
                Assert.Equal(id, MetricSystem.GetUnitIDFromUnitFullNameFast(unit.GetFullName()));
            }
            // No two IDs share a symbol.
            Assert.Equal(ids.Count, ids.Select(MetricSystem.GetUnitSymbol).Distinct().Count());
            // A full name is the quantity and the unit joined by a dot.
            Assert.Equal("°F", MetricSystem.GetUnitSymbol(MetricSystem.GetUnitIDFromUnitFullName("Temperature.Fahrenheit")));
        }
    }
}
