/*
 * Shows the idle settings of a calibration as WinForms input controls and keeps each control tied
 * to a calibration option through data binding. LoadCalibration fetches each option from the
 * calibration held by WizardManager and binds it to a spinner or checkbox. UnloadCalibration
 * removes those same bindings, so the two calls have to alternate; a second LoadCalibration
 * without an unload would try to bind the same Value property twice. The two integral-clamp
 * spinners share one Range option, and each spinner's binding rebuilds the whole Range using the
 * other spinner's current value. The advanced panel's visibility follows the expander label's
 * Expanded state, and the remaining interface hooks do nothing.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GALRILOR.Common;
using GALRILOR.Database;
using GALRILOR.Metric;
using GALRILOR.InfinityTuner.Wizard;

namespace GALRILOR.InfinityTuner.Wizard.UI.Deprecated
{
	/// <summary>
	/// Implementation of <see cref="IWizardUserControl"/> interface for the Idle Wizard.
	/// Provides the user with the means to tune the Idle calibration table of the Infinity ECU.
	/// </summary>
	public class IdleUserControl : UserControl, IWizardUserControl
	{
		//--------------------------------------------------
		#region Constants
		public const string WIZARD_NAME = "Idle";
		#endregion

		//--------------------------------------------------
		#region Instance Constructor
		/// <summary>
		/// Constructor for the IdleUserControl class.
		/// </summary>
		public IdleUserControl() : base()
		{
			// Required by the Designer
			this.InitializeComponent();

			// Bind visibility.
			this.panel_Advanced.DataBindings.Add("Visible", this.expanderButton1, "Expanded");
		}
		#endregion

		//--------------------------------------------------
		#region Constant Properties
		/// <summary>
		/// The name of the Wizard, stored statically to avoid any problems with initialization cycles.
		/// </summary>
		public string WizardName { get { return WIZARD_NAME; } }
		#endregion

		//--------------------------------------------------
		#region Properties
		/// <summary>
		/// Returns a reference to the control ("this" for now).
		/// </summary>
		public Control UIControl { get { return this; } }
		/// <summary>
		/// A reference to the UI parent window.
		/// </summary>
		public IWizardUserControlParent UIParent { get; set; }
		#endregion

		//--------------------------------------------------
		#region IWizardUserControl Methods
		/// <summary>
		/// Registers all of the controls contained in this container for help text updates.
		/// </summary>
		/// <param name="extender">The extender to register against.</param>
		public void RegisterHelpText(StatusStripHelpLabel extender)
		{
			// Do nothing at the moment.
		}

		/// <summary>
		/// Unregisters all of the controls contained in this container for help text updates.
		/// </summary>
		/// <param name="extender">The extender to unregister against.</param>
		public void UnregisterHelpText(StatusStripHelpLabel extender)
		{
			// Do nothing at the moment.
		}
		/// <summary>
		/// Refresh the entire GUI.
		/// </summary>
		public void RefreshNonDataBindingUI()
		{
			// Do nothing at the moment.
		}
		/// <summary>
		/// Refresh the read-only GUI of any elements related to the attached database.
		/// </summary>
		public void RefreshDatabaseRelatedUI()
		{
			// Do nothing at the moment.
		}
		/// <summary>
		///  Load the calibration.
		/// </summary>
		public void LoadCalibration()
		{
			// Add the bindings.
			BindingHelper.AddBindingSingleDecimal(this.numericUpDown_OnBelowTPS, WizardManager.GetInstance().Calibration.GetOption("Idle On Below TPS [%]"));
			// Each option is looked up by its display string, and each spinner's Value is bound to
			// it through the helper's single-to-decimal conversion.
			BindingHelper.AddBindingSingleDecimal(this.numericUpDown_OnBelowRPM, WizardManager.GetInstance().Calibration.GetOption("Idle On Below RPM [RPM]"));
			BindingHelper.AddBindingSingleDecimal(this.numericUpDown_TargetPosition, WizardManager.GetInstance().Calibration.GetOption("Idle Cranking Target Position"));
			BindingHelper.AddBindingSingleDecimal(this.numericUpDown_MaxPosition, WizardManager.GetInstance().Calibration.GetOption("Idle Max Position [%]"));
			BindingHelper.AddBindingSingleDecimal(this.numericUpDown_FBLimit, WizardManager.GetInstance().Calibration.GetOption("Idle Feedback Limit [%]"));
			BindingHelper.AddBindingSingleDecimal(this.numericUpDown_ACOffset, WizardManager.GetInstance().Calibration.GetOption("Idle AC Offset"));
			BindingHelper.AddBindingSingleDecimal(this.numericUpDown_CFanOffset, WizardManager.GetInstance().Calibration.GetOption("Idle Coolant Fan Offset"));
			// The feedback-invert option is bound to a checkbox rather than a spinner, so it goes
			// through the boolean helper instead of the decimal one.
			BindingHelper.AddBindingBoolean(this.checkBox_FBInvert, WizardManager.GetInstance().Calibration.GetOption("Idle Feedback Invert"));
			BindingHelper.AddBindingSingleDecimal(this.numericUpDown_PGain, WizardManager.GetInstance().Calibration.GetOption("Idle Proportional Gain"));
			BindingHelper.AddBindingSingleDecimal(this.numericUpDown_IGain, WizardManager.GetInstance().Calibration.GetOption("Idle Integral Gain"));
			BindingHelper.AddBindingSingleDecimal(this.numericUpDown_DGain, WizardManager.GetInstance().Calibration.GetOption("Idle Derivative Gain"));
			// The same variable is reused for the two Range bindings below, and each binding is
			// added to its own spinner before the variable is reassigned.
			Binding newBinding2;

			// Add "Range" bindings for the Lower and Upper clamps.
			newBinding2 = new Binding(
				"Value",
				WizardManager.GetInstance().Calibration.GetOption("Idle Integral Gain Low Clamp | Idle Integral Gain High Clamp"),
				"Value",
				false,
				DataSourceUpdateMode.OnPropertyChanged);
			// Format runs when the source value is pushed to the control, and it turns the stored
			// Range into one decimal for the spinner.
			newBinding2.Format += delegate(System.Object o, System.Windows.Forms.ConvertEventArgs e)
				{
					// Any other requested type leaves e.Value untouched.
					if (e.DesiredType != typeof(System.Decimal))
						return;
					// The low spinner shows only the Lower end of the Range.
					e.Value = Convert.ToDecimal(((Range)e.Value).Lower);
				};
			// Parse runs when the spinner's value is written back. With OnPropertyChanged, this
			// happens on every value change rather than on validation.
			newBinding2.Parse += delegate(System.Object o, System.Windows.Forms.ConvertEventArgs e)
				{
					// DesiredType here is the type the source expects, so only a conversion to
					// Range is handled.
					if (e.DesiredType != typeof(Range))
						return;
					// This builds a fresh Range from the edited lower value and the high spinner's
					// current value. For example, with the high spinner at 2.5 and the low spinner
					// set to -1, the source receives Range(-1, 2.5).
					e.Value = new Range(Convert.ToSingle(e.Value), Convert.ToSingle(this.numericUpDown_IGainHighClamp.Value));
				};
			// Binding this to the low spinner makes it the only control that reports the Lower
			// end.
			this.numericUpDown_IGainLowClamp.DataBindings.Add(newBinding2);

			// This second binding targets the same option object, so both spinners read from and
			// write to one shared Range.
			newBinding2 = new Binding(
				"Value",
				WizardManager.GetInstance().Calibration.GetOption("Idle Integral Gain Low Clamp | Idle Integral Gain High Clamp"),
				"Value",
				false,
				DataSourceUpdateMode.OnPropertyChanged);
			newBinding2.Format += delegate(System.Object o, System.Windows.Forms.ConvertEventArgs e)
			{
				if (e.DesiredType != typeof(System.Decimal))
					return;
				// The high spinner shows only the Upper end of the Range.
				e.Value = Convert.ToDecimal(((Range)e.Value).Upper);
			};
			newBinding2.Parse += delegate(System.Object o, System.Windows.Forms.ConvertEventArgs e)
			{
				if (e.DesiredType != typeof(Range))
					return;
				// The low end is taken from the low spinner as it stands now. For example, with
				// the low spinner at -1 and the high spinner set to 3, the source receives
				// Range(-1, 3).
				e.Value = new Range(Convert.ToSingle(this.numericUpDown_IGainLowClamp.Value), Convert.ToSingle(e.Value));
			};
			this.numericUpDown_IGainHighClamp.DataBindings.Add(newBinding2);
		}

		/// <summary>
		/// Unload the calibration.
		/// </summary>
		public void UnloadCalibration()
		{
			// Clear the bindings.
			BindingHelper.RemoveDataBindings(
				this.numericUpDown_OnBelowTPS,
				this.numericUpDown_OnBelowRPM,
				this.numericUpDown_TargetPosition,
				this.numericUpDown_MaxPosition,
				this.numericUpDown_FBLimit,
				this.numericUpDown_ACOffset,
				this.numericUpDown_CFanOffset,
				this.checkBox_FBInvert,
				this.numericUpDown_PGain,
				this.numericUpDown_IGain,
				this.numericUpDown_DGain,
				this.numericUpDown_IGainLowClamp,
				this.numericUpDown_IGainHighClamp);
		}
		/// <summary>
		/// Refresh any elements dependent on live data.
		/// </summary>
		public void RefreshLiveData()
		{
			// Do nothing at the moment.
		}
		/// <summary>
		/// Do before disactivation.
		/// </summary>
		public void DoBeforeDisactive()
		{
			// Do nothing at the moment.
		}
		/// <summary>
		/// Do after disactivation.
		/// </summary>
		public void DoAfterDisactive()
		{
			// Do nothing at the moment.
		}
		/// <summary>
		/// Do before activation.
		/// </summary>
		public void DoBeforeActive()
		{
			// Do nothing at the moment.
		}
		/// <summary>
		/// Do after activation.
		/// </summary>
		public void DoAfterActive()
		{
			// Do nothing at the moment.
		}
		#endregion

		//--------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The component container is released only on an explicit dispose, not on the
			// finalizer path, and only if it was created.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			// The base class still disposes the child controls and the handle, whatever the branch
			// above did.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdleUserControl));
			this.numericUpDown_TargetPosition = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDown_OnBelowRPM = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.numericUpDown_OnBelowTPS = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.numericUpDown_FBLimit = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDown_MaxPosition = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.numericUpDown_CFanOffset = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDown_ACOffset = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.numericUpDown_IGainHighClamp = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.numericUpDown_IGainLowClamp = new System.Windows.Forms.NumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.numericUpDown_DGain = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.checkBox_FBInvert = new System.Windows.Forms.CheckBox();
			this.numericUpDown_IGain = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.numericUpDown_PGain = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.panel_Advanced = new System.Windows.Forms.Panel();
			this.label20 = new System.Windows.Forms.Label();
			this.expanderButton1 = new GALRILOR.InfinityTuner.Wizard.UI.ExpanderLabel();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.functionExplanationHeader1 = new GALRILOR.InfinityTuner.Wizard.UI.FunctionExplanationHeader();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TargetPosition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_OnBelowRPM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_OnBelowTPS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FBLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxPosition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CFanOffset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ACOffset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_IGainHighClamp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_IGainLowClamp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DGain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_IGain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PGain)).BeginInit();
			this.panel_Advanced.SuspendLayout();
			this.SuspendLayout();
			// 
			// numericUpDown_TargetPosition
			// 
			this.numericUpDown_TargetPosition.DecimalPlaces = 2;
			this.numericUpDown_TargetPosition.Location = new System.Drawing.Point(181, 187);
			this.numericUpDown_TargetPosition.Name = "numericUpDown_TargetPosition";
			this.numericUpDown_TargetPosition.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_TargetPosition.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 189);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(146, 13);
			this.label1.TabIndex = 28;
			this.label1.Text = "Idle Cranking Target Position:";
			// 
			// numericUpDown_OnBelowRPM
			// 
			this.numericUpDown_OnBelowRPM.DecimalPlaces = 2;
			this.numericUpDown_OnBelowRPM.Location = new System.Drawing.Point(181, 161);
			this.numericUpDown_OnBelowRPM.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
			this.numericUpDown_OnBelowRPM.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.numericUpDown_OnBelowRPM.Name = "numericUpDown_OnBelowRPM";
			this.numericUpDown_OnBelowRPM.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_OnBelowRPM.TabIndex = 2;
			this.numericUpDown_OnBelowRPM.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(3, 163);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(103, 13);
			this.label11.TabIndex = 26;
			this.label11.Text = "Idle On Below RPM:";
			// 
			// numericUpDown_OnBelowTPS
			// 
			this.numericUpDown_OnBelowTPS.DecimalPlaces = 2;
			this.numericUpDown_OnBelowTPS.Location = new System.Drawing.Point(181, 135);
			this.numericUpDown_OnBelowTPS.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDown_OnBelowTPS.Name = "numericUpDown_OnBelowTPS";
			this.numericUpDown_OnBelowTPS.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_OnBelowTPS.TabIndex = 1;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(3, 137);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(100, 13);
			this.label10.TabIndex = 24;
			this.label10.Text = "Idle On Below TPS:";
			// 
			// numericUpDown_FBLimit
			// 
			this.numericUpDown_FBLimit.DecimalPlaces = 2;
			this.numericUpDown_FBLimit.Location = new System.Drawing.Point(181, 270);
			this.numericUpDown_FBLimit.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.numericUpDown_FBLimit.Name = "numericUpDown_FBLimit";
			this.numericUpDown_FBLimit.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_FBLimit.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 272);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(102, 13);
			this.label3.TabIndex = 26;
			this.label3.Text = "Idle Feedback Limit:";
			// 
			// numericUpDown_MaxPosition
			// 
			this.numericUpDown_MaxPosition.DecimalPlaces = 2;
			this.numericUpDown_MaxPosition.Location = new System.Drawing.Point(181, 244);
			this.numericUpDown_MaxPosition.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.numericUpDown_MaxPosition.Name = "numericUpDown_MaxPosition";
			this.numericUpDown_MaxPosition.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_MaxPosition.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 246);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 13);
			this.label4.TabIndex = 24;
			this.label4.Text = "Idle Max Position:";
			// 
			// numericUpDown_CFanOffset
			// 
			this.numericUpDown_CFanOffset.DecimalPlaces = 2;
			this.numericUpDown_CFanOffset.Location = new System.Drawing.Point(181, 357);
			this.numericUpDown_CFanOffset.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.numericUpDown_CFanOffset.Name = "numericUpDown_CFanOffset";
			this.numericUpDown_CFanOffset.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_CFanOffset.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 359);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(118, 13);
			this.label2.TabIndex = 26;
			this.label2.Text = "Idle Coolant Fan Offset:";
			// 
			// numericUpDown_ACOffset
			// 
			this.numericUpDown_ACOffset.DecimalPlaces = 2;
			this.numericUpDown_ACOffset.Location = new System.Drawing.Point(181, 331);
			this.numericUpDown_ACOffset.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.numericUpDown_ACOffset.Name = "numericUpDown_ACOffset";
			this.numericUpDown_ACOffset.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_ACOffset.TabIndex = 6;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(3, 333);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(75, 13);
			this.label5.TabIndex = 24;
			this.label5.Text = "Idle AC Offset:";
			// 
			// numericUpDown_IGainHighClamp
			// 
			this.numericUpDown_IGainHighClamp.DecimalPlaces = 2;
			this.numericUpDown_IGainHighClamp.Location = new System.Drawing.Point(176, 205);
			this.numericUpDown_IGainHighClamp.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDown_IGainHighClamp.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
			this.numericUpDown_IGainHighClamp.Name = "numericUpDown_IGainHighClamp";
			this.numericUpDown_IGainHighClamp.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_IGainHighClamp.TabIndex = 13;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(0, 207);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(153, 13);
			this.label9.TabIndex = 34;
			this.label9.Text = "Idle Gain (Integral) High Clamp:";
			// 
			// numericUpDown_IGainLowClamp
			// 
			this.numericUpDown_IGainLowClamp.DecimalPlaces = 2;
			this.numericUpDown_IGainLowClamp.Location = new System.Drawing.Point(176, 179);
			this.numericUpDown_IGainLowClamp.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDown_IGainLowClamp.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
			this.numericUpDown_IGainLowClamp.Name = "numericUpDown_IGainLowClamp";
			this.numericUpDown_IGainLowClamp.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_IGainLowClamp.TabIndex = 12;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(0, 181);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(151, 13);
			this.label12.TabIndex = 32;
			this.label12.Text = "Idle Gain (Integral) Low Clamp:";
			// 
			// numericUpDown_DGain
			// 
			this.numericUpDown_DGain.DecimalPlaces = 3;
			this.numericUpDown_DGain.Location = new System.Drawing.Point(176, 153);
			this.numericUpDown_DGain.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numericUpDown_DGain.Name = "numericUpDown_DGain";
			this.numericUpDown_DGain.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_DGain.TabIndex = 11;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(0, 155);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(109, 13);
			this.label13.TabIndex = 30;
			this.label13.Text = "Idle Gain (Derivative):";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(0, 81);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(108, 13);
			this.label8.TabIndex = 29;
			this.label8.Text = "Idle Feedback Invert:";
			// 
			// checkBox_FBInvert
			// 
			this.checkBox_FBInvert.AutoSize = true;
			this.checkBox_FBInvert.Location = new System.Drawing.Point(178, 81);
			this.checkBox_FBInvert.Name = "checkBox_FBInvert";
			this.checkBox_FBInvert.Size = new System.Drawing.Size(15, 14);
			this.checkBox_FBInvert.TabIndex = 8;
			this.checkBox_FBInvert.UseVisualStyleBackColor = true;
			// 
			// numericUpDown_IGain
			// 
			this.numericUpDown_IGain.DecimalPlaces = 3;
			this.numericUpDown_IGain.Location = new System.Drawing.Point(176, 127);
			this.numericUpDown_IGain.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numericUpDown_IGain.Name = "numericUpDown_IGain";
			this.numericUpDown_IGain.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_IGain.TabIndex = 10;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(0, 129);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 13);
			this.label6.TabIndex = 26;
			this.label6.Text = "Idle Gain (Integral):";
			// 
			// numericUpDown_PGain
			// 
			this.numericUpDown_PGain.DecimalPlaces = 3;
			this.numericUpDown_PGain.Location = new System.Drawing.Point(176, 101);
			this.numericUpDown_PGain.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numericUpDown_PGain.Name = "numericUpDown_PGain";
			this.numericUpDown_PGain.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_PGain.TabIndex = 9;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(0, 103);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(117, 13);
			this.label7.TabIndex = 24;
			this.label7.Text = "Idle Gain (Proportional):";
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label35.ForeColor = System.Drawing.Color.SteelBlue;
			this.label35.Location = new System.Drawing.Point(3, 108);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(148, 18);
			this.label35.TabIndex = 49;
			this.label35.Text = "Idle Activation Criteria";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label14.ForeColor = System.Drawing.Color.SteelBlue;
			this.label14.Location = new System.Drawing.Point(3, 304);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(82, 18);
			this.label14.TabIndex = 50;
			this.label14.Text = "Idle Offsets";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label15.ForeColor = System.Drawing.Color.SteelBlue;
			this.label15.Location = new System.Drawing.Point(3, 217);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(126, 18);
			this.label15.TabIndex = 51;
			this.label15.Text = "Idle Control Limits";
			// 
			// panel_Advanced
			// 
			this.panel_Advanced.Controls.Add(this.label20);
			this.panel_Advanced.Controls.Add(this.numericUpDown_IGainHighClamp);
			this.panel_Advanced.Controls.Add(this.numericUpDown_PGain);
			this.panel_Advanced.Controls.Add(this.label9);
			this.panel_Advanced.Controls.Add(this.label7);
			this.panel_Advanced.Controls.Add(this.numericUpDown_IGainLowClamp);
			this.panel_Advanced.Controls.Add(this.label6);
			this.panel_Advanced.Controls.Add(this.label12);
			this.panel_Advanced.Controls.Add(this.numericUpDown_IGain);
			this.panel_Advanced.Controls.Add(this.numericUpDown_DGain);
			this.panel_Advanced.Controls.Add(this.checkBox_FBInvert);
			this.panel_Advanced.Controls.Add(this.label13);
			this.panel_Advanced.Controls.Add(this.label8);
			this.panel_Advanced.Location = new System.Drawing.Point(0, 416);
			this.panel_Advanced.Name = "panel_Advanced";
			this.panel_Advanced.Size = new System.Drawing.Size(502, 251);
			this.panel_Advanced.TabIndex = 52;
			// 
			// label20
			// 
			this.label20.Dock = System.Windows.Forms.DockStyle.Top;
			this.label20.Location = new System.Drawing.Point(0, 0);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(502, 81);
			this.label20.TabIndex = 35;
			this.label20.Text = resources.GetString("label20.Text");
			// 
			// expanderButton1
			// 
			this.expanderButton1.Expanded = false;
			this.expanderButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.expanderButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.expanderButton1.ForeColor = System.Drawing.Color.SteelBlue;
			this.expanderButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.expanderButton1.ImageIndex = 0;
			this.expanderButton1.Location = new System.Drawing.Point(0, 390);
			this.expanderButton1.Name = "expanderButton1";
			this.expanderButton1.Size = new System.Drawing.Size(189, 23);
			this.expanderButton1.TabIndex = 53;
			this.expanderButton1.Text = "Show Advanced Setup";
			this.expanderButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.expanderButton1.TextExpanded = "Hide Advanced Setup";
			this.expanderButton1.TextFolded = "Show Advanced Setup";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(276, 137);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(15, 13);
			this.label16.TabIndex = 81;
			this.label16.Text = "%";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(276, 163);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(31, 13);
			this.label17.TabIndex = 82;
			this.label17.Text = "RPM";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(276, 246);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(15, 13);
			this.label18.TabIndex = 83;
			this.label18.Text = "%";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(276, 272);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(15, 13);
			this.label19.TabIndex = 84;
			this.label19.Text = "%";
			// 
			// functionExplanationHeader1
			// 
			this.functionExplanationHeader1.Content = resources.GetString("functionExplanationHeader1.Content");
			this.functionExplanationHeader1.Dock = System.Windows.Forms.DockStyle.Top;
			this.functionExplanationHeader1.Location = new System.Drawing.Point(0, 0);
			this.functionExplanationHeader1.Name = "functionExplanationHeader1";
			this.functionExplanationHeader1.Size = new System.Drawing.Size(530, 95);
			this.functionExplanationHeader1.TabIndex = 85;
			this.functionExplanationHeader1.Title = "Function Explanation:";
			this.functionExplanationHeader1.TitleVisible = true;
			// 
			// IdleUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.functionExplanationHeader1);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.expanderButton1);
			this.Controls.Add(this.panel_Advanced);
			this.Controls.Add(this.numericUpDown_CFanOffset);
			this.Controls.Add(this.numericUpDown_FBLimit);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericUpDown_TargetPosition);
			this.Controls.Add(this.numericUpDown_ACOffset);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.numericUpDown_MaxPosition);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.numericUpDown_OnBelowRPM);
			this.Controls.Add(this.label35);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.numericUpDown_OnBelowTPS);
			this.Controls.Add(this.label10);
			this.Name = "IdleUserControl";
			this.Size = new System.Drawing.Size(530, 686);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TargetPosition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_OnBelowRPM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_OnBelowTPS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FBLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxPosition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CFanOffset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ACOffset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_IGainHighClamp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_IGainLowClamp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DGain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_IGain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PGain)).EndInit();
			this.panel_Advanced.ResumeLayout(false);
			this.panel_Advanced.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.NumericUpDown numericUpDown_TargetPosition;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The RPM spinner is limited to 500–3000 with two decimals and starts at 500.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_OnBelowRPM;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.NumericUpDown numericUpDown_OnBelowTPS;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown numericUpDown_FBLimit;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDown_MaxPosition;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericUpDown_CFanOffset;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDown_ACOffset;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// The proportional, integral and derivative gain spinners each accept 0–5 with three
		/// decimals.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_IGain;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown numericUpDown_PGain;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Both clamp spinners accept -10 to 10 with two decimals. Their values come only from the
		/// shared Range binding, not from separate options.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_IGainHighClamp;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.NumericUpDown numericUpDown_IGainLowClamp;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown numericUpDown_DGain;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// This checkbox sits inside the advanced panel, so it is hidden until the panel is
		/// expanded.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_FBInvert;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		/// <summary>
		/// The constructor binds this panel's Visible property to the expander's Expanded property.
		/// It holds the gains, the clamps and the feedback-invert checkbox.
		/// </summary>
		private System.Windows.Forms.Panel panel_Advanced;
		/// <summary>
		/// It starts folded and swaps its caption between the folded and expanded texts, which
		/// drives the panel's visibility through the binding.
		/// </summary>
		private ExpanderLabel expanderButton1;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		/// <summary>
		/// The header is docked at the top and shows explanatory text loaded from the form's
		/// resources.
		/// </summary>
		private FunctionExplanationHeader functionExplanationHeader1;
	}
}
