/*
 * Tests the wizard's classes directly against in-memory models loaded from JSON files in the
 * Models folder next to the test assembly, without the host's commands or UI. Attach loads and
 * attaches a model, points the WizardManager singleton's error reports at _errors and initializes
 * it. ReadCalibration then builds a Calibration in a fixed order: model info, options, channel
 * availability, and finally values read from the model. Many tests write an option and then read
 * the underlying item back through ELGenericItem to see what reached the model.
 */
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
        /// <summary>
        /// xUnit creates a new instance for every test, and Attach rebinds the singleton's
        /// ShowError to this list, so the emptiness checks see only the current test's errors.
        /// </summary>
        private readonly List<string> _errors = new List<string>();

        private ModelEcu Attach(string model)
        {
            var ecu = ModelEcu.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Models", model));
            ecu.Attach();
            var manager = WizardManager.GetInstance();
            manager.ShowError = _errors.Add;
            // The first item of the tuple Init returns signals success.
            Assert.True(manager.Init().Item1);
            return ecu;
        }

        private Calibration ReadCalibration(string model = "wizard-sample.json")
        {
            Attach(model);
            string reason;
            var modelInfo = WizardManager.GetInstance().GetModelInfoFromModel(out reason, true);
            // The reason is passed as the assertion message, so a failure shows why no model info
            // was found.
            Assert.True(modelInfo != null, reason);
            var cal = new Calibration(modelInfo);
            Assert.True(cal.AddOptions(out reason), reason);
            // Availability comes from PrepareToRead after the options exist, and only then are
            // values read; any read errors are collected in _errors.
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
            // Joining the names makes a failure list the missing channels rather than just count
            // them.
            Assert.Equal("", string.Join(" | ", cal.NotFoundChannelNames));
            Assert.Equal(8, cal.GetOption<byte>("Number of Cylinders").Value);
            Assert.Equal(IgnitionTypes.Sequential, cal.GetOption<IgnitionTypes>("Ignition Type").Value);
            Assert.Equal(EngineCycleTypes.FourStroke, cal.GetOption<EngineCycleTypes>("Engine Cycle Type").Value);
            Assert.Equal(6500, cal.GetOption<int>("Rev Limit").Value);
            Assert.Equal("Crank", cal.GetOption("Crank Harness Pin").ValueString);
            Assert.Equal(new float[] { 0.5f, 1.5f, 2.5f, 3.5f, 4.5f }, cal.GetOption<float[]>("Coolant Temp Breakpoints").Value);
            Assert.Equal("Analog7 [V]", cal.GetOption("Coolant Temp Sensor Input").ValueString);
            Assert.Equal("", string.Join("\n", _errors));
        }

        /// <summary>
        /// Refreshes the item's buffer and then reads its output value; both calls must report
        /// success.
        /// </summary>
        private static float ReadOutput(string item)
        {
            float value = 0;
            bool isSame = false;
            Assert.True(ELGenericItem.RefreshBuffer(item));
            Assert.True(ELGenericItem.GetBothOutputAndInitialValue(item, ref value, ref isSame));
            return value;
        }

        [Fact]
        public void UnknownModelIdGivesTheReasonAndNull()
        {
            var path = Path.Combine(Path.GetTempPath(), "wizard-unknown.json");
            // A copy of the diagnostics model with its ID replaced by one that has no itwiz file.
            File.WriteAllText(path, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Models", "wizard-diagnostics.json"))
                .Replace("8.96-6467.7101-3.0.8.8.9100-E1", "8.96-6467.7999-1.1.8.8.9100-E1"));
            ModelEcu.Load(path).Attach();
            string reason;
            Assert.Null(WizardManager.GetInstance().GetModelInfoFromModel(out reason));
            Assert.Contains("cannot find a matched itwiz file", reason);
        }

        [Fact]
        public void SettingAnOptionWritesTheItemAndOutOfRangeIsRefused()
        {
            var cal = ReadCalibration();
            var revLimit = cal.GetOption<int>("Rev Limit");
            // Setting Value writes through to the model item immediately.
            revLimit.Value = 7000;
            Assert.Equal(7000, ReadOutput("RevLimit [RPM]"));
            // 20000 is clamped to 10000, both in the option and in the item.
            revLimit.Value = 20000;
            Assert.Equal(10000, revLimit.Value);
            Assert.Equal(10000, ReadOutput("RevLimit [RPM]"));
            // Each write is read back through the option's ReadFromModelCore.
            var airflow = cal.GetOption<AirflowCalculationMethods>("Airflow Calculation Method");
            // MAFAnalog is stored as two flag items: MAF_SD becomes 0 and MAF_Analog becomes 1.
            airflow.Value = AirflowCalculationMethods.MAFAnalog;
            Assert.Equal(AirflowCalculationMethods.MAFAnalog, airflow.Value);
            Assert.Equal(new[] { 0f, 1f }, new[] { ReadOutput("MAF_SD"), ReadOutput("MAF_Analog") });
            var twoStepCut = cal.GetOption<TwoStepCutMethods>("2 Step Cut Method");
            // FuelCutOnly likewise sets the spark enable flag to 0 and the fuel enable flag to 1.
            twoStepCut.Value = TwoStepCutMethods.FuelCutOnly;
            Assert.Equal(TwoStepCutMethods.FuelCutOnly, twoStepCut.Value);
            Assert.Equal(new[] { 0f, 1f }, new[] { ReadOutput("2StepSparkEnable"), ReadOutput("2StepFuelEnable") });
        }

        [Fact]
        public void BoostByTargetTableSelectsTheTargetTablesAxis()
        {
            var cal = ReadCalibration();
            // The option's value is an axis channel name. Choosing "Gear Position" stores 2 in the
            // table's axis_selector byte.
            var axis = cal.GetOption<string>("Boost By Target Table");
            Assert.Equal("VehicleSpeed [MPH]", axis.Value);
            axis.Value = "Gear Position";
            byte selector = 0;
            Assert.True(ELGenericItem.RefreshBuffer("BoostTarget [kPa]"));
            Assert.True(ELGenericItem.GetByteValue(Tuple.Create("BoostTarget [kPa]", ELStructFieldNames.axis_selector), ref selector));
            Assert.Equal(2, selector);
        }

        [Fact]
        public void DiagnosticsCalibrationListsTheOutputs()
        {
            Attach("wizard-diagnostics.json");
            string reason;
            var modelInfo = WizardManager.GetInstance().GetModelInfoFromModel(out reason, true);
            Assert.True(modelInfo.IsDiagnosticsModel);
            var cal = new DiagnosticsCalibration(modelInfo);
            Assert.True(cal.AddOptionsAndOutputs(out reason), reason);
            Assert.Equal("EAL_Trigger", cal.OutputDiagnosticsEventName);
            // Both sides are sorted by function name, so the order of AllOutputs does not matter.
            Assert.Equal(new[] { "Coil 1", "Coil 2", "Coil 3", "Coil 4", "Injector 1", "Injector 2", "Injector 3", "Injector 4", "Lowside 0", "Lowside 1" },
                cal.AllOutputs.Select(o => o.FunctionName).OrderBy(n => n));
            Assert.Equal("C2-2", cal.AllOutputs.Single(o => o.FunctionName == "Lowside 1").PinName);
        }

        [Fact]
        public void PresetScriptMatchesAndApplies()
        {
            var cal = ReadCalibration();
            var wizard = cal.GetMatchedWizard(GALRILOR.Database.InfinityTunerWizardTypes.Basic);
            // Before the preset runs, the matched Basic wizard has an empty name. After the script
            // and ReMatch, it reports the preset's name and description.
            Assert.Equal("", wizard.Name);
            var preset = GALRILOR.Database.GALRILORDatabases.InfinityTunerWizardScripts.Single(s => s.Name == "Sample 4 Cylinder");
            Assert.True(WizardScript.CanApplyToCalibration(preset.Scripts, cal));
            WizardScript.ExecuteScript(preset.Scripts, cal);
            wizard.ReMatch();
            Assert.Equal("Sample 4 Cylinder", wizard.Name);
            Assert.Equal(preset.Description, wizard.Description);
            Assert.True(cal.TrySaveAndRestartECU());
            byte cylinders = 0;
            Assert.True(ELGenericItem.RefreshBuffer("Engine Description"));
            // After saving, the cylinder count is read from the Engine Description struct field
            // and is 4.
            Assert.True(ELGenericItem.GetByteValue(Tuple.Create("Engine Description", ELStructFieldNames.num_cylinders), ref cylinders));
            Assert.Equal(4, cylinders);
        }

        [Fact]
        public void FewerCylindersSaveTheirShorterFiringOrder()
        {
            var cal = ReadCalibration();
            // Going from 8 to 6 cylinders gives a six-entry firing order, which is unchanged after
            // saving and reading it back.
            cal.GetOption<byte>("Number of Cylinders").Value = 6;
            var firingOrder = cal.GetOption("Firing Order");
            Assert.Equal("1-5-3-6-2-4", firingOrder.ValueString);
            Assert.True(cal.TrySaveAndRestartECU());
            Assert.True(firingOrder.ReadFromModel());
            Assert.Equal("1-5-3-6-2-4", firingOrder.ValueString);
        }

        [Fact]
        public void EcuIsNotRestartedWhileTheEngineSpeedCannotBeRead()
        {
            var model = Path.Combine(Path.GetTempPath(), "wizard-without-engine-speed.json");
            // Drops every line that contains the EngineSpeed key, so that channel is absent from
            // the model.
            File.WriteAllLines(model, File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Models", "wizard-sample.json"))
                .Where(line => !line.Contains("\"EngineSpeed [RPM]\"")));
            var cal = ReadCalibration(model);
            var asked = new List<string>();
            // Declining the retry makes the restart fail, and the prompt is shown exactly once,
            // under that title.
            WizardManager.GetInstance().AskUserRetry = (title, text) => { asked.Add(title); return false; };
            Assert.False(cal.TrySaveAndRestartECU());
            Assert.Equal(new[] { "Restart ECU Warning" }, asked);
        }

        [Fact]
        public void LogbookReadsExportsAndResets()
        {
            var cal = ReadCalibration();
            var logbook = new Logbook();
            Assert.True(logbook.InitializeWithCalibration(cal));
            Assert.Equal(new[] { 123.5, 3723000, 7200 }, logbook.Items.Select(i => i.Value));
            // Values are shown in display units with the option's unit symbol.
            Assert.Equal(new[] { "123.5 h", "3723000 ms", "7200 rpm" }, logbook.Items.Select(i => i.ValueInDisplayUnit + " " + i.Option.UnitsSysmbol));
            Assert.Contains("\"Engine Hours\"", logbook.ExportAsJSON());
            // The arguments "E1", "10" and true appear in the row as engine ID and runtime. Values
            // are written with two decimals, and the row begins with a time, hence EndsWith.
            var csv = logbook.ExportAsCSV("E1", "10", true).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("Time, Engine ID, Engine Runtime, Engine Hours [h], Engine Runtime [ms], Max Engine Speed [rpm]", csv[0]);
            Assert.EndsWith(", E1, 10, 123.50, 3723000.00, 7200.00", csv[1]);
            // Reset writes to the model; the items show zeros only after ReadValueFromModel.
            Assert.True(logbook.ResetRecords());
            logbook.ReadValueFromModel();
            Assert.Equal(new[] { 0.0, 0.0, 0.0 }, logbook.Items.Select(i => i.Value));
        }

        [Fact]
        public void PasswordAndSessionNotesLiveInModelIdString2()
        {
            Attach("wizard-sample.json");
            Assert.True(ConnectedModel.TestPassword(CalInfo.DEFAULT_PASSWORD));
            // ChangePassword returns false for "short" and true for "secret99". After that, only
            // the new password tests true.
            Assert.False(ConnectedModel.ChangePassword("short"));
            Assert.True(ConnectedModel.ChangePassword("secret99"));
            Assert.True(ConnectedModel.TestPassword("secret99"));
            Assert.False(ConnectedModel.TestPassword(CalInfo.DEFAULT_PASSWORD));

            byte[] buffer = null;
            // The notes are edited through the raw String2 bytes of Model_ID: read, parse, change
            // Notes, write back. The password still tests true afterwards.
            Assert.True(ELModelID.GetDataFromString2("Model_ID", ref buffer));
            var info = CalInfo.ReadFromByteArray(buffer);
            info.Notes = "Dyno day";
            Assert.True(ELModelID.StoreDataInString2("Model_ID", CalInfo.WriteToByteArray(info)));
            buffer = null;
            Assert.True(ELModelID.GetDataFromString2("Model_ID", ref buffer));
            Assert.Equal("Dyno day", CalInfo.ReadFromByteArray(buffer).Notes);
            Assert.True(ConnectedModel.TestPassword("secret99"));
        }

        [Fact]
        public void ChangeUnitsSystemSwitchesUnitsAndTellsTheHost()
        {
            var cal = ReadCalibration();
            var host = new List<string>();
            // Records each unit change passed to the host as "quantity=unit".
            ELApi.HostChangeUnitProxy = (quantity, unit) => { host.Add(quantity + "=" + unit); return true; };
            var manager = WizardManager.GetInstance();
            manager.Calibration = cal;
            try
            {
                var table = cal.GetOption<float[]>("Coolant Temp Table");
                manager.ChangeUnitsSystem(UnitSystems.US);
                Assert.True(manager.IsUnitsSystemSet);
                Assert.Equal(GALRILOR.Metric.MetricSystem.GetUnitID(GALRILOR.Metric.Quantities.Temperature.Fahrenheit), table.DisplayUnitID);
                // 248 °F is the first table value in Fahrenheit, which matches a stored 120 °C
                // (120 × 9/5 + 32).
                Assert.Equal(248f, table.ValueInDisplayUnit[0], 3);
                Assert.Contains(host, h => h.StartsWith("Temperature="));
                host.Clear();
                manager.ChangeUnitsSystem(UnitSystems.SI);
                Assert.Equal(GALRILOR.Metric.MetricSystem.GetUnitID(GALRILOR.Metric.Quantities.Temperature.Celsius), table.DisplayUnitID);
                Assert.Contains(host, h => h.StartsWith("Temperature="));
            }
            finally
            {
                // Resets the singleton's calibration and the static proxy so later tests do not
                // inherit them.
                manager.Calibration = null;
                ELApi.HostChangeUnitProxy = null;
            }
        }

        [Fact]
        public void ImportHookRunsTheSampleConversion()
        {
            Attach("wizard-sample.json");
            // The before hook prepares the Conversion, and the after hook applies it to the
            // attached model.
            Assert.True(ImportCalibrationHook.ImportBeforeHook());
            Assert.NotNull(WizardManager.GetInstance().Conversion);
            ImportCalibrationHook.ImportAfterHook();
            Assert.Equal("", string.Join("\n", _errors));
            Assert.Equal(7200, ReadOutput("RevLimit [RPM]"));
            float[] axis = null;
            Assert.True(ELGenericItem.RefreshBuffer("CoolantTemp [C]"));
            Assert.True(ELGenericItem.GetArray(Tuple.Create("CoolantTemp [C]", ELStructFieldNames.axis_points), ref axis));
            // After the conversion, the coolant axis points run from 0.6 to 4.6.
            Assert.Equal(new[] { 0.6f, 1.6f, 2.6f, 3.6f, 4.6f }, axis);
        }

        [Fact]
        public void UpgradeHookRunsTheSampleConversion()
        {
            // The before hook runs with the old model attached, and the new model is attached
            // before the after hook.
            Attach("sample.json");
            Assert.True(UpgradeHook.UpgradeBeforeHook(false));
            Attach("wizard-sample.json");
            UpgradeHook.UpgradeAfterHook(false);
            Assert.Equal("", string.Join("\n", _errors));
            Assert.Equal(7000, ReadOutput("RevLimit [RPM]"));
        }

        [Fact]
        public void MissingConversionScriptMakesTheBeforeHookRefuse()
        {
            Attach("wizard-sample.json");
            // Moves the conversion script aside, so ImportBeforeHook finds none, returns false and
            // reports exactly one error. The finally block moves it back for later tests.
            var script = Path.Combine(WizardManager.GetInstance().ConversionsFolder, "8-7101-3.v96_to_8-7101-3.v96.itconv");
            var aside = script + ".aside";
            File.Move(script, aside);
            try
            {
                Assert.False(ImportCalibrationHook.ImportBeforeHook());
                Assert.Contains("cannot import calibration data", _errors.Single());
            }
            finally
            {
                File.Move(aside, script);
            }
        }
    }
}
