/*
 * Tests the wizard plug-in through the in-process host's text commands. Run sends one command and
 * returns what the host printed into a shared StringWriter; the tests then check the wizard's
 * calibration, side pane and forms. The static constructor connects that writer and starts the
 * host once for the class. Dispose disconnects and hides every form, so the next test starts with
 * no model and nothing visible. UI state is read or changed only through Invoke on the pane's
 * first child control, which runs each check on the wizard's UI thread, and one test instead
 * starts the host as a separate mono process to check its exit code.
 */
using GALRILOR.InfinityTuner;
using GALRILOR.InfinityTuner.Wizard;
using GALRILOR.InfinityTuner.Wizard.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TunerHost;
using Xunit;

namespace GALRILOR.Tests
{
    /// <summary>
    /// The wizard plug-in as the host starts and drives it: TunerHost's own commands against 017's
    /// ELMediator. The plug-in initializes once per process (its forms and ELApi are static, and
    /// its handlers take over unhandled exceptions), so these run apart, with the wizard's UI tests.
    /// </summary>
    [Collection("WizardUI")]
    public class TunerHostTests : IDisposable
    {
        /// <summary>
        /// Receives everything the host prints; Run clears and reads it while holding a lock on the
        /// writer itself.
        /// </summary>
        private static readonly StringWriter Output = new StringWriter();

        /// <summary>
        /// xUnit makes a new class instance for every test, so this setup sits in the static
        /// constructor to run only once; Out is assigned before Start.
        /// </summary>
        static TunerHostTests()
        {
            HostCommands.Out = Output;
            HostCommands.Start();
        }

        /// <summary>
        /// Runs after each test. Because this goes through Run, a disconnect that Execute reports
        /// as failed also fails the test that just finished.
        /// </summary>
        public void Dispose()
        {
            Run("disconnect");
            HideForms();
            OnUIThread(() => WizardContainer.Current.Hide());
        }

        /// <summary>
        /// Hide the wizard's visible forms (the units form also opens by itself while no unit
        /// system is chosen); their type names.
        /// </summary>
        private static string[] HideForms()
        {
            return OnUIThread(() =>
            {
                // Only visible forms that implement IWizardForm are taken. The cast to Form
                // assumes each of them is a Form. The list is built before any form is hidden, so
                // hiding cannot disturb the walk over Application.OpenForms.
                var shown = Application.OpenForms.OfType<IWizardForm>().Where(f => ((Form)f).Visible).ToList();
                shown.ForEach(f => f.HideForm());
                // The short type names, such as "OutputDiagnosticsMainForm", are what the form
                // tests compare against.
                return shown.Select(f => f.GetType().Name).ToArray();
            });
        }

        /// <summary>
        /// Run one command; what the host printed meanwhile.
        /// </summary>
        private static string Run(string command)
        {
            lock (Output)
            {
                // Clearing the underlying StringBuilder drops earlier output, so the returned text
                // holds only what this one command printed.
                Output.GetStringBuilder().Clear();
            }
            // If Execute returns false, the calling test fails at this point.
            Assert.True(HostCommands.Execute(command));
            lock (Output)
            {
                return Output.ToString();
            }
        }

        /// <summary>
        /// On the wizard's UI thread, through the pane's content (which has its handle before the
        /// pane is shown).
        /// </summary>
        private static T OnUIThread<T>(Func<T> action)
        {
            // Invoke blocks until the delegate has run on the control's thread and returns its
            // result as object, hence the cast.
            return (T)WizardContainer.Current.Controls[0].Invoke(action);
        }

        private static void OnUIThread(Action action)
        {
            WizardContainer.Current.Controls[0].Invoke(action);
        }

        /// <summary>
        /// The calibration loads on the thread pool; the channels are observed right after it.
        /// </summary>
        private static Calibration WaitForCalibration()
        {
            // Polls every 100 ms, at most 200 times (about 20 seconds), until there is a
            // calibration and at least one observed channel. When time runs out, only a missing
            // calibration fails the test; an empty channel list on its own does not.
            for (int i = 0; i < 200 && (WizardManager.GetInstance().Calibration == null || WizardContainer.Current.ObservedChannels.Length == 0); i++)
            {
                Thread.Sleep(100);
            }
            Assert.NotNull(WizardManager.GetInstance().Calibration);
            return WizardManager.GetInstance().Calibration;
        }

        private static string PaneText()
        {
            // The delegate is first declared as null so that its body can call itself. It collects
            // the Text of the container and of every descendant, depth first, so Contains can find
            // a message in any nested label.
            Func<Control, IEnumerable<string>> texts = null;
            texts = c => new[] { c.Text }.Concat(c.Controls.Cast<Control>().SelectMany(texts));
            return OnUIThread(() => string.Join("\n", texts(WizardContainer.Current)));
        }

        /// <summary>
        /// Show a form through the host; the wizard forms it made visible, hidden again.
        /// </summary>
        private static string[] ShowForm(WizardFormTypes type, out string printed)
        {
            // Hiding first means that the second HideForms reports the forms made visible while
            // the command ran.
            HideForms();
            printed = Run("form " + type);
            return HideForms();
        }

