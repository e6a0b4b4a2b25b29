/*
 * Shows the scripts of one wizard type, narrowed further by an optional filter, as a list of
 * script objects displayed by name. The selected script's description appears in a label below the
 * list. The matched name preselects its script, and every change of selection updates the label
 * through SelectedWizardScript.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace GALRILOR.Database
{
    /// <summary>
    /// Lists the preset wizard scripts of one type (those the filter passes) with their
    /// descriptions, and returns the chosen one.
    /// </summary>
    public class WizardScriptSelectionForm : Form
    {
        private readonly ListBox _listBoxScripts = new ListBox();
        private readonly Label _labelDescription = new Label();

        /// <summary>
        /// The matched name may carry the "* " prefix of a partial match.
        /// </summary>
        public WizardScriptSelectionForm(string matchedScriptName, InfinityTunerWizardTypes wizardType, Func<InfinityTunerWizardScript, bool> filter)
        {
            Text = "Select " + wizardType;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(360, 300);

            var buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 34, Padding = new Padding(4) };
            panelButtons.Controls.Add(buttonOK);
            panelButtons.Controls.Add(buttonCancel);
            _labelDescription.Dock = DockStyle.Bottom;
            _labelDescription.Height = 60;
            _listBoxScripts.Dock = DockStyle.Fill;
            // The items are the script objects themselves, so DisplayMember shows their Name while
            // SelectedItem stays a script.
            _listBoxScripts.DisplayMember = "Name";
            _listBoxScripts.SelectedIndexChanged += (s, e) =>
            {
                _labelDescription.Text = SelectedWizardScript == null ? string.Empty : SelectedWizardScript.Description;
            };
            // The Fill list goes in first: WinForms docks later-added controls first, so the
            // buttons and then the label take the bottom and the list fills what is left.
            Controls.Add(_listBoxScripts);
            Controls.Add(_labelDescription);
            Controls.Add(panelButtons);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            var scripts = GALRILORDatabases.InfinityTunerWizardScripts
                .Where(w => (w.WizardType == wizardType) && ((filter == null) || filter(w))).ToArray();
            _listBoxScripts.Items.AddRange(scripts);
            // "* Stock" becomes "Stock"; a null name stays null and matches only a script whose
            // name is null.
            var matchedName = (matchedScriptName ?? string.Empty).StartsWith("* ") ? matchedScriptName.Substring(2) : matchedScriptName;
            // When no script has that name, null is set and nothing is selected.
            _listBoxScripts.SelectedItem = scripts.FirstOrDefault(w => string.Equals(w.Name, matchedName));
        }

        public InfinityTunerWizardScript SelectedWizardScript
        {
            get { return _listBoxScripts.SelectedItem as InfinityTunerWizardScript; }
        }
    }
}
