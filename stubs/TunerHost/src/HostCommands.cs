// Stand-in for the tuning application's menus: what the host does with the wizard plug-in (017's
// ELMediator and WizardContainer), one typed command at a time, and the host's end of ELApi (the
// model, its messages and unit changes).
using GALRILOR.InfinityTuner;
using GALRILOR.InfinityTuner.Wizard;
using GALRILOR.InfinityTuner.Wizard.UI;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TunerHost
{
    /// <summary>
    /// The host's side of the plug-in. Start does what the host does when it loads the plug-in;
    /// Execute does what one of its menus does. The connected target is one model file in
    /// ModelEcu; an upgrade or import swaps the model behind ELApi as flashing or opening a file
    /// would, and the target reconnects afterwards.
    /// </summary>
    public static class HostCommands
    {
        public const string Usage =
            "commands: connect <model.json> | disconnect | set <item> <value> | pane | form <WizardFormTypes name or 0-8>\n" +
            "          upgrade <model.json> [keep] [password] | import <model.json> | quit";

        private static readonly object _startLock = new object();
        private static bool _started;
        private static TextWriter _out = TextWriter.Synchronized(Console.Out);

        /// <summary>
        /// The connected target; null while disconnected.
        /// </summary>
        private static ModelEcu _target;

        /// <summary>
        /// Where the host prints its messages, the wizard's messages and unit changes.
        /// </summary>
        public static TextWriter Out
        {
            get { return _out; }
            set { _out = TextWriter.Synchronized(value); }
        }

        /// <summary>
        /// Hand the plug-in the host's functions (a model with no items until a connect) and
        /// initialize it; only the first call does so.
        /// </summary>
        public static void Start()
        {
            lock (_startLock)
            {
                if (_started)
                {
                    return;
                }
                _started = true;
            }
            new ModelEcu().Attach();
            ELApi.HostErrorMessageProxy = (message, severity) =>
            {
                Out.WriteLine("host message: " + message);
                return true;
            };
            ELApi.HostChangeUnitProxy = (quantity, unit) =>
            {
                Out.WriteLine("unit change: {0} -> {1}", quantity, unit);
                return true;
            };
            ELMediator.Init();
        }

        /// <summary>
        /// Run one command line; false after quit.
        /// </summary>
        public static bool Execute(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
            try
            {
                switch (words[0].ToLowerInvariant())
                {
                    case "":
                        break;

                    case "connect":
                        Connect(ModelEcu.Load(ModelPath(argument)));
                        break;

                    case "disconnect":
                        if (_target != null)
                        {
                            _target = null;
                            ELMediator.OnTargetDisconnected();
                        }
                        Out.WriteLine("disconnected");
                        break;

                    case "set":
                        Set(argument);
                        break;

                    case "pane":
                        ELMediator.ShowSidePane();
                        // The host docks the pane at its side, where it gets the whole height.
                        WizardContainer pane = WizardContainer.Current;
                        if (pane != null)
                        {
                            pane.Invoke(new Action(() =>
                            {
                                Rectangle area = Screen.GetWorkingArea(pane);
                                pane.SetBounds(area.X, area.Y, 0, area.Height, BoundsSpecified.Location | BoundsSpecified.Height);
                            }));
                        }
                        break;

                    case "form":
                        WizardFormTypes form = (WizardFormTypes)Enum.Parse(typeof(WizardFormTypes), argument, true);
                        if (!Enum.IsDefined(typeof(WizardFormTypes), form))
                        {
                            throw new ArgumentException("no form " + argument);
                        }
                        ELMediator.ShowWizardForm(form);
                        break;

                    case "upgrade":
                        string[] options = argument.Split(' ');
                        Upgrade(options[0], options.Contains("keep"), options.Contains("password"));
                        break;

                    case "import":
                        Import(argument);
                        break;

                    case "quit":
                        // As a host that unloads the plug-in, close the wizard's windows on their
                        // own thread, which leaves none for the finalizer to dispose at exit.
                        WizardContainer container = WizardContainer.Current;
                        if (container != null)
                        {
                            container.Invoke(new Action(Application.Exit));
                        }
                        return false;

                    default:
                        Out.WriteLine(Usage);
                        break;
                }
            }
            catch (Exception ex)
            {
                // A bad command, model file or a fault of the plug-in ends that command only.
                Out.WriteLine("error: " + ex.GetBaseException().Message);
            }
            return true;
        }

        /// <summary>
        /// A model file as given, else from Models/ beside the program.
        /// </summary>
        private static string ModelPath(string file)
        {
            return File.Exists(file) ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Models", file);
        }

        private static void RequireTarget()
        {
            if (_target == null)
            {
                throw new InvalidOperationException("no model is connected");
            }
        }

        private static void Connect(ModelEcu model)
        {
            if (_target != null)
            {
                ELMediator.OnTargetDisconnected();
            }
            _target = model;
            model.Attach();
            ELMediator.OnTargetConnected();
            Out.WriteLine("connected");
        }

        /// <summary>
        /// "set <item> <value>": the item's value (output and initial value) changes in the model,
        /// and the wizard hears of it if it observes the item.
        /// </summary>
        private static unsafe void Set(string argument)
        {
            RequireTarget();
            int at = argument.LastIndexOf(' ');
            if (at <= 0)
            {
                throw new ArgumentException("set <item> <value>");
            }
            string item = argument.Substring(0, at);
            float value = float.Parse(argument.Substring(at + 1), CultureInfo.InvariantCulture);

            // The whole item image, edited through the same requests the plug-in sends.
            IntPtr slot = Marshal.AllocHGlobal(ELApi.ITEM_BUFFER_SIZE);
            try
            {
                var header = (tag_ConfigurationItemHeader_modifiable_TS*)slot;
                if (!ELApi.GetItem(item, header))
                {
                    throw new ArgumentException(ELApi.LastError);
                }
                header->outputValue = value;
                header->initialValue = value;
                if (!ELApi.SetItem(item, header))
                {
                    throw new ArgumentException(ELApi.LastError);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(slot);
            }

            WizardContainer container = WizardContainer.Current;
            bool observed = container != null && container.ObservedChannels.Contains(item);
            if (observed)
            {
                container.ELControlChannelModified(item);
            }
            Out.WriteLine("{0} = {1}{2}", item, value.ToString(CultureInfo.InvariantCulture), observed ? " (reported to the wizard)" : string.Empty);
        }

        /// <summary>
        /// Flash the target with another model's firmware and data: BeforeUpgrade with the old
        /// model, then the new one reconnects, then AfterUpgrade. A refused upgrade keeps the old
        /// model.
        /// </summary>
        private static void Upgrade(string file, bool keep, bool password)
        {
            RequireTarget();
            ModelEcu firmware = ModelEcu.Load(ModelPath(file));
            bool proceed = ELMediator.BeforeUpgrade(password, keep);
            Out.WriteLine("BeforeUpgrade: " + proceed);
            ELMediator.OnTargetDisconnected();
            if (proceed)
            {
                _target = firmware;
            }
            _target.Attach();
            ELMediator.OnTargetConnected();
            // The wizard's after-hook needs what its before-hook stored.
            ELMediator.AfterUpgrade(password, keep && proceed);
            Out.WriteLine(proceed ? "upgraded" : "upgrade cancelled");
        }

        /// <summary>
        /// Import a saved session into the target: BeforeImport with the session opened, then the
        /// target reconnects and AfterImport converts the session's values into it.
        /// </summary>
        private static void Import(string file)
        {
            RequireTarget();
            ModelEcu session = ModelEcu.Load(ModelPath(file));
            ELMediator.OnTargetDisconnected();
            session.Attach();
            bool proceed = ELMediator.BeforeImport();
            Out.WriteLine("BeforeImport: " + proceed);
            _target.Attach();
            ELMediator.OnTargetConnected();
            // Called either way: it returns the wizard to its normal state.
            ELMediator.AfterImport();
            Out.WriteLine(proceed ? "imported" : "import cancelled");
        }
    }
}