        [Fact]
        public void ConnectShowsTheModelInTheSidePaneAndLoadsTheCalibration()
        {
            Run("pane");
            // Carriage returns are removed so the comparison holds with either line ending.
            Assert.Equal("connected\n", Run("connect wizard-sample.json").Replace("\r", ""));
            // 6500 is the sample model's seeded rev limit, the same value WizardTests reads
            // directly.
            Assert.Equal(6500, WaitForCalibration().GetOption<int>("Rev Limit").Value);
            Assert.True(OnUIThread(() => WizardContainer.Current.Visible));
            Assert.Contains("Model connected", PaneText());
            Assert.Contains("8.96-6467.7101-3.1.8.8.9100-E1", PaneText());
            // Observed channels appear once the calibration is loaded and are cleared again on
            // disconnect.
            Assert.Contains("RevLimit [RPM]", WizardContainer.Current.ObservedChannels);
            Run("disconnect");
            Assert.Contains("Model disconnected", PaneText());
            Assert.Empty(WizardContainer.Current.ObservedChannels);
        }

        [Fact]
        public void EachFormOpensAndTheOnesNeedingAModelRefuseBeforeAConnect()
        {
            string printed;
            // These three forms open without a model, so each should show exactly one form. Every
            // other type must show nothing and make the host print the refusal.
            var withoutModel = new[] { WizardFormTypes.DatabaseEditorForm, WizardFormTypes.DebugForm, WizardFormTypes.UnitsPreferenceForm };
            // Enum.GetValues covers every member of the enum, so a newly added form type is tested
            // here automatically.
            foreach (WizardFormTypes type in Enum.GetValues(typeof(WizardFormTypes)))
            {
                var shown = ShowForm(type, out printed);
                if (withoutModel.Contains(type))
                {
                    Assert.Single(shown);
                }
                else
                {
                    Assert.Empty(shown);
                    Assert.Contains("host message: Wizard cannot run. It can only be used when the ECU is connected.", printed);
                }
            }

            Run("connect wizard-sample.json");
            WaitForCalibration();
            // The DBW form first asks, modally, to restart the ECU (the sample's injector timings
            // match no firing order, so a restart is pending); WizardUITests answer it.
            var elsewhere = new[] { WizardFormTypes.DiagnosticsForm, WizardFormTypes.DBWSetupForm };
            // With a model connected, every remaining type must show exactly one form. The message
            // passed to Assert.True names the type and its output if it does not.
            foreach (WizardFormTypes type in Enum.GetValues(typeof(WizardFormTypes)).Cast<WizardFormTypes>().Except(elsewhere))
            {
                Assert.True(ShowForm(type, out printed).Length == 1, type + ": " + printed);
            }
            // The sample is not a diagnostics model, so this form refuses until the diagnostics
            // model is connected just below.
            Assert.Empty(ShowForm(WizardFormTypes.DiagnosticsForm, out printed));
            Assert.Contains("host message: Cannot run wizard because a diagnostics model is required", printed);

            // The connect is made without a disconnect first; DiagnosticsCal is checked at once,
            // with no wait.
            Run("connect wizard-diagnostics.json");
            Assert.NotNull(WizardManager.GetInstance().DiagnosticsCal);
            Assert.Equal(new[] { "OutputDiagnosticsMainForm" }, ShowForm(WizardFormTypes.DiagnosticsForm, out printed));
        }

        [Fact]
        public void AChannelChangedByTheHostIsReReadIntoItsOption()
        {
            Run("connect wizard-sample.json");
            var revLimit = WaitForCalibration().GetOption<int>("Rev Limit");
            // The option object is fetched before the set and then holds 7000 afterwards, which
            // shows it is updated in place rather than replaced.
            Assert.Contains("(reported to the wizard)", Run("set RevLimit [RPM] 7000"));
            Assert.Equal(7000, revLimit.Value);
        }

        [Fact]
        public void AnOpenPageShowsTheValueTheHostChanged()
        {
            Run("connect wizard-sample.json");
            WaitForCalibration();
            Run("form MainWizardForm");
            // Walks the whole control tree of the Coolant Temperature page on the UI thread.
            // Single fails unless exactly one numeric field is bound to the Rev Limit option.
            var field = OnUIThread(() =>
            {
                var form = Application.OpenForms.OfType<MainWizardForm>().Single();
                form.ShowWizard("Coolant Temperature");
                Func<Control, IEnumerable<Control>> all = null;
                all = c => c.Controls.Cast<Control>().SelectMany(d => new[] { d }.Concat(all(d)));
                return all(form).OfType<OptionNumUpDown>().Single(n => n.Option.Name == "Rev Limit");
            });
            Run("set RevLimit [RPM] 7200");
            // The field's Value is a decimal, hence 7200m.
            Assert.Equal(7200m, OnUIThread(() => field.Value));
        }

