/*
 * Hosts the wizard pages: a grouped list on the left chooses a page, and a headerless tab control
 * on the right holds one tab per wizard user control, keyed by WizardName. ShowForm shows the
 * window, then LoadCalibration builds a control for each page in the calibration's display order.
 * It binds the two warning buttons to calibration flags, restores the saved group collapse state
 * and last selection, and uncovers the pages. HideForm and UnloadCalibration reverse this and
 * remember what was selected. A list selection goes through ShowWizard to the tab control, whose
 * Selecting and Selected events load and activate the chosen control. A user close is cancelled
 * and turned into a hide, after the option resets, prompts and commit to the ECU.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GALRILOR.InfinityTuner.Wizard;
using BrightIdeasSoftware;
using Newtonsoft.Json;
using GALRILOR.Common;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public partial class MainWizardForm : Form, IWizardForm, IWizardUserControlParent
    {
        /// <summary>
        /// Passed to ChangeUIStatus, which sets the status strip items and the enabled state of the
        /// split container and bottom panel for each value.
        /// </summary>
        enum UIStatus { StartShowing, ShownAndReadyToUse, ModelDisconnected, DiagCalLoaded, }

        /// <summary>
        /// One tab per wizard control, added under its WizardName as both key and text; its four
        /// selection events are subscribed in the constructor.
        /// </summary>
        readonly GALRILOR.UI.HeaderlessTabControl _tabControl;
        /// <summary>
        /// Covers Panel2 while no calibration is shown: brought to front in the constructor and in
        /// UnloadCalibration, sent back only at the end of LoadCalibration.
        /// </summary>
        readonly Panel _maskPanel;
        /// <summary>
        /// Keyed by WizardName, the same string used as tab page key and text, so the list, tabs
        /// and tab event handlers all find a control through it; Dictionary.Add throws on a
        /// repeated name.
        /// </summary>
        readonly Dictionary<string, IWizardUserControl> _wizardUserControlsDict = new Dictionary<string, IWizardUserControl>();
        /// <summary>
        /// Filled on an offline close with options still pending a restart; the next
        /// LoadCalibration calls ReadFromModel on each and empties it.
        /// </summary>
        private List<ICalibrationOptionBase> _optionsToRevert = new List<ICalibrationOptionBase>();
        private bool _canCloseThisForm = false;

        /// <summary>
        /// InitializeComponent must run before InitOLV, which configures designer-created fields;
        /// the tab control and mask are added last so the mask starts on top and nothing shows
        /// until a calibration loads.
        /// </summary>
        public MainWizardForm()
        {
            SelectedWizardName = null;
            LastSelectedWizardName = null;
            GroupCollapse = null;
            InitializeComponent();
            this.InitOLV();

            this.toolStripStatusLabel_Version.Text = AppHelper.AppVersionWithBuildTime;
            // A null calibration clears the window title and the version tooltip.
            UpdateCurrentCalibrationInfo(null);

            this._tabControl = new GALRILOR.UI.HeaderlessTabControl { Dock= DockStyle.Fill };
            this.TabControlSubscribeEvents(this._tabControl);
            this._maskPanel = new Panel { BackColor = SystemColors.Control, Dock = DockStyle.Fill };


            // Both children dock Fill in Panel2 beside the designer's splitter label; BringToFront
            // puts the mask over the tab control.
            splitContainer_Main.Panel2.Controls.Add(this._tabControl);
            splitContainer_Main.Panel2.Controls.Add(this._maskPanel);
            this._maskPanel.BringToFront();

            // Going through the property also enables the Close button.
            this.CanCloseThisForm = true;
        }

        #region Public Methods

        /// <summary>
        /// Mirrors the flag onto button_Close.Enabled and is checked again in
        /// MainWizardForm_FormClosing, so false blocks both the button and the window's own close.
        /// </summary>
        public bool CanCloseThisForm
        {
            get { return this._canCloseThisForm; }
            set
            {
                this._canCloseThisForm = value;

                // The setter can be called from another thread; the field is written first, then
                // the button update is marshalled with a synchronous Invoke and the method
                // returns.
                if (this.InvokeRequired)
                {
                   this.Invoke(new System.Windows.Forms.MethodInvoker(
                        () =>
                        {
                            this.button_Close.Enabled = value;
                        }
                        ));
                   return;
                }

                this.button_Close.Enabled = value;

            }
        }

        /// <summary>
        /// Returns false without doing anything when the form is hidden; otherwise activates and
        /// focuses it.
        /// </summary>
        public bool BringToFrontIfVisible()
        {
            if (!this.Visible)
            {
                return false;
            }
            this.Activate();
            this.Focus();
            return true;
        }

        /// <summary>
        /// Show comes first so the window handle exists for the Invoke in LoadCalibration;
        /// ShowFormFinished fires only after loading has finished. Always returns true.
        /// </summary>
        public bool ShowForm()
        {
            base.Show();
            this.Activate();
            LoadCalibration();
            this.OnShowFormFinished();

            return true;
        }

        /// <summary>
        /// Hides before unloading so the teardown is not seen, then raises HideFormFinished.
        /// </summary>
        public void HideForm()
        {
            this.Hide();
            this.UnloadCalibration();
            this.OnHideFormFinished();
            
        }

        #endregion

        #region IWizardUserControlParent Members

        /// <summary>
        /// Only the currently selected wizard is asked to refresh live data; the name and callback
        /// are handed to FindAndDo.
        /// </summary>
        public void HandleLiveDataRefreshed(object sender, EventArgs e)
        {
            _wizardUserControlsDict.FindAndDo(this.SelectedWizardName,
                (w) =>
                {
                    w.RefreshLiveData();
                });
        }

        /// <summary>
        /// May be raised off the UI thread, so the status change is marshalled; ModelDisconnected
        /// disables the list and the bottom buttons.
        /// </summary>
        public void HandleELModelDisonnected(object sender, EventArgs e)
        {
            ThreadSafeUtility.DoActionInUIThread(this, new MethodInvoker(
                () =>
                {
                    ChangeUIStatus(UIStatus.ModelDisconnected);
                }
                )
                );
        }

        /// <summary>
        /// Unloading first empties the dictionary and tabs, so re-adding the same wizard names does
        /// not hit Dictionary.Add's duplicate-key exception.
        /// </summary>
        public void HandleCalibrationLoaded(object sender, EventArgs e)
        {
            UnloadCalibration();
            LoadCalibration();
        }

        /// <summary>
        /// Unloads without loading again, so the mask stays on top and only the status label
        /// changes.
        /// </summary>
        public void HandleDiagnosticsCalibrationLoaded(object sender, EventArgs e)
        {
            this.UnloadCalibration();
            ChangeUIStatus(UIStatus.DiagCalLoaded);
        }

        public void HandleUnitsChanged(object sender, EventArgs e)
        {
        }


        #endregion

        /// <summary>
        /// Raised by ShowForm after LoadCalibration returns.
        /// </summary>
        public event EventHandler ShowFormFinished;
        protected void OnShowFormFinished()
        {
            // Copied to a local first so an unsubscribe between the null check and the call cannot
            // leave a null delegate.
            var handler = this.ShowFormFinished;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }
        /// <summary>
        /// Raised by HideForm after UnloadCalibration returns.
        /// </summary>
        public event EventHandler HideFormFinished;
        protected void OnHideFormFinished()
        {
            var handler = this.HideFormFinished;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        #region Loading and Unloading

        /// <summary>
        /// Runs wholly on the UI thread through a synchronous Invoke, so callers return only after
        /// the controls are built, bound and shown.
        /// </summary>
        private void LoadCalibration()
        {
            this.Invoke(new MethodInvoker(() =>
                {
                    // Shows the marquee bar and disables the list and buttons until
                    // ShownAndReadyToUse at the end.
                    ChangeUIStatus(UIStatus.StartShowing);
                    var cal = WizardManager.GetInstance().Calibration;

                    StringBuilder sbCanNotFind = new StringBuilder();
                    // A page flagged as predefined needs a stock control registered under the same
                    // name; a missing one is skipped and reported with all the others in one
                    // message after the loop, while every other page gets a
                    // GenericWizardUserControl.
                    foreach (var p in cal.ModelInfo.WizardPageDisplayOrder)
                    {
                        if (cal.ModelInfo.UsePredefinedUI(p))
                        {
                            if (!StockUIManager.ContainsStockWizardUserControl(p))
                            {
                                sbCanNotFind.AppendLine(String.Format(
                                    "The definition says the wizard '{0}' is hard coded but it's not found in the code, did you spell it wrong?", p));
                                continue;
                            }

                            this.AddWizardUserControl(StockUIManager.GetStockWizardUserControl(p));
                        }
                        else
                        {
                            this.AddWizardUserControl(new GenericWizardUserControl(p));
                        }
                    }
                    this._tabControl.SelectedTab = null;

                    if (sbCanNotFind.Length != 0)
                    {
                        MessageBox.Show(sbCanNotFind.ToString(), "Cannot Find Predefined Wizard", MessageBoxButtons.OK);
                    }

                    // Sets the window title to the model description and the version tooltip to
                    // the model ID.
                    UpdateCurrentCalibrationInfo(cal);
                    // Button visibility follows the calibration's NeedSaveToModel flag;
                    // UnloadCalibration clears these bindings, since WinForms throws when a second
                    // binding targets the same property.
                    BindingHelper.Follow(this.button_InvalidData.DataBindings.Add("Visible", cal, "NeedSaveToModel", false, DataSourceUpdateMode.OnPropertyChanged));
                    // Same for the restart button, following SaveToModelWithRestartPending.
                    BindingHelper.Follow(this.button_RestartECU.DataBindings.Add("Visible", cal, "SaveToModelWithRestartPending", false, DataSourceUpdateMode.OnPropertyChanged));
                    // Resets the functionality label to empty, default color and hidden on each
                    // load.
                    this.toolStripStatusLabel_Functionality.Text = string.Empty;
                    this.toolStripStatusLabel_Functionality.BackColor = Control.DefaultBackColor;
                    this.toolStripStatusLabel_Functionality.ToolTipText = string.Empty;
                    this.toolStripStatusLabel_Functionality.Visible = false;
                    // Revert options
                    foreach (var o in this._optionsToRevert)
                    {
                        // Rereads from the model the options an offline close left pending a
                        // restart, which discards their unsaved values.
                        o.ReadFromModel();
                    }
                    this._optionsToRevert.Clear();

                    // Refreshes the parts of each control that data binding does not update.
                    foreach (var w in _wizardUserControlsDict.Values)
                    {
                        w.RefreshNonDataBindingUI();
                    }
                    // The rows are the wizard controls themselves; the Name column reads
                    // WizardName and grouping uses the GroupKeyGetter set in InitOLV.
                    this.galrilorObjectListView1.SetObjects(_wizardUserControlsDict.Values, false);

                    // Collapse group except first group
                    if (GroupCollapse == null || this.galrilorObjectListView1.OLVGroups.Count != GroupCollapse.Count)
                    {
                        // On first load, or when the group count changed, every group but index 0
                        // is collapsed; with three groups the snapshot becomes [false, true,
                        // true].
                        for (int i = 1; i < this.galrilorObjectListView1.OLVGroups.Count; i++)
                        {
                            var group = this.galrilorObjectListView1.OLVGroups[i];
                            group.Collapsed = true;
                        }
                        GroupCollapse = this.galrilorObjectListView1.OLVGroups.Select(i => i.Collapsed).ToList();
                    }
                    else
                    {
                        // Otherwise each group gets back the collapse flag saved at the same
                        // position during the last unload.
                        for (int i = 0; i < this.galrilorObjectListView1.OLVGroups.Count; i++)
                        {
                            var group = this.galrilorObjectListView1.OLVGroups[i];
                            group.Collapsed = GroupCollapse.ToArray()[i];
                        }
                    }

                    // Because UnloadCalibration cleared SelectedWizardName, a last name that is
                    // null or gone makes ShowWizard fall back to the dictionary's first entry.
                    this.ShowWizard(this.LastSelectedWizardName);

                    this.ChangeUIStatus(UIStatus.ShownAndReadyToUse);
                    // Uncovers the wizard pages only once selection and UI state are ready.
                    _maskPanel.SendToBack();
                }
                )
                );
        }

        // Remove all the wizard UI, remove all the live datas
        private void UnloadCalibration()
        {
            // Also runs on the UI thread; the mask is raised and the form repainted before any
            // control is torn down, so the teardown stays hidden.
            this.Invoke(new MethodInvoker(() =>
            {
                _maskPanel.BringToFront();
                this.Refresh();

                foreach (var w in this._wizardUserControlsDict.Values)
                {
                    // Each control unloads its calibration before it is detached and its tab
                    // removed.
                    w.UnloadCalibration();
                }
                this.RemoveAllWizardUserControls();

                UpdateCurrentCalibrationInfo(null);
                // Clearing lets the next LoadCalibration add the same bindings again.
                this.button_InvalidData.DataBindings.Clear();
                this.button_RestartECU.DataBindings.Clear();

                // The collapse flags are read before SelectedWizardName is cleared;
                // LoadCalibration restores them by position.
                GroupCollapse = this.galrilorObjectListView1.OLVGroups.Select(i => i.Collapsed).ToList();
                // Kept so the next LoadCalibration can reselect the same wizard.
                LastSelectedWizardName = SelectedWizardName;
                GroupCollapse = this.galrilorObjectListView1.OLVGroups.Select(i => i.Collapsed).ToList();
                // Cleared so that ShowWizard in the next load does not return early on an equal
                // name.
                SelectedWizardName = null;
            }
            )
            );
        }

        /// <summary>
        /// Marshalled onto the UI thread through ThreadSafeUtility.DoActionInUIThread.
        /// ShownAndReadyToUse does not show the connection label again, and DiagCalLoaded leaves
        /// enabled states unchanged; any other value throws NotImplementedException.
        /// </summary>
        private void ChangeUIStatus(UIStatus status)
        {
            ThreadSafeUtility.DoActionInUIThread(this, new MethodInvoker(
                () =>
                {
                    switch (status)
                    {
                        case UIStatus.StartShowing:
                            this.toolStripStatusLabel_ECUConnection.Visible = false;
                            this.toolStripProgressBar1.Visible = true;
                            splitContainer_Main.Enabled = false;
                            this.panel_Bottom.Enabled = false;
                            break;
                        case UIStatus.ShownAndReadyToUse:
                            this.toolStripProgressBar1.Visible = false;
                            splitContainer_Main.Enabled = true;
                            this.panel_Bottom.Enabled = true;
                            break;
                        case UIStatus.ModelDisconnected:
                            this.toolStripStatusLabel_ECUConnection.Text = "The ECU has been disconnected.";
                            this.toolStripStatusLabel_ECUConnection.ForeColor = Color.Red;
                            this.toolStripStatusLabel_ECUConnection.Visible = true;
                            this.splitContainer_Main.Enabled = false;
                            this.panel_Bottom.Enabled = false;

                            break;
                        case UIStatus.DiagCalLoaded:
                            this.toolStripStatusLabel_ECUConnection.Text = "Diagnostics model is connected.";
                            this.toolStripStatusLabel_ECUConnection.ForeColor = Color.Red;
                            this.toolStripStatusLabel_ECUConnection.Visible = true;
                            break;
                        default:
                            throw (new NotImplementedException(status.ToString()));
                    }
                })
                );
        }

        /// <summary>
        /// A null calibration clears the title and tooltip; otherwise the title becomes the model
        /// description and the tooltip reads, for example, "Model ID: 7" for ModelID 7.
        /// </summary>
        private void UpdateCurrentCalibrationInfo(IOptionsContainer cal)
        {
            if (cal == null)
            {
                base.Text = null;
                this.toolStripStatusLabel_Version.ToolTipText = null;
                return;
            }
            base.Text = cal.ModelInfo.CurrentModelDescription;
            this.toolStripStatusLabel_Version.ToolTipText = String.Format("Model ID: {0}", cal.ModelInfo.ModelID);
        }

        #endregion

        #region OLV

        /// <summary>
        /// Set only by ShowWizard and cleared by UnloadCalibration; holds the wizard shown in the
        /// tab control.
        /// </summary>
        private string SelectedWizardName { get; set; }
        private string LastSelectedWizardName { get; set; }
        /// <summary>
        /// One collapse flag per list group in display position, or null before the first unload or
        /// load.
        /// </summary>
        private List<bool> GroupCollapse { get; set; }

        /// <summary>
        /// Sets selection colors, grouping by wizard group, and the selection and arrow-key
        /// handlers that drive ShowWizard.
        /// </summary>
        private void InitOLV()
        {
            // Configure colors - if you're going to use SelectionColors at all, you should use 
            // them on all properties, otherwise things look weird.

            this.galrilorObjectListView1.HighlightBackgroundColor = SystemColors.Highlight;
            this.galrilorObjectListView1.HighlightForegroundColor = SystemColors.HighlightText;
            this.galrilorObjectListView1.UnfocusedHighlightBackgroundColor = SystemColors.ControlDark;
            this.galrilorObjectListView1.UnfocusedHighlightForegroundColor = SystemColors.HighlightText;
            this.galrilorObjectListView1.UseCustomSelectionColors = true;

            // Groups
            this.galrilorObjectListView1.ShowGroups = true;
            this.galrilorObjectListView1.ShowItemCountOnGroups = false;
            this.galrilorObjectListView1.SortGroupItemsByPrimaryColumn = false;
            // Grouping is always on the Name column, but the group key comes from GroupKeyGetter,
            // not from the name text.
            this.galrilorObjectListView1.AlwaysGroupByColumn = this.olvColumn_Name;

            // The key is the wizard's group index from the current calibration's model info,
            // looked up through WizardManager each time groups are built.
            this.olvColumn_Name.GroupKeyGetter = delegate(object rowObject)
            {
                return WizardManager.GetInstance().Calibration.ModelInfo
                    .GetGroupIndexFromWizardPageName(((IWizardUserControl)rowObject).WizardName);
            };
            // Turns the key into a title from WizardGroupDisplayOrder; key -1 is given the title
            // at index 0.
            this.olvColumn_Name.GroupKeyToTitleConverter = delegate(object groupKey)
            {
                int groupIndex = (int)groupKey;

                if (groupIndex == -1)
                {
                    groupIndex = 0;
                }
                return WizardManager.GetInstance().Calibration.ModelInfo.WizardGroupDisplayOrder[groupIndex];
            };
            // Both sort orders are set to None, so ObjectListView is asked not to sort groups or
            // items.
            this.galrilorObjectListView1.BeforeCreatingGroups += delegate(object s, CreateGroupsEventArgs e)
            {
                e.Parameters.PrimarySortOrder = SortOrder.None;
                e.Parameters.SecondarySortOrder = SortOrder.None;
            };
            this.galrilorObjectListView1.AboutToCreateGroups += delegate(object s, CreateGroupsEventArgs e)
            {
                foreach (OLVGroup group in e.Groups)
                {
                    group.HeaderAlignment = HorizontalAlignment.Center;
                }
            };

            // A row selection is passed to ShowWizard; an empty selection passes null, which makes
            // ShowWizard reselect the current wizard's row.
            this.galrilorObjectListView1.SelectionChanged += delegate(object o, EventArgs e)
            {
                var w = this.galrilorObjectListView1.SelectedObject as IWizardUserControl;
                string wizardName = (w == null ? null : w.WizardName);
                this.ShowWizard(wizardName);

                this.galrilorObjectListView1.Focus();
            };

            // Replaces the list's own Up and Down handling with a step to the adjacent item in
            // display order that also expands that item's group; e.Handled is set for every key,
            // not only the arrows.
            this.galrilorObjectListView1.KeyDown += delegate(object o, KeyEventArgs e)
            {
                // Last item will get duplicates if arrow up and down are continuously pressed.
                if (e.KeyCode == Keys.Up)
                {
                    // Up does nothing on the first item; the group to expand is found by matching
                    // Name.
                    if (galrilorObjectListView1.SelectedIndex != 0)
                    {
                        var prev = galrilorObjectListView1.GetPreviousItem(galrilorObjectListView1.SelectedItem);
                        galrilorObjectListView1.SelectedItem = prev;
                        var group = galrilorObjectListView1.OLVGroups.FirstOrDefault(g => string.Equals(prev.Group.Name, g.Name));
                        if (group != null) group.Collapsed = false;
                        prev.EnsureVisible();
                    }
                }
                else if (e.KeyCode == Keys.Down)
                {
                    // Down stops at the last item in display order; here the group to expand is
                    // found by matching Header.
                    if (galrilorObjectListView1.SelectedItem != galrilorObjectListView1.GetLastItemInDisplayOrder())
                    {
                        var next = galrilorObjectListView1.GetNextItem(galrilorObjectListView1.SelectedItem);
                        galrilorObjectListView1.SelectedItem = next;
                        var group = galrilorObjectListView1.OLVGroups.FirstOrDefault(g => string.Equals(next.Group.Header, g.Header));
                        if (group != null) group.Collapsed = false;
                        next.EnsureVisible();
                    }
                }
                e.Handled = true;
            };
        }
        #endregion
        #region Wizard adding & removing
        /// <summary>
        /// Returns null when no control has that name; a null name throws from the dictionary.
        /// </summary>
        internal IWizardUserControl GetWizardUserControl(string wizardName)
        {
            IWizardUserControl wizard;
            if (_wizardUserControlsDict.TryGetValue(wizardName, out wizard))
            {
                return wizard;
            }

            return null;
        }

        /// <summary>
        /// An empty or unknown name either shows the dictionary's first wizard when nothing is
        /// selected yet, or puts the list selection back on the current wizard. A known name that
        /// is already selected returns at once; otherwise the name is stored, then the list row and
        /// tab are selected.
        /// </summary>
        public void ShowWizard(string wizardName)
        {
            if (string.IsNullOrEmpty(wizardName) || !this._wizardUserControlsDict.ContainsKey(wizardName))
            {
                if (string.IsNullOrEmpty(this.SelectedWizardName))
                {
                    if (this._wizardUserControlsDict.Count > 0)
                    {
                        // The recursive call has a name that exists, so it goes down the normal
                        // path and ends there.
                        this.ShowWizard(this._wizardUserControlsDict.First().Value.WizardName);
                    }
                    return;
                }

                // Select the previous one
                this.galrilorObjectListView1.SelectedObject = _wizardUserControlsDict[this.SelectedWizardName];
                return;
            }

            // Stops the loop in which selecting the list row raises SelectionChanged and calls
            // back here with the same name.
            if (string.Equals(this.SelectedWizardName, wizardName))
            {
                return;
            }

            // Show the wizard
            this.SelectedWizardName = wizardName;

            // Select in the list
            this.galrilorObjectListView1.SelectedObject = _wizardUserControlsDict[this.SelectedWizardName];

            // Select in the tab
            var page = _tabControl.TabPages[this.SelectedWizardName];
            // Selecting the tab raises the Selecting and Selected handlers, which load and
            // activate the wizard control.
            if (page != null)
            {
                _tabControl.SelectedTab = page;
            }
        }

        /// <summary>
        /// The tab handlers find a control by the tab's Text, so the page key, its text and the
        /// dictionary key must all be WizardName.
        /// </summary>
        private void AddWizardUserControl(IWizardUserControl wizardUserControl)
        {
            wizardUserControl.RegisterHelpText(this.statusStripHelpLabel1);
            wizardUserControl.UIControl.Dock = DockStyle.Fill;
            wizardUserControl.UIParent = this;

            // The tab page is created before the dictionary entry, and the control is docked to
            // fill that page.
            this._tabControl.TabPages.Add(wizardUserControl.WizardName, wizardUserControl.WizardName);
            this._tabControl.TabPages[wizardUserControl.WizardName].Controls.Add(wizardUserControl.UIControl);

            this._wizardUserControlsDict.Add(wizardUserControl.WizardName, wizardUserControl);
        }

        /// <summary>
        /// Undoes AddWizardUserControl for every control: help text unregistered, parent cleared,
        /// tabs removed with events off, dictionary emptied.
        /// </summary>
        private void RemoveAllWizardUserControls()
        {
            foreach (var w in this._wizardUserControlsDict.Values)
            {
                w.UnregisterHelpText(this.statusStripHelpLabel1);
                w.UIParent = null;
            }
            TabControlRemoveAllTabPages(this._tabControl);
            this._wizardUserControlsDict.Clear();
        }
        #endregion
        #region _tabControl.TabPages.Add event handler
        /// <summary>
        /// Runs before a tab is left, finding the wizard by the page's Text; a null page is
        /// ignored.
        /// </summary>
        void _tabControl_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == null)
            {
                return;
            }
            this._wizardUserControlsDict.FindAndDo(e.TabPage.Text, 
                (w) =>
                {
                    w.DoBeforeDisactive();
                });
        }

        /// <summary>
        /// Runs after a tab has been left; a null page is ignored.
        /// </summary>
        void _tabControl_Deselected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == null)
            {
                return;
            }
            this._wizardUserControlsDict.FindAndDo(e.TabPage.Text,
                (w) =>
                {
                    w.DoAfterDisactive();
                }
                );
        }

        /// <summary>
        /// Runs before a tab opens; the control's calibration is loaded here, on first display,
        /// before DoBeforeActive.
        /// </summary>
        void _tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == null)
            {
                return;
            }
            this._wizardUserControlsDict.FindAndDo(e.TabPage.Text,
                (w) =>
                {
                    // Ensure the options are loaded
                    w.LoadCalibration();
                    w.DoBeforeActive();
                }
                );
        }

        /// <summary>
        /// Runs once the tab is shown; a null page is ignored.
        /// </summary>
        void _tabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == null)
            {
                return;
            }
            this._wizardUserControlsDict.FindAndDo(e.TabPage.Text,
                (w) =>
                {
                    w.DoAfterActive();
                }
                );
        }

        /// <summary>
        /// The same four handlers are added here and removed in TabControlUnsubscribeEvents, so
        /// each call pair leaves exactly one subscription each.
        /// </summary>
        private void TabControlSubscribeEvents(TabControl tabControl)
        {
            tabControl.Deselecting += this._tabControl_Deselecting;
            tabControl.Deselected += this._tabControl_Deselected;
            tabControl.Selecting += this._tabControl_Selecting;
            tabControl.Selected += this._tabControl_Selected;
        }

        private void TabControlUnsubscribeEvents(TabControl tabControl)
        {
            tabControl.Deselecting -= this._tabControl_Deselecting;
            tabControl.Deselected -= this._tabControl_Deselected;
            tabControl.Selecting -= this._tabControl_Selecting;
            tabControl.Selected -= this._tabControl_Selected;
        }

        /// <summary>
        /// With the events off, clearing the pages cannot run the activation hooks of controls that
        /// UnloadCalibration has already unloaded; finally subscribes again even when Clear throws.
        /// </summary>
        private void TabControlRemoveAllTabPages(TabControl tabControl)
        {
            // Disable event handler
            this.TabControlUnsubscribeEvents(tabControl);
            try
            {
                tabControl.TabPages.Clear();
            }
            finally
            {
                // Enable event handler
                this.TabControlSubscribeEvents(tabControl);
            }
        }

        #endregion
        #region Performance
        // Reduce flicker
        // Ref http://www.codeproject.com/Articles/12248/Flicker-Free-Drawing
        protected override CreateParams CreateParams
        {
            // On Windows versions with a major number above 5, WS_EX_COMPOSITED paints the form
            // and all its children double-buffered.
            get
            {
                CreateParams cp = base.CreateParams;

                if (Environment.OSVersion.Version.Major > 5)
                    cp.ExStyle |= 0x02000000;  // WS_EX_COMPOSITED 

                return cp;
            }
        }
        #endregion

        /// <summary>
        /// F1 opens help for the selected wizard's topic and is always consumed, even when no
        /// calibration is loaded; other keys take the default path.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Help key
            if (keyData == Keys.F1)
            {
                Calibration cal = WizardManager.GetInstance().Calibration;
                if (cal != null)
                {
                    WizardManager.GetInstance().ShowHelp(
                        cal.ModelInfo.GetHelpTopicIDFromWizardName(this.SelectedWizardName));
                }
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region General Event Handlers
        /// <summary>
        /// Opens the invalid-data dialog modally on the current calibration.
        /// </summary>
        private void button_InvalidData_Click(object sender, EventArgs e)
        {
            FixInvalidDataForm _dlg = new FixInvalidDataForm(WizardManager.GetInstance().Calibration);
            _dlg.ShowDialog(this);
        }

        /// <summary>
        /// Saves and restarts the ECU through the calibration; nothing happens without one.
        /// </summary>
        private void button_RestartECU_Click(object sender, EventArgs e)
        {
            var cal = WizardManager.GetInstance().Calibration;
            if (cal != null)
            {
                // prompt if save to model failed
                cal.TrySaveAndRestartECU();
            }
        }

        /// <summary>
        /// Close raises FormClosing, which cancels it and hides the form instead.
        /// </summary>
        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Load first runs within ShowForm, before LoadCalibration adds the bindings that take over
        /// both buttons' visibility.
        /// </summary>
        private void MainWizardForm_Load(object sender, EventArgs e)
        {
            this.button_InvalidData.Visible = false;
            this.button_RestartECU.Visible = false;
        }

        /// <summary>
        /// Only a user close is intercepted and always cancelled, so the form is hidden, never
        /// closed this way; other close reasons pass through.
        /// </summary>
        private void MainWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;

                // When closing is disabled the cancelled close simply ends here.
                if (!CanCloseThisForm)
                {
                    return;
                }

                var cal = WizardManager.GetInstance().Calibration;

                // Off line, just hide it
                if (!WizardManager.GetInstance().IsModelConnected)
                {
                    // Offline, pending-restart options cannot be saved, so they are recorded for
                    // LoadCalibration to reread from the model next time.
                    _optionsToRevert.Clear();
                    // Revert options
                    if (cal != null) _optionsToRevert.AddRange(cal.AllOptions.Where(o => o.SaveToModelWithRestartPending));
                    this.HideForm();
                    return;
                }

                // Online, timing lock is released and every injector and coil is re-enabled before
                // the save prompts and the commit.
                if (cal != null)
                {
                    // Force Stop the lock timing for good
                    var lockTiming = cal.GetOption<bool>("Lock Ignition Timing");
                    if (lockTiming != null) lockTiming.Value = false;

                    // Only when the first injector option exists; with "Number of Injectors" at 4,
                    // injectors 0 to 3 are set enabled.
                    if (cal.ContainsOption(InjectorEnabled.GetName(0)))
                    {
                        byte injCount = cal.GetOptionAs<InjectorCount>("Number of Injectors").Value;
                        for (int index = 0; index < injCount; index++)
                        {
                            var inj = cal.GetOptionAs<InjectorEnabled>(InjectorEnabled.GetName(Convert.ToByte(index)));
                            inj.Value = true;
                        }
                    }
                    // Enable all the coils
                    if (cal.ContainsOption(CoilEnabled.GetName(0)))
                    {
                        // Same for coils: the count option gives how many coil options, from index
                        // 0, are set enabled.
                        byte coilCount = cal.GetOptionAs<CoilCount>("Number of Coils").Value;
                        for (int index = 0; index < coilCount; index++)
                        {
                            var coil = cal.GetOptionAs<CoilEnabled>(CoilEnabled.GetName(Convert.ToByte(index)));
                            coil.Value = true;
                        }
                    }
                    if (cal.NeedSaveToModel)
                    {
                        // Show fix invalid value form
                        FixInvalidDataForm _dlg1 = new FixInvalidDataForm(cal);
                        // Open modally when the calibration still needs saving, before the restart
                        // prompt.
                        _dlg1.ShowDialog(this);
                    }

                    if (cal.SaveToModelWithRestartPending)
                    {
                        // Show ECU restart promp
                        int restart = GALRILOR.UI.TaskDialog.ShowCommandBox(
                            this,
                            "Restart ECU Required",
                            "There are certain changes that require restarting ECU to take effect.",
                            "",
                            "",
                            "",
                            "",
                            "&Restart ECU" + "|" + "Do&n't restart ECU and discard the changes",
                            false,
                            GALRILOR.UI.eSysIcons.Error,
                            GALRILOR.UI.eSysIcons.None,
                            "",
                            "");
                        // A result of 1 rereads every pending-restart option from the model,
                        // discarding those changes; any other result saves and restarts the ECU.
                        if (restart == 1)
                        {

                            cal.DoForOptions(o => o.ReadFromModel(), o => o.SaveToModelWithRestartPending);
                        }
                        else
                        {
                            cal.TrySaveAndRestartECU();
                        }
                    }

                    // Retries the commit until it succeeds or the user picks Cancel in the error
                    // box.
                    while (true)
                    {
                        if (InfinityTuner.ELApi.Commit())
                        {
                            break;
                        }
                        var caption = "Error";
                        var message = "Cannot commit the changes to the ECU.";
                        if (MessageBox.Show(this, message, caption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                        {
                            break;
                        }
                    }
                }

                // The form is hidden after a successful commit and also when the user cancels the
                // retry.
                this.HideForm();
            }
        }

        #endregion
    }
}
