/*
 * Drop-down list whose items come from an option's ValueStringSelections and whose SelectedValue
 * is bound two ways to the option's ValueString. It listens for changes to the selection list and
 * rebuilds the items while keeping the same binding. Unbind detaches the listener, the binding and
 * the items.
 */
using GALRILOR.InfinityTuner.Wizard;
using GALRILOR.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public class OptionComboBox : ComboBox, IOptionControl
    {
        public OptionComboBox()
        {
            // DropDownList limits the value to one of the listed strings, so no free text can be
            // typed.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public ICalibrationOptionBase Option { get; private set; }

        public void BindToOption(ICalibrationOptionBase option)
        {
            if (option == null) return;

            Option = option;
            // A binding context of its own, set before the items: under Mono a bound combo that gets
            // one from its form selects its first item and writes it into the option.
            BindingContext = new BindingContext();
            this.SetupDataSource<string>(option.ValueStringSelections, null, true);
            DataBindings.Add(BindingHelper.Follow(new Binding("SelectedValue", option, "ValueString", false, DataSourceUpdateMode.OnPropertyChanged)));
            option.PropertyChanged += HandleOptionPropertyChanged;
        }

        public void Unbind()
        {
            if (Option == null) return;

            // The listener is removed before the binding and items are cleared, so a later change
            // to the option no longer rebuilds this control's list.
            Option.PropertyChanged -= HandleOptionPropertyChanged;
            DataBindings.Clear();
            this.ClearDataSource();

            Option = null;
        }

        void HandleOptionPropertyChanged(object o, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "ValueStringSelections"))
            {
                // Index 0 is the SelectedValue binding added in BindToOption. It is taken out
                // while the items are replaced and added back afterwards, so the selection is
                // matched again against the new list.
                Binding binding = DataBindings[0];
                DataBindings.Clear();
                this.SetupDataSource<string>(((ICalibrationOptionBase)o).ValueStringSelections, null, true);
                DataBindings.Add(binding);
            }
        }
    }
}
