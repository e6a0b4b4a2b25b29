using GALRILOR.InfinityTuner;
using GALRILOR.InfinityTuner.Wizard;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TunerHost;
using Xunit;

namespace GALRILOR.Tests
{
    /// <summary>
    /// 018's jobs as WizardManager joins them, against the in-memory model of stubs/TunerHost (the
    /// host and 003's buffer are static, hence the "ELApi" collection).
    /// </summary>
    [Collection("ELApi")]
    public class WizardTests
    {
        private readonly List<string> _errors = new List<string>();

        private ModelEcu Attach(string model)
        {
            var ecu = ModelEcu.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Models", model));
            ecu.Attach();
            var manager = WizardManager.GetInstance();
            manager.ShowError = _errors.Add;
            Assert.True(manager.Init().Item1);
            return ecu;
        }

        private Calibration ReadCalibration(string model = "wizard-sample.json")
        {
            Attach(model);
            string reason;
            var modelInfo = WizardManager.GetInstance().GetModelInfoFromModel(out reason, true);
            Assert.True(modelInfo != null, reason);
            var cal = new Calibration(modelInfo);
            Assert.True(cal.AddOptions(out reason), reason);
            cal.UpdateChannelAndOptionsAvailability(ConnectedModel.PrepareToRead(cal));
            cal.ReadValueFromELModel(_errors.Add);
            return cal;
        }

        [Fact]
        public void InitIdentifiesTheSampleModel()
        {
            Attach("wizard-sample.json");
            string reason;
            var modelInfo = WizardManager.GetInstance().GetModelInfoFromModel(out reason, true);
            Assert.True(modelInfo != null, reason);
            Assert.Equal("8.96-6467.7101-3.1.8.8.9100-E1", modelInfo.ModelID);
            Assert.Equal("Sample model", modelInfo.CurrentModelDescription);
            Assert.Equal(8, modelInfo.MaxInjectors);
            Assert.Contains("Coolant Temperature", modelInfo.WizardPageDisplayOrder);
            Assert.True(File.Exists(Path.Combine(WizardManager.GetInstance().DatabasesFolder, "galrilor.db3")));
        }

        [Fact]
        public void CalibrationReadsTheSeededValues()
        {
            var cal = ReadCalibration();
            Assert.Equal("", string.Join("\n", cal.NotFoundChannelNames));
            Assert.Equal(8, cal.GetOption<byte>("Number of Cylinders").Value);
            Assert.Equal(IgnitionTypes.Sequential, cal.GetOption<IgnitionTypes>("Ignition Type").Value);
            Assert.Equal(EngineCycleTypes.FourStroke, cal.GetOption<EngineCycleTypes>("Engine Cycle Type").Value);
            Assert.Equal(6500, cal.GetOption<int>("Rev Limit").Value);
            Assert.Equal("Crank", cal.GetOption("Crank Harness Pin").ValueString);
            Assert.Equal(new float[] { 0.5f, 1.5f, 2.5f, 3.5f, 4.5f }, cal.GetOption<float[]>("Coolant Temp Breakpoints").Value);
            Assert.Equal("Analog7 [V]", cal.GetOption("Coolant Temp Sensor Input").ValueString);
            Assert.Equal("", string.Join("\n", _errors));
        }
    }
}
