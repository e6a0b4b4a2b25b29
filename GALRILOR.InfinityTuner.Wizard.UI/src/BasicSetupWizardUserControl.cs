using GALRILOR.InfinityTuner.Wizard;
using GALRILOR.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// The control is for UI of basic setup wizard.
    /// </summary>
    public partial class BasicSetupWizardUserControl : UserControl, IWizardUserControl
    {
        /// <summary>
        /// The wizard name of basic setup wizard.
        /// </summary>
        public const string WIZARD_NAME = "Basic";

        private GenericWizardUserControl.LiveValueConditioner _liveValueConditioner;

        /// <summary>
        /// The constructor of BasicSetupWizardUserControl
        /// </summary>
        public BasicSetupWizardUserControl()
        {
            // Do initialization
            InitializeComponent();
            // This drops both designer-placed children. Only wizardPanel1 is put back, filling the
            // control; panel1 stays parentless until LoadCalibration hands it to the row builder.
            this.Controls.Clear();
            // Arrange all modules
            wizardPanel1.Dock = DockStyle.Fill;
            this.Controls.Add(wizardPanel1);
        }

        /// <summary>Get the name of wizard</summary>
        public string WizardName
        {
            get { return WIZARD_NAME; }
        }

        /// <summary>Get the UI control in this Interface</summary>
        public Control UIControl
        {
            get { return this; }
        }

        /// <summary>
        /// Get or set the UI parent of this user control.
        /// The UI parent is an interface, in which user can submit or abandon all modification.
        /// If user abandon all modification, all modification will be lost.
        /// </summary>
        public IWizardUserControlParent UIParent { get; set; }

        /// <summary>
        /// Register help text to controls in this user control by using StatusStripHelpLabel.
        /// After control has been registered to help label, the help text of control will show when
        /// the corresponding control is focused.
        /// </summary>
        /// <param name="extender">The StatusStripHelpLabel of this application.</param>
        public void RegisterHelpText(StatusStripHelpLabel extender)
        {
            // The spin box accepts 0.25 to 10.00 with two decimal places, from designer scales 3
            // (250 → 0.250) and 1 (100 → 10.0). The airflow and load-axis combos get no help text.
            extender.SetHelpText(numericUpDown_EngineDisplacement, "Enter the displacement of the engine. This value is in liters (L).");
            extender.SetHelpText(comboBox_CylinderCount, "Select the number of cylinders.");
            extender.SetHelpText(comboBox_EngineCycleType, "Select the number of strokes per cycle.");
            extender.SetHelpText(comboBox_FiringOrder, "Select the firing order.");
            extender.SetHelpText(linkLabel_CustomizeFiringOrder, "Customize the firing order.");
        }

        /// <summary>
        /// Unregister help text from controls by using StatusStipHelpLabel.
        /// When the control is not registered, the help text will not show when the control is focused.
        /// </summary>
        /// <param name="extender">The StatusStripHelpLabel of this application.</param>
        public void UnregisterHelpText(StatusStripHelpLabel extender)
        {
            // This list must match the one in RegisterHelpText so that no registration is left
            // behind.
            extender.RemoveHelpText(numericUpDown_EngineDisplacement);
            extender.RemoveHelpText(comboBox_CylinderCount);
            extender.RemoveHelpText(comboBox_EngineCycleType);
            extender.RemoveHelpText(comboBox_FiringOrder);
            extender.RemoveHelpText(linkLabel_CustomizeFiringOrder);
        }

        /// <summary>Refresh the UI which is not data bound to CalibrationOption</summary>
        public void RefreshNonDataBindingUI()
        {
            // do nothing here
        }

        /// <summary>Refresh UI which is related to database.</summary>
        public void RefreshDatabaseRelatedUI()
        {
            // Rebuilding the data source with the binding attached would duplicate the first entry,
            // so keep the binding, reset the data source and attach the binding again.
            var oldBinding = comboBox_FiringOrder.DataBindings[0];
            comboBox_FiringOrder.DataBindings.Clear();
            var firOrd = WizardManager.GetInstance().Calibration.GetOptionAs<FiringOrder>("Firing Order");
            GALRILOR.UI.ExtensionMethods.SetupDataSource(comboBox_FiringOrder, firOrd.ValueStringSelections);
            comboBox_FiringOrder.DataBindings.Add(oldBinding);
        }

        /// <summary>
        /// Load calibration to the UI.
        /// </summary>
        public void LoadCalibration()
        {
            // The \r\n pairs give the header a blank line between the two paragraphs.
            string PanelText = "Engine displacement, number of cylinders, and firing order will be used for basic setup of airflow calculations, ignition and injector mapping, and knock sensor assignment.\r\n " +
                              "\r\n" +
                              "Note that selecting Analog MAF (0-5V) or Frequency MAF (digital) for Airflow Calculation Method disables VE Table Load Axis Selection. Likewise, selecting VE for Airflow Calculation Method disables modifications to the Mass Airflow Wizard.";
            // bind title and CalibrationOption of "Engine Displacement (L)"
            BindingHelper.AddBindingSingleDecimal(
                this.numericUpDown_EngineDisplacement,
                WizardManager.GetInstance().Calibration.GetOption("Engine Displacement (L)"));

            // select cylinder data source
            var cylSel = WizardManager.GetInstance().Calibration.GetOption("Number of Cylinders");
            comboBox_CylinderCount.SetupDataSource(
                cylSel.ValueStringSelections);
            // The items are the option's strings from ValueStringSelections, so SelectedValue is
            // matched against ValueString rather than Value.
            comboBox_CylinderCount
                .DataBindings.Add("SelectedValue",
                    WizardManager.GetInstance().Calibration.GetOptionAs<CylinderCount>("Number of Cylinders"),
                    "ValueString", false, DataSourceUpdateMode.OnPropertyChanged);

            // setup combo box and binding for "Engine Cycle Type"
            comboBox_EngineCycleType.SetupDataSource(
                GALRILOR.UI.EnumHelper.GetEnumArray<EngineCycleTypes>(),
                ValueStringConverters.EngineCycleTypesConverter);
            // The items are enum values shown through the converter, so SelectedValue is matched
            // against the enum Value.
            comboBox_EngineCycleType.DataBindings.Add("SelectedValue",
                WizardManager.GetInstance().Calibration.GetOptionAs<EngineCycleType>("Engine Cycle Type"),
                "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            // setu combo box and binding for "Firing Order"
            var firOrd = WizardManager.GetInstance().Calibration.GetOptionAs<FiringOrder>("Firing Order");
            comboBox_FiringOrder.SetupDataSource(
                firOrd.ValueStringSelections);
            comboBox_FiringOrder.DataBindings.Add("SelectedValue",
                firOrd, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            // This must be paired with the removal in UnloadCalibration. Each load without an
            // unload adds another subscription, so the data source would be rebuilt once per
            // subscription.
            firOrd.PropertyChanged += HandleFOPropertyChanged;
            // The customize link shows or hides as CanCustomizeFiringDegrees changes on the firing
            // order option.
            linkLabel_CustomizeFiringOrder.DataBindings.Add("Visible",
                firOrd, "CanCustomizeFiringDegrees", false, DataSourceUpdateMode.OnPropertyChanged);

            var eAirflow = WizardManager.GetInstance().Calibration.GetOptionAs<AirflowCalculationMethod>("Airflow Calculation Method");            
            comboBox_Airflow.SetupDataSource(
                 GALRILOR.UI.EnumHelper.GetEnumArray<AirflowCalculationMethods>(),
                ValueStringConverters.AirflowCalculationMethodsConverter);
            comboBox_Airflow.DataBindings.Add("SelectedValue",
                eAirflow, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            // The main and VE axis combos share the same selection list but bind to separate
            // options.
            comboBox_MainAxis.SetupDataSource(ELItemNames.LoadAxisSelectorDict.SecondValues);
            comboBox_MainAxis.DataBindings.Add("SelectedValue",
                WizardManager.GetInstance().Calibration.GetOptionAs<LoadAxisSelector>(LoadAxisSelector.FormatName(LoadAxisSelectorTarget.Main)),
                "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            comboBox_VEAxis.SetupDataSource(ELItemNames.LoadAxisSelectorDict.SecondValues);
            comboBox_VEAxis.DataBindings.Add("SelectedValue",
                WizardManager.GetInstance().Calibration.GetOptionAs<LoadAxisSelector>(LoadAxisSelector.FormatName(LoadAxisSelectorTarget.VE)),
                "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            Binding bindAirflowMethodFormatted = new Binding("Visible",
                WizardManager.GetInstance().Calibration.GetOptionAs<AirflowCalculationMethod>("Airflow Calculation Method"),
                "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            bindAirflowMethodFormatted.Format += (o, e) =>
            {
                // This assumes the bound Value is an AirflowCalculationMethods. Any other type
                // throws InvalidCastException.
                var val = (AirflowCalculationMethods)e.Value;
                // The enum is turned into a bool, so the VE axis panel shows only for
                // SpeedDensity and hides for the MAF methods described in PanelText.
                e.Value = val == AirflowCalculationMethods.SpeedDensity;
            };
            panel_VEAxis.DataBindings.Add(bindAirflowMethodFormatted);

            // A new conditioner is built on every load with the RPM-is-zero expression. The row
            // controls it targets are tied to engine speed being zero.
            _liveValueConditioner = new GenericWizardUserControl.LiveValueConditioner(
                GenericWizardUserControl.LiveValueConditioner.EXPRESSION_RPM_IS_0
                );

            // The innermost call runs first, so the warning label is added before the header, and
            // panel1 is added last.
            var tuples_to_be_added = UIRowsHelper.FinishAdding(
                UIRowsHelper.Add(
                    UIRowsHelper.AddHeader(
                        UIRowsHelper.Add(
                            UIRowsHelper.CreateNew(),
                            _liveValueConditioner.WarningLabel),
                        WIZARD_NAME, PanelText, this.Font.FontFamily),
                panel1));

            // setup livedata
            _liveValueConditioner.TargetControls.AddRange(
                tuples_to_be_added
                    .SelectMany(t => new Control[] { t.Item1, t.Item2, t.Item3 })
                    .Where(c => c != null));

            // The panel is cleared before rows are added so that a repeated load does not keep
            // rows from the previous one.
            wizardPanel1.Clear();
            wizardPanel1.PrepareForLoading();
            wizardPanel1.BeginAddRow();
            wizardPanel1.AddRows(tuples_to_be_added);
            wizardPanel1.EndAddRow();
        }

        /// <summary>Unload calibration of this panel.</summary>
        public void UnloadCalibration()
        {
            // unregister PropertyChanged.
            if (WizardManager.GetInstance().Calibration != null)
            {
                FiringOrder firOrd = WizardManager.GetInstance().Calibration.GetOptionAs<FiringOrder>("Firing Order");
                firOrd.PropertyChanged -= HandleFOPropertyChanged;
            }

            BindingHelper.RemoveDataBindings(
                this.numericUpDown_EngineDisplacement);
            
            BindingHelper.RemoveDataBindings(
                   this.comboBox_CylinderCount,
                   this.comboBox_EngineCycleType,
                   this.comboBox_FiringOrder,
                   this.linkLabel_CustomizeFiringOrder,
                   this.comboBox_Airflow,
                   this.comboBox_MainAxis,
                   this.comboBox_VEAxis,
                   this.panel_VEAxis);

            // panel1 has no parent until LoadCalibration has run, so calling this first throws a
            // NullReferenceException on Parent.
            this.panel1.Parent.Controls.Remove(this.panel1);
            this.wizardPanel1.Clear();
        }

        /// <summary>Handler for PropertyChanged of firing order.</summary>
        /// <param name="o">the object which called function.</param>
        /// <param name="e">event arguments</param>
        private void HandleFOPropertyChanged(object o, PropertyChangedEventArgs e)
        {
            // if names of Selection have been changed,
            // set data source of combo_box_fir_order again.
            if (string.Equals(e.PropertyName, "ValueStringSelections"))
            {
                // This assumes the SelectedValue binding from LoadCalibration is the only entry.
                // The handler is attached only after that binding exists, so index 0 is present
                // when this runs.
                var oldBinding = comboBox_FiringOrder.DataBindings[0];
                comboBox_FiringOrder.DataBindings.Clear();
                comboBox_FiringOrder.SetupDataSource(
                    WizardManager.GetInstance().Calibration.GetOption("Firing Order").ValueStringSelections);
                comboBox_FiringOrder.DataBindings.Add(oldBinding);
            }
        }

        /// <summary>
        /// Process live data
        /// </summary>
        public void RefreshLiveData()
        {
            // This is meaningful only between RegisterLiveChannel and UnregisterLiveChannel.
            _liveValueConditioner.Process();
        }

        /// <summary>
        /// Stop live data before user control be disactive.
        /// </summary>
        public void DoBeforeDisactive()
        {
            _liveValueConditioner.UnregisterLiveChannel();
        }

        /// <summary>
        /// Do operation when user control has been disactive.
        /// </summary>
        public void DoAfterDisactive()
        {

        }

        /// <summary>
        /// Do operation before user control is active.
        /// </summary>
        public void DoBeforeActive()
        {
            // This registration must stay paired with the unregistration in DoBeforeDisactive.
            _liveValueConditioner.RegisterLiveChannel();
        }

        /// <summary>
        /// Start live data after user control is active.
        /// </summary>
        public void DoAfterActive()
        {

        }

        /// <summary>
        /// Handler for LinkClicked of linkLabel_CustomizeFiringOrder
        /// </summary>
        /// <param name="sender">the object which called function.</param>
        /// <param name="e">event arugments.</param>
        private void linkLabel_CustomizeFiringOrder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FiringOrder firOrd = WizardManager.GetInstance().Calibration.GetOptionAs<FiringOrder>("Firing Order");
            var form = new IgnitionFiringDegreesForm();
            form.Degrees = firOrd.Degrees;
            // The edited degrees are written back only on OK. Cancel or closing the dialog leaves
            // the firing order unchanged.
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                firOrd.Degrees = form.Degrees;
            }
        }
    }
}
