using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GALRILOR.Database;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// Stock page "Mass Airflow": the MAF sensor matched from the database, the analog and digital
    /// MAF calibrations and their failsafe limits.
    /// </summary>
    public class MAFUserControl : GenericWizardUserControl
    {
        public const string WIZARD_NAME = "Mass Airflow";

        public MAFUserControl()
            : base(WIZARD_NAME)
        {
        }

        protected override void AddStockRows(IList<Tuple<Control, Control, Control>> rows)
        {
            rows.AddBrowseLabel(InfinityTunerWizardTypes.MassAirflow)
                .AddOption(MAFAnalogCal.NAME, Font.FontFamily)
                .AddOption(OptionNameInDefinitionFile.MAFAnalogFailMinMax, Font.FontFamily)
                .AddOption(OptionNameInDefinitionFile.MAFAnalogFailsafe, Font.FontFamily)
                .AddOption(MAFDigitalCal.NAME, Font.FontFamily)
                .AddOption(OptionNameInDefinitionFile.MAFDigitalFailMinMax, Font.FontFamily)
                .AddOption(OptionNameInDefinitionFile.MAFDigitalFailsafe, Font.FontFamily);
        }
    }
}
