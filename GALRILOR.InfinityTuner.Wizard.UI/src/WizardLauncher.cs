/*
 * Hosts the control that follows the connection to an ECU model, builds a calibration for the
 * connected model and opens the wizard forms on request. Connection changes arrive through
 * ModelConnected and ModelDisconnected, possibly off the UI thread, and the IsModelConnected
 * setter does the work: it updates the labels, starts calibration preparation and enables the
 * live-data timer, or tears them down. Regular calibrations load on a thread-pool thread through
 * Delegate.BeginInvoke, while diagnostics calibrations load inline. Both kinds are stored on the
 * WizardManager singleton, which also receives this control's dialog and help callbacks.
 * ShowWizardForm checks each form type against the connection and calibration state, then
 * subscribes the form to this control's events only while it is shown. AddToWizardContainer must
 * run before a connection arrives, because it sets the container that channel observation uses.
 */
using GALRILOR.InfinityTuner.Wizard;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using GALRILOR.UI.Chart;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// User control that is placed into an IWizardContainer form and also acts as its
    /// IChannelObserver, receiving ChannelModified for changed channels.
    /// </summary>
    public class WizardLauncher : UserControl, IChannelObserver
    {
        /// <summary>
        /// A WinForms timer raises Tick on the UI thread, so live data is fetched and
        /// LiveDataRefreshed is raised there.
        /// </summary>
        private System.Windows.Forms.Timer _liveDataUpdateTimer;

        /// <summary>
        /// Gate for the live-data timer; the timer itself runs all the time, and this flag decides
        /// whether a tick does any work.
        /// </summary>
        private bool LiveTimerEnabled { get; set; }

        /// <summary>
        /// Static, so the setters of every WizardLauncher instance are serialized on this one lock.
        /// </summary>
        private static object _isModelDisconnectedLocker = new object();
        /// <summary>
        /// Starts signaled. ShowWizardForm resets it while it is choosing and showing a form, and
        /// the disconnect path waits on it, so disconnect handling does not interleave with a show
        /// in progress.
        /// </summary>
        private ManualResetEvent _showingWizardForm = new ManualResetEvent(true);
        /// <summary>
        /// Reset while LoadCalibration runs on the worker thread and set again in its finally
        /// block.
        /// </summary>
        private ManualResetEvent _loadingCal = new ManualResetEvent(true);
        private WizardStates _currentState;
        /// <summary>
        /// Volatile because the getter reads it without taking the lock, from whichever thread
        /// calls it.
        /// </summary>
        private volatile bool _isModelConnected;
        /// <summary>
        /// Records a connection that arrived while CurrentState was not Normal, so
        /// EnterState(Normal) can load the calibration later.
        /// </summary>
        private bool _shouldResumeConnected;
        /// <summary>
        /// The form fields are static, so every launcher instance shares one lazily created
        /// instance of each form.
        /// </summary>
        private static MainWizardForm _mainWizardForm;
        private static DBWSetupForm _DBWSetupForm;
        private static LogbookMainForm _LogbookForm;
        private static SessionNotesForm _SessionNotesForm;
        private static OutputDiagnosticsMainForm _OutputDiagnosticsMainForm;
        private static PinOutForm _pinOutForm;
        private static DebugForm _debugForm;
        private static DatabaseEditorForm _dbEditorFm;
        private static UnitsPreferenceForm _unitsPreferenceForm;
        private static StatusBarForm _statusBarForm;
        public WizardLauncher()
        {
            InitializeComponent();

            // Ticks do nothing until a model connects and the calibration load has been started.
            LiveTimerEnabled = false;
            // An interval of 100 ms gives at most ten FetchLiveData calls per second while
            // enabled.
            _liveDataUpdateTimer = new System.Windows.Forms.Timer() { Interval = 100 };
            _liveDataUpdateTimer.Tick += (s, e) =>
            {
                if (LiveTimerEnabled)
                {
                    LiveDataSink.GetInstance().FetchLiveData();
                    OnLiveDataRefreshed();
                }
            };
            _liveDataUpdateTimer.Start();

            // The manager calls back into this control for message boxes, clipboard access, the
            // status form, help and form display, so those requests end up on this control's UI
            // thread.
            WizardManager.GetInstance().ShowError = ShowError;
            WizardManager.GetInstance().AskUserRetry = AskUserRetry;
            WizardManager.GetInstance().AskUserAccept = AskUserAccept;
            WizardManager.GetInstance().CopyStringToClipBoard = CopyStringToClipBoard;
            WizardManager.GetInstance().ShowStatusForm = ShowStatusForm;
            WizardManager.GetInstance().SetStatusFormText = SetStatusFormText;
            WizardManager.GetInstance().ShowHelp = ShowHelp;
            WizardManager.GetInstance().ShowWizardForm = ShowWizardForm;
            // Manager unit changes are re-raised as this control's own UnitsChanged event, which
            // reaches every registered wizard form.
            WizardManager.GetInstance().UnitsChanged += (o, e) => { OnUnitsChanged(); };

            // Forces creation of the window handle so that Invoke and InvokeRequired work from
            // worker threads before the control is ever shown.
            this.CreateHandle();
        }

        #region properties

        public bool IsModelConnected
        {
            get { return _isModelConnected; }
            private set
            {
                // Checking and changing the value inside the lock keeps two concurrent connect or
                // disconnect calls from running the transition twice.
                lock (_isModelDisconnectedLocker)
                {
                    // Repeated notifications with the same value do nothing, so a second connect
                    // does not reload the calibration.
                    if (_isModelConnected == value) { return; }

                    _isModelConnected = value;

                    UpdateUIForModelConnectedState(_isModelConnected);

                    // A connection arriving during Import or Upgrade is only recorded in the flag;
                    // EnterState(Normal) performs the load later.
                    if (_isModelConnected)
                    {
                        if (CurrentState == WizardStates.Normal)
                        {
                            // The manager's connection flag is set before the calibration load
                            // starts.
                            WizardManager.GetInstance().IsModelConnected = _isModelConnected;
                            StartPrepareCalAndLoadCal();
                            LiveTimerEnabled = true;
                        }
                        else { _shouldResumeConnected = true; }
                    }
                    else
                    {
                        _shouldResumeConnected = false;
                        // Stops channel observation first, so no ChannelModified calls arrive for
                        // a model that is gone; this assumes AddToWizardContainer has set
                        // _wizardContainer.
                        _wizardContainer.Unobserve();
                        WizardManager.GetInstance().IsModelConnected = _isModelConnected;
                        LiveTimerEnabled = false;

                        // wait until the wizard form is closed
                        _showingWizardForm.WaitOne();
                        // Registered wizard forms are told about the disconnect only after any
                        // in-progress ShowWizardForm has released _showingWizardForm.
                        OnELModelDisconnected();
                    }
                }
            }
        }

        public bool IsCalibrationLoaded
        {
            // Reads the shared manager, so this is true whenever any code has stored a Calibration
            // there, not only this launcher.
            get { return WizardManager.GetInstance().Calibration != null; }
        }

        public bool IsDiagnosticsCalibrationLoaded
        {
            get { return WizardManager.GetInstance().DiagnosticsCal != null; }
        }
        public WizardStates CurrentState
        {
            get { lock (_currentStateLocker) { return _currentState; } }
            private set { lock (_currentStateLocker) { if (_currentState == value) { return; } _currentState = value; } }
        }

        #endregion

        #region public functions

        /// <summary>
        /// Switches between Normal, Import and Upgrade states; any other value throws
        /// NotImplementedException.
        /// </summary>
        public void EnterState(WizardStates state)
        {
            switch (state)
            {
                case WizardStates.Normal:
                    CurrentState = WizardStates.Normal;
                    // Replays the connect work that the IsModelConnected setter deferred while the
                    // state was not Normal, then clears the flag so it runs only once.
                    if (_shouldResumeConnected)
                    {
                        WizardManager.GetInstance().IsModelConnected = _isModelConnected;
                        StartPrepareCalAndLoadCal();
                        LiveTimerEnabled = true;
                        _shouldResumeConnected = false;
                    }
                    break;
                case WizardStates.Import:
                    // Import and Upgrade clear both calibrations on the manager before changing
                    // state, so forms that require a calibration are refused until the state
                    // returns to Normal and a reload happens.
                    UnloadCalibration();
                    CurrentState = WizardStates.Import;
                    break;
                case WizardStates.Upgrade:
                    UnloadCalibration();
                    CurrentState = WizardStates.Upgrade;
                    break;
                default:
                    throw new NotImplementedException(state.ToString());
            }
        }

        /// <summary>
        /// Reason text that ShowWizardForm displays when a form needs a calibration that is absent;
        /// it is set during preparation and on each failure path.
        /// </summary>
        private string WhyCalibrationIsNotLoaded { get; set; }

        private void UpdateUIForModelConnectedState(bool modelConnected)
        {
            ThreadSafeUtility.DoActionInUIThread(this, () =>
            {
                if (modelConnected)
                {
                    label1.Text = "Model connected";
                    label1.BackColor = Color.Green;
                }
                else
                {
                    label1.Text = "Model disconnected";
                    label1.BackColor = Color.Red;
                    // A disconnect also turns the calibration result label red, leaving its text
                    // unchanged.
                    UpdateUIForCalibration(false);
                }
            });
        }

        private void UpdateUIForCalibration(bool canUseCalibration, string result = null)
        {
            ThreadSafeUtility.DoActionInUIThread(this, () =>
            {
                // A null or empty result keeps the current text and only recolours it; for
                // example, UpdateUIForCalibration(false) turns the existing text red.
                if (!string.IsNullOrEmpty(result)) { label_prepareCalResult.Text = result; }
                label_prepareCalResult.ForeColor = canUseCalibration ? System.Drawing.Color.Green : System.Drawing.Color.Red;
            });
        }

        private void UpdateUIForConnectedModel(ModelInfo modelInfo)
        {
            ThreadSafeUtility.DoActionInUIThread(this, () =>
            {
                if (modelInfo != null)
                {
                    // Shows the model level and ID in the form "[level] id", and keeps the ITWIZ
                    // path in Tag for the link click handler.
                    this.linkLabel_ModelInfo.Text = string.Format("[{0}] {1}", modelInfo.ModelLevelExplained, modelInfo.ModelID);
                    this.linkLabel_ModelInfo.Tag = modelInfo.ITWizPath;
                }
                else
                {
                    this.linkLabel_ModelInfo.Text = string.Empty;
                    this.linkLabel_ModelInfo.Tag = string.Empty;
                }
            });
        }

        private IWizardForm MainWizardForm
        {
            get
            {
                // Lazy creation. The outer null test avoids marshalling once the form exists, and
                // the inner test stops a second creation if two callers pass the outer test
                // together.
                if (_mainWizardForm == null)
                {
                    ThreadSafeUtility.DoActionInUIThread(this, () =>
                    {
                        if (_mainWizardForm == null) { _mainWizardForm = new MainWizardForm(); }
                    });
                }

                return _mainWizardForm;
            }
        }

        private IWizardForm DBWSetupForm
        {
            get
            {
                if (_DBWSetupForm == null)
                {
                    ThreadSafeUtility.DoActionInUIThread(this, () =>
                    {
                        if (_DBWSetupForm == null) { _DBWSetupForm = new DBWSetupForm(); }
                    });
                }

                return _DBWSetupForm;
            }
        }

        private IWizardForm LogbookForm
        {
            get
            {
                if (_LogbookForm == null)
                {
                    ThreadSafeUtility.DoActionInUIThread(this, () =>
                    {
                        if (_LogbookForm == null) { _LogbookForm = new LogbookMainForm(); }
                    });
                }

                return _LogbookForm;
            }
        }

        private IWizardForm SessionNotesForm
        {
            get
            {
                if (_SessionNotesForm == null)
                {
                    ThreadSafeUtility.DoActionInUIThread(this, () =>
                    {
                        if (_SessionNotesForm == null) { _SessionNotesForm = new SessionNotesForm(); }
                    });
                }

                return _SessionNotesForm;
            }
        }

        private IWizardForm OutputDiagnosticsMainForm
        {
            get
            {
                if (_OutputDiagnosticsMainForm == null)
                {
                    ThreadSafeUtility.DoActionInUIThread(this, () =>
                    {
                        if (_OutputDiagnosticsMainForm == null) { _OutputDiagnosticsMainForm = new OutputDiagnosticsMainForm(); }
                    });
                }

                return _OutputDiagnosticsMainForm;
            }
        }

        private IWizardForm PinOutForm
        {
            get
            {
                if (_pinOutForm == null)
                {
                    ThreadSafeUtility.DoActionInUIThread(this, () =>
                    {
                        if (_pinOutForm == null) { _pinOutForm = new PinOutForm(); }
                    });
                }

                return _pinOutForm;
            }
        }

        private IWizardForm DebugForm
        {
            get
            {
                if (_debugForm == null)
                {
                    ThreadSafeUtility.DoActionInUIThread(this, () =>
                    {
                        // The debug form is built around the shared main wizard form, so reading
                        // this property also creates MainWizardForm if it does not exist yet.
                        if (_debugForm == null) { _debugForm = new DebugForm((MainWizardForm)MainWizardForm); }
                    });
                }

                return _debugForm;
            }
        }

        private IWizardForm DatabaseEditorForm
        {
            get
            {
                if (_dbEditorFm == null)
                {
                    ThreadSafeUtility.DoActionInUIThread(this, () =>
                    {
                        // Built around the shared MainWizardForm in the same way as DebugForm.
                        if (_dbEditorFm == null) { _dbEditorFm = new DatabaseEditorForm((MainWizardForm)MainWizardForm); }
                    });
                }

                return _dbEditorFm;
            }
        }

        private IWizardForm UnitsPreferenceForm
        {
            get
            {
                if (_unitsPreferenceForm == null)
                {
                    ThreadSafeUtility.DoActionInUIThread(this, () =>
                    {
                        if (_unitsPreferenceForm == null) { _unitsPreferenceForm = new UnitsPreferenceForm(); }
                    });
                }

                return _unitsPreferenceForm;
            }
        }

        /// <summary>
        /// The events below are how wizard forms learn about changes. RegisterWizardForm subscribes
        /// a form while it is shown, and UnregisterWizardForm removes it again.
        /// </summary>
        public event EventHandler ELModelDisconnected;

        public event EventHandler CalibrationLoaded;

        public event EventHandler DiagnosticsCalibrationLoaded;

        public event EventHandler LiveDataRefreshed;

        public event EventHandler UnitsChanged;

        private IWizardContainer _wizardContainer;
        /// <summary>
        /// Takes over the given form as host: it throws if the form is not an IWizardContainer,
        /// removes the form's existing controls, docks this control to fill it, and registers this
        /// control as the channel observer.
        /// </summary>
        public void AddToWizardContainer(Form fm)
        {
            var wizContainer = fm as IWizardContainer;
            if (wizContainer == null) { throw new InvalidOperationException("The container form is not wizard container"); }

            this.Dock = DockStyle.Fill;
            fm.Controls.Clear();
            fm.Controls.Add(this);
            _wizardContainer = wizContainer;
            _wizardContainer.SetChannelObserver(this);
            _wizardContainer.SetSavableInLayout(false);

            // ParentForm is now fm. A user close is cancelled and turned into a hide, so the host
            // form and its state stay alive; closes for other reasons go ahead.
            this.ParentForm.FormClosing += (o, e) =>
                {
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        e.Cancel = true;
                        this.ParentForm.Hide();
                    }
                };

        }

        public void ShowError(string content)
        {
            ELApi.ShowErrorMessageInHost(content);
        }

        public bool AskUserRetry(string title, string content)
        {
            // Control.Invoke runs the message box on the UI thread and blocks the caller until it
            // returns. The result is true only when Retry is pressed.
            return (bool)this.Invoke(new Func<bool>(() =>
                {
                    var result = System.Windows.Forms.MessageBox.Show(content, title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == System.Windows.Forms.DialogResult.Retry;
                    return result;
                }));
        }

        public bool AskUserAccept(string title, string content)
        {
            // Same blocking pattern as AskUserRetry; the result is true only for OK, and Cancel or
            // closing the box gives false.
            return (bool)this.Invoke(new Func<bool>(() =>
                {
                    var result = System.Windows.Forms.MessageBox.Show(content, title, MessageBoxButtons.OKCancel, MessageBoxIcon.None) == System.Windows.Forms.DialogResult.OK;
                    return result;
                }));

        }

        public void CopyStringToClipBoard(string msg)
        {
            this.Invoke(new MethodInvoker(() => Clipboard.SetText(msg)));
        }

        public void ShowStatusForm(string title, bool show)
        {
            // The whole body runs on the UI thread through Invoke. Inside it InvokeRequired is
            // false, so the else branch creates the status form directly on first use.
            this.Invoke(new MethodInvoker(() =>
                {
                    if (_statusBarForm == null)
                    {
                        MethodInvoker mi = () => { if (_statusBarForm == null) { _statusBarForm = new StatusBarForm(); } };
                        if (this.InvokeRequired) { this.Invoke(mi); }
                        else { mi.Invoke(); }
                    }

                    _statusBarForm.Text = title;
                    if (show) { _statusBarForm.Show(); }
                    else { _statusBarForm.Hide(); }
                }
                ));
        }

        public void SetStatusFormText(string text, bool show)
        {
            this.Invoke(new MethodInvoker(() =>
                {
                    if (_statusBarForm == null)
                    {
                        MethodInvoker mi = () => { if (_statusBarForm == null) { _statusBarForm = new StatusBarForm(); } };
                        if (this.InvokeRequired) { this.Invoke(mi); }
                        else { mi.Invoke(); }
                    }

                    // Shares the lazily created status form with ShowStatusForm, so either call
                    // may be the one that creates it.
                    _statusBarForm.SetLabelText(text, show);

                }));
        }

        public void ShowHelp(string topicId)
        {
            // The compiled help file is looked up under the user's Personal folder; when it is
            // absent the request is silently ignored.
            string chmFile = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "GALRILOR", "Infinity Tuner", "Help_chm", "Infinity_CompiledHelp.chm");
            if (!System.IO.File.Exists(chmFile)) { return; }

            // The topic id becomes a page name inside the help file, for example "intro" becomes
            // "intro.htm".
            string helpLink = topicId + ".htm";
            ThreadSafeUtility.DoActionInUIThread(this
                , () =>
                {                  
                    /*link to the compiled help file*/
                    Help.ShowHelp(this, chmFile, helpLink);                 
                });
        }      

        /// <summary>
        /// This may not be called in the main UI thread
        /// </summary>
        public void ModelConnected()
        {
            // Entry point for a connection notice; the IsModelConnected setter performs the whole
            // transition.
            IsModelConnected = true;
        }

        /// <summary>
        /// This may not be called in the main UI thread
        /// </summary>
        public void ModelDisconnected()
        {
            // Entry point for a disconnect notice; the setter may block until an in-progress
            // ShowWizardForm has finished.
            IsModelConnected = false;
        }

        /// <summary>
        /// called to bring all forms belonging to WizardLauncher to front
        /// This is called in NormalThread
        /// </summary>
        public void ShowThreadSafely()
        {
            // Shows and activates the host form set by AddToWizardContainer.
            ThreadSafeUtility.DoActionInUIThread(this
                , () =>
                {
                    ParentForm.Show();
                    ParentForm.Activate();
                });
        }

        /// <summary>
        /// This may not be called in the main UI thread
        /// </summary>
        /// <param name="formType"></param>
        public void ShowWizardForm(WizardFormTypes formType)
        {
            // return immediately if the form is already showing, or if it has not finished loading the calibration

            // if not returned from here, then the calibration must be loaded
            if (!_showingWizardForm.WaitOne(3000)) { return; }// the form is already showing, or if it has not finished loading the calibration

            #region check if required information is available
            // Gates run in this order: model connection, then regular calibration, then
            // diagnostics calibration. Each failure shows an error and returns before
            // _showingWizardForm is reset.
            if (RequireModelConnected(formType) && !IsModelConnected)//some forms to show need the model connected
            {
                ShowError("Wizard cannot run. It can only be used when the ECU is connected. Please try again.");
                return;
            }

            if (RequireCalLoaded(formType) && !IsCalibrationLoaded)//some forms can be shown without the cal {Database edit, debug form, pin out, units forms}
            {
                // Preparation stores only one of the two calibration kinds, so a loaded
                // diagnostics calibration explains why the regular one is missing.
                if (IsDiagnosticsCalibrationLoaded) { ShowError("Cannot run wizard because a diagnostics model is connected"); }
                else { ShowError(WhyCalibrationIsNotLoaded); }
                return;
            }

            if (RequireDiagCalLoaded(formType) && !IsDiagnosticsCalibrationLoaded)
            {
                if (IsCalibrationLoaded) { ShowError("Cannot run wizard because a diagnostics model is required"); }
                else { ShowError(WhyCalibrationIsNotLoaded); }
                return;
            }
            #endregion

            // From here until the finally block, other ShowWizardForm calls wait up to three
            // seconds and the disconnect path waits without limit.
            _showingWizardForm.Reset();
            try
            {
                IWizardForm formToShow = null;
                switch (formType)
                {
                    case WizardFormTypes.MainWizardForm:
                        // Every request to open the main wizard also launches the updater check.
                        CheckUpdates();
                        formToShow = MainWizardForm;
                        break;
                    case WizardFormTypes.DatabaseEditorForm:
                        formToShow = DatabaseEditorForm;
                        break;
                    case WizardFormTypes.DebugForm:
                        formToShow = DebugForm;
                        break;
                    case WizardFormTypes.DBWSetupForm:
                        formToShow = DBWSetupForm;
                        break;
                    // The logbook form is handed the current calibration before every show, so it
                    // follows the most recent load.
                    case WizardFormTypes.LogbookForm:
                        ((LogbookMainForm)LogbookForm).UseCalibration(WizardManager.GetInstance().Calibration);
                        formToShow = LogbookForm;
                        break;
                    case WizardFormTypes.SessionNotesForm:
                        formToShow = SessionNotesForm;
                        break;
                    case WizardFormTypes.DiagnosticsForm:
                        formToShow = OutputDiagnosticsMainForm;
                        break;
                    case WizardFormTypes.PinOutForm:
                        formToShow = PinOutForm;
                        break;
                    case WizardFormTypes.UnitsPreferenceForm:
                        formToShow = UnitsPreferenceForm;
                        break;
                    default:
                        return;
                }

                // A form already visible is only brought to the front and is not registered again.
                // The finally block still signals _showingWizardForm.
                if ((bool)this.Invoke(new Func<bool>(() => formToShow.BringToFrontIfVisible()))) { return; }

                #region use saveto model function, if the SaveToModelWithRestartPending flag is true, then ask user to restrat the ecu
                // Only applies to the DBW setup form, and only when the current calibration has a
                // save waiting for an ECU restart. If the user declines, the form is not shown.
                if (ReferenceEquals(formToShow, DBWSetupForm)
                    && WizardManager.GetInstance().Calibration != null
                    && WizardManager.GetInstance().Calibration.SaveToModelWithRestartPending
                    )
                {

                    if (!this.AskUserAccept("Restart ECU Required", "There are certain changes that require restarting ECU to take effect. Press OK to restart ecu."))
                    {
                        return;
                    }

                    WizardManager.GetInstance().Calibration.TrySaveAndRestartECU();
                }
                #endregion use saveto model function

                
                // The form is subscribed before ShowForm, so events raised while it opens already
                // reach it.
                RegisterWizardForm(formToShow);

                // When ShowForm reports that nothing was shown, the subscriptions are removed at
                // once. Otherwise they stay until the form raises HideFormFinished.
                if (!(bool)this.Invoke(new Func<bool>(() => formToShow.ShowForm()))) //show wizard form, if showform() return false, indicates that form is not shown
                {
                    UnregisterWizardForm(formToShow);
                }

            }
            finally
            {
                _showingWizardForm.Set();
            }
        }

        /// <summary>
        /// This may not be called in the main UI thread
        /// If no update available, no prompt is displayed and automatically exit the app after 10 seconds (if silientIfNoUpdates is true)
        /// if an update available, prompts for download and exit the wizard (see the GALRILORUpdater project for more details)
        /// </summary>
        /// <param name="silentIfNoUpdates"></param>
        public void CheckUpdates(bool silentIfNoUpdates = true)
        {
            try
            {
                // Does nothing if the updater executable is missing from the manager's tools
                // folder.
                var updater = System.IO.Path.Combine(WizardManager.GetInstance().ToolsFolder, "GALRILORUpdater", "GALRILORUpdater.exe");
                if (!System.IO.File.Exists(updater)) { return; }

                var currentVersion = new Version(Convert.ToString(RegistryUtility.GetValue(@"Software\GALRILOR\InfinityTuner", "WizardVersion", "0.0.0.0")));

                var args = string.Format(@"-n ""{0}"" -v {1}", "Infinity Tuner Wizard", currentVersion.ToString(4));
                if (silentIfNoUpdates) { args += " -s"; }

                ProcessUtility.StartProcessAsync(updater, args);
            }
            catch (Exception)
            {
                // do not block other operations even if check version fails (e.g. device offline)
            }
        }

        /// <summary>
        /// This may not be called in the main UI thread
        /// </summary>
        public void Debug()
        {
            // Runs the disconnect path without a real disconnect.
            ModelDisconnected();
        }

        #endregion

        #region Private functions
        #region helper functions
        /// <summary>
        /// This may not be called in the main UI thread
        /// </summary>
        /// <param name="formType"></param>
        /// <returns></returns>
        private bool RequireModelConnected(WizardFormTypes formType)
        {
            // Only the database editor, debug and units forms open without a connected model.
            switch (formType)
            {
                case WizardFormTypes.DatabaseEditorForm:
                case WizardFormTypes.DebugForm:
                case WizardFormTypes.UnitsPreferenceForm:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// This may not be called in the main UI thread
        /// </summary>
        /// <param name="formType"></param>
        /// <returns></returns>
        private bool RequireCalLoaded(WizardFormTypes formType)
        {
            // Forms outside this list need a regular Calibration; the diagnostics form is exempt
            // because it needs DiagnosticsCal instead.
            switch (formType)
            {
                case WizardFormTypes.DatabaseEditorForm:
                case WizardFormTypes.DebugForm:
                case WizardFormTypes.DiagnosticsForm:
                case WizardFormTypes.UnitsPreferenceForm:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// This may not be called in the main UI thread
        /// </summary>
        /// <param name="formType"></param>
        /// <returns></returns>
        private bool RequireDiagCalLoaded(WizardFormTypes formType)
        {
            // Together with the two tables above: PinOutForm needs a model and a Calibration,
            // DiagnosticsForm needs a model and a DiagnosticsCal, and UnitsPreferenceForm needs
            // neither.
            switch (formType)
            {
                case WizardFormTypes.DiagnosticsForm:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// This may not be called in the main UI thread
        /// </summary>
        /// <param name="fm"></param>
        private void RegisterWizardForm(IWizardForm fm)
        {
            if (fm == null) { return; }

            // Each subscription here is matched by a removal in UnregisterWizardForm. The hide
            // handler closes the loop when the form is hidden.
            this.LiveDataRefreshed += fm.HandleLiveDataRefreshed;
            this.ELModelDisconnected += fm.HandleELModelDisonnected;
            this.CalibrationLoaded += fm.HandleCalibrationLoaded;
            this.DiagnosticsCalibrationLoaded += fm.HandleDiagnosticsCalibrationLoaded;
            this.UnitsChanged += fm.HandleUnitsChanged;
            fm.ShowFormFinished += HandleWizardFormShowFinished;
            fm.HideFormFinished += HandleWizardFormHideFinished;
        }

        /// <summary>
        /// This may not be called in the main UI thread
        /// </summary>
        /// <param name="fm"></param>
        private void UnregisterWizardForm(IWizardForm fm)
        {
            // Removing a handler that was never added does nothing, so a repeated call is
            // harmless.
            if (fm == null) { return; }

            this.LiveDataRefreshed -= fm.HandleLiveDataRefreshed;
            this.ELModelDisconnected -= fm.HandleELModelDisonnected;
            this.CalibrationLoaded -= fm.HandleCalibrationLoaded;
            this.DiagnosticsCalibrationLoaded -= fm.HandleDiagnosticsCalibrationLoaded;
            this.UnitsChanged -= fm.HandleUnitsChanged;
            fm.ShowFormFinished -= HandleWizardFormShowFinished;
            fm.HideFormFinished -= HandleWizardFormHideFinished;
        }

        /// <summary>
        /// This may not be called in the main UI thread, this takes place in the main UI thread
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void HandleWizardFormShowFinished(object o, EventArgs e)
        {
            //nothing is done here
        }

        /// <summary>
        /// This may not be called in the main UI thread
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void HandleWizardFormHideFinished(object o, EventArgs e)
        {
            // The sender is the form that raised the event; if it is not an IWizardForm, the cast
            // gives null and the call returns at once.
            UnregisterWizardForm(o as IWizardForm);
        }
        #endregion helper functions

        /// <summary>
        /// This may not be called in the main UI thread        
        /// </summary>
        private void StartPrepareCalAndLoadCal()
        {
            // Prepare Calibration and Load Calibration
            // This step goes through the following 5 actions:
            // 1) load and check if ITWIZ file is valid. 
            // 2) connect to the ELModel, uses the parameters loaded from ITWIZ file to attach the model
            // 3) prepare the calibration, UpdateChannelAndOptionsAvailability,what channels are available as well as a dictionary with no ops are prepared
            // 4) read the values from the model, we have to do this before the IDSet life starts, [table read out only works when idset is active]
            // 5) load all the forms' information

            string msg;
            // Clears both calibrations and marks the label red before anything is read, so forms
            // requiring a calibration are refused during preparation.
            UnloadCalibration();
            UpdateUIForCalibration(false);
            // This message is what ShowWizardForm shows if a form is requested while preparation
            // is still running.
            WhyCalibrationIsNotLoaded = "Preparing the wizard, please try again.";

            #region prepare the calibration and load the calibration

            ThreadSafeUtility.DoActionInUIThread(this, () => { this.progressBar1.Visible = true; });
            try
            {
                // Get the calibration for the connected model
                var modelInfo = WizardManager.GetInstance().GetModelInfoFromModel(out msg, rereadItwiz: true);
                // A null model info ends preparation; the returned message becomes both the
                // refusal reason and the red label text.
                if (modelInfo == null)
                {
                    this.WhyCalibrationIsNotLoaded = msg;
                    UpdateUIForCalibration(false, msg);
                    return;
                }

                UpdateUIForConnectedModel(modelInfo);//for debug purpose

                // Diagnostics models are prepared inline on the calling thread and raise
                // DiagnosticsCalibrationLoaded. When AddOptionsAndOutputs fails, the message is
                // shown through ShowError.
                if (modelInfo.IsDiagnosticsModel)
                {
                    var diagCal = new DiagnosticsCalibration(modelInfo);
                    if (!diagCal.AddOptionsAndOutputs(out msg)) { ShowError(msg); return; }

                    var namesToRead = ConnectedModel.PrepareToRead(diagCal);
                    diagCal.UpdateChannelAndOptionsAvailability(namesToRead);
                    diagCal.ReadValueFromELModel();
                    WizardManager.GetInstance().DiagnosticsCal = diagCal;
                    OnDiagnosticsCalibrationLoaded();
                }
                else
                {
                    var cal = new Calibration(modelInfo);
                    // Option setup failure is reported through the label and the refusal reason,
                    // and nothing runs in the background.
                    if (!cal.AddOptions(out msg)) { this.WhyCalibrationIsNotLoaded = msg; UpdateUIForCalibration(false, msg); return; }
                    Action prepareCalibration = () =>
                    {
                        // Shows the progress bar again for the worker's own run, because the outer
                        // finally hides it as soon as BeginInvoke returns.
                        ThreadSafeUtility.DoActionInUIThread(this, () => { this.progressBar1.Visible = true; });
                        try
                        {
                            _loadingCal.Reset();
                            this.LoadCalibration(cal);
                        }
                        finally
                        {
                            _loadingCal.Set();
                            ThreadSafeUtility.DoActionInUIThread(this, () => { this.progressBar1.Visible = false; });
                        }

                        // Reached only when LoadCalibration did not throw. An exception skips this
                        // and ends up in AsyncProcessingCallback, which shows its message in red.
                        this.UpdateUIForCalibration(true, cal.ModelInfo.ModelID);
                        //sets the channels to be observed by the wizard, note the noop channels are not included
                        this._wizardContainer.Observe(cal.AvailableChannelNames.Where(n => !cal.ModelInfo.NoOpReplacementDict.ContainsKey(n)).ToArray());
                    };

                    // Runs the closure on a thread-pool thread and passes this control as
                    // AsyncState, so the static callback can report failures back to it.
                    prepareCalibration.BeginInvoke(new AsyncCallback(AsyncProcessingCallback), this);
                }
            }
            finally
            {
                // Runs as soon as the inline work or the BeginInvoke call finishes, not when the
                // background load completes.
                ThreadSafeUtility.DoActionInUIThread(this, () => { this.progressBar1.Visible = false; });
            }
            #endregion
        }

        /// <summary>
        /// This may not be called in the main UI thread
        /// </summary>
        private void LoadCalibration(Calibration cal)
        {
            // The model is read first and the calibration is published only afterwards, so
            // IsCalibrationLoaded stays false until values and units are in place.
            var namesToRead = ConnectedModel.PrepareToRead(cal);
            cal.UpdateChannelAndOptionsAvailability(namesToRead);
            cal.ReadValueFromELModel(this.ShowError);

            // The units form needs neither a model nor a calibration, so it passes
            // ShowWizardForm's checks even though Calibration is still null here.
            if (!WizardManager.GetInstance().IsUnitsSystemSet) { this.ShowWizardForm(WizardFormTypes.UnitsPreferenceForm); }
            cal.ApplyUnits(WizardManager.GetInstance().GetUnits());

            // Stored before CalibrationLoaded is raised, so handlers on the worker thread can read
            // it from the manager.
            WizardManager.GetInstance().Calibration = cal;
            OnCalibrationLoaded();
        }

        /// <summary>
        /// This may not be called in the main UI thread
        /// </summary>
        private void UnloadCalibration()
        {
            WizardManager.GetInstance().Calibration = null;
            WizardManager.GetInstance().DiagnosticsCal = null;
        }

        protected void OnCalibrationLoaded()
        {
            // Copying the delegate into a local keeps a concurrent unsubscribe from nulling it
            // between the null check and the call. Handlers run on the caller's thread, here the
            // worker thread.
            var ev = CalibrationLoaded;
            if (ev != null)
            {
                ev(this, new EventArgs());
            }
        }

        protected void OnDiagnosticsCalibrationLoaded()
        {
            // Raised on the thread that ran StartPrepareCalAndLoadCal.
            var ev = DiagnosticsCalibrationLoaded;
            if (ev != null)
            {
                ev(this, new EventArgs());
            }
        }

        /// <summary>
        /// This may not be called in the main UI thread
        /// </summary>
        protected void OnELModelDisconnected()
        {
            // Raised on the thread that reported the disconnect, while it still holds the
            // connection lock.
            var ev = ELModelDisconnected;
            if (ev != null)
            {
                ev(this, new EventArgs());
            }
        }

        protected void OnLiveDataRefreshed()
        {
            // Raised from the timer tick on the UI thread, up to ten times a second.
            var ev = LiveDataRefreshed;
            if (ev != null)
            {
                ev(this, new EventArgs());
            }
        }

        protected void OnUnitsChanged()
        {
            // Raised on whichever thread the manager raises its own UnitsChanged.
            var ev = UnitsChanged;
            if (ev != null)
            {
                ev(this, new EventArgs());
            }
        }

        static object _currentStateLocker = new object();
        /// <summary>
        /// Static callback for the BeginInvoke in StartPrepareCalAndLoadCal. EndInvoke rethrows any
        /// exception from the worker, and its message becomes the refusal reason and the red label
        /// text.
        /// </summary>
        private static void AsyncProcessingCallback(IAsyncResult result)
        {
            var action = (Action)((AsyncResult)result).AsyncDelegate;
            try
            {
                action.EndInvoke(result);
            }
            catch (Exception ex)
            {
                var launcher = result.AsyncState as WizardLauncher;
                if (launcher != null)
                {
                    launcher.WhyCalibrationIsNotLoaded = ex.Message;
                    launcher.UpdateUIForCalibration(false, ex.Message);
                }
            }
        }


        #endregion

        #region temp buttons

        private void button1_Click(object sender, EventArgs e)
        {
            // A reload needs a connected model; otherwise it only shows an error.
            if (!this.IsModelConnected) { ShowError("Wizard can only be used when the ECU is connected. Please try again."); return; }
            StartPrepareCalAndLoadCal();
        }

        #endregion

        private void linkLabel_ModelInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Tag holds the ITWIZ path set by UpdateUIForConnectedModel; it is empty when no model
            // info was found, and then the click does nothing.
            var itwizPath = linkLabel_ModelInfo.Tag as string;
            if (string.IsNullOrEmpty(itwizPath)) { return; }

            ProcessUtility.StartProcessAsync(itwizPath);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Runs on the UI thread, so the Invoke calls inside ShowWizardForm execute directly.
            ShowWizardForm(WizardFormTypes.MainWizardForm);
        }

        public void ChannelModified(string channelName)
        {
            #region debug
            // Appends each change to the debug text box and scrolls to the end.
            ThreadSafeUtility.DoActionInUIThread(this, () =>
                {
                    this.textBox1.Text += string.Format("Channel modified: {0}\r\n", channelName);
                    textBox1.Select(textBox1.Text.Length, 0);
                    textBox1.ScrollToCaret();
                });
            #endregion debug
            // The options are re-read only when ConnectedModel.RefreshBuffer returns true and a
            // regular calibration is loaded.
            if (ConnectedModel.RefreshBuffer(channelName))
            {
                var cal = WizardManager.GetInstance().Calibration;
                if (cal == null) { return; }

                ThreadSafeUtility.DoActionInUIThread(this, () =>
                {
                    // The second argument selects the options whose UsedELItemNames include the
                    // changed channel. For example, if only option A uses channel X, a change to X
                    // re-reads A alone.
                    cal.DoForOptions(
                        (o) =>//update the data buffer
                        {
                            o.ReadFromModel();
                        },
                        (o) => { return o.UsedELItemNames.Contains(channelName); });
                });
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Control disposal also disposes the child controls added in InitializeComponent.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label_prepareCalResult = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label_ModelInfo = new System.Windows.Forms.Label();
            this.linkLabel_ModelInfo = new System.Windows.Forms.LinkLabel();
            this.button2 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 84);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(305, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 0;
            this.progressBar1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Not Connected";
            // 
            // label_prepareCalResult
            // 
            this.label_prepareCalResult.AutoSize = true;
            this.label_prepareCalResult.Location = new System.Drawing.Point(13, 68);
            this.label_prepareCalResult.Name = "label_prepareCalResult";
            this.label_prepareCalResult.Size = new System.Drawing.Size(79, 13);
            this.label_prepareCalResult.TabIndex = 2;
            this.label_prepareCalResult.Text = "Calibration: n/a";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(6, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(102, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Reload Wizard";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label_ModelInfo
            // 
            this.label_ModelInfo.AutoSize = true;
            this.label_ModelInfo.Location = new System.Drawing.Point(13, 37);
            this.label_ModelInfo.Name = "label_ModelInfo";
            this.label_ModelInfo.Size = new System.Drawing.Size(50, 13);
            this.label_ModelInfo.TabIndex = 4;
            this.label_ModelInfo.Text = "ModelID:";
            // 
            // linkLabel_ModelInfo
            // 
            this.linkLabel_ModelInfo.AutoSize = true;
            this.linkLabel_ModelInfo.Location = new System.Drawing.Point(69, 37);
            this.linkLabel_ModelInfo.Name = "linkLabel_ModelInfo";
            this.linkLabel_ModelInfo.Size = new System.Drawing.Size(24, 13);
            this.linkLabel_ModelInfo.TabIndex = 5;
            this.linkLabel_ModelInfo.TabStop = true;
            this.linkLabel_ModelInfo.Text = "n/a";
            this.linkLabel_ModelInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_ModelInfo_LinkClicked);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(12, 113);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(102, 23);
            this.button2.TabIndex = 6;
            this.button2.Text = "Open Wizard";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBox1.Location = new System.Drawing.Point(3, 48);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(323, 84);
            this.textBox1.TabIndex = 8;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 280);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(329, 135);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "debug";
            // 
            // WizardLauncher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.linkLabel_ModelInfo);
            this.Controls.Add(this.label_ModelInfo);
            this.Controls.Add(this.label_prepareCalResult);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Name = "WizardLauncher";
            this.Size = new System.Drawing.Size(329, 415);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Marquee bar shown while a calibration is being prepared.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// Connection status label, green when connected and red when disconnected.
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Shows the model ID or failure text of the latest preparation; green means the
        /// calibration is usable.
        /// </summary>
        private System.Windows.Forms.Label label_prepareCalResult;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label_ModelInfo;
        /// <summary>
        /// Clicking it opens the ITWIZ path stored in its Tag.
        /// </summary>
        private System.Windows.Forms.LinkLabel linkLabel_ModelInfo;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Log of ChannelModified calls inside the "debug" group box.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
