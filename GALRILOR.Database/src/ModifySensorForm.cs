using System.Windows.Forms;

namespace GALRILOR.Database
{
    /// <summary>
    /// Renames a sensor and inserts it into, or updates it in, the database that owns it.
    /// </summary>
    public class ModifySensorForm : Form
    {
        private readonly TextBox _textBoxName = new TextBox();

        public ModifySensorForm(Sensor sensor, ModifySensorMode mode)
        {
            Text = mode == ModifySensorMode.Insert ? "Save Sensor As" : "Modify Sensor";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(320, 60);

            var buttonOK = new Button { Text = "OK", Dock = DockStyle.Right };
            var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 28, Padding = new Padding(4) };
            panelButtons.Controls.Add(buttonOK);
            panelButtons.Controls.Add(buttonCancel);
            _textBoxName.Dock = DockStyle.Top;
            _textBoxName.Text = sensor.Name;
            // The name is the key of an update, so only an inserted copy can take a new one.
            _textBoxName.ReadOnly = mode != ModifySensorMode.Insert;
            Controls.Add(_textBoxName);
            Controls.Add(panelButtons);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            buttonOK.Click += (s, e) =>
            {
                sensor.Name = _textBoxName.Text;
                bool done = mode == ModifySensorMode.Insert
                    ? GALRILORDatabases.InsertSensor(sensor, ShowError)
                    : GALRILORDatabases.UpdateExistingSensor(sensor, ShowError);
                if (done)
                    DialogResult = DialogResult.OK;
            };
        }

        private static void ShowError(string message)
        {
            MessageBox.Show(message);
        }
    }
}
