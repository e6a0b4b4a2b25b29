/*
 * Lets the user pick a coolant-temperature wizard and edit coolant calibration options through
 * fixed designer controls. The constructor ties the options panel's visibility to the expander
 * label. LoadCalibration binds the browse label to the matched wizard's Name and Description, and
 * binds the numeric boxes and the check box to calibration options. UnloadCalibration detaches the
 * browse handler and those bindings, so loads and unloads are meant to come in pairs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GALRILOR.Database;
using GALRILOR.UI;

namespace GALRILOR.InfinityTuner.Wizard.UI.Deprecated
{
	public partial class CoolantTempUserControl : UserControl, IWizardUserControl
	{
		public const string WIZARD_NAME = "Coolant Temperature"; 

		public CoolantTempUserControl()
		{
			InitializeComponent();
			// The options panel is visible only while the expander label is expanded.
			panel1.DataBindings.Add ("Visible", expanderLabel1, "Expanded");
		}

		#region IWizardUserControl Members

		public string WizardName 
		{ 
			get 
			{ 
				return WIZARD_NAME; 
			} 
		}

		public Control UIControl
		{
			get 
			{
				return this; 
			}
		}

		public IWizardUserControlParent UIParent { set; get; }

		public void RegisterHelpText(StatusStripHelpLabel extender) {}

		public void UnregisterHelpText(StatusStripHelpLabel extender) {}

		public void RefreshNonDataBindingUI() {}

		public void RefreshDatabaseRelatedUI() {}

		public void LoadCalibration() 
		{

			// The browse label's text and tooltip show the matched wizard's Name and Description.
			browseLabel1.DataBindings.Add ("Text", WizardManager.GetInstance ().Calibration.GetMatchedWizard (InfinityTunerWizardTypes.Coolant_Temp), "Name", false, DataSourceUpdateMode.OnPropertyChanged);
			browseLabel1.DataBindings.Add ("TextToolTip", WizardManager.GetInstance ().Calibration.GetMatchedWizard (InfinityTunerWizardTypes.Coolant_Temp), "Description", false, DataSourceUpdateMode.OnPropertyChanged);		
			browseLabel1.BrowseButtonClicked += HandleBrowseButtonClicked;

			// Fail min and fail max share one Range-valued option, so each numeric box has its own
			// binding to it. Here Format shows Lower, and Parse rebuilds the whole Range from the
			// edited value and the max box's current value. For example, with a stored range of 10
			// to 120, typing 15 writes Range(15, 120).
			Binding binding0 = new Binding ("Value", 
							WizardManager.GetInstance ().Calibration.GetOption ("Coolant Temp Fail Min | Coolant Temp Fail Max"), "Value", 
			                false, DataSourceUpdateMode.OnPropertyChanged);				
			binding0.Format +=  (object o, ConvertEventArgs e) => { if (e.DesiredType == typeof(decimal))
															e.Value = Convert.ToDecimal(((Range)e.Value).Lower); };
			binding0.Parse +=  (object o, ConvertEventArgs e) => { if (e.DesiredType == typeof(Range))
																e.Value = new Range(Convert.ToSingle(e.Value), 
																						Convert.ToSingle(numericUpDown_CoolantTempFailMax.Value));};			
			numericUpDown_CoolantTempFailMin.DataBindings.Add (binding0);

			// Mirror of binding0 for the upper bound: Format shows Upper, and Parse keeps the min
			// box's current value as the lower bound.
			Binding binding = new Binding ("Value", 
							WizardManager.GetInstance ().Calibration.GetOption ("Coolant Temp Fail Min | Coolant Temp Fail Max"), "Value", 
			                false, DataSourceUpdateMode.OnPropertyChanged);				
			binding.Format +=  (object o, ConvertEventArgs e) => { if (e.DesiredType == typeof(decimal))
																		e.Value = Convert.ToDecimal(((Range)e.Value).Upper); };
			binding.Parse +=  (object o, ConvertEventArgs e) => { if (e.DesiredType == typeof(Range))
																			e.Value = new Range(Convert.ToSingle(numericUpDown_CoolantTempFailMin.Value), 
																												Convert.ToSingle(e.Value));};			
			numericUpDown_CoolantTempFailMax.DataBindings.Add (binding);

			BindingHelper.AddBindingBoolean (
				checkBox_CoolantTempFailsafeOn, 
				WizardManager.GetInstance ().Calibration.GetOption ("Coolant Temp Failsafe On"));					
			BindingHelper.AddBindingSingleDecimal (
				numericUpDown_CoolantTempFailsafe, 
				WizardManager.GetInstance ().Calibration.GetOption ("Coolant Temp Failsafe"));			
		}

		public void UnloadCalibration() 
		{
			// Unsubscribing keeps a later LoadCalibration from attaching the handler a second
			// time. The bindings are removed from the same five controls that LoadCalibration
			// bound.
			browseLabel1.BrowseButtonClicked -= HandleBrowseButtonClicked;
			BindingHelper.RemoveDataBindings (
				new Control[]{browseLabel1, numericUpDown_CoolantTempFailMin,
				numericUpDown_CoolantTempFailMax, checkBox_CoolantTempFailsafeOn, 
				numericUpDown_CoolantTempFailsafe});
		}

		void HandleBrowseButtonClicked()
		{
			// Passes this control to GetUserSelected on the wizard matched for Coolant_Temp.
			WizardManager.GetInstance ().Calibration.GetMatchedWizard (InfinityTunerWizardTypes.Coolant_Temp).GetUserSelected (this);
		}

		public void RefreshLiveData() {}

		public void DoBeforeDisactive() {}

		public void DoAfterDisactive() {}

		public void DoBeforeActive() {}

		public void DoAfterActive() {}

		#endregion
	}
}
