using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;

using GALRILOR.InfinityTuner.Wizard;
using GALRILOR.InfinityTuner.Wizard.UI;
using GALRILOR.Common;

namespace GALRILOR.InfinityTuner
{
    /// <summary>
    /// Static bridge between the host and the wizard. Every entry point except Init blocks until
    /// the wizard UI thread has finished initializing, then acts only if WizardManager.Init
    /// succeeded.
    /// </summary>
    public class ELMediator
    {
        // the launcher is created when wizard manager is successfully initialized
        private static WizardLauncher _launcher;
        /// <summary>
        /// Created once in Init and never reset. Null means Init was never called, so entry points
        /// treat that as unusable. Once set it stays signalled.
        /// </summary>
        private static ManualResetEvent _waitUIThreadCreated;
        /// <summary>
        /// Item1 is the success flag and Item2 the error text. It is written on the UI thread
        /// before the event is set, so readers must wait on the event first.
        /// </summary>
        private static Tuple<bool, string> _wizardManagerInitResult;

        // feature may be unusable after failing to connecting and leave it in disconnect state
        // we need remember last model_id
        private static string _lastConnectModelID;

        // called during plugin init procedure, create wizard main thread
        public static void Init()
        {
            Debug.WriteLine("ELMediator initializing...");

            // needed for wcf callback, do not call control methods across threads natively -by default M$
            Control.CheckForIllegalCrossThreadCalls = true;

            // log into a file under gen9 install dir
            ExceptionLogger.LogFilePath = Path.Combine(
                Path.Combine(Path.GetDirectoryName(MethodBase.GetCurrentMethod().DeclaringType.Assembly.Location), "GALRILOR"),
                "error.log");

            // we are in Infinity Studio main thread now
            Thread.CurrentThread.Name = "Wizard Main Thread";
            
            // save current locale at system level for some features which is business logic(Keyboard display)
            WizardManager.GetInstance().SystemLocale = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
            // The user's culture is captured into SystemLocale just above. From here on this
            // thread formats with the invariant culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;

            // Explicitly set to catch exception thrown on the UI thread.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            // this is helpful for debugging WizardManager::Init() failed.
            Application.ThreadException += new ThreadExceptionEventHandler(HandleUIException);
            // Registered on the calling thread. The UI thread adds its own ThreadException
            // handler, because that event is tied to the thread that raises it.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(HandleNonUIException);

            // never change the creation delegate in UI thread affinity mode!!!
            var thread = new Thread(UIThreadEntrance);
            // This must be set before Start. Setting it after the thread starts has no effect.
            thread.ApartmentState = ApartmentState.STA; // WPF UI has COM reference, so we keep STA. (otherwise crash)
            thread.Name = "Wizard UI Thread";
            // A background thread, so the message loop does not keep the process alive on exit.
            thread.IsBackground = true;
            thread.CurrentCulture = CultureInfo.InvariantCulture;  // if we want to use layout channel feature
            thread.CurrentUICulture = CultureInfo.InvariantCulture;

            // pause the emulator main thread, wait for wizard UI thread creation done
            _waitUIThreadCreated = new ManualResetEvent(false);
            
            thread.Start();
            // Blocks the host thread until UIThreadEntrance signals, either after a failed init or
            // once the container is built.
            _waitUIThreadCreated.WaitOne();
        }

        // online or layout model connected
        public static void OnTargetConnected()
        {
            Debug.WriteLine("OnTargetConnected");
            // TargetConnectionChanged is called after wizard init
            if (_waitUIThreadCreated != null)
            {
                // This returns immediately after init, but blocks if connect arrives while the UI
                // thread is still starting.
                _waitUIThreadCreated.WaitOne();

                // we have to give users aware of plugin deactivation in case of init procedure failed
                if (_wizardManagerInitResult.Item1 == false)
                    ErrorHelper.ShowError("Wizard Cannot Run", _wizardManagerInitResult.Item2);
                else
                    _launcher.ModelConnected();
            }
        }

        // online or layout model disconnected
        public static void OnTargetDisconnected()
        {
            Debug.WriteLine("OnTargetDisconnected");
            // TargetConnectionChanged is called after wizard init
            if (_waitUIThreadCreated != null)
            {
                _waitUIThreadCreated.WaitOne();

                // no hint for plugin deactivation
                if (_wizardManagerInitResult.Item1)
                    _launcher.ModelDisconnected();
            }
        }

        /// <summary>
        /// Marshalled as a one-byte bool for native callers. True tells the caller to proceed with
        /// the upgrade.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool BeforeUpgrade([MarshalAs(UnmanagedType.U1)] bool passwordExist, [MarshalAs(UnmanagedType.U1)] bool keepCalibrationData)
        {
            if (_waitUIThreadCreated != null)
            {
                _waitUIThreadCreated.WaitOne();

                // BeforeUpgrade may be called without being init successfully when upgrade firmware file,
                // prevent this case from crashing the emulator
                if (_wizardManagerInitResult.Item1 == false)
                    return keepCalibrationData == false;
            }
            else
                return keepCalibrationData == false;
            
            // Blocks the wizard for the duration of the upgrade. AfterUpgrade re-enables it only
            // if init succeeded.
            _launcher.EnterState(WizardStates.ProhibitedSelf);
            
            if (keepCalibrationData == false)
                return true;
            else
                return UpgradeHook.UpgradeBeforeHook(passwordExist);
        }

