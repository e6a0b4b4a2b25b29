/*
 * A wizard page that binds GPO condition editors to calibration options and lays out its rows when
 * a calibration is loaded. The constructor clears the designer layout so that only wizardPanel1
 * fills the control. The designer's panel1 reaches the screen only as the last row that
 * LoadCalibration adds. IsCalibrationLoaded guards LoadCalibration and UnloadCalibration, so a
 * repeated call does nothing and the two must alternate. UnloadCalibration removes every binding
 * that LoadCalibration made and detaches panel1 again.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using GALRILOR.InfinityTuner.Wizard;
using GALRILOR.UI;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
	public partial class UserGPIOsAndPWMUserControl : UserControl, IWizardUserControl
	{
		/// <summary>
		/// Serves as WizardName, as the header title, and as the key for looking up the page
		/// explanation.
		/// </summary>
		public const string WIZARD_NAME = "User GPIOs and PWM";

		#region Interface Requirements

		public string WizardName { get { return WIZARD_NAME; } }

		public System.Windows.Forms.Control UIControl { get { return this; } }

		public IWizardUserControlParent UIParent
		{
			get; set;
		}


		#endregion

		public bool IsCalibrationLoaded
		{
			get;
			private set;
		}

		#region Constructor

		/// <summary>
		/// Set only at the end of a load or an unload, so the guards in both methods read it to
		/// skip repeated calls.
		/// </summary>
		public UserGPIOsAndPWMUserControl()
		{
			InitializeComponent();

			IsCalibrationLoaded = false;

			// Removes panel1 and wizardPanel1 from the control; panel1 stays referenced by its
			// field and is placed later as a row.
			this.Controls.Clear();
			wizardPanel1.Dock = DockStyle.Fill;
			this.Controls.Add(wizardPanel1);
		}
		#endregion
		#region Interface Requirement


		/// <summary>
		/// The help-text, refresh, live-data and activation members are empty on this page.
		/// </summary>
		public void RegisterHelpText(StatusStripHelpLabel extender)
		{
		}

		public void UnregisterHelpText(StatusStripHelpLabel extender)
		{
		}

		public void RefreshNonDataBindingUI()
		{
		}

		public void RefreshDatabaseRelatedUI()
		{
		}
		#endregion
		#region Interface Requirement

		public void LoadCalibration()
		{
			if (IsCalibrationLoaded)
				return;

			// The calibration comes from the WizardManager instance; the explanation text is
			// looked up by this page's name.
			Calibration calibration = WizardManager.GetInstance().Calibration;
			string explanation = calibration.ModelInfo.GetUIExplanation(WizardName);

			numericUpDown_RPM.BindToOption(calibration.GetOption("GPO RPM"));

			AddDataBindingForGPOCondition(comboBox_RPM, calibration.GetOption("GPO RPM Active When"));

			numericUpDown_Load.BindToOption(calibration.GetOption("GPO Load"));
			AddDataBindingForGPOCondition(comboBox_Load, calibration.GetOption("GPO Load Active When"));
			// Load, Road Speed and Coolant have unit link labels bound to the same option as their
			// numeric box; RPM and TPS use the fixed labels "RPM" and "%".
			linkLabel_Load.BindToOption(calibration.GetOption("GPO Load"));

			numericUpDown_TPS.BindToOption(calibration.GetOption("GPO Throttle"));
			AddDataBindingForGPOCondition(comboBox_TPS, calibration.GetOption("GPO Throttle Active When"));

			numericUpDown_RoadSpeed.BindToOption(calibration.GetOption("GPO Road Speed"));
			AddDataBindingForGPOCondition(comboBox_RoadSpeed, calibration.GetOption("GPO Road Speed Active When"));
			linkLabel_RoadSpeed.BindToOption(calibration.GetOption("GPO Road Speed"));

			numericUpDown_Coolant.BindToOption(calibration.GetOption("GPO Coolant"));
			AddDataBindingForGPOCondition(comboBox_Coolant, calibration.GetOption("GPO Coolant Active When"));
			linkLabel_Coolant.BindToOption(calibration.GetOption("GPO Coolant"));

			// The nested calls run innermost first, so the header built on CreateNew becomes the
			// first row and panel1, passed to Add, becomes the last row before FinishAdding.
			var rows = UIRowsHelper.FinishAdding(
				UIRowsHelper.Add(
				UIRowsHelper.AddLabel(
				UIRowsHelper.AddOption(
				UIRowsHelper.AddGroupLabel(
				UIRowsHelper.AddSpacer(
				UIRowsHelper.AddOption(
				UIRowsHelper.AddOption(
				UIRowsHelper.AddOption(
				UIRowsHelper.AddOption(
				UIRowsHelper.AddGroupLabel(
				UIRowsHelper.AddSpacer(
				UIRowsHelper.AddOption(
				UIRowsHelper.AddOption(
				UIRowsHelper.AddOption(
				UIRowsHelper.AddGroupLabel(
				UIRowsHelper.AddSpacer(
				UIRowsHelper.AddOption(
				UIRowsHelper.AddOption(
				UIRowsHelper.AddGroupLabel(
				UIRowsHelper.AddSpacer(
				UIRowsHelper.AddOption(
				UIRowsHelper.AddGroupLabel(
				UIRowsHelper.AddHeader(
				UIRowsHelper.CreateNew(),
				WIZARD_NAME,
				explanation,
				Font.FontFamily),
				"Fuel Pump Basic Setup",
				Font.FontFamily),
				"Fuel Pump Prime Time [sec]",
				Font.FontFamily), 1),
				"Coolant Fan Basic Setup", Font.FontFamily),
				"Coolant Fan 1 Off Temp | Coolant Fan 1 On Temp", Font.FontFamily),
				"Coolant Fan 2 Off Temp | Coolant Fan 2 On Temp", Font.FontFamily), 1),
				"A/C Output Basic Setup", Font.FontFamily),
				"AC Clutch Enable Delay [ms]", Font.FontFamily),
				"AC Throttle Max [%]", Font.FontFamily),
				"AC Min RPM [RPM]", Font.FontFamily), 1),
				"Spare PW Basic Setup", Font.FontFamily),
				"Spare PW1 Frequency [Hz]", Font.FontFamily),
				"Spare PWM1 Y Axis Selection", Font.FontFamily),
				"Spare PW2 Frequency [Hz]", Font.FontFamily),
				"Spare PWM2 Y Axis Selection", Font.FontFamily), 1),
				"Spare GPO1 Basic Setup", Font.FontFamily),
				"GPO Enabled", Font.FontFamily),
				"Activate GPO1 When:", null),
				panel1, null, null),
				0);

			wizardPanel1.Clear();
			wizardPanel1.PrepareForLoading();
			wizardPanel1.BeginAddRow();
			{
				wizardPanel1.AddRows(rows);
			}
			wizardPanel1.EndAddRow();

			// An exception from any step above leaves the flag false, so a later call starts over
			// from the top.
			IsCalibrationLoaded = true;
		}

		public void UnloadCalibration()
		{
			if (!IsCalibrationLoaded)
				return;

			linkLabel_Load.Unbind();
			linkLabel_RoadSpeed.Unbind();
			linkLabel_Coolant.Unbind();

			numericUpDown_RPM.Unbind();
			numericUpDown_Load.Unbind();
			numericUpDown_TPS.Unbind();
			numericUpDown_RoadSpeed.Unbind();
			numericUpDown_Coolant.Unbind();

			BindingHelper.RemoveDataBindings(
			comboBox_RPM,
			comboBox_Load,
			comboBox_TPS,
			comboBox_RoadSpeed,
			comboBox_Coolant);

			// panel1 is taken out of the parent that the row layout gave it, before wizardPanel1
			// is cleared.
			panel1.Parent.Controls.Remove(panel1);
			wizardPanel1.Clear();

			IsCalibrationLoaded = false;
		}


		public void RefreshLiveData()
		{
		}

		public void DoBeforeDisactive()
		{
		}

		public void DoAfterDisactive()
		{
		}


		public void DoBeforeActive()
		{
		}
		public void DoAfterActive()
		{
		}

		#endregion


		#region AddDataBindingForGPOCondition

		static void AddDataBindingForGPOCondition(ComboBox control, ICalibrationOptionBase option)
		{
			// The items are false and true, shown through ConditionConverter. The option is
			// written on every selection change, not on validation.
			// A binding context of its own, set before the items: under Mono a bound combo that gets
			// one from its form selects its first item and writes it into the option.
			control.BindingContext = new BindingContext();
			control.SetupDataSource(new bool[2] { false, true }, ValueStringConverters.ConditionConverter);
			// The binding links SelectedValue to the option's Value with formatting off;
			// UnloadCalibration later removes it through BindingHelper.RemoveDataBindings.
			BindingHelper.Follow(control.DataBindings.Add("SelectedValue", option, "Value", false, DataSourceUpdateMode.OnPropertyChanged));
		}
		#endregion
	}
}
