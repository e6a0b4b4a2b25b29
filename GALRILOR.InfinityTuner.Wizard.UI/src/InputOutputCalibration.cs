/*
 * Builds the calibration dialog for one input or output option. Rows of up to three controls are
 * collected in a list and handed to the wizard panel in one batch. Options of type
 * TableSetupCalibrationOptionFrom2DTable are treated as general purpose outputs and get axis
 * options, sensor selection, an activation condition and frequency control. Those rows' Visible
 * properties are bound to flags on the option. Other options get the live IO selector and a 1D
 * table editor, and both kinds get rows from the model's wizard definition JSON. The close button
 * stops the live-data timer before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GALRILOR.Database;
using GALRILOR.InfinityTuner.Wizard;
using GALRILOR.UI;
using Newtonsoft.Json.Linq;
using System.Reflection;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public class InputOutputCalibration : Form
    {
        // ivar
        IOSelectorWithLiveData _ioSelector;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanelBottom;
        private Panel panelBottom;
        private Button buttonClose;
        private WizardPanel wizardPanel;
        private Label label1;

        public InputOutputCalibration(IOptionsContainer cal, ICalibrationOptionBase option)
        {
            InitializeComponent();
            InitWizardPanel(cal, option);
        }

        /// <summary>
        /// The order of uiRows is the order on screen. Several sections note uiRows.Count before
        /// adding, then select rows with index &gt;= that count so only the newly added rows get a
        /// visibility binding.
        /// </summary>
        private void InitWizardPanel(IOptionsContainer cal, ICalibrationOptionBase item)
        {
            this.Text = item.Name;

            // prepare
            int startingTabIndex = 0;
            // Set to 2 again in the sensor branch, so SwapTabIndex receives 0 and 2 on every path.
            int wizardTabIndexStart = 2;
            IList<Tuple<Control, Control, Control>> uiRows = UIRowsHelper.CreateNew();

            // add the IO selector, but only if not GP output control
            TableSetupCalibrationOptionFrom2DTable gpOutputOpt = item as TableSetupCalibrationOptionFrom2DTable;
            
            if (gpOutputOpt == null)
            {
                // The cast throws InvalidCastException if item does not implement ITableSetup.
                _ioSelector = new IOSelectorWithLiveData((ITableSetup)item, cal.ModelInfo);
                UIRowsHelper.Add(uiRows, _ioSelector);
            }

            // If the container holds an option with the item's name, it is shown as an editable
            // option. Otherwise a read-only label shows the first used item name and its input
            // channel 0 name, e.g. item A with channel B shows "A : B".
            var inputOption = cal.GetOption(item.Name);
            if (inputOption != null)
            {
                UIRowsHelper.AddOption(uiRows, inputOption.Name, Font.FontFamily);
            }
            else
            {
                var firstUsedEl = ((ICalibrationOptionBase)item).UsedELItemNames.FirstOrDefault();
                var defaultChannelName = cal.ModelInfo.ChannelDefs[firstUsedEl].SafelyGetInputChannelName(0);
                UIRowsHelper.AddLabel(uiRows, firstUsedEl + " : " + defaultChannelName);
            }

            // GP table options
            if (gpOutputOpt != null)
            {
                // add a label in their saying something, so if they are missing rows, they know why
                Label lbl = UIRowsHelper.CreateLabel("Output is configured as General Purpose, please use layout to configure the table.");

                // add
                int countBeforeGP = uiRows.Count;
                // Each helper returns the list, so the nesting appends three rows in order: the
                // notice label, the X axis option, then the Y axis option.
                UIRowsHelper.AddOption(
                    UIRowsHelper.AddOption(
                    UIRowsHelper.Add(uiRows, lbl),
                    gpOutputOpt.TableXAxisOption,
                    Font.FontFamily),
                    gpOutputOpt.TableYAxisOption,
                    Font.FontFamily);

                // get subset of new rows
                IEnumerable<Tuple<Control, Control, Control>> gpUiRows = uiRows.Where((t, index) => index >= countBeforeGP);

                // setup visibility database binding
                foreach (Tuple<Control, Control, Control> tuple in gpUiRows)
                {
                    // Row slots can be null when a row has fewer than three controls. Every new
                    // control is bound to IsGeneralPurposeOutputFunction, so the whole block hides
                    // when the output is not in that function.
                    if (tuple.Item1 != null)
                        BindingHelper.Follow(tuple.Item1.DataBindings.Add("Visible",
                            gpOutputOpt, TableSetupCalibrationOptionFrom2DTable.PropertyName_IsGeneralPurposeOutputFunction));

                    if (tuple.Item2 != null)
                        BindingHelper.Follow(tuple.Item2.DataBindings.Add("Visible",
                            gpOutputOpt, TableSetupCalibrationOptionFrom2DTable.PropertyName_IsGeneralPurposeOutputFunction));

                    if (tuple.Item3 != null)
                        BindingHelper.Follow(tuple.Item3.DataBindings.Add("Visible",
                            gpOutputOpt, TableSetupCalibrationOptionFrom2DTable.PropertyName_IsGeneralPurposeOutputFunction));
                }
            }

            // channel selector

            String wizardType = ((ITableSetup)item).WizardDatabaseType;
            // Enum.IsDefined with a string matches member names only and is case-sensitive, so
            // Enum.Parse below cannot throw; unknown or numeric strings skip sensor selection
            // entirely.
            if (!String.IsNullOrEmpty(wizardType) && Enum.IsDefined(typeof(InfinityTunerWizardTypes), wizardType))
            {
                // setup = only available for gp outputs
                int countEx = uiRows.Count;

                var knownType = (InfinityTunerWizardTypes)Enum.Parse(typeof(InfinityTunerWizardTypes), wizardType);

                // One row: the "Sensor Selection:" label followed by a browse label for the parsed
                // wizard type.
                UIRowsHelper.AddBrowseLabel(UIRowsHelper.AddLabel(uiRows, "Sensor Selection:"), knownType);
                wizardTabIndexStart = 2;




                // setup visibility binding
                if (gpOutputOpt != null)
                {
                    // For general purpose outputs the sensor rows are shown only while
                    // IsTachoOutputFunction is true.
                    IEnumerable<Tuple<Control, Control, Control>> tachoUiRows = uiRows.Where((t, index) => index >= countEx);
                    foreach (Tuple<Control, Control, Control> tuple in tachoUiRows)
                    {
                        if (tuple.Item1 != null)
                            BindingHelper.Follow(tuple.Item1.DataBindings.Add("Visible",
                                gpOutputOpt, TableSetupCalibrationOptionFrom2DTable.PropertyName_IsTachoOutputFunction));

                        if (tuple.Item2 != null)
                            BindingHelper.Follow(tuple.Item2.DataBindings.Add("Visible",
                                gpOutputOpt, TableSetupCalibrationOptionFrom2DTable.PropertyName_IsTachoOutputFunction));

                        if (tuple.Item3 != null)
                            BindingHelper.Follow(tuple.Item3.DataBindings.Add("Visible",
                                gpOutputOpt, TableSetupCalibrationOptionFrom2DTable.PropertyName_IsTachoOutputFunction));
                    }
                }

            }


            if (gpOutputOpt != null)
            {
                // One row: a label and a panel holding two combos and a threshold box, all bound
                // to the option.
                var eventConditionLabel = UIRowsHelper.CreateLabelForOptionName("Condition");
                var activationPanel = new Panel();
                // Each condition combo gets a binding context of its own before it is bound: under
                // Mono a bound combo that gets one from its form selects its first item and writes
                // it into the output.
                var activeOn = new ComboBox
                {
                    DropDownStyle = ComboBoxStyle.DropDownList,
                    Dock = DockStyle.Left,
                    Margin = new Padding(5),
                    BindingContext = new BindingContext()
                };

                // Lists false and true, displayed through ConditionConverter, and writes the
                // choice into ActiveAtLeast as soon as the selection changes.
                activeOn.SetupDataSource(new[] { false, true }, ValueStringConverters.ConditionConverter, false);
                BindingHelper.Follow(activeOn.DataBindings.Add("SelectedValue",
                    gpOutputOpt, "ActiveAtLeast",
                    false, DataSourceUpdateMode.OnPropertyChanged));

                var threshold = new NumericUpDown()
                {
                    Dock = DockStyle.Left,
                    Margin = new Padding(5)
                };
                threshold.DecimalPlaces = 2;
                // Limits come from the option's float range converted to decimal for
                // NumericUpDown.
                threshold.Minimum = Convert.ToDecimal(gpOutputOpt.ActiveThresholdMin);
                threshold.Maximum = Convert.ToDecimal(gpOutputOpt.ActiveThresholdMax);
                var binding = new Binding("Value",
                    gpOutputOpt, "ActiveThreshold",
                    false, DataSourceUpdateMode.OnPropertyChanged);
                // Converts the option's float to decimal for display, e.g. 1.5f becomes 1.5m.
                binding.Format +=
                    (o, e) =>
                    {
                        if (e.DesiredType == typeof(decimal))
                        {
                            e.Value = Convert.ToDecimal(e.Value);
                        }
                    };
                // Converts the edited decimal back to float before writing, e.g. 2.25m becomes
                // 2.25f.
                binding.Parse +=
                    (o, e) =>
                    {
                        if (e.DesiredType == typeof(float))
                        {
                            e.Value = NumericConverter.ToSingle((decimal)e.Value);
                        }
                    };
                // Follow returns the binding it receives, so it can wrap the binding inline.
                threshold.DataBindings.Add(BindingHelper.Follow(binding));

                var activeAtLeast = new ComboBox
                {
                    DropDownStyle = ComboBoxStyle.DropDownList,
                    Dock = DockStyle.Left,
                    Margin = new Padding(5),
                    BindingContext = new BindingContext()
                };
                // Filled from ActiveOnSelections with no converter and bound to ActiveOn.
                activeAtLeast.SetupDataSource(gpOutputOpt.ActiveOnSelections, null, true);
                BindingHelper.Follow(activeAtLeast.DataBindings.Add("SelectedValue",
                    gpOutputOpt, "ActiveOn",
                    false, DataSourceUpdateMode.OnPropertyChanged));

                // All three dock Left. WinForms docks in reverse order of the collection, so from
                // left to right they appear as activeOn, threshold, activeAtLeast.
                activationPanel.Controls.AddRange(new Control[] { activeAtLeast, threshold, activeOn });

                // fix panel size so that panel autosize can expand all the way
                //   just compute according to mockup
                activationPanel.Width = 800;
                // Height follows the combo so the panel fits a single row of controls.
                activationPanel.Height = activeOn.Height;

                // The label and the panel are both hidden unless RequiresSettingCondition is true.
                BindingHelper.Follow(eventConditionLabel.DataBindings.Add("Visible",
                    (gpOutputOpt), TableSetupCalibrationOptionFrom2DTable.PropertyName_RequiresSettingCondition,
                    false, DataSourceUpdateMode.OnPropertyChanged
                ));
                BindingHelper.Follow(activationPanel.DataBindings.Add("Visible",
                    (gpOutputOpt), TableSetupCalibrationOptionFrom2DTable.PropertyName_RequiresSettingCondition,
                    false, DataSourceUpdateMode.OnPropertyChanged
                ));
                UIRowsHelper.Add(uiRows, eventConditionLabel, activationPanel);
            }

            if (gpOutputOpt == null)
            {
                // add table if input is a 1D table - add it after the sensor label
                ITableSetup set = item as ITableSetup;
                if (set != null)
                {
                    // A spacer row, then a table editor built from the option's data values, axis
                    // values and axis option.
                    UIRowsHelper.Add(UIRowsHelper.AddSpacer(uiRows),
                        new Table1DEdit(set.TableDataValueOption, set.TableAxisValueOption, set.TableAxisOption) { Dock = DockStyle.Top });
                }
            }
            
            // wizard arguments
            String defI = ((ITableSetup)item).WizardDefinition;

            if (!String.IsNullOrEmpty(defI))
            {
                // A missing definition shows an error and the dialog continues without wizard
                // rows.
                JToken content = cal.ModelInfo.GetUIDefinitionContent(defI);

                var wizardUiRows = new List<IPredefinedControl>();
                GenericWizardUserControl.LiveValueConditioner tempLiveValCondition = null;

                if (content == null)
                {
                    MessageBox.Show(this,
                        "The wizard definition: '" + defI + "' does not exist. Click OK to continue", "Error");

                }
                else
                {
                    UIRowsHelper.AddSpacer(uiRows);
                    // now setup the UI
                    foreach (JToken row in content["ui_rows"].Cast<JToken>())
                    {
                        // tempLiveValCondition is passed by ref and shared across rows, so
                        // whatever one row's parse leaves in it is seen by the next row. A row may
                        // expand to several UI rows, hence AddRange.
                        var wizardRow =
                            GenericWizardUserControl.ParseAndCreateUIRows(row, Font.FontFamily, 
                            ref tempLiveValCondition, wizardUiRows,null);
                        UIRowsHelper.AddRange(uiRows, wizardRow);
                    }
                }
                
            }

            // frequency control - after the wizard stuff
            if (gpOutputOpt != null)
            {
                // Shown when either a frequency option or a frequency table is named; if both are
                // named, only the option is added.
                if (!String.IsNullOrEmpty(gpOutputOpt.FrequencyControlOption) ||
                    !String.IsNullOrEmpty(gpOutputOpt.FrequencyControlTable))
                {
                    // label first
                    ExpanderLabel lbl = UIRowsHelper.CreateExpanderLabel("Frequency Control", Font.FontFamily);
                    // Added before countEx is taken, so the header is excluded from the rows bound
                    // below.
                    UIRowsHelper.Add(uiRows, lbl);

                    int countEx = uiRows.Count;

                    // add the option or the table only
                    if (!String.IsNullOrEmpty(gpOutputOpt.FrequencyControlOption))
                    {
                        UIRowsHelper.AddOption(uiRows,
                                               gpOutputOpt.FrequencyControlOption,
                                               Font.FontFamily);
                    }
                    else
                    {
                        // Table branch: the axis option row, then a 1D table editor over the
                        // table, its breakpoints and its axis.
                        UIRowsHelper.Add(
                            UIRowsHelper.AddOption(uiRows,
                                                   gpOutputOpt.FrequencyControlTableAxis,
                                                   Font.FontFamily),
                            new Table1DEdit(gpOutputOpt.FrequencyControlTable,
                                            gpOutputOpt.FrequencyControlTableAxisBreakpoints,
                                            gpOutputOpt.FrequencyControlTableAxis) { Dock = DockStyle.Top });
                    }
                    
                    // visibility
                    BindingHelper.Follow(lbl.DataBindings.Add("Visible",
                        gpOutputOpt, TableSetupCalibrationOptionFrom2DTable.PropertyName_ShouldShowFrequencyControl));

                    IEnumerable<Tuple<Control, Control, Control>> tempAfterEx = uiRows.Where((t, index) => index >= countEx);
                    foreach (Tuple<Control, Control, Control> tuple in tempAfterEx)
                    {
                        // The child rows follow the header's VisibleAndExpanded, so hiding or
                        // collapsing the header hides them too.
                        if (tuple.Item1 != null)
                            tuple.Item1.DataBindings.Add("Visible",
                                lbl, "VisibleAndExpanded");

                        if (tuple.Item2 != null)
                            tuple.Item2.DataBindings.Add("Visible",
                                lbl, "VisibleAndExpanded");

                        if (tuple.Item3 != null)
                            tuple.Item3.DataBindings.Add("Visible",
                                lbl, "VisibleAndExpanded");
                    }
                }
            }



            // end
            UIRowsHelper.FinishAdding(uiRows, 0);

            // Tab order is set after FinishAdding, once every row is in the list.
            UIRowsHelper.SwapTabIndex(uiRows, startingTabIndex, wizardTabIndexStart);

            // The panel is filled only after the row list is complete.
            wizardPanel.Clear();
            wizardPanel.PrepareForLoading();
            wizardPanel.BeginAddRow();
            wizardPanel.AddRows(uiRows);
            wizardPanel.EndAddRow();
        }

        /// <summary>
        /// Escape also reaches this handler, because buttonClose is the form's CancelButton.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (_ioSelector != null)
            {
                _ioSelector.Unload();
            }

            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The wizard panel fills the form above a fixed 40-pixel bottom strip, which holds a
        /// one-pixel divider line and the close button.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelBottom = new TableLayoutPanel();
            this.panelBottom = new Panel();
            this.label1 = new Label();
            this.buttonClose = new Button();
            this.wizardPanel = new WizardPanel();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.ColumnCount = 1;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelBottom.Controls.Add(this.panelBottom, 0, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.wizardPanel, 0, 0);
            this.tableLayoutPanelBottom.Dock = DockStyle.Fill;
            this.tableLayoutPanelBottom.Location = new Point(0, 0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.RowCount = 2;
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanelBottom.Size = new Size(784, 562);
            this.tableLayoutPanelBottom.TabIndex = 1;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.label1);
            this.panelBottom.Controls.Add(this.buttonClose);
            this.panelBottom.Dock = DockStyle.Fill;
            this.panelBottom.Location = new Point(3, 525);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(778, 34);
            this.panelBottom.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = SystemColors.ControlDarkDark;
            this.label1.Dock = DockStyle.Top;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(778, 1);
            this.label1.TabIndex = 1;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(700, 8);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // wizardPanel
            // 
            this.wizardPanel.Dock = DockStyle.Fill;
            this.wizardPanel.Location = new Point(3, 3);
            this.wizardPanel.Name = "wizardPanel";
            this.wizardPanel.Size = new Size(778, 516);
            this.wizardPanel.TabIndex = 1;
            // 
            // InputOutputCalibration
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(784, 562);
            this.Controls.Add(this.tableLayoutPanelBottom);
            this.MinimumSize = new Size(800, 600);
            this.Name = "InputOutputCalibration";
            this.ShowIcon = false;
            this.Text = "Calibration";
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
