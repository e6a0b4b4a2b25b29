/*
 * Lets the user set the calibration's drive-by-wire options in a wizard panel. For the pedal and
 * both throttle bodies, the user also enters six voltages: closed, open and rest for each of two
 * sensors. Calculate & Write turns each sensor row into a DBWWizardValueHelper, stops at the first
 * invalid one and hands all three to DBWFeature.WriteCalculatedValues. Write Default Tuning writes
 * the default script from DBWWizardChannels. LoadData rebuilds the panel and enables both buttons
 * only when the feature is available. A disconnect disables the form, and a newly loaded
 * calibration enables it and loads it again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// Drive-by-wire setup: the DBW options of the calibration, the sensor voltages measured at
    /// closed, open and resting positions (turned into ranges, clamps and relations by
    /// DBWWizardValueHelper and written by DBWWizardChannels) and the default tuning.
    /// </summary>
    public class DBWSetupForm : WizardFormBase
    {
        /// <summary>
        /// Rows of the voltage grid and first index of _volts; index 0 is the pedal, which
        /// CreateValues treats apart from the throttle bodies.
        /// </summary>
        private static readonly string[] SENSORS = { "Pedal (APP)", "Throttle Body 1", "Throttle Body 2" };
        /// <summary>
        /// Columns of the grid and second index of _volts, in the order CreateValues passes them
        /// on; p % 3 is 0 for closed, 1 for open and 2 for rest.
        /// </summary>
        private static readonly string[] POSITIONS = { "1 Closed", "1 Open", "1 Rest", "2 Closed", "2 Open", "2 Rest" };

        private readonly WizardPanel wizardPanel1 = new WizardPanel { Dock = DockStyle.Fill };
        private readonly NumericUpDown[,] _volts = new NumericUpDown[SENSORS.Length, POSITIONS.Length];
        private readonly CheckBox checkBox_TwoBodies = new CheckBox { Text = "Two throttle bodies", AutoSize = true };
        private readonly CheckBox checkBox_SingleSpring = new CheckBox { Text = "Single spring throttle body", AutoSize = true };
        /// <summary>
        /// In a WinForms button text "&amp;&amp;" shows as a single "&amp;", since one "&amp;"
        /// marks a shortcut key.
        /// </summary>
        private readonly Button button_Write = new Button { Name = "button_Write", Text = "Calculate && Write", AutoSize = true };
        private readonly Button button_DefaultTuning = new Button { Name = "button_DefaultTuning", Text = "Write Default Tuning", AutoSize = true };
        private readonly Label label_Status = new Label { Name = "label_Status", AutoSize = true, ForeColor = Color.Red };

        public DBWSetupForm()
        {
            Text = "Drive by Wire Setup";
            ClientSize = new Size(640, 560);
            StartPosition = FormStartPosition.CenterScreen;

            // sensor voltages: one row per sensor pair, one column per position
            var grid = new TableLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, ColumnCount = POSITIONS.Length + 1 };
            // Column 0 holds the row names and row 0 the position headings, so the inputs sit at
            // (p + 1, s + 1).
            grid.Controls.Add(new Label { Text = "Sensor voltages [V]", AutoSize = true }, 0, 0);
            for (int p = 0; p < POSITIONS.Length; p++)
            {
                grid.Controls.Add(new Label { Text = POSITIONS[p], AutoSize = true }, p + 1, 0);
            }
            for (int s = 0; s < SENSORS.Length; s++)
            {
                grid.Controls.Add(new Label { Text = SENSORS[s], AutoSize = true, Anchor = AnchorStyles.Left }, 0, s + 1);
                for (int p = 0; p < POSITIONS.Length; p++)
                {
                    // defaults: a rising sensor from 0.5 V closed to 4.5 V open, resting near closed
                    decimal value = (p % 3 == 0) ? 0.5m : (p % 3 == 1) ? 4.5m : 0.9m;
                    // Entries are capped at 5 V, with two decimals and 0.01 V steps; the minimum
                    // stays at the NumericUpDown default of 0.
                    _volts[s, p] = new NumericUpDown { Name = string.Format("volts_{0}_{1}", s, p), DecimalPlaces = 2, Increment = 0.01m, Maximum = 5, Value = value, Width = 60 };
                    grid.Controls.Add(_volts[s, p], p + 1, s + 1);
                }
            }

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { checkBox_TwoBodies, checkBox_SingleSpring, button_Write, button_DefaultTuning, label_Status });
            button_Write.Click += button_Write_Click;
            button_DefaultTuning.Click += button_DefaultTuning_Click;

            // The Fill panel goes in first so the later bottom panels are docked before it; the
            // buttons end up at the very bottom with the grid just above them.
            Controls.Add(wizardPanel1);
            Controls.Add(grid);
            Controls.Add(buttons);
        }

        protected override bool LoadData()
        {
            var cal = WizardManager.GetInstance().Calibration;
            if (cal == null)
            {
                // With no calibration nothing is built and false is returned.
                return false;
            }

            var dbw = cal.DBWFeature;
            // The header row comes first, then the two user-enable options, then the eleven tuning
            // and BTO options in the order listed.
            var rows = UIRowsHelper.CreateNew()
                .AddHeader(Text, null, Font.FontFamily)
                .AddOption(DBWWizardChannels.OPTION_NAME_DBW1_USER_ENABLE, Font.FontFamily)
                .AddOption(DBWWizardChannels.OPTION_NAME_DBW2_USER_ENABLE, Font.FontFamily);
            foreach (var name in new[] { "DBW Frequency", "DBW Proportional Gain", "DBW Integral Gain", "DBW Derivative Gain",
                "DBW Integral Clamp High", "DBW Integral Clamp Low", DBWBTOEnable.NAME, DBWBTOAPP.NAME, DBWBTORPM.NAME,
                DBWBTOSpeed.NAME, DBWBTOTime.NAME })
            {
                rows.AddOption(name, Font.FontFamily);
            }
            wizardPanel1.PrepareForLoading();
            wizardPanel1.BeginAddRow();
            wizardPanel1.AddRows(rows.FinishAdding(0));
            wizardPanel1.EndAddRow();

            checkBox_TwoBodies.Enabled = dbw.SupportDBW2;
            // An earlier tick survives a reload only while the calibration supports a second
            // throttle body; otherwise the box is cleared and disabled.
            checkBox_TwoBodies.Checked = dbw.SupportDBW2 && checkBox_TwoBodies.Checked;
            button_Write.Enabled = dbw.Available;
            button_DefaultTuning.Enabled = dbw.Available;
            // When the feature is unavailable, its own reason follows on a new line.
            label_Status.Text = dbw.Available ? string.Empty : "Drive by Wire is not available.\n" + dbw.WhyIsNotAvailable;
            return true;
        }

        public override void HideForm()
        {
            // The panel's rows are cleared before the base class hides the form, so a later
            // LoadData starts from an empty panel.
            wizardPanel1.Clear();
            base.HideForm();
        }

        public override void HandleELModelDisonnected(object sender, EventArgs e)
        {
            // These handlers touch controls, so the work goes through
            // ThreadSafeUtility.DoActionInUIThread.
            ThreadSafeUtility.DoActionInUIThread(this, () => { Enabled = false; });
        }

        public override void HandleCalibrationLoaded(object sender, EventArgs e)
        {
            ThreadSafeUtility.DoActionInUIThread(this, () => { Enabled = true; LoadData(); });
        }

        private DBWWizardValueHelper CreateValues(int sensor)
        {
            Func<int, float> v = p => (float)_volts[sensor, p].Value;
            // The row's six voltages go in position order; the single-spring flag is passed only
            // for throttle rows (sensor 1 or 2), never for the pedal.
            return new DBWWizardValueHelper(v(0), v(1), v(2), v(3), v(4), v(5), checkBox_SingleSpring.Checked && sensor > 0);
        }

        private void button_Write_Click(object sender, EventArgs e)
        {
            var dbw = WizardManager.GetInstance().Calibration.DBWFeature;
            bool twoBodies = checkBox_TwoBodies.Checked;
            var app = CreateValues(0);
            var tps1 = CreateValues(1);
            // with one throttle body its values stand in for the second, which is then not written
            var tps2 = twoBodies ? CreateValues(2) : tps1;
            // Every set is checked before anything is written; the first invalid one puts its
            // ErrorString in the status label and the write is skipped. With one body, tps1 is
            // simply checked twice.
            foreach (var values in new[] { app, tps1, tps2 })
            {
                if (!values.ValidData)
                {
                    label_Status.Text = values.ErrorString;
                    return;
                }
            }

            // On success a fixed message is shown; on failure the feature's own ErrorString is
            // shown.
            label_Status.Text = dbw.WriteCalculatedValues(app, tps1, tps2, twoBodies, checkBox_SingleSpring.Checked)
                ? "The drive by wire calibration was written." : dbw.ErrorString;
        }

        private void button_DefaultTuning_Click(object sender, EventArgs e)
        {
            WizardManager.GetInstance().Calibration.DBWFeature.WriteTuningValues(DBWWizardChannels.GetDefaultScript());
            // The status text is set once WriteTuningValues returns.
            label_Status.Text = "The default tuning was written.";
        }
    }
}
