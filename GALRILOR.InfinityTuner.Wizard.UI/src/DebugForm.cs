using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// Shows what the wizard loaded: the model and its definition file, every calibration option
    /// with its value, and the channels the model lacks. Double-clicking a page shows it in the
    /// main wizard.
    /// </summary>
    public class DebugForm : WizardFormBase
    {
        private readonly MainWizardForm _mainWizardForm;
        private readonly Label label_Model = new Label { Name = "label_Model", Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(3) };
        private readonly ListView listView_Options = CreateListView("listView_Options", "Option", "Value", "Units", "Available", "Needs Save", "Items");
        private readonly ListView listView_Pages = CreateListView("listView_Pages", "Page", "Predefined UI");
        private readonly TextBox textBox_NotFound = new TextBox { Name = "textBox_NotFound", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };

        public DebugForm(MainWizardForm mainWizardForm)
        {
            _mainWizardForm = mainWizardForm;
            Text = "Wizard Debug";
            ClientSize = new Size(720, 520);
            StartPosition = FormStartPosition.CenterScreen;

            var tabs = new TabControl { Dock = DockStyle.Fill };
            // Tabs appear in this order: Options, Pages, Channels Not Found.
            foreach (var page in new[] { Tuple.Create("Options", (Control)listView_Options), Tuple.Create("Pages", (Control)listView_Pages),
                Tuple.Create("Channels Not Found", (Control)textBox_NotFound) })
            {
                var tab = new TabPage(page.Item1);
                tab.Controls.Add(page.Item2);
                tabs.TabPages.Add(tab);
            }
            listView_Pages.DoubleClick += (o, e) =>
            {
                // Ignored when no row is selected or the main wizard is hidden.
                if (listView_Pages.SelectedItems.Count == 0 || !_mainWizardForm.Visible) { return; }
                // The page name, which is the first column's text, is the key ShowWizard receives.
                _mainWizardForm.ShowWizard(listView_Pages.SelectedItems[0].Text);
                _mainWizardForm.Activate();
            };
            var button_Refresh = new Button { Name = "button_Refresh", Text = "Refresh", Dock = DockStyle.Bottom };
            button_Refresh.Click += (o, e) => LoadData();

            // Docking runs from the last added control back. Refresh takes the bottom, the model
            // label the top, and the tabs fill the rest.
            Controls.Add(tabs);
            Controls.Add(label_Model);
            Controls.Add(button_Refresh);
        }

        private static ListView CreateListView(string name, params string[] columns)
        {
            var listView = new ListView { Name = name, Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            foreach (var c in columns)
            {
                // The first column is 220 wide and the rest are 90.
                listView.Columns.Add(c, c == columns[0] ? 220 : 90);
            }
            return listView;
        }

        protected override bool LoadData()
        {
            // Cleared first so that, with no calibration, the lists stay empty instead of showing
            // stale rows.
            listView_Options.Items.Clear();
            listView_Pages.Items.Clear();
            textBox_NotFound.Text = string.Empty;

            IOptionsContainer cal = WizardManager.GetInstance().Calibration;
            // Falls back to the diagnostics calibration when no calibration is loaded.
            if (cal == null) { cal = WizardManager.GetInstance().DiagnosticsCal; }
            if (cal == null)
            {
                label_Model.Text = WizardManager.GetInstance().IsModelConnected ? "No calibration is loaded." : "The ECU is not connected.";
                // Returns true with no calibration, so the form still opens and shows why.
                return true;
            }

            var mi = cal.ModelInfo;
            // Two lines: the bracketed level, model ID and description, then ITWizPath.
            label_Model.Text = string.Format("[{0}] {1}  {2}\r\n{3}", mi.ModelLevelExplained, mi.ModelID, mi.CurrentModelDescription, mi.ITWizPath);
            listView_Options.BeginUpdate();
            foreach (var o in cal.AllOptions.OrderBy(o => o.Name))
            {
                listView_Options.Items.Add(new ListViewItem(new[] { o.Name, o.ValueString, o.UnitsSysmbol,
                    o.Available.ToString(), o.NeedSaveToModel.ToString(), string.Join(", ", o.UsedELItemNames.ToArray()) }));
            }
            listView_Options.EndUpdate();
            foreach (var p in mi.WizardPageDisplayOrder)
            {
                listView_Pages.Items.Add(new ListViewItem(new[] { p, mi.UsePredefinedUI(p).ToString() }));
            }
            // Only a Calibration carries NotFoundChannelNames. For any other container the tab
            // stays empty.
            var calibration = cal as Calibration;
            if (calibration != null && calibration.NotFoundChannelNames != null)
            {
                textBox_NotFound.Text = string.Join(Environment.NewLine, calibration.NotFoundChannelNames);
            }
            return true;
        }

        public override void HandleDiagnosticsCalibrationLoaded(object sender, EventArgs e)
        {
            // A diagnostics calibration load is handled the same way as a regular calibration
            // load.
            HandleCalibrationLoaded(sender, e);
        }

        public override void HandleUnitsChanged(object sender, EventArgs e)
        {
            // A units change alters values and unit symbols, so it is also handled as a
            // calibration load.
            HandleCalibrationLoaded(sender, e);
        }
    }
}
