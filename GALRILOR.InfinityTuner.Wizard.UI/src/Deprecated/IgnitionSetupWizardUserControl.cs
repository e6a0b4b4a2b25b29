/*
 * A wizard page that edits two calibration options, ignition type and cranking spark advance, and
 * allows editing only while engine speed reads zero or is unavailable. LoadCalibration binds the
 * combo box and numeric field to options on the shared WizardManager calibration and subscribes to
 * changes on the ignition option; UnloadCalibration undoes both. While the page is active it
 * watches the engine speed channel, and RefreshLiveData reads that channel to switch between
 * editable fields and a warning banner.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using GALRILOR.UI;

namespace GALRILOR.InfinityTuner.Wizard.UI.Deprecated
{
    public partial class IgnitionSetupWizardUserControl : UserControl, IWizardUserControl
    {
        public const String WIZARD_NAME = "Ignition";

        public IgnitionSetupWizardUserControl()
        {
            InitializeComponent();

            // Starts with the warning hidden; the first RefreshLiveData call sets the real state.
            splitContainer1.Panel1Collapsed = true;            
        }

        #region IWizardUserControl members
        public string WizardName
        {
            get { return WIZARD_NAME; }
        }
        public Control UIControl
        {
            get { return this; }
        }
        public IWizardUserControlParent UIParent { get; set; }

        public void RegisterHelpText(StatusStripHelpLabel extender)
        {
            extender.SetHelpText(comboBox_IgnitionType, "Select the ignition type.");
            extender.SetHelpText(numericUpDown_CrankSpkAdv, "Set the Cranking Spark Advance value.");
        }
        public void UnregisterHelpText(StatusStripHelpLabel extender)
        {
            extender.RemoveHelpText(comboBox_IgnitionType);
            extender.RemoveHelpText(numericUpDown_CrankSpkAdv);
        }

        public void RefreshNonDataBindingUI()
        {
        }
        public void RefreshDatabaseRelatedUI()
        {
        }
        public void LoadCalibration()
        {
            IgnitionType ignition = WizardManager.GetInstance().Calibration.GetOptionAs<IgnitionType>("Ignition Type");
            comboBox_IgnitionType.SetupDataSource(ignition.ValueStringSelections);
            // OnPropertyChanged makes each selection write to the calibration option at once, not
            // when the control loses focus.
            comboBox_IgnitionType.DataBindings.Add("SelectedValue", ignition, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            // The subscription is needed because the option's list of selections can change after
            // binding, which HandleITPropertyChanged handles.
            ignition.PropertyChanged += new PropertyChangedEventHandler(HandleITPropertyChanged);

            BindingHelper.AddBindingSingleDecimal(numericUpDown_CrankSpkAdv, WizardManager.GetInstance().Calibration.GetOption("Cranking Spark Advance"));
        }
        public void UnloadCalibration()
        {
            if (WizardManager.GetInstance().Calibration != null)
            {
                IgnitionType ignition = WizardManager.GetInstance().Calibration.GetOptionAs<IgnitionType>("Ignition Type");
                // A new delegate over the same instance method compares equal to the one added in
                // LoadCalibration, so this removes it. If the calibration is already gone, this
                // step is skipped but the bindings are still removed.
                ignition.PropertyChanged -= new PropertyChangedEventHandler(HandleITPropertyChanged);
            }
            BindingHelper.RemoveDataBindings(comboBox_IgnitionType, numericUpDown_CrankSpkAdv);
        }
        private void HandleITPropertyChanged(object o, PropertyChangedEventArgs e)
        {
            if (String.Equals(e.PropertyName, "ValueStringSelections"))
            {
                // Takes the binding at index 0, the one LoadCalibration added, and detaches it
                // while the data source is rebuilt, then re-adds the same binding so it points at
                // the refreshed list.
                Binding binding = comboBox_IgnitionType.DataBindings[0];
                comboBox_IgnitionType.DataBindings.Clear();
                IgnitionType ignition = WizardManager.GetInstance().Calibration.GetOptionAs<IgnitionType>("Ignition Type");
                comboBox_IgnitionType.SetupDataSource(ignition.ValueStringSelections);
                comboBox_IgnitionType.DataBindings.Add(binding);
            }
        }
        public void RefreshLiveData()
        {
            bool splitContainerCollapsed = false;
            float rpm = 0;
            // Example: a reading of 0 rpm gives true (editable, warning hidden), 850 rpm gives
            // false, and a failed read is treated like 0.
            if (LiveDataSink.GetInstance().GetLiveData("EngineSpeed [RPM]", ref rpm))
            {
                splitContainerCollapsed = rpm == 0;
            }
            else
            {
                splitContainerCollapsed = true;
            }

            // Acts only when the lock state changes: stopped (or no reading) enables the fields
            // and hides the warning, running does the reverse. Each change to stopped reloads the
            // page's two options, so edits start from current values.
            if (splitContainer1.Panel2.Enabled != splitContainerCollapsed)
            {
                splitContainer1.Panel2.Enabled = splitContainerCollapsed;
                if (splitContainerCollapsed)
                {
                    WizardManager.GetInstance().Calibration.ReadValueFromELModel(WizardManager.GetInstance().ShowError, delegate(ICalibrationOptionBase o)
                    {
                        return o.Name == "Ignition Type" || o.Name == "Cranking Spark Advance";
                    });
                }
            }
            // Set on every call, so the warning shows exactly while the fields are disabled.
            splitContainer1.Panel1Collapsed = splitContainerCollapsed;
        }
        public void DoBeforeDisactive()
        {
            LiveDataSink.GetInstance().RemoveWatchChannel("EngineSpeed [RPM]");
        }
        public void DoAfterDisactive()
        {
        }
        public void DoBeforeActive()
        {
            // Adds the channel before the page shows so RefreshLiveData has readings;
            // DoBeforeDisactive removes the same channel name, so the two names must match.
            LiveDataSink.GetInstance().AddWatchChannel("EngineSpeed [RPM]");
        }
        public void DoAfterActive()
        {
        }
        #endregion
    }
}
