/*
 * Exercises the wizard plug-in's forms end to end on the host's UI thread, against sample models
 * loaded into an in-memory engine control unit. An assembly-level orderer runs the non-parallel
 * WizardUI collection before the other collections. The host is started lazily once, after its
 * units registry key is reset, and the launcher is taken from the host's container. Every control
 * access goes through Ui, which marshals onto the launcher's thread and rethrows failures on the
 * test thread. A typical test calls Connect, opens a form with Show, drives controls or answers
 * modal dialogs through the timer-based OnDialog and Answering, then checks calibration options or
 * ECU items; Dispose disconnects the model and hides the forms left visible.
 */
using GALRILOR.InfinityTuner;
using GALRILOR.InfinityTuner.Wizard;
using GALRILOR.InfinityTuner.Wizard.UI;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using TunerHost;
using Xunit;

[assembly: TestCollectionOrderer("GALRILOR.Tests.WizardUIFirst", "GALRILOR.Tests")]

namespace GALRILOR.Tests
{
    /// <summary>
    /// Run apart from every other test: ELApi and the wizard's forms are static, and under Mono a
    /// modal dialog takes a window of another test's UI thread as its owner.
    /// </summary>
    [CollectionDefinition("WizardUI", DisableParallelization = true)]
    public class WizardUICollection
    {
    }

    /// <summary>
    /// The wizard's collection first: the host's start switches Mono's cross-thread check on while its
    /// UI thread builds its windows, and another UI thread's loop (the EEU monitor's, once EventHostTests
    /// started it) would take X events of those windows and fail.
    /// </summary>
    public class WizardUIFirst : ITestCollectionOrderer
    {
        public IEnumerable<Xunit.Abstractions.ITestCollection> OrderTestCollections(IEnumerable<Xunit.Abstractions.ITestCollection> testCollections)
        {
            // OrderBy is a stable sort, so the collection named WizardUI (key 0) moves first and
            // the others (key 1) keep their given order.
            return testCollections.OrderBy(c => c.DisplayName == "WizardUI" ? 0 : 1);
        }
    }

    /// <summary>
    /// The wizard's screens as WizardLauncher.ShowWizardForm opens them, on the sample models in the
    /// in-memory engine control unit. The launcher and its forms live on the host's UI thread for
    /// the whole run, as in the host (its forms are static).
    /// </summary>
    [Collection("WizardUI")]
    public class WizardUITests : IDisposable
    {
        private const string FullModel = "wizard-sample.json";
        private const string DiagnosticsModel = "wizard-diagnostics.json";

        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safety mode, so StartHost runs once, on the first
        /// read of Launcher, whichever test or thread gets there first.
        /// </summary>
        private static readonly Lazy<WizardLauncher> _launcher = new Lazy<WizardLauncher>(StartHost);

        /// <summary>
        /// The model the current test connected; set by Connect and replaced by the next test's
        /// Connect.
        /// </summary>
        private ModelEcu _ecu;

        /// <summary>The launcher in the host's side pane, on the wizard's UI thread.</summary>
        private static WizardLauncher Launcher { get { return _launcher.Value; } }

