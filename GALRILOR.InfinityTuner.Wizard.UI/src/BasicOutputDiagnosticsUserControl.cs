/*
 * Lists the calibration's outputs grouped by event type, shows the selected output's pin on a
 * connector picture, and lets the user fire one output as a test. LoadCalibration takes the
 * diagnostics calibration from WizardManager and fills the list. The Trigger button, or
 * Return/Space in the list, writes the event fields or lowside enables through ELGenericItem,
 * pulses a trigger item high then low, and then calls ChangeState(false). That locks the list and
 * the button and turns the highlights gold until timer1 ticks and ChangeState(true) restores them.
 * _triggeringOutput is the shared flag that the selection and key handlers read to freeze the list
 * during that window.
 */
using GALRILOR.InfinityTuner.Wizard;
using BrightIdeasSoftware;
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public partial class BasicOutputDiagnosticsUserControl : UserControl, IWizardUserControl
    {
        public const string WIZARD_NAME = "Basic";

        /// <summary>
        /// True from a successful trigger until the next timer tick; while set, selection changes
        /// are reverted and list key presses are ignored.
        /// </summary>
        private bool _triggeringOutput;
        /// <summary>
        /// Set by LoadCalibration and cleared by UnloadCalibration; the trigger methods dereference
        /// it, so they need a loaded calibration.
        /// </summary>
        private DiagnosticsCalibration _diagnosticsCal;

        public BasicOutputDiagnosticsUserControl()
        {
            InitializeComponent();
            _triggeringOutput = false;
            // Must follow InitializeComponent, because InitOLV configures the list and column
            // objects that the designer code creates.
            InitOLV();
        }

        #region IWizardUserControl Members

        public string WizardName
        {
            get { return WIZARD_NAME; }
        }

        public Control UIControl
        {
            get { return this; }
        }

        public IWizardUserControlParent UIParent { get; set; }

        public void RegisterHelpText(StatusStripHelpLabel extender)
        {
        }

        public void UnregisterHelpText(StatusStripHelpLabel extender)
        {
        }

        /// <summary>
        /// Refresh the UI for non-date related actions
        /// </summary>
        public void RefreshNonDataBindingUI()
        {
        }

        /// <summary>
        /// Refresh the UI due to database changed
        /// </summary>
        public void RefreshDatabaseRelatedUI()
        {
        }

        /// <summary>
        /// Load the calibration
        /// </summary>
        public void LoadCalibration()
        {
            _diagnosticsCal = WizardManager.GetInstance().DiagnosticsCal;

            // Replaces every row with the calibration's outputs and clears the trigger flag so
            // that selection works on the new rows.
            objectListViewBasic.SetObjects(_diagnosticsCal.AllOutputs);
            _triggeringOutput = false;

            // The connector picture is chosen from the calibration's model info, so it changes
            // when a different calibration is loaded.
            connectorImage1.ShowConnector(_diagnosticsCal.ModelInfo.ConnectorType);
        }

        public void UnloadCalibration()
        {
            _diagnosticsCal = null;
        }

        /// <summary>
        /// Refresh the UI due to live data streamed
        /// </summary>
        public void RefreshLiveData()
        {
        }


        public void DoBeforeDisactive()
        {
        }

        public void DoAfterDisactive()
        {
            // Clearing the selection raises SelectionChanged, which resets prevItem to -1 when no
            // trigger is pending and highlights no pin.
            objectListViewBasic.SelectedIndices.Clear();
        }

        public void DoBeforeActive()
        {
        }

        public void DoAfterActive()
        {
        }

        #endregion

        /// <summary>
        /// Sets selection colours and grouping on the list and wires the selection and key handlers
        /// that enforce the freeze while an output is firing.
        /// </summary>
        private void InitOLV()
        {
            // Colours of objectListViewBasic
            objectListViewBasic.HighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
            objectListViewBasic.HighlightForegroundColor = System.Drawing.SystemColors.HighlightText;
            objectListViewBasic.UnfocusedHighlightBackgroundColor = System.Drawing.SystemColors.ControlDark;
            objectListViewBasic.UnfocusedHighlightForegroundColor = System.Drawing.SystemColors.HighlightText;
            objectListViewBasic.HideSelection = false;
            objectListViewBasic.UseCustomSelectionColors = true;

            // Group options of objectListViewBasic
            objectListViewBasic.ShowGroups = true;
            objectListViewBasic.ShowItemCountOnGroups = false;
            objectListViewBasic.SortGroupItemsByPrimaryColumn = true;             
            objectListViewBasic.AlwaysGroupByColumn = olvColumn_Function;
            // Rows are grouped by the output's EventType value (for example "Coil", "Injector" or
            // "Lowside") rather than by the column's displayed aspect.
            olvColumn_Function.GroupKeyGetter = (rowObject) =>
            {
                OutputOption op = (OutputOption)rowObject;
                return op.EventType;
            };
            objectListViewBasic.BeforeCreatingGroups += (s, e) =>
            {
                // Both sort orders are set to None just before the groups are built, so the list
                // does not re-sort by the clicked column.
                e.Parameters.PrimarySortOrder = SortOrder.None;
                e.Parameters.SecondarySortOrder = SortOrder.None;
            };

            objectListViewBasic.AboutToCreateGroups += (s, e) =>
            {
                foreach (OLVGroup grp in e.Groups)
                {
                    grp.HeaderAlignment = HorizontalAlignment.Center;
                }
            };

            // Selection event of objectListViewBasic
            int prevItem = -1;            
            // prevItem and busy are locals captured by the closure; busy blocks re-entry, because
            // changing SelectedIndices inside this handler raises SelectionChanged again.
            bool busy = false;
            objectListViewBasic.SelectionChanged += (o, e) =>
            {
                if (busy)
                {
                    return;
                }
                busy = true;
                try
                {
                    // While an output is firing, the user's change is undone by restoring the
                    // remembered row, so the highlighted pin stays the one being driven.
                    if (_triggeringOutput)
                    {
                        objectListViewBasic.SelectedIndices.Clear();
                        if (prevItem >= 0)
                        {
                            objectListViewBasic.SelectedIndices.Add(prevItem);
                            objectListViewBasic.Items[prevItem].EnsureVisible();
                        }
                    }
                    else
                    {
                        if (objectListViewBasic.SelectedIndices.Count > 0)
                        {
                            prevItem = objectListViewBasic.SelectedIndices[0];
                        }
                        else
                        {
                            prevItem = -1;
                        }
                    }
                }
                finally
                {
                    busy = false;
                }
                // Runs after the guard and the bookkeeping; when nothing is selected, null is
                // passed to HighlightPin.
                connectorImage1.HighlightPin((OutputOption)objectListViewBasic.SelectedObject);
                objectListViewBasic.Focus();
            };

            // KeyDown events of objectListViewBasic
            objectListViewBasic.KeyDown += (o, e) =>
            {
                if (_triggeringOutput)
                {
                    return;
                }

                // Up does nothing on the first row and Down does nothing on the last displayed
                // row; otherwise the selection moves one item in display order. Return and Space
                // reuse the button handler, so keyboard triggers follow the same path.
                switch (e.KeyCode)
                {
                    // Up key
                    case System.Windows.Forms.Keys.Up:
                        if (objectListViewBasic.SelectedIndex != 0)
                        {
                            ListViewItem previousItem = objectListViewBasic.GetPreviousItem(objectListViewBasic.SelectedItem);
                            objectListViewBasic.SelectedItem = previousItem;
                        }
                        break;
                    // Down key
                    case System.Windows.Forms.Keys.Down:
                        if (objectListViewBasic.SelectedItem != objectListViewBasic.GetLastItemInDisplayOrder())
                        {
                            ListViewItem nextItem = objectListViewBasic.GetNextItem(objectListViewBasic.SelectedItem);
                            objectListViewBasic.SelectedItem = nextItem;
                        }
                        break;
                    case System.Windows.Forms.Keys.Return:
                    case System.Windows.Forms.Keys.Space:
                        buttonTriggerOutput_Click(o, e);
                        break;
                    default:
                        break;
                }
            };
        }

        #region Output Diagnostics Event types
        /// <summary>
        /// Byte codes written to the event_type field; a "Coil" output is sent as Spark.
        /// </summary>
        private enum EAL_EventType : byte
        {
            Injector = 1,
            Spark = 2
        }
        #endregion

        #region Events

        /// <summary>
        /// Does nothing when no row is selected. Each case writes the output, and on failure it
        /// shows an error and leaves the state unchanged so the user can retry. Event types other
        /// than the three handled here fall through with no effect.
        /// </summary>
        private void buttonTriggerOutput_Click(object sender, EventArgs e)
        {
            objectListViewBasic.Focus();
            if (objectListViewBasic.SelectedObject == null)
            {
                return;
            }
            OutputOption optSelected = (OutputOption)objectListViewBasic.SelectedObject;

            float time = 0;
            bool c = false;
            ELGenericItem.GetBothOutputAndInitialValue(_diagnosticsCal.GetOption("Time Delay").UsedELItemNames.First(), true, ref time, ref c);
            // The lock lasts 90 ms plus the "Time Delay" value truncated to an int; for example,
            // 25.7 gives 115 ms. Lowside adds "Lowside Pulse Time" below, so 40 more would make it
            // 155 ms.
            timer1.Interval = 90 + (int)time;

            switch (optSelected.EventType)
            {
                case "Coil":
                    if (!TriggerCoilOrInjectorEvent(optSelected.EAL_Trigger, optSelected.EAL_Index, (byte)EAL_EventType.Spark))
                    {
                        MessageBox.Show("Failed to trigger the Coil", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        ChangeState(false);
                        return;
                    }
                case "Injector":
                    if (!TriggerCoilOrInjectorEvent(optSelected.EAL_Trigger, optSelected.EAL_Index, (byte)EAL_EventType.Injector))
                    {
                        MessageBox.Show("Failed to trigger the Injector", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        ChangeState(false);
                        return;
                    }
                case "Lowside":
                    if (!TriggerLowsideEvent(optSelected.EAL_Trigger, optSelected.LSDutyName, optSelected.LSDutyEnableName))
                    {
                        MessageBox.Show("Failed to trigger the Lowside", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        float time2 = 0;
                        c = false;
                        ELGenericItem.GetBothOutputAndInitialValue(_diagnosticsCal.GetOption("Lowside Pulse Time").UsedELItemNames.First(), true, ref time2, ref c);
                        timer1.Interval += (int)time2;
                        ChangeState(false);
                        return;
                    }
            }          
        }

        /// <summary>
        /// Writes the event type and index into the diagnostics event struct, then pulses the
        /// trigger item to 1 and back to 0 with an 11 ms sleep on the UI thread. The first failed
        /// write returns false and skips every later step.
        /// </summary>
        private bool TriggerCoilOrInjectorEvent(string trigger, byte value, byte type)
        {
            if (!ELGenericItem.SetByteValue(new Tuple<string, ELStructFieldNames>(_diagnosticsCal.OutputDiagnosticsEventName, ELStructFieldNames.event_type), type))
            {
                return false;
            }
            if (!ELGenericItem.SetByteValue(new Tuple<string, ELStructFieldNames>(_diagnosticsCal.OutputDiagnosticsEventName, ELStructFieldNames.event_index), value))
            {
                return false;
            }
            if (!ELGenericItem.SetBothTestOutputAndInitialValue(_diagnosticsCal.GetOption(trigger).UsedELItemNames.First(), 1))
            {
                return false;
            }
            Thread.Sleep(11);
            if (!ELGenericItem.SetBothTestOutputAndInitialValue(_diagnosticsCal.GetOption(trigger).UsedELItemNames.First(), 0))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears every lowside enable first, so the selected output's enable is the only one set
        /// to 1, then pulses its trigger item the same way as coil and injector outputs.
        /// </summary>
        private bool TriggerLowsideEvent(string trigger, string name, string enable)
        {
            if (!SetAllLowSideEnableToZero())
            {
                return false;
            }
            if (!ELGenericItem.SetBothTestOutputAndInitialValue(_diagnosticsCal.GetOption(enable).UsedELItemNames.First(), 1))
            {
                return false;
            }
            if (!ELGenericItem.SetBothTestOutputAndInitialValue(_diagnosticsCal.GetOption(trigger).UsedELItemNames.First(), 1))
            {
                return false;
            }
            Thread.Sleep(11);
            if (!ELGenericItem.SetBothTestOutputAndInitialValue(_diagnosticsCal.GetOption(trigger).UsedELItemNames.First(), 0))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Outputs whose type is not "Lowside" are skipped by the short-circuiting &amp;&amp;. The
        /// loop returns false at the first failed write, leaving later enables untouched.
        /// </summary>
        private bool SetAllLowSideEnableToZero()
        {
            foreach (OutputOption op in _diagnosticsCal.AllOutputs)
            {
                if (op.EventType == "Lowside" &&
                    !ELGenericItem.SetBothTestOutputAndInitialValue(_diagnosticsCal.GetOption(op.LSDutyEnableName).UsedELItemNames.First(), 0))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// true means idle and false means triggering. The timer is stopped when idle and started
        /// when triggering, and while triggering the button is disabled and the list and connector
        /// highlights turn gold.
        /// </summary>
        private void ChangeState(bool state)
        {
            timer1.Enabled = !state;
            Color cl = state == true ? SystemColors.Highlight : Color.Gold;
            connectorImage1.HighlightBackgroundColor = cl;
            objectListViewBasic.HighlightBackgroundColor = cl;
            objectListViewBasic.Invalidate();
            buttonTriggerOutput.Enabled = state;
            _triggeringOutput = !state;
        }

        /// <summary>
        /// A single tick ends the trigger window, because ChangeState(true) also disables the
        /// timer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            ChangeState(true);
        }
        #endregion
    }
}
