/*
 * Builds one OptionCheckBox for each coil and injector that the calibration's count options call
 * for, each bound to that cylinder's enable option. LoadCalibration subscribes to the two count
 * options and builds the boxes, and a change to either count's Value rebuilds all of them.
 * UnloadCalibration unsubscribes and removes the boxes. The IsCalibrationLoaded flag makes
 * repeated calls do nothing, so a handler is not attached twice.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// One check box per coil and per injector in use, to switch single cylinders off while
    /// testing. Closing the main wizard enables them all again.
    /// </summary>
    public class CoilsInjectorsControl : UserControl, IPredefinedControl
    {
        /// <summary>
        /// Index 0 is the coil count and index 1 the injector count, as ShowCheckBoxes uses them.
        /// </summary>
        private static readonly string[] COUNT_OPTIONS = { "Number of Coils", "Number of Injectors" };

        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.TopDown };

        public CoilsInjectorsControl()
        {
            AutoSize = true;
            Dock = DockStyle.Top;
            Controls.Add(_panel);
        }

        public bool IsCalibrationLoaded { get; private set; }

        public void RefreshNonDataBindingUI()
        {
        }

        public void LoadCalibration()
        {
            if (IsCalibrationLoaded) { return; }
            var cal = WizardManager.GetInstance().Calibration;
            // the boxes follow the coil and injector counts
            foreach (var o in COUNT_OPTIONS.Select(n => cal.GetOption(n)).Where(o => o != null))
            {
                o.PropertyChanged += HandleCountChanged;
            }
            ShowCheckBoxes();
            IsCalibrationLoaded = true;
        }

        public void UnloadCalibration()
        {
            if (!IsCalibrationLoaded) { return; }
            var cal = WizardManager.GetInstance().Calibration;
            // The calibration may already be gone at unload; then nothing is unsubscribed, but the
            // boxes are still cleared and the flag reset.
            if (cal != null)
            {
                foreach (var o in COUNT_OPTIONS.Select(n => cal.GetOption(n)).Where(o => o != null))
                {
                    o.PropertyChanged -= HandleCountChanged;
                }
            }
            ClearCheckBoxes();
            IsCalibrationLoaded = false;
        }

        private void HandleCountChanged(object o, PropertyChangedEventArgs e)
        {
            // Other property changes of the count options are ignored.
            if (string.Equals(e.PropertyName, "Value"))
            {
                ShowCheckBoxes();
            }
        }

        private void ClearCheckBoxes()
        {
            // ToList takes a snapshot because disposing a control removes it from the panel's
            // collection during the loop; Unbind first detaches each box from its option.
            foreach (var c in _panel.Controls.OfType<OptionCheckBox>().ToList())
            {
                c.Unbind();
                c.Dispose();
            }
            _panel.Controls.Clear();
        }

        private void ShowCheckBoxes()
        {
            var cal = WizardManager.GetInstance().Calibration;
            // Layout is suspended so the panel arranges itself once, after all boxes have been
            // replaced.
            _panel.SuspendLayout();
            ClearCheckBoxes();
            AddCheckBoxes(cal, COUNT_OPTIONS[0], n => CoilEnabled.GetName(n));
            AddCheckBoxes(cal, COUNT_OPTIONS[1], n => InjectorEnabled.GetName(n));
            _panel.ResumeLayout();
        }

        private void AddCheckBoxes(Calibration cal, string countName, System.Func<byte, string> getName)
        {
            var count = cal.GetOption<byte>(countName);
            if (count == null) { return; }
            // A count of 4 asks for names 0 to 3; a name with no option in the calibration is
            // skipped, so fewer boxes than the count may appear.
            for (byte n = 0; n < count.Value; n++)
            {
                var option = cal.GetOption(getName(n));
                if (option == null) { continue; }
                var box = new OptionCheckBox { Text = option.Name, AutoSize = true };
                box.BindToOption(option);
                _panel.Controls.Add(box);
            }
        }
    }
}
