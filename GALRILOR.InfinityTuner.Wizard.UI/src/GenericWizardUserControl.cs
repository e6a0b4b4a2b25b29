/*
 * Builds a wizard page at run time from a JSON UI definition that the calibration's model info
 * stores under the wizard's name, and hands it to a WizardPanel. Each entry of "ui_rows" becomes
 * rows of up to three controls through the static ParseAndCreateUIRows, which recurses into group
 * and condition entries. While parsing, it collects predefined controls into a shared list and
 * writes one shared LiveValueConditioner reference. LoadCalibration builds the page once;
 * UnloadCalibration tears it down so it can be built again. While the page is active,
 * RefreshLiveData lets the conditioner enable, disable or refresh controls, and hide_when
 * conditions follow option change events on their own.
 */
using GALRILOR.InfinityTuner.Wizard;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GALRILOR.Database;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public class GenericWizardUserControl : UserControl, IWizardUserControl
    {
        /// <summary>
        /// Ties a set of controls to one condition. The constructor picks the mode: the exact
        /// engine speed expression watches a live channel, and any other expression compares a
        /// calibration option's ValueString with the text after "==". The TabControl form only
        /// refreshes input/output lists. Process is run on every live data refresh.
        /// </summary>
        public class LiveValueConditioner
        {
            /// <summary>
            /// Compared with string.Equals, so only this exact text, spacing included, selects the
            /// live engine speed mode; every other expression is treated as an option comparison.
            /// </summary>
            public static readonly string EXPRESSION_RPM_IS_0 = @"'Engine Speed [RPM]'.Value == 0";

            string _expression;
            string _warningText;
            string _liveChannel;

            ICalibrationOptionBase _option;
            string _optionValue;

            /// <summary>
            /// Set only by the TabControl constructor; when it is not null, Process refreshes lists
            /// instead of evaluating a condition, and WarningLabel stays null.
            /// </summary>
            TabControl _control;

            public LiveValueConditioner(string expression)
                : this(expression, string.Empty)
            {
            }

            public LiveValueConditioner(string expression, string text)
            {
                _expression = expression;

                // In this branch the text argument is not used and the warning is fixed; it is
                // also the only branch that sets _liveChannel, so only this mode registers a watch
                // channel.
                if (string.Equals(_expression, EXPRESSION_RPM_IS_0))
                {
                    _warningText = "The following part can only be used when the engine is not running.";
                    _liveChannel = "EngineSpeed [RPM]";

                    this.WarningLabel = UIRowsHelper.CreateLabel(_warningText);
                    this.WarningLabel.BackColor = Color.Pink;
                    this.WarningLabel.Margin = new Padding(3, 12, 3, 6);
                    this.WarningLabel.Visible = false;

                    this.TargetControls = new List<Control>();
                }
                else
                {
                    _warningText = text;

                    // Example: for "'Mode'.Value == 2" the greedy first pattern captures the text
                    // between the last two quotes, Mode, and the second pattern captures 2. If the
                    // lookup gives null, Process treats the condition as met.
                    _option = WizardManager.GetInstance().Calibration.GetOption(Regex.Match(_expression, @"^.*'(.*)'").Groups[1].Value);
                    _optionValue = Regex.Match(_expression, @"^.*==\s*(.*)").Groups[1].Value;

                    this.WarningLabel = UIRowsHelper.CreateLabel(_warningText);
                    this.WarningLabel.BackColor = Color.Pink;
                    this.WarningLabel.Margin = new Padding(3, 12, 3, 6);
                    this.WarningLabel.Visible = false;

                    this.TargetControls = new List<Control>();
                }
            }

            /// <summary>
            /// No expression, label or channel here; TargetControls exists only so callers can add
            /// to it.
            /// </summary>
            public LiveValueConditioner(TabControl control)
            {
                _control = control;
                this.TargetControls = new List<Control>();
            }

            public Label WarningLabel { get; private set; }
            public List<Control> TargetControls { get; private set; }

            /// <summary>
            /// Called from DoBeforeActive and paired with UnregisterLiveChannel on deactivation;
            /// only the engine speed mode has a channel to watch.
            /// </summary>
            public void RegisterLiveChannel()
            {
                if (!string.IsNullOrEmpty(_liveChannel))
                {
                    LiveDataSink.GetInstance().AddWatchChannel(_liveChannel);
                }
            }

            public void UnregisterLiveChannel()
            {
                if (!string.IsNullOrEmpty(_liveChannel))
                {
                    LiveDataSink.GetInstance().RemoveWatchChannel(_liveChannel);
                }
            }

            public void Process()
            {
                // Only InputOutputList controls placed directly on the selected tab are updated,
                // so other tabs are refreshed only once they are selected.
                if (_control != null)
                {
                    foreach (var c in _control.SelectedTab.Controls)
                    {
                        if (c is InputOutputList)
                        {
                            (c as InputOutputList).UpdateValues();
                        }
                    }
                }
                else
                {
                    var enable = false;

                    var liveValue = 0.0f;
                    // If GetLiveData returns false, this branch is skipped, and since _option is
                    // null in this mode the code falls through to enable = true. Example: a speed
                    // of 850 gives enable false, so the targets are disabled and the warning is
                    // shown; with no data, the targets stay enabled and the warning is hidden.
                    if (string.Equals(_expression, EXPRESSION_RPM_IS_0) && LiveDataSink.GetInstance().GetLiveData(_liveChannel, ref liveValue))
                    {
                        enable = liveValue == 0;
                    }
                    else if (_option != null)
                    {
                        // A plain text comparison: an option whose ValueString is "2.0" does not
                        // match an expression ending in "== 2".
                        enable = string.Equals(_option.ValueString, _optionValue);
                    }
                    else
                    {
                        enable = true;
                    }

                    foreach (Control c in this.TargetControls)
                    {
                        // Enabled is written only when it differs from the wanted state.
                        if (c.Enabled != enable)
                        {
                            c.Enabled = enable;
                        }
                    }

                    // if we only update the display-ness when it is not proper to data-bind
                    // this makes sure, when it already data-bound, we do not interfere
                    Binding existingBinding = WarningLabel.DataBindings["Visible"];
                    if (existingBinding != null) { return; }

                    // otherwise update the display-ness accordingly
                    var curEnabled = this.WarningLabel.Visible;
                    // The warning is shown exactly when the targets are disabled.
                    if (curEnabled != !enable)
                    {
                        this.WarningLabel.Visible = !enable;
                    }
                }
            }
        }

        private System.ComponentModel.IContainer components;
        private WizardPanel wizardPanel1;
        private ToolTip toolTip1;

        /// <summary>
        /// Filled by ParseAndCreateUIRows for each predefined_control entry; LoadCalibration,
        /// UnloadCalibration and RefreshNonDataBindingUI forward their calls to every entry.
        /// </summary>
        List<IPredefinedControl> _predefinedControls = new List<IPredefinedControl>();
        /// <summary>
        /// Passed by ref to the parser, so every condition and input_output_list entry on the page
        /// writes into this one field; RefreshLiveData and the activation hooks act on whatever it
        /// holds at the end of parsing.
        /// </summary>
        LiveValueConditioner _liveValueConditioner;


        /// <summary>
        /// Only stores the name; LoadCalibration later uses WizardName to fetch the explanation and
        /// the UI definition and builds the rows from them.
        /// </summary>
        public GenericWizardUserControl(string wizardName)
        {
            InitializeComponent();

            this.WizardName = wizardName;

            this.IsCalibrationLoaded = false;
        }


        #region Implements IWizardUserControl

        public string WizardName { get; private set; }

        public Control UIControl { get { return this; } }

        public IWizardUserControlParent UIParent { get; set; }

        public bool IsCalibrationLoaded { get; private set; }

        public void RegisterHelpText(StatusStripHelpLabel extender)
        {
        }

        public void UnregisterHelpText(StatusStripHelpLabel extender)
        {
        }

        public void RefreshNonDataBindingUI()
        {
            // Forwards the call to every predefined control created by the last LoadCalibration;
            // the list is empty before loading and after unloading.
            foreach (IPredefinedControl c in _predefinedControls)
            {
                c.RefreshNonDataBindingUI();
            }
        }

        public void RefreshDatabaseRelatedUI()
        {
        }

        /// <summary>
        /// Order matters here: parse rows, then load predefined controls, then prepend the header,
        /// then fill the panel.
        /// </summary>
        public void LoadCalibration()
        {
            // only load UI for once
            if (this.IsCalibrationLoaded) { return; }

            // wizard explanation
            var explanation = WizardManager.GetInstance().Calibration.ModelInfo.GetUIExplanation(this.WizardName);

            // wizard UI definition
            var wizardDefinition = WizardManager.GetInstance().Calibration.ModelInfo.GetUIDefinitionContent(this.WizardName);

            var content = UIRowsHelper.CreateNew();
            // Stock rows go in first so they sit above the rows from the definition.
            this.AddStockRows(content);
            {
                // A definition without "ui_rows" gives a page with only the header and any stock
                // rows.
                if (wizardDefinition["ui_rows"] != null)
                {
                    foreach (JToken rowToken in wizardDefinition["ui_rows"])
                    {
                        UIRowsHelper.AddRange(content,
                            ParseAndCreateUIRows(rowToken, this.Font.FontFamily, ref _liveValueConditioner, _predefinedControls,
                                                 this.toolTip1));
                    }
                }
            }

            // This must run after parsing, because the parser is what fills _predefinedControls.
            foreach (IPredefinedControl c in _predefinedControls)
            {
                c.LoadCalibration();
            }

            // finalize the "content" and "ui rows with explanation"
            var finalContent = UIRowsHelper.FinishAdding(UIRowsHelper.AddRange(UIRowsHelper.AddHeader(UIRowsHelper.CreateNew(), this.WizardName, explanation, this.Font.FontFamily), content), 0);
            // The panel expects PrepareForLoading, BeginAddRow, AddRows and EndAddRow in this
            // order.
            this.wizardPanel1.PrepareForLoading();
            this.wizardPanel1.BeginAddRow();
            this.wizardPanel1.AddRows(finalContent);
            this.wizardPanel1.EndAddRow();   // from here the wizard support panel will take care of UI rows

            this.IsCalibrationLoaded = true;
        }

        /// <summary>
        /// Stock pages put their own rows here, above the rows of the page definition.
        /// </summary>
        protected virtual void AddStockRows(IList<Tuple<Control, Control, Control>> rows)
        {
        }

        /// <summary>
        /// Reverses LoadCalibration. Clearing the list and nulling the conditioner means the next
        /// load starts from an empty list and a null conditioner instead of adding to the old ones.
        /// </summary>
        public void UnloadCalibration()
        {
            if (!this.IsCalibrationLoaded) { return; }

            foreach (IPredefinedControl c in _predefinedControls)
            {
                c.UnloadCalibration();
            }

            _predefinedControls.Clear();
            this.wizardPanel1.Clear();
            _liveValueConditioner = null;

            this.IsCalibrationLoaded = false;
        }

        #endregion

        #region Implements ILiveDataSubscriber

        public virtual void RefreshLiveData()
        {
            // Runs the conditioner on each live data refresh; pages without conditions or
            // input/output lists do nothing here.
            if (_liveValueConditioner != null)
            {
                _liveValueConditioner.Process();
            }
        }

        #endregion

        #region Callable when switching wizards

        public virtual void DoBeforeDisactive()
        {
            // Removes the watch so an inactive page no longer requests engine speed data.
            if (_liveValueConditioner != null)
            {
                _liveValueConditioner.UnregisterLiveChannel();
            }
        }

        public void DoAfterDisactive()
        {
        }

        public virtual void DoBeforeActive()
        {
            // Adds the watch back when the page becomes active again; this is a no-op unless the
            // conditioner is in engine speed mode.
            if (_liveValueConditioner != null)
            {
                _liveValueConditioner.RegisterLiveChannel();
            }
        }

        public void DoAfterActive()
        {
        }

        #endregion

        // Used by other types of UI's
        public static IEnumerable<Tuple<Control, Control, Control>> ParseAndCreateUIRows(JToken rowToken, FontFamily fontFamily,
                                                                                  ref LiveValueConditioner liveValueConditioner,
                                                                                  List<IPredefinedControl>
                                                                                      predefinedControls,
                                                                                  ToolTip tooltip = null)
        {
            // Each row is a tuple of three controls, and any slot may be null. An entry whose
            // "type" matches no case gives no rows.
            var uiRows = UIRowsHelper.CreateNew();

            string type = (string)rowToken["type"];

            switch (type)
            {
                case "group_label":
                    UIRowsHelper.AddGroupLabel(uiRows, rowToken.ParseText("text"), fontFamily);
                    break;
                case "label":
                    UIRowsHelper.AddLabel(uiRows, rowToken.ParseText("text"), null);
                    break;
                case "spacer":
                    // The "value" token is cast to int and passed on as the spacer size.
                    UIRowsHelper.AddSpacer(uiRows, (int)rowToken["value"]);
                    break;
                case "collapsible_group":

                    var expanderLabel = UIRowsHelper.CreateExpanderLabel(rowToken.ParseText("text"), fontFamily);
                    UIRowsHelper.Add(uiRows, expanderLabel);

                    if (rowToken["ui_rows"] != null)
                    {
                        foreach (JToken innerRowToken in rowToken["ui_rows"])
                        {
                            var innerRowsWithControls = ParseAndCreateUIRows(
                                innerRowToken, fontFamily, ref liveValueConditioner, predefinedControls, tooltip);

                            foreach (var row in innerRowsWithControls)
                            {
                                // Every non-null control of the nested rows, including rows from
                                // nested conditions, has its Visible bound to the expander's
                                // VisibleAndExpanded, so collapsing the group hides them.
                                if (row.Item1 != null)
                                    row.Item1.DataBindings.Add("Visible", expanderLabel, "VisibleAndExpanded");
                                if (row.Item2 != null)
                                    row.Item2.DataBindings.Add("Visible", expanderLabel, "VisibleAndExpanded");
                                if (row.Item3 != null)
                                    row.Item3.DataBindings.Add("Visible", expanderLabel, "VisibleAndExpanded");
                            }

                            UIRowsHelper.AddRange(uiRows, innerRowsWithControls);
                        }
                    }
                    break;
                case "condition":

                    // Gathers every control produced under this entry, including deeper nested
                    // ones, so the condition covers the whole subtree.
                    var controlsUnderCondition = new List<Control>();

                    if (rowToken["ui_rows"] != null)
                    {
                        foreach (JToken innerRowToken in rowToken["ui_rows"])
                        {
                            var innerRowsWithControls = ParseAndCreateUIRows(
                                innerRowToken, fontFamily, ref liveValueConditioner, predefinedControls, tooltip);

                            foreach (var row in innerRowsWithControls)
                            {
                                if (row.Item1 != null)
                                    controlsUnderCondition.Add(row.Item1);
                                if (row.Item2 != null)
                                    controlsUnderCondition.Add(row.Item2);
                                if (row.Item3 != null)
                                    controlsUnderCondition.Add(row.Item3);
                            }

                            UIRowsHelper.AddRange(uiRows, innerRowsWithControls);
                        }
                    }


                    if (rowToken["enable_when"] != null)
                    {
                        // Only the first enable_when on the page creates a conditioner and its
                        // warning label. Later enable_when entries reuse it: their own expression
                        // and enable_text are not read, and their controls join the existing
                        // targets.
                        if (liveValueConditioner == null)
                        {
                            liveValueConditioner = new LiveValueConditioner((string)rowToken["enable_when"],
                                rowToken.ParseText("enable_text"));
                            // The warning label is added after the condition's own rows.
                            UIRowsHelper.Add(uiRows, liveValueConditioner.WarningLabel);
                        }

                        foreach (Control c in controlsUnderCondition)
                        {
                            liveValueConditioner.TargetControls.Add(c);
                        }
                    }
                    else if (rowToken["hide_when"] != null)
                    {
                        string hide_when_expression = (string)rowToken["hide_when"];
                        // Example: for "'Mode'.Value != 'Off'" the name pattern needs == or !=
                        // after the closing quote, so it captures Mode rather than Off. The value
                        // pattern then captures Off.
                        string hide_when_optionname =
                            Regex.Match(hide_when_expression, @"^.*'(.*)'.*[!=]=").Groups[1].Value;
                        ICalibrationOptionBase option =
                            WizardManager.GetInstance().Calibration.GetOption(hide_when_optionname);

                        if (option != null)
                        {
                            string testValue = Regex.Match(hide_when_expression, @"^.*[!=]=\s*'(.*)'").Groups[1].Value;
                            // With "==" the rows hide when the value matches; with "!=" they hide
                            // when it differs.
                            bool testEqualness = hide_when_expression.Contains("==");

                            Action updateVisibility = delegate
                            {
                                string value = option.ValueString;
                                // Continuing the example: a ValueString of "On" does not equal
                                // "Off", the != inverts that, so flag is true and the rows are
                                // hidden.
                                bool flag = string.Equals(value, testValue);
                                if (!testEqualness)
                                    flag = !flag;
                                List<Control> list = new List<Control>();
                                // A row also bound to an enclosing group's expander follows it only
                                // while shown here.
                                Action<Control> setVisible = c =>
                                {
                                    Binding binding = c.DataBindings["Visible"];
                                    // While hiding, the update mode is Never so an expander
                                    // binding cannot show the control again. While showing,
                                    // ReadValue pulls the expander's VisibleAndExpanded. A control
                                    // with no binding just gets Visible set directly.
                                    if (binding != null) { binding.ControlUpdateMode = flag ? ControlUpdateMode.Never : ControlUpdateMode.OnPropertyChanged; }
                                    if (binding != null && !flag) { binding.ReadValue(); } else { c.Visible = !flag; }
                                };
                                // Expander labels are collected here and set only after every
                                // other control.
                                foreach (Control item in controlsUnderCondition)
                                {
                                    if (item is ExpanderLabel)
                                    {
                                        list.Add(item);
                                    }
                                    else
                                    {
                                        setVisible(item);
                                    }
                                }
                                foreach (Control control in list)
                                {
                                    setVisible(control);
                                }
                            };

                            // notify UPDATE when VALUE is set, no asking if the value changes or not
                            (option as System.ComponentModel.INotifyPropertyChanged).PropertyChanged +=
                                delegate(object o, System.ComponentModel.PropertyChangedEventArgs e)
                                {
                                    // Only changes reported for the "Value" property re-evaluate
                                    // the condition.
                                    if (string.Equals(e.PropertyName, "Value"))
                                    {
                                        updateVisibility();
                                    }
                                };

                            // let's update already
                            updateVisibility();
                            // An enclosing group binds the rows' Visible after this, so the
                            // condition applies itself again then.
                            foreach (Control c in controlsUnderCondition) { c.DataBindings.CollectionChanged += delegate { updateVisibility(); }; }
                        }
                    }
                    break;

                case "option":
                    // Adds the row for the named option, passing the page tooltip on.
                    UIRowsHelper.AddOption(uiRows, (string)rowToken["ref_option_name"], fontFamily, tooltip);
                    break;
                case "predefined_control":
                    // The helper receives the shared list, which is how predefined controls reach
                    // LoadCalibration.
                    UIRowsHelper.AddPredefinedControl(uiRows, (string)rowToken["name"], predefinedControls);
                    break;
                case "browse_label":
                    string s = (string)rowToken["wizard_type_in_db"];
                    // Enum.IsDefined with a string matches the member name exactly, case included,
                    // so an unknown name gives a greyed N/A label instead of a parse exception.
                    if (!Enum.IsDefined(typeof (InfinityTunerWizardTypes), s))
                    {
                        UIRowsHelper.AddLabel(uiRows, @"N/A", label => { label.ForeColor = Color.Gray; });
                    }
                    else
                    {
                        var WizardType= (InfinityTunerWizardTypes)Enum.Parse(typeof(InfinityTunerWizardTypes), s);
                        UIRowsHelper.AddBrowseLabel(uiRows, WizardType);
                    }
                    break;
                case "wizard_script":
                    string s1 = (string)rowToken["wizard_type_in_db"];
                    if (!Enum.IsDefined(typeof(InfinityTunerWizardTypes), s1))
                    {
                        UIRowsHelper.AddLabel(uiRows, @"N/A", label => { label.ForeColor = Color.Gray; });
                    }
                    else
                    {
                        var WizardType = (InfinityTunerWizardTypes)Enum.Parse(typeof(InfinityTunerWizardTypes), s1);
                        // The name and placeholder are passed as read; either is null when its key
                        // is absent.
                        string scriptUpName = (string)rowToken["name"];                        
                        string scriptUpPlaceholder = (string)rowToken["placeholder"];
                        UIRowsHelper.AddWizardScript(uiRows, WizardType, scriptUpName, scriptUpPlaceholder);
                    }
                    break;
                case "button":
                    var btn = new Button();
                    btn.AutoSize = true;
                    btn.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    btn.AutoEllipsis = false;        // disable this to eliminate extra white spaces at right hand side
                    btn.Text = rowToken.ParseText("text");
                    
                    // Actions are matched by exact text; any other or missing action gives a
                    // button with no click handler.
                    switch ((string)rowToken["action"])
                    {
                        case "Drive by Wire Form":     // it means showing Drive by Wire Form
                            btn.Click += delegate(object o, EventArgs e) { WizardManager.GetInstance().ShowWizardForm(WizardFormTypes.DBWSetupForm); };
                            break;
                        case "Pin Out Form":
                            btn.Click += delegate(object o, EventArgs e) { WizardManager.GetInstance().ShowWizardForm(WizardFormTypes.PinOutForm); };
                            break;
                        default:
                            break;
                    }

                    UIRowsHelper.Add(uiRows, btn);
                    break;
                case "input_output_list":
                {
                    // "ref_option_names" is an object: each property becomes a tab named by the
                    // property, and its array of option names feeds that tab's InputOutputList.
                    var tabControl = new TabControl();
                    tabControl.Padding = new Point(0, 0);
                    var pages = new List<TabPage>();
                    var ioitem = rowToken["ref_option_names"];
                    {
                        foreach (JToken item in ioitem)
                        {
                            var page=new TabPage(((JProperty) item).Name);

                            var list = new InputOutputList();
                            var keys = item.First.Select(o => (string) o).ToList();
                            list.SetOptions(keys);
                            page.Height = list.Height;
                            page.Controls.Add(list);
                            pages.Add(page);
                        }
                    }
                    // The tab control is as tall as its tallest page plus 25; pages of 120 and 200
                    // give 225.
                    tabControl.Height = pages.Max(i => i.Height)+25;     
                    tabControl.Controls.AddRange(pages.ToArray());
                    tabControl.Dock = DockStyle.Top;
                    // Assigns the shared reference, so from here on RefreshLiveData drives this
                    // tab control's lists.
                    liveValueConditioner = new LiveValueConditioner(tabControl);
                    UIRowsHelper.Add(uiRows, tabControl);
                } 
                    break;
                case "1d_table_edit":
                    // When the lookup gives null, no row is added.
                    var refOption = WizardManager.GetInstance().Calibration.GetOption((string)rowToken["ref_option_name"]);

                    if (refOption != null)
                    {
                        // The option is used as an ITableSetup, whose data values, axis values and
                        // axis option feed the 1D table editor.
                        var refOption1DTable = refOption as ITableSetup;

                        var table1DEdit = new Table1DEdit(
                            refOption1DTable.TableDataValueOption, 
                            refOption1DTable.TableAxisValueOption, 
                            refOption1DTable.TableAxisOption)
                        {
                            Dock = DockStyle.Top
                        };

                        UIRowsHelper.Add(uiRows, table1DEdit);
                    }
                    break;
            }

            return uiRows;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns toolTip1, so disposing it disposes the tooltip as
            // well.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: the WizardPanel fills the control, and the sizes are only starting
        /// values that docking overrides.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizardPanel1 = new WizardPanel();
            this.toolTip1 = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // wizardPanel1
            // 
            this.wizardPanel1.Dock = DockStyle.Fill;
            this.wizardPanel1.Location = new Point(0, 0);
            this.wizardPanel1.Name = "wizardPanel1";
            this.wizardPanel1.Size = new Size(469, 205);
            this.wizardPanel1.TabIndex = 0;
            // 
            // GenericWizardUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.wizardPanel1);
            this.Name = "GenericWizardUserControl";
            this.Size = new Size(469, 205);
            this.ResumeLayout(false);
        }
    }
}