        public WizardUITests()
        {
            // Mono's modal loop reaches the windows of every UI thread of the process, also those
            // of other tests (see EventManagerDialogTests), and each UI thread's loop handles X events
            // of the others' windows; set after the host, which sets it on, and left off
            Assert.NotNull(Launcher);
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        public void Dispose()
        {
            // the model is disconnected and every form the test opened hidden again, as the host
            // and the forms' Close buttons do
            Launcher.ModelDisconnected();
            // Clearing both calibrations makes the wait loop in the next Connect hold until the
            // launcher loads the new model; with a stale value left here that loop would end at
            // once.
            WizardManager.GetInstance().Calibration = null;
            WizardManager.GetInstance().DiagnosticsCal = null;
            Ui(() =>
            {
                // ToList takes the visible wizard forms first, so no form is hidden while
                // Application.OpenForms is being enumerated; the cast to Form assumes each
                // IWizardForm is a Form.
                foreach (var f in Application.OpenForms.OfType<IWizardForm>().Where(f => ((Form)f).Visible).ToList())
                {
                    f.HideForm();
                }
            });
        }

        /// <summary>
        /// Loads the plug-in as the host does (once per process: its forms are static and stay
        /// on its UI thread), with the US units system chosen and no unit choice left by an earlier run.
        /// </summary>
        private static WizardLauncher StartHost()
        {
            // The false argument lets the delete pass when the key is absent, as on a first run;
            // the key is then recreated holding only UnitsSystem.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\GALRILOR\InfinityTuner\Units", false);
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\GALRILOR\InfinityTuner\Units"))
            {
                key.SetValue("UnitsSystem", "US");
            }
            HostCommands.Start();
            // The launcher must be the container's first control; otherwise the cast throws, and
            // since Lazy keeps that exception, every later read of Launcher fails too.
            return (WizardLauncher)WizardContainer.Current.Controls[0];
        }

        private static void Ui(Action action)
        {
            // The returned 0 only lets an action go through the Func overload.
            Ui(() => { action(); return 0; });
        }

        /// <summary>
        /// Runs on the UI thread; an exception there is thrown again here, and the UI thread's
        /// loop goes on.
        /// </summary>
        private static T Ui<T>(Func<T> func)
        {
            T result = default(T);
            Exception error = null;
            // Invoke blocks the test thread until the delegate has run on the UI thread; catching
            // inside keeps the exception off the UI thread's loop.
            Launcher.Invoke((Action)(() =>
            {
                try { result = func(); }
                catch (Exception e) { error = e; }
            }));
            if (error != null)
            {
                // ExceptionDispatchInfo rethrows the captured exception with its original stack
                // trace, so a failed assertion inside Ui reads as if it were thrown here.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            }
            return result;
        }

        /// <summary>
        /// Loads the model into the stand-in and connects it, as the host does off its UI thread,
        /// then waits until the launcher has loaded the model's calibration.
        /// </summary>
        private ModelEcu Connect(string model)
        {
            var launcher = Launcher;
            // Disconnecting first makes the launcher drop any model still connected before the new
            // one is attached.
            launcher.ModelDisconnected();
            _ecu = ModelEcu.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Models", model));
            _ecu.Attach();
            // an ECU holds valid (here empty) session notes in Model_ID
            Assert.True(ELModelID.StoreDataInString2("Model_ID", CalInfo.WriteToByteArray(new CalInfo())));
            launcher.ModelConnected();
            var wm = WizardManager.GetInstance();
            // Polls at most 600 times every 50 ms, about 30 seconds, until either calibration
            // appears; the assertion after it turns a timeout into a failure.
            for (int i = 0; i < 600 && wm.Calibration == null && wm.DiagnosticsCal == null; i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(wm.Calibration != null || wm.DiagnosticsCal != null);
            return _ecu;
        }

        private static T Show<T>(WizardFormTypes type) where T : Form
        {
            Launcher.ShowWizardForm(type);
            // Single fails when no visible form of type T exists or when more than one does, so a
            // form left visible by an earlier step shows up here.
            return Ui(() => Application.OpenForms.OfType<T>().Single(f => f.Visible));
        }

        /// <summary>
        /// Depth first, each control before its descendants; evaluated lazily, so the controls are
        /// read only while the caller enumerates.
        /// </summary>
        private static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (var d in All(c))
                {
                    yield return d;
                }
            }
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // The recursive search must find exactly one control of that name, and the cast fails
            // when that control is not a T.
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Acts on the next modal dialog of type T once it runs its own loop on the UI thread (a
        /// timer there sees it on two ticks; a result set before the loop starts is reset).
        /// </summary>
        private static void OnDialog<T>(Action<T> act) where T : Form
        {
            // Only the timer is set up here; the Ui call returns at once, and the caller then
            // starts whatever opens the dialog.
            Ui(() =>
            {
                T seen = null;
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (o, e) =>
                {
                    var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                    // A first sighting records the dialog and waits; a null or different dialog
                    // restarts the count, so act runs only on a dialog seen on two ticks in a row,
                    // by then inside its own modal loop.
                    if (dialog == null || dialog != seen) { seen = dialog; return; }
                    // Disposed before act, so act runs once even if it opens further dialogs.
                    timer.Dispose();
                    act(dialog);
                };
                timer.Start();
            });
        }

        /// <summary>
        /// Answers every dialog that opens while the action runs; returns their types and titles.
        /// </summary>
        private static List<string> Answering(DialogResult answer, Action action)
        {
            var seen = new List<string>();
            // The modal dialogs of the previous tick; a dialog is answered only when it is in this
            // list too.
            var open = new List<Form>();
            var timer = Ui(() =>
            {
                var t = new System.Windows.Forms.Timer { Interval = 50 };
                t.Tick += (o, e) =>
                {
                    var dialogs = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList();
                    // answered on the second tick that sees it, as in OnDialog
                    foreach (var dialog in dialogs.Where(open.Contains))
                    {
                        seen.Add(dialog.GetType().Name + ":" + dialog.Text);
                        // Setting DialogResult on a modal form closes it and ends its ShowDialog
                        // with that result.
                        dialog.DialogResult = answer;
                    }
                    open = dialogs;
                };
                t.Start();
                return t;
            });
            try
            {
                // Runs on the test thread; when it blocks in a Ui call while a dialog is modal on
                // the UI thread, the modal loop still pumps the timer's ticks.
                action();
            }
            finally
            {
                // Disposed on the UI thread that owns it, and in finally so a failing action
                // leaves no timer answering later tests' dialogs.
                Ui(() => timer.Dispose());
            }
            // A dialog that stays open is listed again on each later tick, so one that does not
            // close at once appears more than once.
            return seen;
        }

        [Fact]
        public void BoostPageRowsFollowTheModeAndTheModeKeepsWhenThePageHides()
        {
            Connect(FullModel);
            var mode = WizardManager.GetInstance().Calibration.GetOption<BoostModes>("Boost Mode");
            var form = Show<MainWizardForm>(WizardFormTypes.MainWizardForm);
            // True when any visible option control anywhere in the form shows an option whose name
            // starts with the given text; called through Ui because it reads controls.
            Func<string, bool> shown = name => All(form).Any(c => c.Visible && c is IOptionControl o && o.Option != null && o.Option.Name.StartsWith(name));
            // The mode changes while Boost Control is shown, so the rows must follow the change
            // live.
            Ui(() => { form.ShowWizard("Boost Control"); mode.Value = BoostModes.BoostByTime; return 0; });
            Assert.False(Ui(() => shown("Boost By Target Table")));
            Assert.True(Ui(() => shown("Boost Timer Hold Below TPS")));
            // Leaving for Engine and coming back must not write another mode over BoostByTime.
            Ui(() => { form.ShowWizard("Engine"); form.ShowWizard("Boost Control"); return 0; });
            Assert.Equal(BoostModes.BoostByTime, mode.Value);
        }

        [Fact]
        public void InjectorSetupSecondaryRowsFollowHasSecondaryInjectors()
        {
            Connect(FullModel);
            var cal = WizardManager.GetInstance().Calibration;
            var form = Show<MainWizardForm>(WizardFormTypes.MainWizardForm);
            var row = Ui(() =>
            {
                form.ShowWizard("Injector Setup");
                var page = All(form).OfType<InjectorSetupWizardUserControl>().Single(p => p.Visible);
                // The Secondary Fuel Type label stands for its row; its Visible is read before and
                // after the option changes, both times on the UI thread.
                return All(page).OfType<Label>().Single(c => c.Text == "Secondary Fuel Type");
            });
            Assert.False(Ui(() => row.Visible));
            Ui(() => cal.GetOption<bool>("Has Secondary Injectors").Value = true);
            Assert.True(Ui(() => row.Visible));
        }

        [Fact]
        public void HasSecondaryInjectorsStaysWhenTheWizardClosesFromAnotherPage()
        {
            Connect(FullModel);
            var hasSecondary = WizardManager.GetInstance().Calibration.GetOption<bool>("Has Secondary Injectors");
            var form = Show<MainWizardForm>(WizardFormTypes.MainWizardForm);
            // The option is set on Injector Setup and that page is left before Close, so closing
            // from Cam/Crank must keep the value; any question at closing is answered Cancel.
            Ui(() => { form.ShowWizard("Injector Setup"); hasSecondary.Value = true; form.ShowWizard("Cam/Crank"); });
            Answering(DialogResult.Cancel, () => Ui(() => Find<Button>(form, "button_Close").PerformClick()));
            Assert.True(hasSecondary.Value);
        }

        [Fact]
        public void InjectorSetupRotaryLoadsWithInjectorsFromFiveUpSecondary()
        {
            Connect(FullModel);
            // Six cylinders are set before the form opens, so the rotary page loads with that
            // count.
            WizardManager.GetInstance().Calibration.GetOption<byte>("Number of Cylinders").Value = 6;
            var form = Show<MainWizardForm>(WizardFormTypes.MainWizardForm);
            var page = Ui(() =>
            {
                form.ShowWizard("Injector Setup Rotary");
                return All(form).OfType<InjectorSetupWizardUserControl>().Single(p => p.Visible);
            });
            Assert.True(Ui(() => page.IsCalibrationLoaded));

            // the Type editor of the secondary injector 8 opens on its type, so confirming it keeps that type
            var shown = Ui(() =>
            {
                var list = Find<BrightIdeasSoftware.ObjectListView>(page, "galrilorObjectListView_Injectors");
                // Picks the row with InjectorNumber 7, opens the editor of its Type column, reads
                // the value the combo opens on, then commits with FinishCellEdit(true).
                var item = list.Items.Cast<BrightIdeasSoftware.OLVListItem>().Single(i => ((InjectorPhasing)i.RowObject).InjectorNumber == 7);
                list.StartCellEdit(item, list.Columns.Cast<ColumnHeader>().Single(c => c.Text == "Type").Index);
                var editor = list.Controls.OfType<ComboBox>().Single();
                var value = editor.SelectedValue;
                list.FinishCellEdit(true);
                return value;
            });
            Assert.Equal(RotaryInjectorTypes.Secondary, shown);
        }

        [Fact]
        public void ATableAxisPointMovedPastItsNeighbourTakesItsValueAlong()
        {
            Connect(FullModel);
            var cal = WizardManager.GetInstance().Calibration;
            var axis = cal.GetOption<float[]>("Coolant Temp Breakpoints");
            var values = cal.GetOption<float[]>("Coolant Temp Table");
            var form = Show<MainWizardForm>(WizardFormTypes.MainWizardForm);
            Ui(() =>
            {
                form.ShowWizard("Coolant Temperature");
                // Row 0, column 0 of the bound table is the first breakpoint; setting it to 2
                // moves it past its neighbour, and the expected arrays show the axis sorted again
                // with the values following their points.
                All(form).OfType<Table1DEdit>().Single().BindedDataTable.Rows[0][0] = 2f;
            });
            Assert.Equal(new[] { 1.5f, 2, 2.5f, 3.5f, 4.5f }, axis.Value);
            // Values are rounded to one decimal so float noise does not break the comparison.
            Assert.Equal(new[] { 80.0, 120, 40, 10, -20 }, values.Value.Select(v => Math.Round(v, 1)));
        }

        [Fact]
        public void IgnitionSyncRetardBelowOneStepBorrowsACamTooth()
        {
            Connect(FullModel);
            var cal = WizardManager.GetInstance().Calibration;
            var offset = cal.GetOption<float>(TrigOffset.NAME);
            var camSync = cal.GetOption(CamSyncAdjust.NAME);
            // Integer division happens before the conversion: 36 teeth give 10 degrees, while 7
            // teeth would give 51, not 51.43.
            float spacing = 360 / int.Parse(cal.GetOption("Crank Teeth Count").ValueString);
            var form = Show<MainWizardForm>(WizardFormTypes.MainWizardForm);
            Func<string, float, float[]> retard = (button, from) => Ui(() =>
            {
                // Each call starts from the given offset and cam sync 3, so the two clicks are
                // checked independently.
                offset.Value = from;
                camSync.ValueString = "3";
                Find<Button>(form, button).PerformClick();
                return new[] { offset.Value, float.Parse(camSync.ValueString) };
            });
            // a pickup delay beyond the designer's slider and box ranges, within the option's
            var delay = cal.GetOptionAs<ICalibrationOptionBase<int>>("Pickup Sensor Delay [us/10]");
            // MaxValue is raised before Value so that 6000 lies within the option's range.
            delay.MaxValue = 10000;
            delay.Value = 6000;
            Ui(() => form.ShowWizard("Ignition Sync"));
            // The trackbar carries the raw 6000 and the box a tenth of it, 600.
            Assert.Equal(new[] { 6000m, 600 }, Ui(() => new[] { Find<TrackBar>(form, "trackBar_DelayLevel").Value, Find<NumericUpDown>(form, "numericUpDown_DelayLevel").Value }));

            // the offset wraps into the previous tooth, so the angle drops by the step
            Assert.Equal(new[] { spacing - 0.5f, 2 }, retard("button_RetTimingSmall", 0));
            Assert.Equal(new[] { spacing - 2, 2 }, retard("button_RetTimingLarge", 3));
        }

        [Fact]
        public void RevLimit2StepInputMethodReachesItsItems()
        {
            Connect(FullModel);
            var cal = WizardManager.GetInstance().Calibration;
            var form = Show<MainWizardForm>(WizardFormTypes.MainWizardForm);
            Ui(() =>
            {
                form.ShowWizard("Rev Limit 2 Step");
                Find<RadioButton>(form, "radioButton_DisabledWhen12V").PerformClick();
            });
            var method = cal.GetOption<TwoStepInputMethods>(TwoStepInputMethod.NAME);
            Assert.Equal(TwoStepInputMethods.DisableWhen12V, method.Value);
            // SaveToModel writes the method to the ECU; the invert item read back must then be 1.
            Assert.True(method.SaveToModel());
            float invert = 0;
            bool same = false;
            Assert.True(ELGenericItem.GetBothOutputAndInitialValue(ELItemNames.TwoStepClutchInvert, ref invert, ref same));
            Assert.Equal(1f, invert);
        }

        [Fact]
        public void UserGPIOsPageKeepsTheConditionItOpensWith()
        {
            Connect(FullModel);
            var atLeast = WizardManager.GetInstance().Calibration.GetOption<bool>("GPO RPM Active When");
            // Set before the page opens, so opening User GPIOs must not change it.
            atLeast.Value = true;
            var form = Show<MainWizardForm>(WizardFormTypes.MainWizardForm);
            Ui(() => form.ShowWizard("User GPIOs and PWM"));
            Assert.True(atLeast.Value);
        }

        [Fact]
        public void AOneKeyEditReachesItsOptionWhenTheFieldIsLeft()
        {
            Connect(FullModel);
            var form = Show<MainWizardForm>(WizardFormTypes.MainWizardForm);
            var option = Ui(() =>
            {
                form.ShowWizard("Engine");
                var editor = All(form).OfType<OptionNumUpDown>().Single(c => c.Option != null && c.Option.Name == "Engine Displacement");
                editor.Focus();
                // the focused box selects its text, one key replaces it, then focus leaves
                editor.Controls.OfType<TextBox>().Single().SelectedText = "7";
                // Reflection calls the protected OnLostFocus to raise LostFocus as if focus had
                // moved away.
                typeof(Control).GetMethod("OnLostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { EventArgs.Empty });
                return (ICalibrationOptionBase<float>)editor.Option;
            });
            // Compared in display units to three decimal places.
            Assert.Equal(7f, option.ValueInDisplayUnit, 3);
        }

        [Fact]
        public void MainWizardShowsOnePagePerPageAndWritesChangedValues()
        {
            var ecu = Connect(FullModel);
            var cal = WizardManager.GetInstance().Calibration;
            var form = Show<MainWizardForm>(WizardFormTypes.MainWizardForm);

            // One tab per page, in the page order the model info gives.
            var pages = Ui(() => All(form).OfType<GALRILOR.UI.HeaderlessTabControl>().Single().TabPages.Cast<TabPage>().Select(p => p.Text).ToList());
            Assert.Equal(cal.ModelInfo.WizardPageDisplayOrder, pages);
            // the Engine page shows the seeded cylinder count, its combo box writes no value of its own
            Assert.Equal("8", Ui(() => { form.ShowWizard("Engine"); return All(form).OfType<OptionComboBox>().First(c => c.Option != null && c.Option.Name == "Number of Cylinders").Text; }));

            // an editor on a generic page writes the item it shows
            var generic = cal.ModelInfo.WizardPageDisplayOrder.First(p => !cal.ModelInfo.UsePredefinedUI(p));
            var editor = Ui(() =>
            {
                form.ShowWizard(generic);
                // Every group is expanded, since the search below takes only visible editors and
                // collapsed groups hide theirs.
                foreach (var group in All(form).OfType<ExpanderLabel>())
                {
                    group.Expanded = true;
                }
                return All(form).OfType<OptionNumUpDown>().First(c => c.Visible && c.Option.Name == "Rev Limit");
            });
            var newValue = Ui(() =>
            {
                // Steps up unless the value is at Maximum, then steps down, so the value always
                // changes and stays in range: a value of 7000 with maximum 7000 and increment 100
                // becomes 6900.
                editor.Value = editor.Value < editor.Maximum ? editor.Value + editor.Increment : editor.Value - editor.Increment;
                // Validate commits the box's text as the editor's value, which the read-back below
                // finds written.
                editor.Validate();
                return (float)editor.Value;
            });
            // read back from the ECU, the editor shows the written value again
            Assert.Equal(newValue, Ui(() => { editor.Option.ReadFromModel(); return (float)editor.Value; }), 3);

            // Close commits the changes to the ECU and hides the form
            // the fresh sample holds no invalid data, so nothing is offered for fixing first
            int commits = ecu.Commits;
            var seen = Answering(DialogResult.Cancel, () => Ui(() => Find<Button>(form, "button_Close").PerformClick()));
            Assert.Empty(seen);
            Assert.True(ecu.Commits > commits);
            Assert.False(Ui(() => form.Visible));
        }

        [Fact]
        public void MainWizardRefusesWithoutConnectedModel()
        {
            Connect(FullModel);
            // The model is disconnected right after a connect, so the launcher has had a
            // calibration and lost it.
            Launcher.ModelDisconnected();
            var messages = new List<string>();
            var hostProxy = ELApi.HostErrorMessageProxy;
            // The host's error proxy is swapped for one that records messages and reports them
            // handled; finally restores it even if opening throws.
            ELApi.HostErrorMessageProxy = (message, severity) => { messages.Add(message); return true; };
            try
            {
                Launcher.ShowWizardForm(WizardFormTypes.MainWizardForm);
            }
            finally
            {
                ELApi.HostErrorMessageProxy = hostProxy;
            }
            Assert.Contains(messages, m => m.Contains("ECU is connected"));
            Assert.False(Ui(() => Application.OpenForms.OfType<MainWizardForm>().Any(f => f.Visible)));
        }

        [Fact]
        public void TriggerOutputDrivesTheOutputsEventItems()
        {
            Connect(DiagnosticsModel);
            var diag = WizardManager.GetInstance().DiagnosticsCal;
            var form = Show<OutputDiagnosticsMainForm>(WizardFormTypes.DiagnosticsForm);
            // The first output whose event type is Coil; its EAL index is what the diagnostics
            // event must carry.
            var coil = diag.AllOutputs.First(o => o.EventType == "Coil");

            Ui(() =>
            {
                Find<BrightIdeasSoftware.ObjectListView>(form, "objectListViewBasic").SelectedObject = coil;
                Find<Button>(form, "buttonTriggerOutput").PerformClick();
            });

            byte type = 0, index = 0;
            // Both fields of the diagnostics event struct are read back from the ECU after the
            // trigger click.
            Assert.True(ELGenericItem.GetByteValue(Tuple.Create(diag.OutputDiagnosticsEventName, ELStructFieldNames.event_type), ref type));
            Assert.True(ELGenericItem.GetByteValue(Tuple.Create(diag.OutputDiagnosticsEventName, ELStructFieldNames.event_index), ref index));
            Assert.Equal(2, type); // spark
            Assert.Equal(coil.EAL_Index, index);
        }

        [Fact]
        public void TriggerLowsidePulsesItsTriggerAndHighlightsItsPin()
        {
            Connect(DiagnosticsModel);
            var diag = WizardManager.GetInstance().DiagnosticsCal;
            var form = Show<OutputDiagnosticsMainForm>(WizardFormTypes.DiagnosticsForm);
            var list = Ui(() => Find<BrightIdeasSoftware.ObjectListView>(form, "objectListViewBasic"));
            var lowside = diag.AllOutputs.Single(o => o.FunctionName == "Lowside 0");

            Ui(() => list.SelectedObject = lowside);
            Assert.Equal("Selected Pin : C2 - 1", Ui(() => Find<Label>(form, "labelC").Text));

            // the test outputs of the lowside items as the model receives them
            var writes = new List<string>();
            var target = ELApi.GetELBaseTarget;
            // Wraps the EL base target. SetItem requests for items whose names begin with LS are
            // recorded as name=value, reading four bytes at offset 8 of the item data as a float.
            // Every request then goes on to the saved target, so the model still receives the
            // writes.
            ELApi.GetELBaseTarget = (ref tag_ELItemInstanceId source, ref GetELItemUnion data) =>
            {
                string item = Marshal.PtrToStringAnsi(source.itemName);
                if (source.request == ELRequest.SetItem && item.StartsWith("LS"))
                {
                    writes.Add(item + "=" + BitConverter.ToSingle(BitConverter.GetBytes(Marshal.ReadInt32(data.pItem, 8)), 0));
                }
                return target(ref source, ref data);
            };
            try
            {
                Ui(() => Find<Button>(form, "buttonTriggerOutput").PerformClick());
            }
            finally
            {
                // Restored in finally so a failing click does not leave later tests on the
                // wrapper.
                ELApi.GetELBaseTarget = target;
            }
            // every lowside off, the chosen one on, then the trigger pulses
            Assert.Equal(new[] { "LS0_Enable=0", "LS1_Enable=0", "LS0_Enable=1", "LS_Trigger=1", "LS_Trigger=0" }, writes);
        }

        [Fact]
        public void DBWSetupWritesTheCalculatedSensorRanges()
        {
            Connect(FullModel);
            var cal = WizardManager.GetInstance().Calibration;
            DBWSetupForm dbw = null;
            // Any question the form asks on opening is answered OK; the form is kept for the steps
            // below.
            Answering(DialogResult.OK, () => dbw = Show<DBWSetupForm>(WizardFormTypes.DBWSetupForm));
            Assert.True(cal.DBWFeature.Available, cal.DBWFeature.WhyIsNotAvailable);

            // the form's voltages (0.5 V closed, 4.5 V open) give that range padded by 5% and clamps of -5..105%,
            // for the second body too, and the resting 0.9 V (10%) the bias bracket 9.5..10.5
            Ui(() => All(dbw).OfType<CheckBox>().Single(c => c.Text == "Two throttle bodies").Checked = true);
            // one sensor of a pair open above 4.7 V is refused
            Ui(() => Find<NumericUpDown>(dbw, "volts_1_1").Value = 4.8m);
            // Write with 4.8 V in volts_1_1 must be refused with the status checked below; 4.5 V
            // then passes.
            Ui(() => Find<Button>(dbw, "button_Write").PerformClick());
            Assert.StartsWith("Error: maximum sensor voltage cannot exceed 4.70 Volts", Ui(() => Find<Label>(dbw, "label_Status").Text));
            Ui(() => Find<NumericUpDown>(dbw, "volts_1_1").Value = 4.5m);
            Ui(() => Find<Button>(dbw, "button_Write").PerformClick());
            Assert.Equal("The drive by wire calibration was written.", Ui(() => Find<Label>(dbw, "label_Status").Text));
            var range = cal.GetOption<Range>(DBW1TPSAMinMax.NAME);
            var clamp = cal.GetOption<Range>(DBW1TPSAClamp.NAME);
            var range2 = cal.GetOption<Range>(DBW2TPSAMinMax.NAME);
            var bias = cal.GetOption<float[]>(DBWBias.NAME);
            Assert.True(range.ReadFromModel() && clamp.ReadFromModel() && range2.ReadFromModel() && bias.ReadFromModel());
            // The span is 4.5 - 0.5 = 4 V, and 5% of it is 0.2 V: 0.5 - 0.2 = 0.3 and 4.5 + 0.2 =
            // 4.7, the same for the second body.
            Assert.Equal(new[] { 0.3f, 4.7f, -5f, 105f, 0.3f, 4.7f }, new[] { range.Value.Lower, range.Value.Upper, clamp.Value.Lower, clamp.Value.Upper, range2.Value.Lower, range2.Value.Upper });
            // The resting 0.9 V is (0.9 - 0.5) / 4 = 10% of the span, and the bracket is 10 ± 0.5
            // between 0 and 100; rounding to three places absorbs float noise.
            Assert.Equal(new[] { 0, 9.5, 10, 10.5, 100 }, bias.Value.Select(v => Math.Round(v, 3)));
        }

        [Fact]
        public void PinOutListsThePinsAndCopiesThemToTheClipboard()
        {
            Connect(FullModel);
            var pinOut = WizardManager.GetInstance().Calibration.ModelInfo.PinOut;
            var form = Show<PinOutForm>(WizardFormTypes.PinOutForm);
            var list = Ui(() => Find<BrightIdeasSoftware.ObjectListView>(form, "galrilorObjectListView1"));
            // At least one row per pin-out entry; the list may hold more.
            Assert.True(Ui(() => list.Items.Count) >= pinOut.Count);

            // A message box the copy may show is answered OK.
            Answering(DialogResult.OK, () => Ui(() => Find<Button>(form, "buttonCopy").PerformClick()));
            // Read on the UI thread, whose message loop Clipboard needs; StringSplitOptions.None
            // keeps a trailing empty line, so the count check below also rules out a final
            // newline.
            var lines = Ui(() => Clipboard.GetText()).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal("Pin\tInput-Output\tFunction", lines[0]);
            Assert.Equal(Ui(() => list.Items.Count), lines.Length - 1);
            Assert.StartsWith((string)pinOut.First()["pin"] + "\t", lines[1]);
        }

        [Fact]
        public void LogbookShowsTheHistoryAndChecksTheAdminPassword()
        {
            Connect(FullModel);
            Assert.True(ConnectedModel.ChangePassword("secret1"));
            var form = Show<LogbookMainForm>(WizardFormTypes.LogbookForm);
            // Engine Runtime is left out of the comparison, and names are compared sorted so row
            // order does not matter.
            var items = form.Logbook.Items.Where(i => i.Option.Name != "Engine Runtime").Select(i => i.Option.Name).ToList();
            Assert.NotEmpty(items);
            Assert.Equal(items.OrderBy(n => n), Ui(() => Find<ListView>(form, "objectListView1").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n).ToList()));

            // a wrong password keeps the login open and the admin functions hidden
            var admin = Ui(() => Find<GroupBox>(form, "groupBox_Admin"));
            bool refused = false;
            // The handler is armed first; the admin click below blocks inside ShowDialog until the
            // handler's second, correct password closes the login.
            OnDialog<LogbookLoginForm>(login =>
            {
                Find<TextBox>(login, "textBoxPassword").Text = "wrong!!";
                Find<Button>(login, "buttonOK").PerformClick();
                // Evaluated between the two attempts: the wrong password must leave the login
                // visible with its error label shown and the admin group hidden.
                refused = login.Visible && Find<Label>(login, "labelError").Visible && !admin.Visible;
                Find<TextBox>(login, "textBoxPassword").Text = "secret1";
                Find<Button>(login, "buttonOK").PerformClick();
            });
            Ui(() => Find<Button>(form, "button_Admin").PerformClick());
            Assert.True(refused);
            Assert.True(Ui(() => admin.Visible));

            // Change Password stores the new one in the ECU
            OnDialog<LogbookChangePassword>(dialog =>
            {
                Find<TextBox>(dialog, "textBoxNewPassword").Text = "secret2";
                Find<TextBox>(dialog, "textBoxRepeatPassword").Text = "secret2";
                Find<Button>(dialog, "buttonOK").PerformClick();
            });
            Ui(() => Find<Button>(form, "buttonChangePW").PerformClick());
            // Checked against the ECU, not the form: the new password passes and the old one
            // fails.
            Assert.True(ConnectedModel.TestPassword("secret2"));
            Assert.False(ConnectedModel.TestPassword("secret1"));
        }

        [Fact]
        public void APresetOfTheModelsScopeIsBrowsedAppliedAndNamed()
        {
            Connect(FullModel);
            // The wizard the calibration matches for coolant temperature starts on the generic
            // preset.
            var wizard = WizardManager.GetInstance().Calibration.GetMatchedWizard(GALRILOR.Database.InfinityTunerWizardTypes.CoolantTemperature);
            Assert.Equal("Generic Coolant Sensor", wizard.Name);
            var offered = new List<string>();
            // The handler records every preset name offered, selects the one the test expects
            // afterwards, and closes with OK.
            OnDialog<GALRILOR.Database.WizardScriptSelectionForm>(dialog =>
            {
                var list = All(dialog).OfType<ListBox>().Single();
                offered.AddRange(list.Items.Cast<GALRILOR.Database.InfinityTunerWizardScript>().Select(w => w.Name));
                list.SelectedIndex = offered.IndexOf("GM Coolant Sensor");
                dialog.DialogResult = DialogResult.OK;
            });
            // Called on the UI thread, where it opens the selection dialog modally.
            Ui(() => wizard.GetUserSelected(null));
            // the preset whose scope excludes the model is not offered
            Assert.DoesNotContain("Marine Coolant Sensor", offered);
            Assert.Equal("GM Coolant Sensor", wizard.Name);
            byte type = 0;
            // The buffer is refreshed before reading, so the output type reflects what the chosen
            // preset wrote.
            Assert.True(ELGenericItem.RefreshBuffer("CoolantTempCal [C]"));
            Assert.True(ELGenericItem.GetByteValue(Tuple.Create("CoolantTempCal [C]", ELStructFieldNames._output_type), ref type));
            Assert.Equal((byte)ThermistorOutputTypes.GM12146312_Clt_degC, type);
        }

        [Fact]
        public void AFunctionChosenInAnOutputsDialogReachesItsTable()
        {
            Connect(FullModel);
            var output = WizardManager.GetInstance().Calibration.GetOption("Spare GPO1");
            var form = Show<MainWizardForm>(WizardFormTypes.MainWizardForm);
            var list = Ui(() =>
            {
                form.ShowWizard("Coolant Temperature");
                // The list on that page that holds the Spare GPO1 option among its objects.
                return All(form).OfType<BrightIdeasSoftware.ObjectListView>().Single(l => l.Objects.Cast<object>().Contains(output));
            });
            bool conditionShown = false;
            OnDialog<InputOutputCalibration>(dialog =>
            {
                var function = All(dialog).OfType<OptionComboBox>().Single(c => c.Option == output);
                // The function is picked by its exact text; the Condition label must be visible
                // after that choice.
                function.SelectedIndex = function.FindStringExact("BoostControl [%]");
                conditionShown = All(dialog).OfType<Label>().Single(l => l.Text == "Condition").Visible;
                dialog.Close();
            });
            // the list's tab shown and its row double-clicked open the dialog
            Ui(() =>
            {
                // The list's grandparent is taken as its tab page; selecting that tab first makes
                // the list visible before the protected OnDoubleClick is raised by reflection.
                var page = (TabPage)list.Parent.Parent;
                ((TabControl)page.Parent).SelectedTab = page;
                list.SelectedObject = output;
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
            });
            Assert.True(conditionShown);

            // a duty function is the table's y input, and the y axis steps evenly up to its limit
            byte input = 0;
            float[] y = null;
            // The table's buffer is refreshed first, then its axis selector and y points are read
            // back from the ECU.
            Assert.True(ELGenericItem.RefreshBuffer("SpareGPO1 [%]"));
            Assert.True(ELGenericItem.GetByteValue(Tuple.Create("SpareGPO1 [%]", ELStructFieldNames.axis1_selector), ref input));
            Assert.True(ELGenericItem.GetArray(Tuple.Create("SpareGPO1 [%]", ELStructFieldNames.axis1_points), ref y));
            Assert.Equal(3, input);
            Assert.Equal(new float[] { 0, 24, 48, 72, 96 }, y);
        }

        [Fact]
        public void SessionNotesAreSavedAndShownAgain()
        {
            Connect(FullModel);
            var form = Show<SessionNotesForm>(WizardFormTypes.SessionNotesForm);
            Ui(() =>
            {
                Find<TextBox>(form, "textBoxNotes").Text = "new plugs fitted";
                Find<TextBox>(form, "textBoxTrack").Text = "Laguna";
                // Save writes the fields; the form is then hidden, and reopening it must refill
                // them from what was saved.
                Find<Button>(form, "buttonSave").PerformClick();
                form.HideForm();
            });

            form = Show<SessionNotesForm>(WizardFormTypes.SessionNotesForm);
            Assert.Equal("new plugs fitted", Ui(() => Find<TextBox>(form, "textBoxNotes").Text));
            Assert.Equal("Laguna", Ui(() => Find<TextBox>(form, "textBoxTrack").Text));
        }

        [Fact]
        public void UnitsSystemAndUnitLinkChangeTheShownUnits()
        {
            Connect(FullModel);
            var cal = WizardManager.GetInstance().Calibration;
            // Each option's units symbol by name, taken after each choice of units system so the
            // two can be compared.
            Func<Dictionary<string, string>> symbols = () => cal.AllOptions.ToDictionary(o => o.Name, o => o.UnitsSysmbol);

            var form = Show<UnitsPreferenceForm>(WizardFormTypes.UnitsPreferenceForm);
            Ui(() => { Find<RadioButton>(form, "radioButton_US").Checked = true; Find<Button>(form, "button_OK").PerformClick(); });
            var us = symbols();
            form = Show<UnitsPreferenceForm>(WizardFormTypes.UnitsPreferenceForm);
            Ui(() => { Find<RadioButton>(form, "radioButton_SI").Checked = true; Find<Button>(form, "button_OK").PerformClick(); });
            var si = symbols();
            // At least one option must change its symbol between US and SI.
            Assert.Contains(us.Keys, n => us[n] != si[n]);

            // a unit link on a page offers the quantity's units; the choice is shown at once
            var main = Show<MainWizardForm>(WizardFormTypes.MainWizardForm);
            var link = Ui(() =>
            {
                foreach (var page in cal.ModelInfo.WizardPageDisplayOrder)
                {
                    main.ShowWizard(page);
                    // The first link, page by page, whose option is not unit-locked and whose
                    // symbol differs between the two systems; the wizard stays on the page where
                    // it is found.
                    var found = All(main).OfType<OptionLinkLabel>().FirstOrDefault(l => l.Option != null && !l.Option.UnitLocked && us[l.Option.Name] != si[l.Option.Name]);
                    if (found != null) { return found; }
                }
                return null;
            });
            Assert.NotNull(link);
            string before = Ui(() => link.Text);
            string offered = "(no dialog)";
            OnDialog<GALRILOR.Metric.UnitSelectionForm>(dialog =>
            {
                var units = All(dialog).OfType<ListBox>().Single();
                offered = string.Join(";", units.Items.Cast<object>()) + " at " + units.SelectedIndex;
                // Picks the first unit whose text does not contain the link's current text, so the
                // link has to change; offered goes into the failure message.
                units.SelectedIndex = Enumerable.Range(0, units.Items.Count).First(i => !units.Items[i].ToString().Contains(before));
                dialog.DialogResult = DialogResult.OK;
            });
            // Raises the protected OnLinkClicked for the label's first link area, as a click
            // would.
            Ui(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) }));
            string after = Ui(() => link.Text);
            Assert.True(after != before, after + " after choosing from " + offered);
        }

