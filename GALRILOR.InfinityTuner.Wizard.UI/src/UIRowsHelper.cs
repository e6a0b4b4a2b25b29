/*
 * Builds wizard page layouts as a list of rows, each a tuple of up to three controls: usually a
 * caption, an editor and a units label. Every builder is an extension method that appends rows and
 * returns the same list, so a page is written as one chain starting from CreateNew. Option rows
 * look the option up by name in the Calibration or DiagnosticsCal of the WizardManager singleton,
 * then create editors bound to it. FinishAdding must come after the last row, because it can
 * append a trailing spacer and numbers the tab order. SwapTabIndex only makes sense after
 * FinishAdding, which would otherwise overwrite it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALRILOR.Database;
using System.Windows.Forms;
using GALRILOR.InfinityTuner.Wizard.UI.Properties;
using System.Drawing;
using GALRILOR.InfinityTuner.Wizard;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public static class UIRowsHelper
    {
        /// <summary>
        /// AddBrowseLabel uses this as the minimum width of its browse label, together with a
        /// height of 23.
        /// </summary>
        public static readonly int BROWSELABEL_WIDTH = 500;

        /// <summary>
        /// Empty list to start a chain of the builder calls below.
        /// </summary>
        public static IList<Tuple<Control, Control, Control>> CreateNew()
        {
            return new List<Tuple<Control, Control, Control>>();
        }

        /// <summary>
        /// Null c2 or c3 leaves that cell empty. Inside this class, two- and three-argument calls
        /// such as uirows.Add(lbl, null) resolve here, because IList.Add takes only one argument.
        /// </summary>
        public static IList<Tuple<Control, Control, Control>> Add(this IList<Tuple<Control, Control, Control>> uirows,
            Control c1, Control c2 = null, Control c3 = null)
        {
            uirows.Add(new Tuple<Control, Control, Control>(c1, c2, c3));
            return uirows;
        }

        /// <summary>
        /// Appends the rows in enumeration order and returns the same list for chaining.
        /// </summary>
        public static IList<Tuple<Control, Control, Control>> AddRange(this IList<Tuple<Control, Control, Control>> uirows,
            IEnumerable<Tuple<Control, Control, Control>> rowsToAdd)
        {
            foreach (var row in rowsToAdd)
                uirows.Add(row);
            return uirows;
        }

        /// <summary>
        /// Shared worker for AddOption and AddDiagnosticsOption, reading from the given container.
        /// An empty name, or a name the container does not resolve, adds nothing and leaves
        /// uirowIndices untouched. Otherwise uirowIndices receives the index of the first row
        /// added: with 4 rows already present it records 4, even when a Range option goes on to add
        /// two rows.
        /// </summary>
        static IList<Tuple<Control, Control, Control>> AddOption(this IList<Tuple<Control, Control, Control>> uirows,
            string optionName, FontFamily fontFamily, IOptionsContainer cal, ToolTip tooltip = null, List<int> uirowIndices = null)
        {
            if (string.IsNullOrEmpty(optionName))
                return uirows;
            var control = cal.GetOption(optionName);
            if (control == null)
                return uirows;
            if (uirowIndices != null)
                uirowIndices.Add(uirows.Count);
            // An option the current model lacks gets two gray labels, its name and "N/A", with no
            // editor and an empty third cell.
            if (!control.Available)
            {
                var lbl1 = CreateLabelForOptionName(control.Name);
                var lbl2 = CreateLabelForOptionName("N/A");
                lbl1.ForeColor = Color.Gray;
                lbl2.ForeColor = Color.Gray;
                if (tooltip != null)
                    tooltip.SetToolTip(lbl1, "Not available in current model");
                if (tooltip != null)
                    tooltip.SetToolTip(lbl2, "Not available in current model");
                uirows.Add(lbl1, lbl2);
            }
            else
                switch (control.DataType)
                {
                    // All three enum-like types share one combo box editor.
                    case OptionDataType.Enum:
                    case OptionDataType.ByteAsEnum:
                    case OptionDataType.StringAsEnum:
                        uirows.Add(CreateLabelForOptionName(control.Name), CreateOptionBoundComboBox(control),
                            CreateOptionBoundLabelForUnitsSysmbolAndComments(control));
                        break;
                    case OptionDataType.Boolean:
                        uirows.Add(CreateLabelForOptionName(control.Name), CreateOptionBoundCheckBox(control),
                            CreateOptionBoundLabelForUnitsSysmbolAndComments(control));
                        break;
                    // Byte, Single and Int32 all use the same numeric editor.
                    case OptionDataType.Byte:
                    case OptionDataType.Single:
                    case OptionDataType.Int32:
                        uirows.Add(CreateLabelForOptionName(control.Name), CreateOptionBoundNumericUpDown(control),
                            CreateOptionBoundLabelForUnitsSysmbolAndComments(control));
                        break;
                    // A Range option's name carries both captions separated by '|'. TrimEnd and
                    // TrimStart with an empty array strip white space, so "Low RPM | High RPM"
                    // gives "Low RPM" and "High RPM". A name without '|' makes names[1] throw.
                    // Each of the two rows gets its own units label bound to the same option.
                    case OptionDataType.Range:
                        {
                            string[] names = control.Name.Split(new char[]{ '|' });
                            var lblLow = CreateLabelForOptionName(names[0].TrimEnd(new char[]{}));
                            var lblHigh = CreateLabelForOptionName(names[1].TrimStart(new char[]{}));
                            var numericUpDownLow = CreateOptionBoundNumericUpDowns(control);
                            uirows.Add(lblLow, numericUpDownLow.Item1, CreateOptionBoundLabelForUnitsSysmbolAndComments(control));
                            uirows.Add(lblHigh, numericUpDownLow.Item2, CreateOptionBoundLabelForUnitsSysmbolAndComments(control));
                        }
                        break;
                    // Any other data type produces three plain, unbound labels showing the name,
                    // the type name and the units text.
                    default:
                        uirows.Add(CreateLabelForOptionName(control.Name), 
                            CreateLabelForOptionName(control.DataType.ToString()),
                            CreateLabelForOptionName(control.UnitsSysmbolAndComments));
                        break;
                }
            return uirows;
        }

        /// <summary>
        /// Searches for the first control in the DiagnosticsCal whose options name contians optionName
        /// </summary>
        /// <param name="uirows"></param>
        /// <param name="optionName"></param>
        /// <param name="fontFamily"></param>
        /// <param name="tooltip"></param>
        /// <param name="uirowIndices"></param>
        /// <returns></returns>
        public static IList<Tuple<Control, Control, Control>> AddDiagnosticsOption(this IList<Tuple<Control, Control, Control>> uirows,
            string optionName,
            FontFamily fontFamily, ToolTip tooltip = null, List<int> uirowIndices = null)
        {
            // Same as AddOption below, but reads from the diagnostics container.
            return uirows.AddOption(optionName, fontFamily,
                WizardManager.GetInstance().DiagnosticsCal, tooltip, uirowIndices);
        }

        /// <summary>
        /// Searches for the first control in the Calibration whose options name contians optionName
        /// </summary>
        /// <param name="uirows"></param>
        /// <param name="optionName"></param>
        /// <param name="fontFamily"></param>
        /// <param name="tooltip"></param>
        /// <param name="uirowIndices"></param>
        /// <returns></returns>
        public static IList<Tuple<Control, Control, Control>> AddOption(this IList<Tuple<Control, Control, Control>> uirows,
            string optionName,
            FontFamily fontFamily, ToolTip tooltip = null, List<int> uirowIndices = null)
        {
            // Option lookup and editor creation are done by the private overload above.
            return uirows.AddOption(optionName, fontFamily,
                WizardManager.GetInstance().Calibration, tooltip, uirowIndices);
        }

        /// <summary>
        /// Adds a caption, a read-only BrowseLabel showing the wizard matched for wizardTypeInDB,
        /// and an arrow button. The BrowseLabel hides its own browse button, so the arrow button is
        /// the visible way to pick a wizard. Both handlers call GetUserSelected(null) on the wizard
        /// looked up at click time, while the bindings hold the object matched when the row was
        /// built.
        /// </summary>
        public static IList<Tuple<Control, Control, Control>> AddWizardScript(this IList<Tuple<Control, Control, Control>> uirows,
            InfinityTunerWizardTypes wizardTypeInDB, string name, string placeholder)
        {
            var labelScript = CreateLabelForOptionName(name);
            var comboScript = new BrowseLabel()
            {
                AutoSize = true,
                Dock = DockStyle.Fill, 
                Placeholder = placeholder,
                BrowseButtonVisible = false
            };
            // Text follows the wizard's Name, and the tooltip follows NameAndDescription.
            BindingHelper.Follow(comboScript.DataBindings.Add("Text", WizardManager.GetInstance().Calibration.GetMatchedWizard(wizardTypeInDB), "Name", 
                false, DataSourceUpdateMode.OnPropertyChanged));
            BindingHelper.Follow(comboScript.DataBindings.Add("TextToolTip", WizardManager.GetInstance().Calibration.GetMatchedWizard(wizardTypeInDB), "NameAndDescription",
                false, DataSourceUpdateMode.OnPropertyChanged));
            comboScript.BrowseButtonClicked += () =>
            {
                WizardManager.GetInstance().Calibration.GetMatchedWizard(wizardTypeInDB).GetUserSelected(null);
            };
            // The 23x23 size matches the row height used for browse labels.
            var btnScript = new Button()
            {
                Image = Resources.bullet_arrow_down,
                Size = new Size(23, 23),
                Anchor = AnchorStyles.Left
            };
            btnScript.Click += (object o, EventArgs e) =>
            {
                WizardManager.GetInstance().Calibration.GetMatchedWizard(wizardTypeInDB).GetUserSelected(null);
            };
            uirows.Add(labelScript, comboScript, btnScript);
            return uirows;
        }

        /// <summary>
        /// Adds a title row, an explanation row only when explanation is non-empty, and a gray
        /// dashed rule. Each character of wizardName becomes "- ", so "Fuel" gives an 8-character
        /// "- - - - ". The rule sits in the first cell with no second cell.
        /// </summary>
        public static IList<Tuple<Control, Control, Control>> AddHeader(this IList<Tuple<Control, Control, Control>> uirows,
            string wizardName, string explanation, FontFamily fontFamily)
        {
            uirows.Add(CreateLabelForWizardName(wizardName, fontFamily), null);
            if (!string.IsNullOrEmpty(explanation))
                uirows.Add(CreateLabel(explanation), null);
            uirows.Add(new Label()
            {
                Text = new string(wizardName.SelectMany((c) => "- ").ToArray()),
                AutoSize = true,
                ForeColor = Color.Gray,
                Margin = new Padding(3, 0, 0, 6)
            }, null);
            return uirows;
        }       

        /// <summary>
        /// One row holding a steel-blue group caption.
        /// </summary>
        public static IList<Tuple<Control, Control, Control>> AddGroupLabel(this IList<Tuple<Control, Control, Control>> uirows, string text, FontFamily fontFamily)
        {
            return uirows.Add(CreateGroupLabel(text, fontFamily), null);
        }

        /// <summary>
        /// The initializer can adjust the label after its defaults are set.
        /// </summary>
        public static IList<Tuple<Control, Control, Control>> AddLabel(this IList<Tuple<Control, Control, Control>> uirows, string text,
            Action<Control> initializer = null)
        {
            return uirows.Add(CreateLabel(text, initializer), null);
        }

        /// <summary>
        /// Adds value empty-label rows; zero or a negative value adds none.
        /// </summary>
        public static IList<Tuple<Control, Control, Control>> AddSpacer(this IList<Tuple<Control, Control, Control>> uirows, int value = 1)
        {
            for (int i = 0; i < value; i++)
                uirows.Add(CreateSpacer(), null);
            return uirows;
        }

        /// <summary>
        /// Only "KnockSensorsControl" and "CoilsInjectorsControl" are recognised; any other name
        /// adds nothing. A created control fills a row alone and, when a list is given, is also
        /// registered as an IPredefinedControl.
        /// </summary>
        public static IList<Tuple<Control, Control, Control>> AddPredefinedControl(
            this IList<Tuple<Control, Control, Control>> uirows,
            string controlName,
            List<IPredefinedControl> predefinedControls)
        {
            Control uiControl = null;
            switch (controlName)
            {
                case "KnockSensorsControl":
                    uiControl = new KnockSensorsControl();
                    break;
                case "CoilsInjectorsControl":
                    uiControl = new CoilsInjectorsControl();
                    break;
            }
            if (uiControl != null)
            {
                uirows.Add(uiControl, null);
                if (predefinedControls != null)
                    predefinedControls.Add((IPredefinedControl)uiControl);
            }
            return uirows;
        }

        /// <summary>
        /// A full-row version of the script picker from AddWizardScript, with its own browse button
        /// left in its default state and a minimum width of BROWSELABEL_WIDTH.
        /// </summary>
        public static IList<Tuple<Control, Control, Control>> AddBrowseLabel(this IList<Tuple<Control, Control, Control>> uirows,
            InfinityTunerWizardTypes wizardTypeInDB)
        {
            var checkscriptSingle = new BrowseLabel()
            {
                AutoSize = true,
                MinimumSize = new Size(UIRowsHelper.BROWSELABEL_WIDTH, 23) //Forcing the MinimumSize because can't find how to stop the tablelayout class
                // from shrinking the control to fit the container - not convinced even by the TableLayout.AutoSize flag
            };
            BindingHelper.Follow(checkscriptSingle.DataBindings.Add("Text",
                WizardManager.GetInstance().Calibration.GetMatchedWizard(wizardTypeInDB), "Name", false,
                DataSourceUpdateMode.OnPropertyChanged));
            BindingHelper.Follow(checkscriptSingle.DataBindings.Add("TextToolTip",
                WizardManager.GetInstance().Calibration.GetMatchedWizard(wizardTypeInDB), "NameAndDescription", false,
                DataSourceUpdateMode.OnPropertyChanged));
            // Looks the wizard up again at click time, as AddWizardScript does.
            checkscriptSingle.BrowseButtonClicked += () =>
            {
                WizardManager.GetInstance().Calibration.GetMatchedWizard(wizardTypeInDB).GetUserSelected(null);
            };
            uirows.Add(checkscriptSingle, null);
            return uirows;
        }

        /// <summary>
        /// Invoke this method to indicate that there are no more rows to add
        /// </summary>
        /// <param name="uirows"></param>
        /// <returns></returns>
        public static IList<Tuple<Control, Control, Control>> FinishAdding(this IList<Tuple<Control, Control, Control>> uirows,
            int startTabIndex = 0)
        {
            // If the last row's first control is neither docked to Fill nor anchored to the
            // bottom, an empty spacer row is appended. An empty list, or a last row whose first
            // cell is null, gets no spacer.
            if (uirows.Count > 0)
            {
                var lastRow = uirows.Last();
                if (lastRow != null && lastRow.Item1 != null && lastRow.Item1.Dock != DockStyle.Fill
                    && !lastRow.Item1.Anchor.HasFlag(AnchorStyles.Bottom))
                {
                    uirows.Add(new Tuple<Control, Control, Control>(CreateSpacer(), null, null));
                }
            }            

            // Flattens the rows in order: Item1 with all its descendants, then Item2, then Item3.
            // Tab indices are numbered consecutively from startTabIndex. With startTabIndex 10, a
            // row holding a label, a control with one child and a units label gives 10, 11, 12 and
            // 13.
            var controls = uirows.SelectMany(row =>
            {
                var list = new List<Control>();
                AddControls(list, row.Item1);
                AddControls(list, row.Item2);
                AddControls(list, row.Item3);
                return list;
            }).ToArray();
            for (int i = 0; i < controls.Length; i++)
                controls[i].TabIndex = startTabIndex + i;
            return uirows;
        }

        /// <summary>
        /// Swaps the tab indices of only the first controls of two rows, given by row index, for
        /// example positions recorded in uirowIndices. It must run after FinishAdding, which would
        /// otherwise renumber them.
        /// </summary>
        public static IList<Tuple<Control, Control, Control>> SwapTabIndex(this IList<Tuple<Control, Control, Control>> uirows,
            int controlAIndex, int controlBIndex)
        {
            var tiA = uirows[controlAIndex].Item1.TabIndex;
            var tiB = uirows[controlBIndex].Item1.TabIndex;
            uirows[controlAIndex].Item1.TabIndex = tiB;
            uirows[controlBIndex].Item1.TabIndex = tiA;
            return uirows;
        }

        /// <summary>
        /// Pre-order walk: the control comes before its children, and a null cell adds nothing.
        /// </summary>
        static void AddControls(List<Control> list, Control control)
        {
            if (control == null)
                return;
            list.Add(control);
            foreach (Control child in control.Controls)
                AddControls(list, child);
        }

        /// <summary>
        /// An empty auto-sized label that fills one cell.
        /// </summary>
        public static Control CreateSpacer()
        {
            return CreateLabel(string.Empty);
        }

        public static Label CreateLabel(string text, Action<Control> initializer= null)
        {
            var lbl = new Label()
            {
                Text = text,
                AutoSize = true
            };
            if (initializer != null)
                initializer(lbl);
            return lbl;
        }

        /// <summary>
        /// 11.25 pt steel-blue caption with 6-pixel top and bottom margins.
        /// </summary>
        public static Label CreateGroupLabel(string text, FontFamily fontFamily)
        {
            var label = new Label()
            {
                Text = text,
                AutoSize = true,
                Font = new Font(fontFamily, 11.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))),
                ForeColor = Color.SteelBlue,
                Margin = new Padding(3, 6, 3, 6)
            };
            return label;
        }

        /// <summary>
        /// The given text gets "Hide " or "Show " in front, so "Details" gives "Hide Details" and
        /// "Show Details". RefreshText runs once both are assigned.
        /// </summary>
        public static ExpanderLabel CreateExpanderLabel(string text, FontFamily fontFamily)
        {
            var label = new ExpanderLabel()
            {
                TextExpanded = "Hide " + text,
                TextFolded = "Show " + text,
                AutoSize = true,
                Font = new Font(fontFamily, 11.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))),
                ForeColor = Color.SteelBlue,
                Margin = new Padding(3, 6, 3, 6)                
            };
            label.RefreshText();
            return label;
        }

        /// <summary>
        /// Styled like a group label, but with a 3-pixel top margin instead of 6.
        /// </summary>
        public static Label CreateLabelForWizardName(string text, FontFamily fontFamily)
        {
            var label = new Label()
            {
                Text = text,
                AutoSize = true,
                Font = new Font(fontFamily, 11.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))),
                ForeColor = Color.SteelBlue,
                Margin = new Padding(3, 3, 3, 6)
            };
            return label;
        }

        public static Label CreateLabelForOptionName(string name)
        {
            var lbl = new Label()
            {
                Text = name,
                AutoSize = true,
                Anchor = AnchorStyles.Left,
            };
            return lbl;
        }

        /// <summary>
        /// A display unit ID out of range gets a plain label showing the units text, named after
        /// the option. Any other unit ID gets an OptionLinkLabel bound to the option.
        /// </summary>
        public static Control CreateOptionBoundLabelForUnitsSysmbolAndComments(ICalibrationOptionBase option)
        {
            if (GALRILOR.Metric.MetricSystem.IsUnitIDOutOfRange(option.DisplayUnitID))
            {
                return new Label()
                {
                    Text = option.UnitsSysmbolAndComments,
                    AutoSize = true,
                        Anchor = AnchorStyles.Left,
                        Name = option.Name
                };
            }
            else
            {
                var lbl = new OptionLinkLabel()
                {
                    AutoSize = true,
                    Anchor = AnchorStyles.Left
                };
                lbl.BindToOption(option);
                return lbl;
            }
            
        }

        public static Control CreateOptionBoundNumericUpDown(ICalibrationOptionBase option)
        {            
            var c = new OptionNumUpDown()
            {
                Dock = DockStyle.Fill
            };
            c.BindToOption(option);
            return c;
        }

        /// <summary>
        /// Both editors bind to the same option, one to its lower bound and one to its upper bound;
        /// Item1 is the lower one.
        /// </summary>
        public static Tuple<Control,Control> CreateOptionBoundNumericUpDowns(ICalibrationOptionBase option)
        {
            var numericUpDownLow = new OptionNumUpDown()
            {
                Dock = DockStyle.Fill
            };
            var numericUpDownHigh = new OptionNumUpDown()
            {
                Dock = DockStyle.Fill
            };
            numericUpDownLow.BindToOption(option, RangeOptionBindingTarget.Lower);
            numericUpDownHigh.BindToOption(option, RangeOptionBindingTarget.Upper);
            return new Tuple<Control, Control>(numericUpDownLow, numericUpDownHigh);
        }

        /// <summary>
        /// The check box is bound to the option's value and left undocked, unlike the other
        /// editors.
        /// </summary>
        public static Control CreateOptionBoundCheckBox(ICalibrationOptionBase option)
        {            
            var c = new OptionCheckBox();
            c.BindToOption(option);
            return c;
        }

        /// <summary>
        /// Fills its cell, like the numeric editors.
        /// </summary>
        public static Control CreateOptionBoundComboBox(ICalibrationOptionBase option)
        {
            var c = new OptionComboBox()
            {
                Dock = DockStyle.Fill
            };
            c.BindToOption(option);
            return c;
        }
    }
}
