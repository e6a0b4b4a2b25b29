using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// Stock page "Tuning Preferences": whether changes are committed at key off, and the units
    /// system the wizard shows.
    /// </summary>
    public class TuningPreferencesUserControl : GenericWizardUserControl
    {
        public const string WIZARD_NAME = "Tuning Preferences";

        public TuningPreferencesUserControl()
            : base(WIZARD_NAME)
        {
        }

        protected override void AddStockRows(IList<Tuple<Control, Control, Control>> rows)
        {
            var button = new Button { Text = "Units System...", AutoSize = true };
            button.Click += (o, e) => WizardManager.GetInstance().ShowWizardForm(WizardFormTypes.UnitsPreferenceForm);
            rows.AddOption(KeyOffCommit.NAME, Font.FontFamily)
                .Add(UIRowsHelper.CreateLabelForOptionName("Units"), button);
        }
    }
}