        [Fact]
        public void ToolFormsOpenWithTheirData()
        {
            Connect(FullModel);
            var cal = WizardManager.GetInstance().Calibration;

            // a freshly loaded sample waits for no ECU restart, so the form opens without a question
            DBWSetupForm dbw = null;
            // An empty answer list shows that no dialog opened.
            Assert.Empty(Answering(DialogResult.OK, () => dbw = Show<DBWSetupForm>(WizardFormTypes.DBWSetupForm)));
            Assert.True(Ui(() => All(dbw).OfType<IOptionControl>().Any(c => c.Option != null && c.Option.Name == DBWBTOEnable.NAME)));

            var debug = Show<DebugForm>(WizardFormTypes.DebugForm);
            // One debug row per calibration option, and the model ID shown in the model label.
            Assert.Equal(cal.AllOptions.Count(), Ui(() => Find<ListView>(debug, "listView_Options").Items.Count));
            Assert.Contains(cal.ModelInfo.ModelID, Ui(() => Find<Label>(debug, "label_Model").Text));

            var editor = Show<DatabaseEditorForm>(WizardFormTypes.DatabaseEditorForm);
            Assert.Equal(GALRILOR.Database.GALRILORDatabases.InfinityTunerWizardScripts.Count(), Ui(() => Find<ListView>(editor, "listView_Scripts").Items.Count));
        }

