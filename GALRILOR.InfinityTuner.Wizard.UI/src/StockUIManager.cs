/*
 * Holds a fixed, process-wide set of wizard page controls keyed by wizard name and hands out the
 * shared instance for a name. The static constructor builds every control once, on first use of
 * the class. Lookups never create new ones, so all callers asking for the same name share one
 * control and its state. GetStockWizardUserControl returns null for any name that
 * ContainsStockWizardUserControl rejects.
 */
namespace GALRILOR.InfinityTuner.Wizard.UI
{
    using GALRILOR.Common;
    using System.Linq;

    /// <summary>
    /// A manager that contains all stock IWizardUserControl in this assembly.
    /// </summary>
    internal sealed class StockUIManager
    {
        /// <summary>
        /// One-to-one map from wizard name to control instance; only the name side is searched in
        /// this class.
        /// </summary>
        private static readonly BiDictionaryOneToOne<string, IWizardUserControl> _stockWizardUserControlDict = new BiDictionaryOneToOne<string, IWizardUserControl>();

        static StockUIManager()
        {
            // Insert all wizard UI controls here.
            _stockWizardUserControlDict.Add("Engine", new EngineSetupWizardUserControl("Engine", false));
            // One control type serves several names, and each entry passes its own key. The flag
            // is true only for the rotary entry.
            _stockWizardUserControlDict.Add("Basic", new EngineSetupWizardUserControl("Basic", false));
            _stockWizardUserControlDict.Add("Engine Rotary", new EngineSetupWizardUserControl("Engine Rotary", true));
            _stockWizardUserControlDict.Add("Cam/Crank", new CamCrankSetupWizardUserControl());
            _stockWizardUserControlDict.Add("Ignition Sync", new IgnitionSyncUserControl());
            _stockWizardUserControlDict.Add("Injector Setup", new InjectorSetupWizardUserControl());
            // As with the engine page, the rotary name gets the same control type with true passed
            // in.
            _stockWizardUserControlDict.Add("Injector Setup Rotary", new InjectorSetupWizardUserControl(true));
            _stockWizardUserControlDict.Add("Injector Flow", new InjectorFlowWizardUserControl());
            _stockWizardUserControlDict.Add("Set Throttle Range", new TPSVoltsUserControl());
            _stockWizardUserControlDict.Add("Mass Airflow", new MAFUserControl());
            // This key matches RevLimit2StepUserControl.WIZARD_NAME, which that control also uses
            // for its header and its explanation lookup.
            _stockWizardUserControlDict.Add("Rev Limit 2 Step", new RevLimit2StepUserControl());
            _stockWizardUserControlDict.Add("User GPIOs and PWM", new UserGPIOsAndPWMUserControl());
            _stockWizardUserControlDict.Add("Nitrous Control", new N2OUserControl());
            _stockWizardUserControlDict.Add("Boost Control", new BoostControlUserControl());
            _stockWizardUserControlDict.Add("Tuning Preferences", new TuningPreferencesUserControl());
        }

        /// <summary>
        /// Predicate of whether a UI control of given name exists.
        /// </summary>
        /// <param name="wizardName">Wizard name</param>
        /// <returns>If given name UI control exists.</returns>
        public static bool ContainsStockWizardUserControl(string wizardName)
        {
            // Null or empty names are rejected before the map is searched.
            if(string.IsNullOrEmpty(wizardName))
            {
                return false;
            }

            return _stockWizardUserControlDict.FirstValues.Contains(wizardName);
        }

        /// <summary>
        /// Gets stock UI control.
        /// </summary>
        /// <param name="wizardName">Wizard name</param>
        /// <returns>UI Control</returns>
        public static IWizardUserControl GetStockWizardUserControl(string wizardName)
        {
            if (!ContainsStockWizardUserControl(wizardName))
            {
                return null;
            }

            // This line is reached only for names found above, so GetByFirst is never asked for a
            // missing key.
            return _stockWizardUserControlDict.GetByFirst(wizardName);
        }
    }
}
