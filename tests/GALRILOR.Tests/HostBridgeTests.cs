/*
 * Drives the ELApi calls against a ModelEcu loaded from Models/sample.json: scalar writes, 1D and
 * 2D table round trips, model ID strings and the change whitelist. Each test loads the model anew,
 * attaches it and allocates the static item buffer. Dispose turns the whitelist off and empties
 * it, so the next test in the collection writes freely. A table is compared with what
 * PredictSetArrayResult says a write of the shifted values gives, not with the shifted values
 * themselves.
 */
using GALRILOR.InfinityTuner.Wizard;
using System;
using System.IO;
using System.Linq;
using TunerHost;
using Xunit;

namespace GALRILOR.Tests
{
    /// <summary>
    /// 003's calls against the in-memory model of stubs/TunerHost. ELApi's host and 003's buffer are
    /// static, so tests that touch them share the "ELApi" collection.
    /// </summary>
    [Collection("ELApi")]
    public class HostBridgeTests : IDisposable
    {
        private readonly ModelEcu _ecu;

        public HostBridgeTests()
        {
            // The model is loaded for each test, so a value written by one test, such as 7000 for
            // RevLimit, does not carry into the next.
            _ecu = ModelEcu.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Models", "sample.json"));
            _ecu.Attach();
            // These are the five items the tests read and write.
            ELGenericItem.AllocateBuffer(new[] { "RevLimit [RPM]", "CoolantTempCal [C]", "AirTempCal [C]", "VETable [%]", "IgnMap [degBTDC]" });
        }

        public void Dispose()
        {
            // Both static settings are reset here, since the whitelist test enables the whitelist
            // and the host is shared across the ELApi collection.
            ModifyChannelWhitelist.Enabled = false;
            ModifyChannelWhitelist.Channels.Clear();
        }

        [Fact]
        public void ScalarSetBothIsReadBackAsOutputAndInitial()
        {
            float value = 0;
            bool isSame = false;
            // Setting both values to one number makes the read report that number with isSame
            // true.
            Assert.True(ELGenericItem.SetBothTestOutputAndInitialValue("RevLimit [RPM]", 7000));
            Assert.True(ELGenericItem.GetBothOutputAndInitialValue("RevLimit [RPM]", ref value, ref isSame));
            Assert.Equal(7000, value);
            Assert.True(isSame);
        }

        [Theory]
        [InlineData("CoolantTempCal [C]")] // float cells
        [InlineData("AirTempCal [C]")] // u8 cells
        public void Table1DRoundTrips(string name)
        {
            var fullName = Tuple.Create(name, ELStructFieldNames.value_1D);
            float[] table = null, expected = null, read = null;
            Assert.True(ELGenericItem.GetArray(fullName, ref table));
            // The cells are u8 or float, so the shifted values go through the prediction first;
            // the prediction is what gets written and what is expected back.
            Assert.True(ELGenericItem.PredictSetArrayResult(fullName, table.Select(v => v + 7.3f).ToArray(), ref expected));
            Assert.True(ELGenericItem.SetArray(fullName, expected));
            Assert.True(ELGenericItem.RefreshBuffer(name));
            Assert.True(ELGenericItem.GetArray(fullName, ref read));
            Assert.Equal(expected, read);
        }

        [Theory]
        [InlineData("VETable [%]")] // u16 cells
        [InlineData("IgnMap [degBTDC]")] // u8 cells
        public void Table2DRoundTrips(string name)
        {
            var fullName = Tuple.Create(name, ELStructFieldNames.value_2D);
            float[][] table = null, expected = null, read = null;
            Assert.True(ELGenericItem.GetArray(fullName, ref table));
            // The same scheme applies to 2D tables, with every cell of each row shifted by 3.1.
            Assert.True(ELGenericItem.PredictSetArrayResult(fullName, table.Select(r => r.Select(v => v + 3.1f).ToArray()).ToArray(), ref expected));
            Assert.True(ELGenericItem.SetArray(fullName, expected));
            Assert.True(ELGenericItem.RefreshBuffer(name));
            Assert.True(ELGenericItem.GetArray(fullName, ref read));
            Assert.Equal(expected, read);
        }

        [Fact]
        public void ModelIdStringsAndString2RoundTrip()
        {
            Tuple<string, string, string, string> strings = null;
            byte[] stored = { 1, 2, 3, 250 }, read = null;
            Assert.True(ELModelID.GetAllStrings(ELStructName.Model_ID, ref strings));
            Assert.Equal("Sample model", strings.Item1);
            Assert.Equal("8.92-6467.7101-3.1.8.8.9100-E1", strings.Item2);
            Assert.True(ELModelID.StoreDataInString2(ELStructName.Model_ID, stored));
            Assert.True(ELModelID.GetDataFromString2(ELStructName.Model_ID, ref read));
            // Four bytes are stored; the read returns more, and every byte after the fourth is
            // expected to be zero.
            Assert.Equal(stored, read.Take(4));
            Assert.All(read.Skip(4), b => Assert.Equal(0, b));
        }

        [Fact]
        public void ItemOutsideEnabledWhitelistIsNotWritten()
        {
            // Only VETable is allowed, so RevLimit falls outside the whitelist.
            ModifyChannelWhitelist.Enabled = true;
            ModifyChannelWhitelist.Channels.Add("VETable [%]");
            float value = 0;
            bool isSame = false;
            // The write still reports true, but after a refresh the model's value, 6500, is read
            // back instead of 7000.
            Assert.True(ELGenericItem.SetBothTestOutputAndInitialValue("RevLimit [RPM]", 7000));
            Assert.True(ELGenericItem.RefreshBuffer("RevLimit [RPM]"));
            Assert.True(ELGenericItem.GetBothOutputAndInitialValue("RevLimit [RPM]", ref value, ref isSame));
            Assert.Equal(6500, value);
        }

        [Fact]
        public void TableOfAnotherSizeIsRefused()
        {
            // A size mismatch gives false rather than an exception: two cells for a 1D table, and
            // one row of two for a 2D table.
            Assert.False(ELGenericItem.SetArray(Tuple.Create("AirTempCal [C]", ELStructFieldNames.value_1D), new float[] { 1, 2 }));
            Assert.False(ELGenericItem.SetArray(Tuple.Create("VETable [%]", ELStructFieldNames.value_2D), new[] { new float[] { 1, 2 } }));
        }
    }
}
