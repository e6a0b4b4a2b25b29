/*
 * A fixed-size window that lists output diagnostic wizards on the left and shows the selected one
 * on the right, on a tab page inside a code-created tab control. Each wizard control is keyed by
 * its WizardName in three places: the dictionary, the tab page key and text, and the list's
 * objects. The list selection, ShowWizard and the tab handlers all find a wizard through that
 * name. ShowForm rebuilds the controls from scratch, while HideForm, the Close button and window
 * closing unload them. Tab selection changes drive each wizard's lifecycle: LoadCalibration and
 * DoBeforeActive/DoAfterActive for the incoming page, and DoBeforeDisactive/DoAfterDisactive for
 * the outgoing one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GALRILOR.InfinityTuner.Wizard;
using GALRILOR.UI;
using BrightIdeasSoftware;


namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public partial class OutputDiagnosticsMainForm : Form, IWizardForm, IWizardUserControlParent
    {
        #region Events:
        /// <summary>
        /// Occurs after the form has been shown and loaded, via a ShowForm() call
        /// </summary>
        public event EventHandler ShowFormFinished;
        /// <summary>
        /// Helper for accessing the event.  Safe to call if no handlers.
        /// </summary>
        protected void OnShowFormFinished()
        {
            // Copying the delegate to a local before the null check means a handler removed
            // between the check and the call cannot cause a null invocation.
            EventHandler handler = ShowFormFinished;
            if (handler != null) handler(this, new EventArgs());
        }

        /// <summary>
        /// Raised at the end of HideForm, after the form is hidden and its wizards are unloaded.
        /// </summary>
        public event EventHandler HideFormFinished;
        protected void OnHideFormFinished()
        {
            EventHandler handler = HideFormFinished;
            if (handler != null) handler(this, new EventArgs());
        }
        #endregion



        #region Fields:
        /// <summary>
        /// Holds one page per wizard, whose key and text are both the wizard name; the tab handlers
        /// look up the wizard by the page text.
        /// </summary>
        private readonly HeaderlessTabControl _tabControl;
        /// <summary>
        /// Maps WizardName to its control and also serves as the list's object source; it is
        /// emptied on every unload and load.
        /// </summary>
        private Dictionary<string, IWizardUserControl> _outputWizardsControlDict;
        /// <summary>
        /// Name of the wizard currently shown; null after Unload, which makes ShowWizard fall back
        /// to the first wizard.
        /// </summary>
        public string SelectedWizardName = null;
        #endregion

        #region Ctor, Init:
        public OutputDiagnosticsMainForm()
        {
            InitializeComponent();

            // InitOLV configures the designer-created list and column, so it must run after
            // InitializeComponent.
            InitOLV();

            _outputWizardsControlDict = new Dictionary<string, IWizardUserControl>();
            _tabControl = new HeaderlessTabControl { Dock = DockStyle.Fill };
            TabControlSubscribeEvents(_tabControl);
            panelOutputWizards.Controls.Add(_tabControl);
            
        }
        #endregion


        #region IWizardForm:
        public bool CanCloseThisForm { get; set; }

        public bool BringToFrontIfVisible()
        {
            // Returns false without activating anything when the form is hidden.
            if (!Visible) return false;

            Activate();
            Focus();

            return true;
        }

        public bool ShowForm()
        {
            Show();

            Activate();
            // Every show rebuilds the wizard controls, and ShowFormFinished is raised only after
            // that load completes.
            LoadFromConnectedModel();
            OnShowFormFinished();
            return true;
        }

        public void HideForm()
        {
            Hide();
            // Unload runs after Hide, so the wizards' calibrations are released while the form is
            // no longer visible.
            Unload();
            OnHideFormFinished();
        }

        public void HandleLiveDataRefreshed(object sender, EventArgs e)
        {
            
        }

        public void HandleELModelDisonnected(object sender, EventArgs e)
        {
            // The UI changes run through ThreadSafeUtility on the form's thread, since this
            // handler receives an external event.
            ThreadSafeUtility.DoActionInUIThread(this, () =>
                                                           {
                                                               label_Error.Text = "The model has been disconnected.";
                                                               label_Error.Visible = true;
                                                               // Disabling the split container blocks both the mode
                                                               // list and the wizard panel, while the Close button
                                                               // in panelBottom stays usable.
                                                               splitContainerMain.Enabled = false;
                                                           });
        }

        public void HandleCalibrationLoaded(object sender, EventArgs e)
        {
            ThreadSafeUtility.DoActionInUIThread(this, () =>
                                                           {
                                                               // A plain calibration load disables the form; only
                                                               // HandleDiagnosticsCalibrationLoaded re-enables it,
                                                               // through LoadFromConnectedModel.
                                                               label_Error.Text = "Cannot run this wizard because a diagnostics model is required.";
                                                               label_Error.Visible = true;
                                                               splitContainerMain.Enabled = false;
                                                           });
        }

        public void HandleDiagnosticsCalibrationLoaded(object sender, EventArgs e)
        {
            ThreadSafeUtility.DoActionInUIThread(this, () =>
                                                            {
                                                                // Unload clears SelectedWizardName, so the reload
                                                                // shows the first wizard rather than the previous
                                                                // one.
                                                                Unload();
                                                                LoadFromConnectedModel();
                                                            });
        }
        public void HandleUnitsChanged(object sender, EventArgs e)
        {
            
        }
        #endregion
       
        #region TabControl events:
        void _tabControl_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            if(e.TabPage == null) return;

            // The wizard is found by the page text, which AddWizardUserControl set to the wizard
            // name.
            _outputWizardsControlDict.FindAndDo(e.TabPage.Text, (w) =>
            {
                w.DoBeforeDisactive();

            });
        }

        void _tabControl_Deselected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == null) return;

            _outputWizardsControlDict.FindAndDo(e.TabPage.Text, (w) =>
            {
                w.DoAfterDisactive();
            });
        }

        void _tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if(e.TabPage == null) return;

            _outputWizardsControlDict.FindAndDo(e.TabPage.Text, (w) =>
            {
                // The calibration is reloaded every time a page is about to become selected,
                // before the wizard's DoBeforeActive runs.
                w.LoadCalibration();
                w.DoBeforeActive();
            });
        }

        void _tabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == null) return;

            _outputWizardsControlDict.FindAndDo(e.TabPage.Text, (w) =>
            {
                w.DoAfterActive();
            });
        }

        private void TabControlSubscribeEvents(TabControl tabControl)
        {
            tabControl.Deselecting += _tabControl_Deselecting;
            tabControl.Deselected += _tabControl_Deselected;
            tabControl.Selecting += _tabControl_Selecting;
            tabControl.Selected += _tabControl_Selected;
        }

        private void TabControlUnsubscribeEvents(TabControl tabControl)
        {
            tabControl.Deselecting -= _tabControl_Deselecting;
            tabControl.Deselected -= _tabControl_Deselected;
            tabControl.Selecting -= _tabControl_Selecting;
            tabControl.Selected -= _tabControl_Selected;
        }

        private void TabControlRemoveAllTabPages(TabControl tabControl)
        {
            // The handlers are detached during Clear so that no lifecycle call reaches a wizard
            // while its page is removed; finally reattaches them even if Clear throws.
            TabControlUnsubscribeEvents(tabControl);
            try
            {
                tabControl.TabPages.Clear();
            }
            finally 
            {
                TabControlSubscribeEvents(tabControl);
            }
        }
        #endregion

        #region UI Events:
        private void button_Close_Click(object sender, EventArgs e)
        {
            HideForm();
        }

        private void OutputDiagnosticsMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // prevent this form from being closed
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a user close is cancelled, which keeps the form alive for reuse. Other
                // close reasons proceed, but HideForm still runs in every case, so the wizards are
                // always unloaded.
                e.Cancel = true;
            }
            HideForm();
        }
        #endregion
        private void Unload()
        {
            // Reset first so that the next LoadFromConnectedModel starts from the first wizard.
            SelectedWizardName = null;
            
            foreach (var w in _outputWizardsControlDict.Values)
            {
                // Each wizard releases its calibration before its page and dictionary entry are
                // removed.
                w.UnloadCalibration();
            }

            RemoveAllWizardUserControls();
        }
        private void LoadFromConnectedModel()
        {
            splitContainerMain.Enabled = true;
            label_Error.Visible = false;
            _outputWizardsControlDict.Clear();

            AddWizardUserControl(new BasicOutputDiagnosticsUserControl());
            // Clearing the selection makes ShowWizard's later SelectedTab assignment a real
            // change. The Selecting and Selected handlers then run for that page and load its
            // calibration.
            _tabControl.SelectedTab = null;

            foreach (var control in _outputWizardsControlDict.Values)
            {
                control.RefreshNonDataBindingUI();
            }

            // The list shows the dictionary's controls through the WizardName aspect of its single
            // column.
            objectListViewMainList.SetObjects(_outputWizardsControlDict.Values, false);
            // SelectedWizardName is null on first show and after Unload, so this call normally
            // ends by showing the first wizard.
            ShowWizard(SelectedWizardName);
        }

        #region Init OLV Columns:
        private void InitOLV()
        {
            objectListViewMainList.HighlightBackgroundColor = SystemColors.Highlight;
            objectListViewMainList.HighlightForegroundColor = SystemColors.HighlightText;
            objectListViewMainList.UnfocusedHighlightBackgroundColor = SystemColors.ControlDark;
            objectListViewMainList.UnfocusedHighlightForegroundColor = SystemColors.HighlightText;
            objectListViewMainList.HideSelection = false;
            objectListViewMainList.UseCustomSelectionColors = true;
            objectListViewMainList.ShowGroups = false;
            objectListViewMainList.ShowItemCountOnGroups = false;
            objectListViewMainList.SortGroupItemsByPrimaryColumn = false;
            objectListViewMainList.AlwaysGroupByColumn = olvColumn_Name;
            // A constant key puts every row in one group.
            olvColumn_Name.GroupKeyGetter = delegate(Object rowObject)
                                                {
                                                    return "Mode";
                                                };

            objectListViewMainList.BeforeCreatingGroups += delegate(object s, CreateGroupsEventArgs e)
                                                               {
                                                                   // With both sort orders set to None, rows keep the
                                                                   // dictionary's enumeration order instead of being
                                                                   // sorted by name.
                                                                   e.Parameters.PrimarySortOrder = SortOrder.None;
                                                                   e.Parameters.SecondarySortOrder = SortOrder.None;
                                                               };
            objectListViewMainList.AboutToCreateGroups += delegate(object s, CreateGroupsEventArgs e)
                                                              {
                                                                  foreach (var g in e.Groups)
                                                                  { 
                                                                      g.HeaderAlignment = HorizontalAlignment.Center;
                                                                  }
                                                              };

            // Changing the list selection drives ShowWizard. Focus then returns to the list so the
            // arrow-key handler below keeps receiving keys.
            objectListViewMainList.SelectionChanged += (o, e) =>
            {
                var selectedW = objectListViewMainList.SelectedObject as IWizardUserControl;
                string selectedName = selectedW != null ? selectedW.WizardName : null;
                ShowWizard(selectedName);
                objectListViewMainList.Focus();
            };

            // Up and Down move the selection one item and stop at the first and last rows. Each
            // move raises SelectionChanged, which in turn calls ShowWizard.
            objectListViewMainList.KeyDown += (o, e) =>
            {
                if (e.KeyCode == Keys.Up)
                {
                    if (objectListViewMainList.SelectedIndex != 0)
                    {
                        var p = objectListViewMainList.GetPreviousItem(objectListViewMainList.SelectedItem);
                        objectListViewMainList.SelectedItem = p;
                    }
                }
                else if (e.KeyCode == Keys.Down)
                {
                    if (objectListViewMainList.SelectedItem != objectListViewMainList.GetLastItemInDisplayOrder())
                    {
                        var n = objectListViewMainList.GetNextItem(objectListViewMainList.SelectedItem);
                        objectListViewMainList.SelectedItem = n;
                    }
                }
            };
        }
        #endregion
        public void ShowWizard(string wizardName)
        {
            // An empty or unknown name means "no valid choice". For example, when
            // LoadFromConnectedModel passes null after Unload, the first wizard's name is passed
            // back in and shown. When the user clears the list selection while a wizard is shown,
            // the list is pointed back at that wizard instead.
            if (string.IsNullOrEmpty(wizardName) || !_outputWizardsControlDict.ContainsKey(wizardName))
            {
                // Select first available wizard
                if (string.IsNullOrEmpty(SelectedWizardName))
                {
                    if (_outputWizardsControlDict.Count > 0)
                    {
                        // The recursion ends after one step, because this name is a key in the
                        // dictionary.
                        ShowWizard(_outputWizardsControlDict.First().Value.WizardName);
                    }
                }
                else
                {
                    // select same as before
                    objectListViewMainList.SelectedObject = _outputWizardsControlDict[SelectedWizardName];
                }
                return;
            }

            // Setting SelectedObject below raises SelectionChanged, which calls back in with the
            // same name. That re-entry stops here only because SelectedWizardName is assigned
            // first.
            if(string.Equals(SelectedWizardName, wizardName)) return;

            SelectedWizardName = wizardName;
            groupBoxOutputWizards.Text = SelectedWizardName;

            objectListViewMainList.SelectedObject = _outputWizardsControlDict[SelectedWizardName];

            // The page is looked up by the key that AddWizardUserControl gave it, which is the
            // wizard name.
            TabPage tabPage = _tabControl.TabPages[SelectedWizardName];

            if(tabPage != null)
            {
                _tabControl.SelectedTab = tabPage;
            }
        }
        
        #region Hanlding User Control/Wizards
        /// <summary>
        /// The page key, page text and dictionary key are all WizardName, and a repeated name makes
        /// Dictionary.Add throw.
        /// </summary>
        private void AddWizardUserControl(IWizardUserControl wizardUserControl)
        {
            wizardUserControl.UIControl.Dock = DockStyle.Fill;
            wizardUserControl.UIParent = this;
            _tabControl.TabPages.Add(wizardUserControl.WizardName, wizardUserControl.WizardName);
            _tabControl.TabPages[wizardUserControl.WizardName].Controls.Add(wizardUserControl.UIControl);
            _outputWizardsControlDict.Add(wizardUserControl.WizardName, wizardUserControl);
        }

        private void RemoveAllWizardUserControls()
        {
            foreach (var w in _outputWizardsControlDict.Values)
            {
                // Each wizard's link back to this form is cleared before its page is removed.
                w.UIParent = null;
            }
            TabControlRemoveAllTabPages(_tabControl);
            _outputWizardsControlDict.Clear();
        }
        #endregion


    }
}