        [Fact]
        public void QuitAfterAWizardFormEndsTheHostWithZero()
        {
            // The host runs as its own process with stdin and stdout redirected, so that quit ends
            // a real process whose exit code can be checked.
            var start = new ProcessStartInfo("mono", "TunerHost.exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            // a form left to the finalizer failed the end in about half the runs
            for (int run = 0; run < 2; run++)
            using (var host = Process.Start(start))
            {
                bool loaded = false;
                // OutputDataReceived fires on another thread for each line, and a null Data marks
                // the end of output. Because of |=, loaded stays true once the marker has been
                // seen.
                host.OutputDataReceived += (o, e) => loaded |= e.Data != null && e.Data.Contains("(reported to the wizard)");
                host.BeginOutputReadLine();
                host.StandardInput.WriteLine("connect wizard-sample.json");
                // the host hears of its channels once the calibration has loaded
                for (int i = 0; i < 100 && !loaded; i++)
                {
                    // Resends the set every 200 ms, at most 100 times (about 20 seconds), because
                    // only a set sent after loading prints the marker; 6500 equals the seeded
                    // value.
                    host.StandardInput.WriteLine("set RevLimit [RPM] 6500");
                    Thread.Sleep(200);
                }
                host.StandardInput.WriteLine("form MainWizardForm");
                host.StandardInput.WriteLine("quit");
                // Waits up to 30 seconds. A host that hangs is killed so it does not outlive the
                // test, and the next assertion then fails.
                bool ended = host.WaitForExit(30000);
                if (!ended)
                {
                    host.Kill();
                }
                Assert.True(ended);
                Assert.Equal(0, host.ExitCode);
            }
        }

        [Fact]
        public void UpgradeKeepingTheCalibrationConvertsTheOldValues()
        {
            Run("connect sample.json");
            // The sample file differs from wizard-sample.json in its model ID.
            Assert.Equal("8.92-6467.7101-3.1.8.8.9100-E1", WaitForCalibration().ModelInfo.ModelID);
            Run("set RevLimit [RPM] 6800");
            string printed = Run("upgrade wizard-sample.json keep");
            Assert.Contains("BeforeUpgrade: True", printed);
            Assert.Contains("upgraded", printed);
            var cal = WaitForCalibration();
            Assert.Equal("8.96-6467.7101-3.1.8.8.9100-E1", cal.ModelInfo.ModelID);
            // The script copies the matching options and raises the rev limit by 500.
            Assert.Equal(7300, cal.GetOption<int>("Rev Limit").Value);

            // Without "keep", the new model's own 6500 stands and the earlier 6800 is dropped.
            Run("connect sample.json");
            WaitForCalibration();
            Run("set RevLimit [RPM] 6800");
            Run("upgrade wizard-sample.json");
            Assert.Equal(6500, WaitForCalibration().GetOption<int>("Rev Limit").Value);
        }

        [Fact]
        public void ARefusedUpgradeKeepsTheModelAndReturnsTheWizardToNormal()
        {
            Run("connect wizard-diagnostics.json");
            // The upgrade starts from a diagnostics model, so the before hook answers False, the
            // host cancels, and DiagnosticsCal keeps its old model ID.
            string printed = Run("upgrade wizard-sample.json keep");
            Assert.Contains("BeforeUpgrade: False", printed);
            Assert.Contains("upgrade cancelled", printed);
            Assert.Equal("8.96-6467.7101-3.0.8.8.9100-E1", WizardManager.GetInstance().DiagnosticsCal.ModelInfo.ModelID);
        }

        [Fact]
        public void ImportRunsTheImportConversion()
        {
            Run("connect wizard-sample.json");
            WaitForCalibration();
            // Importing the same model file runs its conversion, which leaves Rev Limit at 7200,
            // as ImportHookRunsTheSampleConversion also finds.
            string printed = Run("import wizard-sample.json");
            Assert.Contains("BeforeImport: True", printed);
            Assert.Contains("imported", printed);
            Assert.Equal(7200, WaitForCalibration().GetOption<int>("Rev Limit").Value);
        }

        [Fact]
        public void AModelWithoutItwizShowsTheReasonAndLoadsNothing()
        {
            // A copy of the sample whose model ID matches no itwiz file, written to the temp
            // folder and overwriting any earlier copy.
            var path = Path.Combine(Path.GetTempPath(), "tunerhost-unknown.json");
            File.WriteAllText(path, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Models", "wizard-sample.json"))
                .Replace("8.96-6467.7101-3.1.8.8.9100-E1", "8.96-6467.7999-1.1.8.8.9100-E1"));
            Run("connect " + path);
            // The pane shows the reason with the unknown ID on the next line. Nothing is loaded,
            // no channels are observed, and the main form refuses with a host message carrying the
            // same reason.
            Assert.Contains("The wizard cannot find a matched itwiz file for:\n8.96-6467.7999-1.1.8.8.9100-E1", PaneText());
            Assert.Null(WizardManager.GetInstance().Calibration);
            Assert.Empty(WizardContainer.Current.ObservedChannels);
            string printed;
            Assert.Empty(ShowForm(WizardFormTypes.MainWizardForm, out printed));
            Assert.Contains("host message: The wizard cannot find a matched itwiz file", printed);
        }
    }
}
