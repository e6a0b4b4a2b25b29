/*
 * A three-button radio group that keeps a TwoStepInputMethods value and the checked button in step
 * in both directions. Setting SelectedMethod checks the matching button, then raises
 * PropertyChanged and SelectedMethodChanged. Clicking a button runs its CheckedChanged handler,
 * which reads the whole group back into a value and assigns it through the same setter. The setter
 * returns early on an unchanged value, which ends the round trip that starts when its own button
 * check fires CheckedChanged again. The Radio texts pass straight through to the buttons.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using GALRILOR.InfinityTuner.Wizard;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
	public partial class TwoStepInputMethodsRadioGroup : UserControl, INotifyPropertyChanged
	{
		TwoStepInputMethods _selectedMethod;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Mono's Binding writes SelectedMethod back to its option only on this event, not on
		/// PropertyChanged.
		/// </summary>
		public event EventHandler SelectedMethodChanged;

		public TwoStepInputMethodsRadioGroup()
		{
			// Checking the button fires its CheckedChanged handler, which may already go through
			// the SelectedMethod setter; the direct field write after it leaves the field at
			// ActiveWhen12V without raising any event.
			InitializeComponent();

			// create the value defaults:
			radioButton_ActiveWhen12V.Checked = true;    // set the radio button
			_selectedMethod = TwoStepInputMethods.ActiveWhen12V;
		}

		public TwoStepInputMethods SelectedMethod
		{
			get
			{
				return _selectedMethod;
			}
			set
			{
				// Breaks the loop where SetRadioCheckness fires CheckedChanged and the handler
				// assigns the same value back, and raises no events when the value does not
				// change.
				if (_selectedMethod == value)
					return;

				_selectedMethod = value;

				SetRadioCheckness(_selectedMethod);
				InvokePropertyChanged("SelectedMethod");
				if (SelectedMethodChanged != null)
					SelectedMethodChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// The first radio button's text
		/// </summary>
		public string Radio1Text
		{
			get
			{
				return radioButton_ActiveWhen12V.Text;
			}
			set
			{
				radioButton_ActiveWhen12V.Text = value;
			}
		}
		/// <summary>
		/// The second radio button's text
		/// </summary>
		public string Radio2Text
		{
			get
			{
				return radioButton_DisabledWhen12V.Text;
			}
			set
			{
				radioButton_DisabledWhen12V.Text = value;
			}
		}
		/// <summary>
		/// The third radio button's text
		/// </summary>
		public string Radio3Text
		{
			get
			{
				return radioButton_IgnoreSwitchInput.Text;
			}
			set
			{
				radioButton_IgnoreSwitchInput.Text = value;
			}
		}

		void InvokePropertyChanged(string propertyName)
		{
			if (string.IsNullOrEmpty(propertyName))
				return;

			// Copied to a local so that a subscriber removed between the null check and the call
			// cannot leave a null delegate to invoke.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		void SetRadioCheckness(TwoStepInputMethods input)
		{
			// A value outside these three cases checks no button, so the previously checked button
			// stays checked.
			switch (input)
			{
				case TwoStepInputMethods.ActiveWhen12V:
					radioButton_ActiveWhen12V.Checked = true;
					break;
				case TwoStepInputMethods.DisableWhen12V:
					radioButton_DisabledWhen12V.Checked = true;
					break;
				case TwoStepInputMethods.IgnoreSwitchInput:
					radioButton_IgnoreSwitchInput.Checked = true;
					break;
			}
		}
		/// <summary>
		/// Falls back to IgnoreSwitchInput whenever neither of the first two buttons is checked,
		/// including when no button is checked.
		/// </summary>
		TwoStepInputMethods GetFromRadioCheckness()
		{
			if (radioButton_ActiveWhen12V.Checked)
				return TwoStepInputMethods.ActiveWhen12V;
			if (radioButton_DisabledWhen12V.Checked)
				return TwoStepInputMethods.DisableWhen12V;
			return TwoStepInputMethods.IgnoreSwitchInput;
		}

		/// <summary>
		/// Each handler ignores its sender and reads the whole group, so it need not know which
		/// button changed.
		/// </summary>
		private void radioButton_ActiveWhen12V_CheckedChanged(object sender, EventArgs e)
		{
			SelectedMethod = GetFromRadioCheckness();
		}

		private void radioButton_DisabledWhen12V_CheckedChanged(object sender, EventArgs e)
		{
			SelectedMethod = GetFromRadioCheckness();
		}

		private void radioButton_IgnoreSwitchInput_CheckedChanged(object sender, EventArgs e)
		{
			SelectedMethod = GetFromRadioCheckness();
		}
	}
}
