/*
 * A link label that shows a calibration option's unit symbol and comments. When clicked, it lets
 * the user pick a different unit and passes that choice to the wizard manager. BindToOption
 * attaches the data binding and the click handler, and Unbind removes both, so a click on an
 * unbound label never runs the handler.
 */
using System;
using System.Windows.Forms;
using GALRILOR.InfinityTuner.Wizard;
using GALRILOR.Metric;


namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public class OptionLinkLabel : LinkLabel, IOptionControl
    {
        #region Implementation of IOptionControl:

        public ICalibrationOptionBase Option { get; private set; }

        public void BindToOption(ICalibrationOptionBase option)
        {
            if(option == null) return;
            Option = option;

            // The binding source is DisplayUnitID, so the text refreshes whenever the unit ID
            // changes. The Format handler then swaps the displayed value for the option's
            // symbol-and-comments string.
            var bindText = new Binding("Text", option, "DisplayUnitID", false, BindingHelper.DisplayOnly);
            bindText.Format += (o, e) =>
                                   {
                                       if (e.DesiredType == typeof(string))
                                       {
                                           e.Value = Option.UnitsSysmbolAndComments;
                                       }
                                   };
            DataBindings.Add(BindingHelper.Follow(bindText));
            LinkClicked += HandleLinkClicked;

            if(Option.UnitLocked )
            {
                // A zero-length link area keeps the text visible but leaves no clickable part, so
                // a locked unit cannot be changed from here.
                LinkArea = new LinkArea(0, 0);
            }
        }

        public void Unbind()
        {
            if(Option == null) return;

            Option = null;
            DataBindings.Clear();
            LinkClicked -= HandleLinkClicked;
        }
        #endregion
        #region Handlers:
        private void HandleLinkClicked(object o, EventArgs e)
        {
            // Reading Option once means the null check and the later call use the same reference
            // even if Unbind runs in between.
            var option = Option;
            if (option == null) return;

            ushort selectedId = MetricSystem.GetUserSelectedUnitID(Parent, option.DisplayUnitID, MetricSystem.GetQuantityName(option.DisplayUnitID));

            // The chosen ID goes to the wizard manager rather than being written to the option;
            // the display follows through the DisplayUnitID binding.
            WizardManager.GetInstance().ChangeUnit(selectedId, false);
        }
        #endregion
    }
}
