using System;
using System.Windows.Forms;
using GALRILOR.InfinityTuner.Wizard;
using GALRILOR.Metric;


namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// A link label bound to a calibration option. It shows the option's unit text, and clicking it
    /// lets the user pick another unit.
    /// </summary>
    public class OptionLinkLabel : LinkLabel, IOptionControl
    {
        #region Implementation of IOptionControl:

        public ICalibrationOptionBase Option { get; private set; }

        public void BindToOption(ICalibrationOptionBase option)
        {
            // A null option is ignored. Call Unbind before rebinding, because DataBindings rejects
            // a second binding on Text.
            if(option == null) return;
            Option = option;

            var bindText = new Binding("Text", option, "DisplayUnitID", false, DataSourceUpdateMode.Never);
            // The bound value is the unit id, and Format replaces it with the option's symbol
            // text.
            bindText.Format += (o, e) =>
                                   {
                                       if (e.DesiredType == typeof(string))
                                       {
                                           e.Value = Option.UnitsSysmbolAndComments;
                                       }
                                   };
            DataBindings.Add(bindText);
            LinkClicked += HandleLinkClicked;
            // Mono's binding does not always follow the option's PropertyChanged, so a unit change
            // makes the label read the unit again itself.
            option.PropertyChanged += HandleOptionPropertyChanged;

            if(Option.UnitLocked )
            {
                // A zero-length link area means no part of the text is clickable when the unit is
                // locked.
                LinkArea = new LinkArea(0, 0);
            }
        }

        public void Unbind()
        {
            if(Option == null) return;

            Option.PropertyChanged -= HandleOptionPropertyChanged;
            Option = null;
            DataBindings.Clear();
            LinkClicked -= HandleLinkClicked;
        }
        #endregion
        #region Handlers:
        private void HandleOptionPropertyChanged(object o, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "DisplayUnitID") && DataBindings.Count > 0)
            {
                DataBindings[0].ReadValue();
            }
        }

        private void HandleLinkClicked(object o, EventArgs e)
        {
            var option = Option;
            if (option == null) return;

            ushort selectedId = MetricSystem.GetUserSelectedUnitID(Parent, option.DisplayUnitID, MetricSystem.GetQuantityName(option.DisplayUnitID));

            WizardManager.GetInstance().ChangeUnit(selectedId, false);
        }
        #endregion
    }
}