        public static void AfterUpgrade([MarshalAs(UnmanagedType.U1)] bool passwordExist, [MarshalAs(UnmanagedType.U1)] bool keepCalibrationData)
        {
            if (_waitUIThreadCreated != null)
            {
                _waitUIThreadCreated.WaitOne();

                // AfterUpgrade may be called without being init successfully when upgrade firmware file,
                // prevent this case from crashing the emulator
                if (_wizardManagerInitResult.Item1)
                {
                    // The after-hook runs only when the before-hook ran, which happens only with
                    // keepCalibrationData true.
                    if (keepCalibrationData)
                        UpgradeHook.UpgradeAfterHook(passwordExist);

                    // Re-enables the wizard that BeforeUpgrade set to ProhibitedSelf.
                    _launcher.EnterState(WizardStates.Enable);
                }
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool BeforeImport()
        {
            // Import is refused outright when the wizard is unavailable, unlike upgrade, which may
            // still proceed.
            if (_waitUIThreadCreated != null)
            {
                _waitUIThreadCreated.WaitOne();

                // make sure wizard init procedure successfully
                if (_wizardManagerInitResult.Item1 == false)
                    return false;
            }
            else
                return false;

            // launcher is created by the non-null value of _waitUIThreadCreated
            // launcher state may change after WizardContainer is created.
            _launcher.EnterState(WizardStates.ProhibitedAll);

            // return false indicates error, user abort it
            return ImportCalibrationHook.ImportBeforeHook();
        }

        public static void AfterImport()
        {
            if (_waitUIThreadCreated != null)
            {
                _waitUIThreadCreated.WaitOne();

                // fine
                if (_wizardManagerInitResult.Item1)
                {
                    ImportCalibrationHook.ImportAfterHook();
                    // Lifts the ProhibitedAll state set in BeforeImport.
                    _launcher.EnterState(WizardStates.Enable);
                }
            }
        }


        // show tool window
        public static void ShowSidePane()
        {
            // main thread need wait this, in case of plugin init is slow for some reason.
            if (_waitUIThreadCreated != null)
            {
                _waitUIThreadCreated.WaitOne();

                // main thread should wait this, in case of ShowSidePane command comes so early
                // that the wizard UI thread haven't created yet
                if (_wizardManagerInitResult.Item1 == false)
                    ErrorHelper.ShowError("Wizard Cannot Run", _wizardManagerInitResult.Item2);
                else
                    _launcher.ShowThreadSafely();
            }
        }

        public static void ShowWizardForm(WizardFormTypes formTypes)
        {
            if (_waitUIThreadCreated != null)
            {
                _waitUIThreadCreated.WaitOne();

                // if wizard init failed, prompt some error message.
                if (_wizardManagerInitResult.Item1 == false)
                    ErrorHelper.ShowError("Wizard Cannot Run", _wizardManagerInitResult.Item2);
                else
                    _launcher.ShowWizardForm(formTypes);
            }
        }

        public static void DEBUG_DoDebugCommand()
        {
            ELGenericItem.DoDebugCommand();
        }

        static void HandleUIException(object sender, ThreadExceptionEventArgs e)
        {
            ExceptionLogger.Log(e.Exception);
            ErrorHelper.ShowError("Wizard Error", "The wizard plugin has encountered an unknown problem(UI thread). Please try again.");
        }

        static void HandleNonUIException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject can be a non-Exception object thrown from non-CLS code, so the
            // string form is logged instead.
            if (e.ExceptionObject is Exception)
                ExceptionLogger.Log(e.ExceptionObject as Exception);
            else
                ExceptionLogger.Log(e.ExceptionObject.ToString());

            ErrorHelper.ShowError("Wizard Error", "The wizard plugin has encountered an unknown problem(Non-UI thread). Please try again.");
        }

        // never change the creation delegate in UI thread affinity mode!!!
        private static void UIThreadEntrance()
        {
            // Catches exceptions from this thread's message loop, which runs under Application.Run
            // below.
            Application.ThreadException += new ThreadExceptionEventHandler(HandleUIException);

            // init, singleton and static mode
            var namedTuple = WizardManager.GetInstance().Init();
            // Must be stored before either Set call, because waiters read it as soon as the event
            // is signalled.
            _wizardManagerInitResult = namedTuple;

            // init failed, do not create any resource on UI thread, ASAP
            if (namedTuple.Item1 == false)
            {
                // Releases waiters even on failure. Otherwise Init and every entry point would
                // block forever, and _launcher stays null.
                _waitUIThreadCreated.Set();
                return;
            }

            // proceed only when wizard manager is successfully initialized
            _launcher = new WizardLauncher();

            var wizardContainer = new WizardContainer();
            wizardContainer.Init();
            // The container is created here so that its window belongs to this thread.
            _launcher.AddToWizardContainer(wizardContainer);

            // this implies everything is ready , main thread can go on
            Debug.WriteLine("UI thread initialized.");
            // Signals only after the launcher and container exist, so waiters can use _launcher
            // right away.
            _waitUIThreadCreated.Set();

            // A message loop with no main form. It keeps the thread pumping messages until the
            // process ends.
            Application.Run();
        }

        // singleton object is created during init procedure
        [return: MarshalAs(UnmanagedType.U1)]
        private static bool CanUseWizard([MarshalAs(UnmanagedType.U1)] bool showError)
        {
            // Init was never called, so no wizard exists and no error is shown.
            if (_waitUIThreadCreated == null)
                return false;

            _waitUIThreadCreated.WaitOne();

            if (_wizardManagerInitResult.Item1 == false)
            {
                if (showError)
                    ErrorHelper.ShowError("Wizard Cannot Run", _wizardManagerInitResult.Item2);

                return false;
            }

            return true;
        }
    }
}
