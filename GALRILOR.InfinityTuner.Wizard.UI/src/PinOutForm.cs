/*
 * Shows the pin table of the ECU model in the current calibration next to a connector drawing, and
 * fills in the function each input pin is used for. Rows come from the model's pin out.
 * Calibration options whose value equals a pin's channel name set that pin's function; if there
 * are none, the model's channel definitions are checked instead. A pin with more than one function
 * gets one extra row per added function, and the pin's rows are painted yellow. Calibration and
 * connection events are run on the UI thread, and a user close only hides the form so it can be
 * shown again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using BrightIdeasSoftware;
using Newtonsoft.Json.Linq;

using GALRILOR.InfinityTuner.Wizard;

namespace GALRILOR.InfinityTuner.Wizard.UI {

    /// <summary>
    /// Shows the pin out of the connected ECU together with the function
    /// each input pin is currently assigned to in the calibration.
    /// </summary>
    public partial class PinOutForm : Form, IWizardForm {

        /// <summary>
        /// Rows shown in the list, rebuilt on each load from the model's pin out. The list, the row
        /// formatting and AssignFunction all read this same array.
        /// </summary>
        private JArray _pins;

        public event EventHandler ShowFormFinished;
        public event EventHandler HideFormFinished;

        public PinOutForm() {
            InitializeComponent();
            InitOLV();
        }

        /// <summary>
        /// Returns false without doing anything when the form is hidden, so the caller can choose
        /// to call ShowForm instead.
        /// </summary>
        public bool BringToFrontIfVisible() {
            if (!this.Visible) {
                return false;
            }
            Activate();
            this.Focus();
            return true;
        }

        /// <summary>
        /// Loads before showing. When the model has no pin out, the form stays hidden with its
        /// controls disabled and the warning set, and no ShowFormFinished is raised.
        /// </summary>
        public bool ShowForm() {
            if (!LoadFromCurrentCalibration()) {
                return false;
            }
            base.Show();
            Activate();
            OnShowFormFinished();
            return true;
        }

        public void HideForm() {
            this.Hide();
            OnHideFormFinished();
        }

        #region CalibrationEventHandlers

        public void HandleLiveDataRefreshed(object sender, EventArgs e) {
        }

        /// <summary>
        /// The rows already listed stay in place but are disabled under a red warning until a
        /// calibration is loaded again.
        /// </summary>
        public void HandleELModelDisonnected(object sender, EventArgs e) {
            // The GUI must be executed on the thread it was created on
            ThreadSafeUtility.DoActionInUIThread(this, new MethodInvoker(() => {
                EnableControls(false);
                ShowDisconnectWarning();
            }));
        }

        public void HandleCalibrationLoaded(object sender, EventArgs e) {
            // The GUI must be executed on the thread it was created on
            ThreadSafeUtility.DoActionInUIThread(this, new MethodInvoker(() => {
                LoadFromCurrentCalibration();
            }));
        }

        /// <summary>
        /// A diagnostics calibration does not reload the rows; it disables the view and marks the
        /// pin out as unavailable.
        /// </summary>
        public void HandleDiagnosticsCalibrationLoaded(object sender, EventArgs e) {
            // The GUI must be executed on the thread it was created on
            ThreadSafeUtility.DoActionInUIThread(this, new MethodInvoker(() => {
                EnableControls(false);
                ShowUnavailableWarning();
            }));
        }

        public void HandleUnitsChanged(object sender, EventArgs e) {
        }

        #endregion // CalibrationEventHandlers

        protected void OnShowFormFinished() {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            EventHandler handler = ShowFormFinished;
            if (handler != null) {
                handler(this, new EventArgs());
            }
        }

        protected void OnHideFormFinished() {
            EventHandler handler = HideFormFinished;
            if (handler != null) {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// A pin with no "type" casts to null and so is not counted as an input.
        /// </summary>
        private static bool IsInputPin(JToken pin) {
            string type = (string)pin["type"];
            return type == "Input" && !string.IsNullOrEmpty(type);
        }

        /// <summary>
        /// The option kinds that route a named channel; their ValueString is compared with a pin's
        /// channel name.
        /// </summary>
        private static bool IsPinOption(ICalibrationOptionBase option) {
            return option is AxisSelectionCalibrationOptionFrom1D2DTable
                || option is TableSetupCalibrationOptionFrom1DTable
                || option is StringSelectionCalibrationOptionFromNoOp;
        }

        /// <summary>
        /// Puts the given function on the row of the pin; if that row already
        /// carries a function, a further row for the same pin is added after it.
        /// </summary>
        private void AssignFunction(JToken pin, string function) {
            // Rows are matched by the "pin" string, not by reference, because callers pass tokens
            // from modelInfo.PinOut rather than from _pins. Example: items X, Y and Z all match
            // pin "A3". X replaces the row and sets "used", Y is inserted after it, and Z is
            // inserted after the first row, so the rows read X, Z, Y.
            JToken existing = _pins.First(p => string.Equals((string)p["pin"], (string)pin["pin"]));
            JObject row = new JObject(
                new JProperty("pin", pin["pin"]),
                new JProperty("type", pin["type"]),
                new JProperty("channel", pin["channel"]),
                new JProperty("function", function),
                new JProperty("used", "true"));

            // Only the first match is checked. Once it is marked used, every later function for
            // the pin goes straight after that first row.
            if (string.IsNullOrEmpty((string)existing["used"])) {
                existing.Replace(row);
            } else {
                existing.AddAfterSelf(row);
            }
        }

        private bool LoadFromCurrentCalibration() {
            Calibration calibration = WizardManager.GetInstance().Calibration;
            ModelInfo modelInfo = calibration.ModelInfo;

            // With no pin out, the form is disabled and false tells ShowForm not to show it.
            if (modelInfo.PinOut == null) {
                ShowUnavailableWarning();
                EnableControls(false);
                return false;
            }

            StatusBarForm statusBar = new StatusBarForm();
            statusBar.Text = "Generating Pin Out";
            statusBar.progressBar1.Style = ProgressBarStyle.Blocks;
            // The bar advances once per pin in the loop below, so it reaches Maximum when the loop
            // ends.
            statusBar.progressBar1.Maximum = modelInfo.PinOut.Count;
            statusBar.TopMost = true;
            statusBar.Show();

            // Non-input pins keep whatever "function" the pin out gives them. Input pins are set
            // to empty below, so an input with no match still has a "function" value for its
            // column.
            _pins = new JArray(modelInfo.PinOut);

            // input functions are filled in below from the calibration
            int pinCount = _pins.Count();
            for (int index = 0; index < pinCount; index++) {
                JToken pin = _pins[index];
                if (IsInputPin(pin)) {
                    pin["function"] = string.Empty;
                }
            }

            // Filtered once here, because the list is searched again for every input pin.
            List<ICalibrationOptionBase> pinOptions = calibration.AllOptions.Where(IsPinOption).ToList();

            foreach (JToken pin in modelInfo.PinOut) {
                statusBar.progressBar1.Value += 1;

                if (!IsInputPin(pin)) {
                    continue;
                }

                string pinChannel = (string)pin["channel"];

                List<ICalibrationOptionBase> matchingOptions = pinOptions
                    .Where(option => string.Equals(option.ValueString, pinChannel))
                    .ToList();

                // When any option names this channel, each of them adds a function from the first
                // of its item names. The channel definitions are then skipped for this pin.
                if (matchingOptions.Count != 0) {
                    foreach (ICalibrationOptionBase option in matchingOptions) {
                        AssignFunction(pin, option.UsedELItemNames.First());
                    }
                    continue;
                }

                // Fallback used only when no option matched: each channel definition that is not
                // hidden is checked for an input routed to this pin.
                foreach (KeyValuePair<string, ChannelDef> channel in modelInfo.ChannelDefs) {
                    string itemName = channel.Key;
                    ChannelDef channelDef = channel.Value;
                    bool hidden = false;

                    if (channelDef.Is1DTable) {
                        // The item is checked when the hidden lookup fails or when it reports not
                        // hidden.
                        if (!ELGenericItem.IsHidden(itemName, ref hidden) || !hidden) {
                            byte inputIndex = 0;
                            string input;
                            // For a 1D table, the axis_selector byte is the key into the
                            // definition's Inputs, and the channel name found there must equal the
                            // pin's channel.
                            if (ELGenericItem.GetByteValue(new Tuple<string, ELStructFieldNames>(itemName, ELStructFieldNames.axis_selector), ref inputIndex)
                                && channelDef.Inputs.TryGetValue(inputIndex, out input)
                                && string.Equals(input, pinChannel)) {
                                AssignFunction(pin, itemName);
                            }
                        }
                    } else if (channelDef.IsAnalogInConditioner || channelDef.IsThermistor) {
                        if (!ELGenericItem.IsHidden(itemName, ref hidden) || !hidden) {
                            string input;
                            // Analog conditioners and thermistors have their channel under input
                            // key 0, and an empty name never matches.
                            if (channelDef.Inputs.TryGetValue((byte)0, out input)
                                && !string.IsNullOrEmpty(input)
                                && string.Equals(pinChannel, input)) {
                                AssignFunction(pin, itemName);
                            }
                        }
                    }
                }
            }

            statusBar.SetLabelText("Done", true);
            statusBar.progressBar1.Value = statusBar.progressBar1.Maximum;
            statusBar.Hide();
            statusBar.Dispose();

            this.Text = "GALRILOR Infinity-" + modelInfo.MarketingType;
            EnableControls(true);
            connectorImage1.SetAsPinOutConnector();
            connectorImage1.ShowConnector(modelInfo.ConnectorType);
            // The warning is cleared before the rows are assigned, because a multiple-functions
            // warning raised while formatting those rows must stay visible.
            HideWarning();
            galrilorObjectListView1.Objects = _pins;
            return true;
        }

        private void EnableControls(bool enable) {
            panel_Top.Enabled = enable;
            tableLayoutPanel_Middle.Enabled = enable;
            button_Print.Enabled = enable;
            buttonCopy.Enabled = enable;
        }

        private void HideWarning() {
            labelWarning.Visible = false;
        }

        private void ShowMultipleFunctionsWarning() {
            labelWarning.BackColor = Color.Yellow;
            labelWarning.ForeColor = SystemColors.ControlText;
            labelWarning.Text = "Warning: Pin out contains inputs assigned to multiple functions.";
            labelWarning.Visible = true;
        }

        private void ShowDisconnectWarning() {
            labelWarning.BackColor = SystemColors.Control;
            labelWarning.ForeColor = Color.Red;
            labelWarning.Text = "The ECU has been disconnected.";
            labelWarning.Visible = true;
        }

        private void ShowUnavailableWarning() {
            labelWarning.BackColor = SystemColors.Control;
            labelWarning.ForeColor = Color.Red;
            labelWarning.Text = "Pin out unavailable.";
            labelWarning.Visible = true;
        }

        private void InitOLV() {
            galrilorObjectListView1.HighlightBackgroundColor = SystemColors.Highlight;
            galrilorObjectListView1.HighlightForegroundColor = SystemColors.HighlightText;
            galrilorObjectListView1.UnfocusedHighlightBackgroundColor = SystemColors.ControlDark;
            galrilorObjectListView1.UnfocusedHighlightForegroundColor = SystemColors.HighlightText;
            galrilorObjectListView1.HideSelection = false;
            galrilorObjectListView1.UseCustomSelectionColors = true;
            galrilorObjectListView1.UseCellFormatEvents = true;
            galrilorObjectListView1.ShowGroups = false;
            galrilorObjectListView1.ShowItemCountOnGroups = false;
            galrilorObjectListView1.SortGroupItemsByPrimaryColumn = true;
            galrilorObjectListView1.AlwaysGroupByColumn = olvColumnPin;

            // keep the pins in their pin out order
            olvColumnPin.GroupKeyGetter = rowObject => _pins.IndexOf((JToken)rowObject);

            // Sorting is turned off when groups are built, so rows keep their order in _pins.
            galrilorObjectListView1.BeforeCreatingGroups += (s, e) => {
                e.Parameters.PrimarySortOrder = SortOrder.None;
                e.Parameters.SecondarySortOrder = SortOrder.None;
            };

            galrilorObjectListView1.AboutToCreateGroups += (s, e) => {
                foreach (OLVGroup group in e.Groups) {
                    group.HeaderAlignment = HorizontalAlignment.Center;
                }
            };

            // Selecting a row highlights its pin on the connector drawing, and clearing the
            // selection removes the highlight. Focus then goes back to the list so the selection
            // keeps its focused colours.
            galrilorObjectListView1.SelectionChanged += (o, e) => {
                JToken selected = (JToken)galrilorObjectListView1.SelectedObject;
                if (selected == null) {
                    connectorImage1.DeselectPin();
                } else {
                    connectorImage1.HighlightPin(selected["pin"].ToString());
                }
                galrilorObjectListView1.Focus();
            };

            olvColumnPin.AspectGetter = rowObject => ((JToken)rowObject)["pin"].ToString();
            olvColumnChannel.AspectGetter = rowObject => ((JToken)rowObject)["channel"].ToString();
            olvColumnFunction.AspectGetter = rowObject => ((JToken)rowObject)["function"].ToString();
        }

        private void button_Close_Click(object sender, EventArgs e) {
            Close();
        }

        private void button_Print_Click(object sender, EventArgs e) {
            // Rows are ordered by their displayed position, so the printout matches the list on
            // screen.
            List<JToken> rows = galrilorObjectListView1.Objects
                .Cast<JToken>()
                .OrderBy(row => galrilorObjectListView1.IndexOf(row))
                .ToList();

            PrintForm printForm = new PrintForm(rows, "Pin Out");
            printForm.ShowDialog();
        }

        /// <summary>
        /// A pin value found on more than one row of _pins marks a pin with several functions. All
        /// of that pin's rows turn yellow, and the shared warning is shown. The warning is hidden
        /// again only on the next successful load.
        /// </summary>
        private void galrilorObjectListView1_FormatRow(object sender, FormatRowEventArgs e) {
            JToken row = (JToken)e.Model;
            if (!string.IsNullOrEmpty(row["pin"].ToString())
                && _pins.Where(i => object.Equals(i["pin"], row["pin"])).ToList().Count > 1) {
                e.Item.BackColor = Color.Yellow;
                ShowMultipleFunctionsWarning();
            }
        }

        private void button1_Click(object sender, EventArgs e) {
            // Uses the same on-screen order as printing.
            List<JToken> rows = galrilorObjectListView1.Objects
                .Cast<JToken>()
                .OrderBy(row => galrilorObjectListView1.IndexOf(row))
                .ToList();

            PrintForm.CopyToClipBoard(rows);
            MessageBox.Show(this, "Pin Out copied to clipboard.", "Copied");
        }

        /// <summary>
        /// For any close reason HideForm runs and HideFormFinished is raised; only a user close is
        /// cancelled.
        /// </summary>
        private void PinOutForm_FormClosing(object sender, FormClosingEventArgs e) {
            // closing by the user only hides the form so it can be shown again
            if (e.CloseReason == CloseReason.UserClosing) {
                e.Cancel = true;
            }
            HideForm();
        }
    }
}
