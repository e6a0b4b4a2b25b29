/*
 * Check box that binds its checked state to a calibration option through
 * BindingHelper.AddBindingBoolean and can be unbound again. It also replays the mouse enter and
 * leave handling when keyboard focus moves in or out.
 */
using System;
using System.Windows.Forms;
using GALRILOR.InfinityTuner.Wizard;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public class OptionCheckBox: CheckBox,IOptionControl
    {
        public ICalibrationOptionBase Option
        {
            get;
            private set;
        }

        public void BindToOption(ICalibrationOptionBase option)
        {
            if (option == null)
                return;

            Option = option;
            BindingHelper.AddBindingBoolean(this, option);
        }

        public void Unbind()
        {
            // Unbinding twice, or before any bind, does nothing.
            if (Option == null) return;

            Option = null;
            DataBindings.Clear();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Focus arriving runs the same MouseEnter handling as the pointer does.
            base.OnMouseEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            base.OnMouseLeave(e);
        }
    }
}
