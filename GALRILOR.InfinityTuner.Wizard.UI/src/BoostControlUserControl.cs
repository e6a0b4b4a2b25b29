/*
 * Builds the boost-control wizard page at load time as rows of controls and hands them to a single
 * wizard panel that fills this control. LoadCalibration appends, in order, a header, the Boost
 * Mode option, the options for each mode, the options shared by both modes, and an advanced
 * section. The Visible property of each mode-specific row follows the calibration's Boost Mode
 * value, and each advanced row follows an expander label. UnloadCalibration empties the panel, so
 * every load rebuilds the page.
 */
using GALRILOR.Metric;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GALRILOR.InfinityTuner.Wizard;
using GALRILOR.UI;
using GALRILOR.InfinityTuner.Wizard.UI;
using GALRILOR.Database;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public partial class BoostControlUserControl : UserControl, IWizardUserControl
    {
        public const string WIZARD_NAME = "Boost Control"; 

        public BoostControlUserControl()
        {
            InitializeComponent();

            // The designer places the panel at a fixed point; removing it and re-adding it with
            // Dock set to Fill makes it cover the whole scrollable area.
            this.Controls.Clear();
            wizardPanel1.Dock = DockStyle.Fill;
            this.Controls.Add(wizardPanel1);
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
            
        private string ExplainText =
"There are two modes available for boost control.  \r\n" +
"- The first mode uses a target based on a 1 axis lookup table vs either vehicle speed, gear position or the analog input from an GALRILOR 12 position rotary switch.  \r\n" +
"- The second mode uses a time dependent boost target variable.  The timer is triggered by a combination of a clutch/brake switch digital input and a throttle % threshold.";
        public void LoadCalibration() 
        {
        
            // Each row is a tuple of up to three controls, and any slot may be null, which is why
            // every loop below tests each item before binding it.
            IList<Tuple<Control, Control, Control>> rows = UIRowsHelper.AddHeader (
                UIRowsHelper.CreateNew (), WIZARD_NAME, ExplainText, this.Font.FontFamily);

            rows = UIRowsHelper.AddOption(rows, "Boost Mode", this.Font.FontFamily);
            // Taking the count before the add lets the index filter below select exactly the rows
            // this AddOption call appended, however many there are.
            int countBT = rows.Count;
            rows = UIRowsHelper.AddOption(rows, "Boost By Target Table", this.Font.FontFamily);
            // The filter runs when the foreach below enumerates it, and that happens before any
            // more rows are appended.
            var extracted48 = rows.Where((t, index) => index >= countBT);
            foreach(var item in extracted48)
            {
                // Each control gets a fresh Binding from a separate call, because a WinForms
                // Binding can belong to only one control.
                if(null != item.Item1)
                    item.Item1.DataBindings.Add (CreateBindingForBoostByTargetTable());
                if(null != item.Item2)
                    item.Item2.DataBindings.Add (CreateBindingForBoostByTargetTable());
                if(null != item.Item3)
                    item.Item3.DataBindings.Add (CreateBindingForBoostByTargetTable());
            }

            // The same before-and-after count technique is used for the timer rows, which are
            // shown only when Boost Mode is BoostByTime.
            int countT = rows.Count;
            rows = UIRowsHelper.AddOption(rows, "Boost Timer Hold Below TPS | Boost Timer On Above TPS", this.Font.FontFamily);
            var extracted = rows.Where((t, index) => index >= countT);
            foreach(var item in extracted)
            {
                if(null != item.Item1)
                    item.Item1.DataBindings.Add (CreateBindingForBoostByTime());
                if(null != item.Item2)
                    item.Item2.DataBindings.Add (CreateBindingForBoostByTime());
                if(null != item.Item3)
                    item.Item3.DataBindings.Add (CreateBindingForBoostByTime());
            }
            // These spacers and options apply to both modes, so they get no visibility binding and
            // stay shown.
            rows = UIRowsHelper.AddSpacer(UIRowsHelper.AddOption(UIRowsHelper.AddOption(UIRowsHelper.AddOption(UIRowsHelper.AddOption(
                UIRowsHelper.AddSpacer (rows, 1), "Boost Output Enable", this.Font.FontFamily), "Boost Feedback Enable", this.Font.FontFamily), "Boost Feedback Invert", this.Font.FontFamily), "Boost Solenoid Control Frequency [Hz]", this.Font.FontFamily), 1);

            ExpanderLabel expanderLabel = UIRowsHelper.CreateExpanderLabel("Advanced Setup", this.Font.FontFamily);
            rows = UIRowsHelper.Add(rows, expanderLabel, null, null);

            // Rows appended after this count belong to the advanced section.
            int countEx = rows.Count;

			rows = UIRowsHelper.AddOption(rows, "Boost Integral Gain Low Clamp | Boost Integral Gain High Clamp", this.Font.FontFamily);
			var extractedEx = rows.Where((t, index) => index >= countEx);
			{
				foreach (var item in extractedEx)
				{
					if (null != item.Item1)
						item.Item1.DataBindings.Add("Visible", expanderLabel, "Expanded");
					if (null != item.Item2)
						item.Item2.DataBindings.Add("Visible", expanderLabel, "Expanded");
					if (null != item.Item3)
						item.Item3.DataBindings.Add("Visible", expanderLabel, "Expanded");
				}

                // Rows are finalized before the panel is cleared and prepared, and the rows are
                // then added between BeginAddRow and EndAddRow.
                rows = UIRowsHelper.FinishAdding(rows);
				wizardPanel1.Clear();
				wizardPanel1.PrepareForLoading();

				wizardPanel1.BeginAddRow();
				wizardPanel1.AddRows(rows);
				wizardPanel1.EndAddRow();
			} 
        }

        /// <summary>
        /// Ties a row control's Visible property to the Boost Mode option. Format casts the
        /// option's Value to BoostModes and yields true only for BoostByTargetTable; for example, a
        /// mode of BoostByTime gives false and hides the row. Conversions to any type other than
        /// bool are left unchanged.
        /// </summary>
        private Binding CreateBindingForBoostByTargetTable()
        {
            Binding binding = new Binding("Visible", 
                WizardManager.GetInstance().Calibration.GetOption("Boost Mode")	, "Value", 
                false, BindingHelper.DisplayOnly);				
            binding.Format += (object o, ConvertEventArgs e) =>
            {
                if (e.DesiredType == typeof(bool))
                    e.Value = ((BoostModes)e.Value == BoostModes.BoostByTargetTable);
            };
            return BindingHelper.Follow(binding);
        }

        /// <summary>
        /// Mirror of the target-table binding: Format yields true only when Boost Mode is
        /// BoostByTime.
        /// </summary>
        private Binding CreateBindingForBoostByTime()
        {
            Binding binding = new Binding("Visible", 
                WizardManager.GetInstance().Calibration.GetOption("Boost Mode")	, "Value", 
                false, BindingHelper.DisplayOnly);				
            binding.Format += (object o, ConvertEventArgs e) =>
            {
                if (e.DesiredType == typeof(bool))
                    e.Value = ((BoostModes)e.Value == BoostModes.BoostByTime);
            };
            return BindingHelper.Follow(binding);
        }

        public void UnloadCalibration() 
        {
            // Emptying the panel means a later LoadCalibration starts again from no rows.
            wizardPanel1.Clear();
        }

        public void RefreshLiveData() {}

        public void DoBeforeDisactive() {}

        public void DoAfterDisactive() {}

        public void DoBeforeActive() {}

        public void DoAfterActive() {}

        #endregion
    }
}
