using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// Lists the options whose value could not be saved to the model (NeedSaveToModel), each with
    /// its editor, so they can be corrected and saved again, or discarded by reading the model's
    /// values back.
    /// </summary>
    public class FixInvalidDataForm : Form
    {
        private readonly List<ICalibrationOptionBase> _options;
        private readonly WizardPanel wizardPanel1 = new WizardPanel { Dock = DockStyle.Fill };
        private readonly Label label_Result = new Label { Name = "label_Result", AutoSize = true, ForeColor = Color.Red };

        public FixInvalidDataForm(Calibration cal)
        {
            _options = cal.AllOptions.Where(o => o.NeedSaveToModel && !o.HideFromInvalidList).ToList();
            Text = "Invalid Data Found";
            ClientSize = new Size(560, 400);
            StartPosition = FormStartPosition.CenterParent;

            var rows = UIRowsHelper.CreateNew()
                .AddLabel("The following values could not be saved to the ECU. Please correct them and save again.");
            foreach (var o in _options)
            {
                // a range editor takes its two captions from a "Low | High" name
                if (o.DataType == OptionDataType.Range && !o.Name.Contains("|"))
                {
                    rows.Add(UIRowsHelper.CreateLabelForOptionName(o.Name), UIRowsHelper.CreateLabelForOptionName(o.ValueString));
                    continue;
                }
                rows.AddOption(o.Name, Font.FontFamily);
            }
            wizardPanel1.PrepareForLoading();
            wizardPanel1.BeginAddRow();
            wizardPanel1.AddRows(rows.FinishAdding(0));
            wizardPanel1.EndAddRow();

            var button_Save = new Button { Name = "button_Save", Text = "Save", AutoSize = true };
            var button_Discard = new Button { Name = "button_Discard", Text = "Discard Changes", AutoSize = true };
            button_Save.Click += (o, e) => SaveAll();
            button_Discard.Click += (o, e) =>
            {
                foreach (var option in _options) { option.ReadFromModel(); }
                DialogResult = DialogResult.Cancel;
            };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { button_Discard, button_Save, label_Result });

            Controls.Add(wizardPanel1);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Saves every listed option that still needs it; the form closes once none is left.
        /// </summary>
        private void SaveAll()
        {
            foreach (var option in _options.Where(o => o.NeedSaveToModel))
            {
                option.SaveToModel();
            }
            var failed = _options.Where(o => o.NeedSaveToModel).Select(o => o.Name).ToArray();
            if (failed.Length == 0)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            label_Result.Text = "Could not save: " + string.Join(", ", failed);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            wizardPanel1.Clear();
            base.OnFormClosed(e);
        }
    }
}
