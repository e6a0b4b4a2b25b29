/*
 * Shows every wizard script in a list sorted by type and name, and copies the selected one into
 * the editor fields; Add, Save and Delete act on it. Each change goes through Submit, which
 * applies it to the context from GALRILORDatabases.DEBUG_GetAEMDB, submits it and reports any
 * failure. Submit then reloads the list and, when a calibration is loaded, rematches that
 * calibration's wizards and refreshes the database-related UI of the main wizard's pages. "From
 * Calibration" builds script text from the typed option names with WizardScript.CreateScript.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GALRILOR.Database;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// Lists the wizard scripts of the GALRILOR database and lets them be added, edited and
    /// deleted. A script's data can be taken from the loaded calibration (WizardScript.CreateScript).
    /// After a change the calibration's matched wizards and the main wizard's pages are refreshed.
    /// </summary>
    public class DatabaseEditorForm : WizardFormBase
    {
        /// <summary>
        /// Used after each change to reach the main wizard's page controls.
        /// </summary>
        private readonly MainWizardForm _mainWizardForm;
        /// <summary>
        /// One full-row selection at a time, so SelectedScript reads at most one item, and the
        /// selection stays visible while the editor has focus.
        /// </summary>
        private readonly ListView listView_Scripts = new ListView { Name = "listView_Scripts", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
        private readonly ComboBox comboBox_Type = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        private readonly TextBox textBox_Name = new TextBox { Name = "textBox_Name", Dock = DockStyle.Fill };
        private readonly TextBox textBox_Description = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox textBox_OptionNames = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox textBox_Scripts = new TextBox { Name = "textBox_Scripts", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both, Height = 120 };

        public DatabaseEditorForm(MainWizardForm mainWizardForm)
        {
            _mainWizardForm = mainWizardForm;
            Text = "Wizard Scripts Database Editor";
            ClientSize = new Size(640, 520);
            StartPosition = FormStartPosition.CenterScreen;

            listView_Scripts.Columns.Add("Type", 150);
            listView_Scripts.Columns.Add("Name", 200);
            listView_Scripts.Columns.Add("Description", 260);
            listView_Scripts.SelectedIndexChanged += (o, e) => ShowScript(SelectedScript);
            // The combo holds the enum values themselves, so ReadEditor can cast SelectedItem
            // straight back to InfinityTunerWizardTypes.
            comboBox_Type.DataSource = Enum.GetValues(typeof(InfinityTunerWizardTypes));

            // Column 0 holds the caption, column 1 the editor stretched to the free width, and
            // column 2 an optional extra button.
            var editor = new TableLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, ColumnCount = 3 };
            editor.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            editor.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            editor.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            AddRow(editor, "Type", comboBox_Type, null);
            AddRow(editor, "Name", textBox_Name, null);
            AddRow(editor, "Description", textBox_Description, null);
            AddRow(editor, "Option names", textBox_OptionNames, CreateButton("From Calibration", button_FromCalibration_Click));
            AddRow(editor, "Script", textBox_Scripts, null);

            // Right-to-left flow puts the first button, Close, at the far right, then Delete, Save
            // and Add going left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] {
                CreateButton("Close", (o, e) => HideForm()),
                CreateButton("Delete", button_Delete_Click),
                CreateButton("Save", button_Save_Click),
                CreateButton("Add", button_Add_Click) });

            // The Fill list goes in first so the editor and buttons are docked at the bottom, with
            // the buttons lowest.
            Controls.Add(listView_Scripts);
            Controls.Add(editor);
            Controls.Add(buttons);
        }

        private static void AddRow(TableLayoutPanel panel, string caption, Control control, Control extra)
        {
            // RowCount++ gives the old count as this row's index and grows the table by one; the
            // first call uses row 0.
            int row = panel.RowCount++;
            panel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            panel.Controls.Add(control, 1, row);
            if (extra != null) { panel.Controls.Add(extra, 2, row); }
        }

        private static Button CreateButton(string text, EventHandler click)
        {
            // "From Calibration" is named "button_FromCalibration".
            var button = new Button { Name = "button_" + text.Replace(" ", string.Empty), Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        private InfinityTunerWizardScript SelectedScript
        {
            get
            {
                // The Tag set in LoadData carries the script object, so no lookup by name is
                // needed.
                return listView_Scripts.SelectedItems.Count == 0 ? null
                    : (InfinityTunerWizardScript)listView_Scripts.SelectedItems[0].Tag;
            }
        }

        protected override bool LoadData()
        {
            listView_Scripts.BeginUpdate();
            listView_Scripts.Items.Clear();
            // Sorting uses the type's name, not its numeric value, and then the script name.
            foreach (var script in GALRILORDatabases.InfinityTunerWizardScripts.OrderBy(s => s.WizardType.ToString()).ThenBy(s => s.Name))
            {
                var item = new ListViewItem(new[] { script.WizardType.ToString(), script.Name, script.Description }) { Tag = script };
                listView_Scripts.Items.Add(item);
            }
            listView_Scripts.EndUpdate();
            return true;
        }

        private void ShowScript(InfinityTunerWizardScript script)
        {
            // When the selection is cleared, the last shown values stay in the fields, and Add
            // will read them.
            if (script == null) { return; }
            comboBox_Type.SelectedItem = script.WizardType;
            textBox_Name.Text = script.Name;
            textBox_Description.Text = script.Description;
            textBox_Scripts.Text = script.Scripts;
        }

        /// <summary>
        /// Copies the editor into the script; a blank name refuses.
        /// </summary>
        private bool ReadEditor(InfinityTunerWizardScript script)
        {
            // A name of only spaces counts as blank; the name is stored trimmed, while the
            // description and script text are kept as typed.
            if (string.IsNullOrEmpty(textBox_Name.Text.Trim()))
            {
                MessageBox.Show(this, "The script needs a name.", Text);
                return false;
            }
            script.WizardType = (InfinityTunerWizardTypes)comboBox_Type.SelectedItem;
            script.Name = textBox_Name.Text.Trim();
            script.Description = textBox_Description.Text;
            script.Scripts = textBox_Scripts.Text;
            return true;
        }

        private void Submit(Action<GALRILORDatabase> change)
        {
            try
            {
                // The change and SubmitChanges run on this one context; an exception from either
                // is shown and the refresh below still runs.
                var db = GALRILORDatabases.DEBUG_GetAEMDB();
                change(db);
                db.SubmitChanges();
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, "The database could not be changed: " + exc.Message, Text);
            }

            // The list is reloaded whether or not the submit succeeded.
            LoadData();
            // scripts decide which wizard each calibration matches, so those are worked out again
            var cal = WizardManager.GetInstance().Calibration;
            if (cal == null) { return; }
            cal.ForEachMatchedWizardDo(w => w.ReMatch());
            // Only pages for which the main wizard has a control are refreshed.
            foreach (var page in cal.ModelInfo.WizardPageDisplayOrder)
            {
                var w = _mainWizardForm.GetWizardUserControl(page);
                if (w != null) { w.RefreshDatabaseRelatedUI(); }
            }
        }

        private void button_Add_Click(object sender, EventArgs e)
        {
            var script = new InfinityTunerWizardScript();
            // A blank name stops here, before anything is submitted.
            if (ReadEditor(script)) { Submit(db => db.InfinityTunerWizardScripts.InsertOnSubmit(script)); }
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            var script = SelectedScript;
            // ReadEditor edits the selected script object in place, so Save submits with an empty
            // change.
            if (script != null && ReadEditor(script)) { Submit(db => { }); }
        }

        private void button_Delete_Click(object sender, EventArgs e)
        {
            var script = SelectedScript;
            if (script != null) { Submit(db => db.InfinityTunerWizardScripts.DeleteOnSubmit(script)); }
        }

        private void button_FromCalibration_Click(object sender, EventArgs e)
        {
            // Replaces the script text with what CreateScript builds from the option names typed
            // in this row and the current calibration.
            textBox_Scripts.Text = WizardScript.CreateScript(textBox_OptionNames.Text, WizardManager.GetInstance().Calibration);
        }
    }
}
