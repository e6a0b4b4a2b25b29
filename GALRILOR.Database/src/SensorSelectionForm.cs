/*
 * Fills a list with the sensor names of both databases and preselects the name passed in. The list
 * holds only names, so SelectedSensor looks the chosen name up through GALRILORDatabases.GetSensor
 * each time it is read.
 */
using System.Linq;
using System.Windows.Forms;

namespace GALRILOR.Database
{
    /// <summary>
    /// Lists the sensors of both databases and returns the chosen one.
    /// </summary>
    public class SensorSelectionForm : Form
    {
        private readonly ListBox _listBoxSensors = new ListBox();

        public SensorSelectionForm(string applyingConfigFullName, string matchedSensorName)
        {
            Text = "Select Sensor for " + applyingConfigFullName;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(320, 300);

            var buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 28, Padding = new Padding(4) };
            panelButtons.Controls.Add(buttonOK);
            panelButtons.Controls.Add(buttonCancel);
            // Fill is set before the list goes in first, so the later-added button panel is docked
            // at the bottom and the list takes the remaining space.
            _listBoxSensors.Dock = DockStyle.Fill;
            Controls.Add(_listBoxSensors);
            Controls.Add(panelButtons);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            // A name found in both databases would show twice, so Distinct keeps one entry;
            // ToArray<object> gives the object[] that AddRange takes.
            _listBoxSensors.Items.AddRange(GALRILORDatabases.GetSensorNamesSorted(TargetDatabaseType.Both).Distinct().ToArray<object>());
            _listBoxSensors.SelectedItem = matchedSensorName;
        }

        public Sensor SelectedSensor
        {
            // No selection passes null as the name.
            get { return GALRILORDatabases.GetSensor(_listBoxSensors.SelectedItem as string); }
        }
    }
}