        [Fact]
        public void ExpanderLabelFoldsTheRowsBoundToIt()
        {
            Ui(() =>
            {
                var expander = UIRowsHelper.CreateExpanderLabel("Advanced", Control.DefaultFont.FontFamily);
                var row = new Label();
                using (var form = new Form())
                {
                    form.Controls.Add(expander);
                    form.Controls.Add(row);
                    form.Show();
                    // The row's Visible is bound to the expander's VisibleAndExpanded after the
                    // form is shown.
                    row.DataBindings.Add("Visible", expander, "VisibleAndExpanded");
                    Assert.Equal("Show Advanced", expander.Text);
                    Assert.False(row.Visible);
                    expander.Expanded = true;
                    Assert.Equal("Hide Advanced", expander.Text);
                    Assert.True(row.Visible);
                    // a hidden group hides its rows even when expanded
                    expander.Visible = false;
                    Assert.False(row.Visible);
                }
            });
        }

        [Fact]
        public void FixInvalidDataListsOnlyTheOptionsThatNeedSaving()
        {
            Connect(FullModel);
            var cal = WizardManager.GetInstance().Calibration;
            // an empty input range read from the ECU needs saving
            Assert.True(ELGenericItem.SetSingleValue(Tuple.Create("DBW_APP1 [%]", ELStructFieldNames.input_min, ELStructFieldNames.input_max), 0f, 0f));
            cal.GetOption(DBWAPP1MinMax.NAME).ReadFromModel();
            // The options the form should list: those needing a save and not hidden from the
            // invalid list.
            var invalid = cal.AllOptions.Where(o => o.NeedSaveToModel && !o.HideFromInvalidList).Select(o => o.Name).ToList();
            Assert.NotEmpty(invalid);
            var captions = Ui(() =>
            {
                // Created and disposed on the UI thread; only the texts of its labels are kept.
                using (var form = new FixInvalidDataForm(cal))
                {
                    return All(form).OfType<Label>().Select(l => l.Text).ToList();
                }
            });
            // a range shows its lower caption ("Low | High")
            Assert.All(invalid, name => Assert.Contains(name.Split('|')[0].Trim(), captions));
            // The first option that needs no save must not appear among the captions.
            Assert.DoesNotContain(cal.AllOptions.First(o => !o.NeedSaveToModel).Name, captions);
        }
    }
}
