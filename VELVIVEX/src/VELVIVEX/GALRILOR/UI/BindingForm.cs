/*
 * Lets the user bind or unbind one target descriptor, which is either an action or an event,
 * against entries offered by plugins. On load, the combo box is filled with sources when the
 * target is an action and with sinks otherwise, followed by a "show all" entry. Picking an entry
 * swaps the matching plugin panel into PluginArea, whose ControlAdded and ControlRemoved handlers
 * call ShowBindings and NotDisplayed. The panel reports the row the user picks through
 * SelectionChanged; that row is kept in _LastSelection and decides whether Bind or Unbind is
 * enabled, and those buttons pass the event/action pair to the event manager. The show-bound-only
 * checkbox state is read from settings on load and written back on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.GALRILOR.UI.Shared;
using VELVIVEX.NEWAEM.Foundation;
using EventDescriptor = VELVIVEX.NEWAEM.Foundation.EventDescriptor;
using VELVIVEX.LOG.Foundation.Private;


namespace VELVIVEX.GALRILOR.UI
{
  /// <summary>
  /// Dialog opened when user click on the 'binding' button.
  /// </summary>
  internal sealed class BindingForm : Form
  {
    /// <summary>
    /// Combo box entry that pairs the text shown to the user with a descriptor; a null descriptor
    /// marks the "show all" entry.
    /// </summary>
    private sealed class SelectionComboboxItem
    {
      private string                _DisplayableName;

      private AbstractDescriptor    _Descriptor;
      public AbstractDescriptor Descriptor
      {
        get { return _Descriptor; }
      }

      public SelectionComboboxItem(string displayableName, AbstractDescriptor descriptor)
      {
        _DisplayableName  = displayableName;
        _Descriptor       = descriptor;
      }

      /// <summary>
      /// The combo box has no DisplayMember set, so it shows each entry through ToString.
      /// </summary>
      public override string ToString()
      {
        return( _DisplayableName );
      }
    }
    #region Private variables

    // Target descriptor is either an action or an event. Depending on the type, we will fill the conbo box
    // with either actions or events.
    private AbstractDescriptor                _TargetDescriptor;

    // Manager needed to do the bindin (bind/unbind), and to find the appropriate plug-in.
    private UIEventManager                    _EventManger;

    // Needed to find the appropriate plug-in.
    private UIPluginsManager                  _PluginManager;

    /// <summary>
    /// Set only by PluginPane_SelectionChanged and read by the Bind and Unbind handlers; it stays
    /// null until the shown panel raises its first selection.
    /// </summary>
    private PluginPanelSelectionEventArgs     _LastSelection;

    /// <summary>
    /// Created on first use by GetShowAllPanel and then reused, so the same instance is shown each
    /// time "show all" is picked.
    /// </summary>
    private ShowAllPluginPanel                _ShowAllPanel;

    /// <summary>
    /// Value name and key prefixes handed to Settings; BindingForm_Load reads them and
    /// BindingForm_FormClosing writes them.
    /// </summary>
    private static readonly string            REG_SHOW_BOUND_ONLY_VALUE = "ShowBoundOnly";
    private static readonly string[]          GALRILOR_Prefixes_ = {"Dashboard", "GALRILOR"};
    #endregion

    #region Designer variables
    private IContainer components;
    private GroupBox ListGroupBox;
    private CheckBox BoundOnlyCheckBox;
    private ComboBox SelectionComboBox;
    private Panel PluginArea;
    private Button OkButton;
    private Button CancelButtom;
    private Button BindButton;
    private Button UnbindButton;
    #endregion

    #region Construction
    /// <summary>
    /// Only builds the controls; the target descriptor and both managers stay null.
    /// </summary>
    public BindingForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Chains to the parameterless constructor so the controls exist before the fields are set;
    /// nothing set here is used until the form loads.
    /// </summary>
    public BindingForm(UIEventManager eventManger, UIPluginsManager pluginManager, AbstractDescriptor targetDescriptor)
      : this()
    {
      _TargetDescriptor = targetDescriptor;
      _EventManger      = eventManger;
      _PluginManager    = pluginManager;
    }
    #endregion

    #region Private Functions
    private List<SelectionComboboxItem> FillCombobox()
    {
      // We fill our combo box (i.e. SelectionComboBox) with the list of action if it's called on an event,
      // or with the list of event if it's called on an action.
      List<SelectionComboboxItem> selectionList  = new List<SelectionComboboxItem>();

      if (_TargetDescriptor is ActionDescriptor)
      {
        // A source is listed only if the plugin manager returns a plugin for its name; sources
        // without one are left out of the list.
        foreach (SourceDescriptor srcDesc in _EventManger.GetSources())
        {
          IUISourcePlugin src = _PluginManager.GetSourcePlugin(srcDesc.Name);
          if (src != null)
          {
            string displayableName = src.GetDisplayableName(srcDesc);
            selectionList.Add(new SelectionComboboxItem(displayableName, srcDesc));
          }
        }
      }
      else
      {
        foreach (SinkDescriptor snkDesc in _EventManger.GetSinks())
        {
          IUISinkPlugin snk = _PluginManager.GetSinkPlugin(snkDesc.Name);
          if (snk != null)
          {
            string displayableName = snk.GetDisplayableName();
            selectionList.Add(new SelectionComboboxItem(displayableName, snkDesc));
          }
        }
      }

      // Add custom item "show all".
      selectionList.Add(new SelectionComboboxItem(StringHolder.ShowAllSelectionItemText, null));

      // "Show all" is always the last entry, so the list is never empty, even when no plugin
      // matches.
      return(selectionList);
    }

    //Returns (and Creates if needed) the Show All plugin.
    private BasePluginPanel GetShowAllPanel()
    {
      if (_ShowAllPanel == null)
      {
        _ShowAllPanel = new ShowAllPluginPanel(_PluginManager);
      }
      return (_ShowAllPanel);
    }
    #endregion Private Functions

    #region Events
    private void BindButton_Click(object sender, EventArgs e)
    {
      try
      {
        EventDescriptor evtDesc = null;
        ActionDescriptor actDesc = null;

        // The target is one half of the pair and the panel's selected descriptor is the other.
        // When the target is an event, the selection is read as an action; otherwise it is read as
        // an event. Bind is enabled only after a selection has been stored in _LastSelection.
        if (_TargetDescriptor is EventDescriptor)
        {
          evtDesc = _TargetDescriptor as EventDescriptor;
          actDesc = _LastSelection.Descriptor as ActionDescriptor;
        }
        else
        {
          evtDesc = _LastSelection.Descriptor as EventDescriptor;
          actDesc = _TargetDescriptor as ActionDescriptor;
        }

        // Cancel starts disabled in InitializeComponent. It is enabled here before Bind is called,
        // so it stays enabled even if Bind throws.
        this.CancelButtom.Enabled = true;
        _EventManger.Bind(actDesc, evtDesc);

        // After a bind, only Unbind is offered for the same selection, which matches the rule in
        // PluginPane_SelectionChanged.
        this.BindButton.Enabled = false;
        this.UnbindButton.Enabled = true;

        (this.PluginArea.Controls[0] as BasePluginPanel).BindingStatusChanged(_LastSelection.Descriptor, true);
        // Set the focus on the plugin area.
        this.PluginArea.Focus();
      }
      catch (GALRILORNotSynchronizedException ex)
      {
        // When Bind throws, the Bind and Unbind states and the panel notification below it are
        // skipped.
        ex.HandleNotSynchronizedCondition();
      }
    }

    private void UnbindButton_Click(object sender, EventArgs e)
    {
      try
      {
        EventDescriptor evtDesc = null;
        ActionDescriptor actDesc = null;

        if (_TargetDescriptor is EventDescriptor)
        {
          evtDesc = _TargetDescriptor as EventDescriptor;
          actDesc = _LastSelection.Descriptor as ActionDescriptor;
        }
        else
        {
          evtDesc = _LastSelection.Descriptor as EventDescriptor;
          actDesc = _TargetDescriptor as ActionDescriptor;
        }

        // Uses the same pair as BindButton_Click, resolved the same way from the target type.
        _EventManger.Unbind(actDesc, evtDesc);

        // Mirrors the bind case: the selection is now unbound, so only Bind is offered.
        this.BindButton.Enabled = true;
        this.UnbindButton.Enabled = false;
        this.CancelButtom.Enabled = true;

        (this.PluginArea.Controls[0] as BasePluginPanel).BindingStatusChanged(_LastSelection.Descriptor, false);
        // Set the focus on the plugin area.
        this.PluginArea.Focus();
      }
      catch (GALRILORNotSynchronizedException ex)
      {
        ex.HandleNotSynchronizedCondition();
      }
    }
    /// <summary>
    /// Runs whenever the combo entry changes, including when BindingForm_Load assigns the data
    /// source and the first entry becomes selected.
    /// </summary>
    private void SelectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // The selected item gives us the descriptor.
        AbstractDescriptor selectedDescriptor = (SelectionComboBox.SelectedItem as SelectionComboboxItem).Descriptor;

        // Is the selected item "Show all"?
        IUIPluginPanel pane;
        // A null descriptor means the "show all" entry; otherwise the descriptor type picks either
        // the source panel or the sink panel by its Name.
        if (selectedDescriptor == null)
        {
          pane = GetShowAllPanel();
        }
        else if (selectedDescriptor is SourceDescriptor)
        {
          pane = _PluginManager.GetSourcePluginPanel(selectedDescriptor.Name);
        }
        else
        {
          pane = _PluginManager.GetSinkPluginPanel(selectedDescriptor.Name);
        }

        // If the plugin panel was never given a event manager yet, give it to it.
        pane.EventManager = _EventManger;

        // If panel already exists, remove it.
        if (this.PluginArea.Controls.Count > 0)
        {
          // Clearing raises PluginArea_ControlRemoved, so the old panel gets NotDisplayed before
          // the new one is added.
          this.PluginArea.Controls.Clear();
        }
        // No row is selected in the new panel yet, so both buttons stay off until it raises
        // SelectionChanged.
        this.BindButton.Enabled = false;
        this.UnbindButton.Enabled = false;

        // Display new plugin
        pane.SelectionChanged += PluginPane_SelectionChanged;
        // A panel that is not a Control cannot be placed in PluginArea. This GALRILORException is
        // not caught by the handler below, so it propagates out of this method.
        if (!(pane is Control))
        {
          throw new GALRILORException("Invalid type. Plug-in Panel must derive from System.Windows.Forms.Control.");
        }
        // Adding the panel raises PluginArea_ControlAdded, which asks it to show the target's
        // bindings.
        this.PluginArea.Controls.Add(pane as Control);
      }
      catch (GALRILORNotSynchronizedException ex)
      {
        ex.HandleNotSynchronizedCondition();
      }
    }

    /// <summary>
    /// The second ShowBindings argument is the inverse of the checkbox: an unchecked box passes
    /// true and a checked box passes false.
    /// </summary>
    private void PluginArea_ControlAdded(object sender, ControlEventArgs e)
    {
      try
      {
        if (e.Control is BasePluginPanel)
        {
          (e.Control as BasePluginPanel).ShowBindings(_TargetDescriptor, !(this.BoundOnlyCheckBox.Checked));
        }
      }
      catch (GALRILORNotSynchronizedException ex)
      {
        ex.HandleNotSynchronizedCondition();
      }
    }

    /// <summary>
    /// Reached through Controls.Clear in the selection handler and through Controls.Remove in
    /// BindingForm_FormClosing.
    /// </summary>
    private void PluginArea_ControlRemoved(object sender, ControlEventArgs e)
    {
      try
      {
        if (e.Control is BasePluginPanel)
        {
          (e.Control as BasePluginPanel).NotDisplayed();
        }
      }
      catch (GALRILORNotSynchronizedException ex)
      {
        ex.HandleNotSynchronizedCondition();
      }
    }

    /// <summary>
    /// Reapplies the filter to the panel already shown; when PluginArea is empty, nothing happens.
    /// Setting Checked in BindingForm_Load also lands here when the stored value is "True", after
    /// the first panel was already shown with the box unchecked.
    /// </summary>
    private void BoundOnlyCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        if (this.PluginArea.Controls.Count > 0)
        {
          // The plugin pane is always the first control in the list.
          if (this.PluginArea.Controls[0] is BasePluginPanel)
          {
            (this.PluginArea.Controls[0] as BasePluginPanel).ShowBindings(_TargetDescriptor, !(this.BoundOnlyCheckBox.Checked));
          }
        }
      }
      catch (GALRILORNotSynchronizedException ex)
      {
        ex.HandleNotSynchronizedCondition();
      }
    }

    private void BindingForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      try
      {
        // The panel is removed explicitly so that PluginArea_ControlRemoved runs and calls
        // NotDisplayed while the form closes.
        BasePluginPanel panel = (this.PluginArea.Controls.Count > 0) ? this.PluginArea.Controls[0] as BasePluginPanel : null;
        if (panel != null)
        {
          this.PluginArea.Controls.Remove(panel);
        }

        // Persist show bound only check box value to registry.
        if (this.BoundOnlyCheckBox.Checked)
        {
          // The value is stored as Boolean.TrueString or Boolean.FalseString, which are the forms
          // BindingForm_Load compares against.
          Settings.WriteSetting(GALRILOR_Prefixes_, REG_SHOW_BOUND_ONLY_VALUE, Boolean.TrueString);
        }
        else
        {
          Settings.WriteSetting(GALRILOR_Prefixes_, REG_SHOW_BOUND_ONLY_VALUE, Boolean.FalseString);
        }
      }
      catch (GALRILORNotSynchronizedException ex)
      {
        ex.HandleNotSynchronizedCondition();
      }
    }

    /// <summary>
    /// With a descriptor, Bind is enabled when the binding's SinkName is null and Unbind when it is
    /// not, so exactly one of them is on.
    /// </summary>
    private void PluginPane_SelectionChanged(object sender, PluginPanelSelectionEventArgs selection)
    {
      try
      {
        // Fetching the descriptor in parameter. if null, user no longer select nothing.
        if (selection.Descriptor == null)
        {
          this.BindButton.Enabled = false;
          this.UnbindButton.Enabled = false;
        }
        else
        {
          this.BindButton.Enabled = (selection.BindingDescriptor.SinkName == null);
          this.UnbindButton.Enabled = (selection.BindingDescriptor.SinkName != null);
        }

        // Remember the last selected item.
        _LastSelection = selection;
      }
      catch (GALRILORNotSynchronizedException ex)
      {
        ex.HandleNotSynchronizedCondition();
      }
    }

    /// <summary>
    /// Fills the combo box first, then sets the caption, then restores the checkbox. Because the
    /// checkbox is restored last, a stored "True" refreshes the already-added panel through
    /// BoundOnlyCheckBox_CheckedChanged.
    /// </summary>
    private void BindingForm_Load(object sender, EventArgs e)
    {
      try
      {
        // Fill the combo box.
        this.SelectionComboBox.DataSource = FillCombobox();

        // Caption of grid group box depends on 'view' (whether it's called on sink or sources).
        if(_TargetDescriptor is ActionDescriptor)
        {
          this.ListGroupBox.Text = StringHolder.EventsCategoryGrupBoxText;
        }
        else
        {
          this.ListGroupBox.Text = StringHolder.ActionCategoryGrupBoxText;
        }

        // Default view.
        string setting = Settings.ReadSetting(GALRILOR_Prefixes_, REG_SHOW_BOUND_ONLY_VALUE);
        // The comparison is exact, so only "True" checks the box; a missing value, "False" or
        // "true" all leave it unchecked.
        BoundOnlyCheckBox.Checked = (setting != null  &&  setting == Boolean.TrueString);
      }
      catch (GALRILORNotSynchronizedException ex)
      {
        ex.HandleNotSynchronizedCondition();
      }
    }
    #endregion

    #region Designer
    /// <summary>
    /// components is disposed only when it is non-null; the child controls are released by
    /// base.Dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires the handlers above. Bind, Unbind and Cancel start disabled, and
    /// Ok closes the form with DialogResult.OK.
    /// </summary>
    private void InitializeComponent()
    {
      this.ListGroupBox = new GroupBox();
      this.BoundOnlyCheckBox = new CheckBox();
      this.SelectionComboBox = new ComboBox();
      this.PluginArea = new Panel();
      this.OkButton = new Button();
      this.CancelButtom = new Button();
      this.BindButton = new Button();
      this.UnbindButton = new Button();
      this.ListGroupBox.SuspendLayout();
      this.SuspendLayout();
      //
      // ListGroupBox
      //
      this.ListGroupBox.Controls.Add(this.BoundOnlyCheckBox);
      this.ListGroupBox.Controls.Add(this.SelectionComboBox);
      this.ListGroupBox.FlatStyle = FlatStyle.Standard;
      this.ListGroupBox.Location = new Point(12, 12);
      this.ListGroupBox.Name = "ListGroupBox";
      this.ListGroupBox.Size = new Size(328, 73);
      this.ListGroupBox.TabIndex = 0;
      this.ListGroupBox.TabStop = false;
      //
      // BoundOnlyCheckBox
      //
      this.BoundOnlyCheckBox.AutoSize = true;
      this.BoundOnlyCheckBox.FlatStyle = FlatStyle.Standard;
      this.BoundOnlyCheckBox.Location = new Point(7, 47);
      this.BoundOnlyCheckBox.Name = "BoundOnlyCheckBox";
      this.BoundOnlyCheckBox.Size = new Size(141, 18);
      this.BoundOnlyCheckBox.TabIndex = 1;
      this.BoundOnlyCheckBox.Text = "&Show bound items only";
      this.BoundOnlyCheckBox.UseVisualStyleBackColor = true;
      this.BoundOnlyCheckBox.CheckedChanged += new EventHandler(this.BoundOnlyCheckBox_CheckedChanged);
      //
      // SelectionComboBox
      //
      this.SelectionComboBox.Cursor = Cursors.Default;
      this.SelectionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.SelectionComboBox.FlatStyle = FlatStyle.Standard;
      this.SelectionComboBox.Location = new Point(7, 20);
      this.SelectionComboBox.Name = "SelectionComboBox";
      this.SelectionComboBox.Size = new Size(315, 21);
      this.SelectionComboBox.TabIndex = 0;
      this.SelectionComboBox.SelectedIndexChanged += new EventHandler(this.SelectionComboBox_SelectedIndexChanged);
      //
      // PluginArea
      //
      this.PluginArea.BackColor = Color.White;
      this.PluginArea.BorderStyle = BorderStyle.FixedSingle;
      this.PluginArea.Location = new Point(12, 92);
      this.PluginArea.Name = "PluginArea";
      this.PluginArea.Size = new Size(328, 335);
      this.PluginArea.TabIndex = 1;
      this.PluginArea.ControlRemoved += new ControlEventHandler(this.PluginArea_ControlRemoved);
      this.PluginArea.ControlAdded += new ControlEventHandler(this.PluginArea_ControlAdded);
      //
      // OkButton
      //
      this.OkButton.DialogResult = DialogResult.OK;
      this.OkButton.FlatStyle = FlatStyle.Standard;
      this.OkButton.Location = new Point(264, 434);
      this.OkButton.Name = "OkButton";
      this.OkButton.Size = new Size(75, 23);
      this.OkButton.TabIndex = 2;
      this.OkButton.Text = "&Ok";
      this.OkButton.UseVisualStyleBackColor = true;
      //
      // CancelButtom
      //
      this.CancelButtom.DialogResult = DialogResult.Cancel;
      this.CancelButtom.Enabled = false;
      this.CancelButtom.FlatStyle = FlatStyle.Standard;
      this.CancelButtom.Location = new Point(183, 434);
      this.CancelButtom.Name = "CancelButtom";
      this.CancelButtom.Size = new Size(75, 23);
      this.CancelButtom.TabIndex = 3;
      this.CancelButtom.Text = "&Cancel";
      this.CancelButtom.UseVisualStyleBackColor = true;
      //
      // BindButton
      //
      this.BindButton.Enabled = false;
      this.BindButton.FlatStyle = FlatStyle.Standard;
      this.BindButton.Location = new Point(102, 434);
      this.BindButton.Name = "BindButton";
      this.BindButton.Size = new Size(75, 23);
      this.BindButton.TabIndex = 4;
      this.BindButton.Text = "&Bind";
      this.BindButton.UseVisualStyleBackColor = true;
      this.BindButton.Click += new EventHandler(this.BindButton_Click);
      //
      // UnbindButton
      //
      this.UnbindButton.Enabled = false;
      this.UnbindButton.FlatStyle = FlatStyle.Standard;
      this.UnbindButton.Location = new Point(21, 433);
      this.UnbindButton.Name = "UnbindButton";
      this.UnbindButton.Size = new Size(75, 23);
      this.UnbindButton.TabIndex = 5;
      this.UnbindButton.Text = "&Unbind";
      this.UnbindButton.UseVisualStyleBackColor = true;
      this.UnbindButton.Click += new EventHandler(this.UnbindButton_Click);
      //
      // BindingForm
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(352, 464);
      this.Controls.Add(this.UnbindButton);
      this.Controls.Add(this.BindButton);
      this.Controls.Add(this.CancelButtom);
      this.Controls.Add(this.OkButton);
      this.Controls.Add(this.PluginArea);
      this.Controls.Add(this.ListGroupBox);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BindingForm";
      this.Text = "Bindings";
      this.TopMost = true;
      this.FormClosing += new FormClosingEventHandler(this.BindingForm_FormClosing);
      this.Load += new EventHandler(this.BindingForm_Load);
      this.ListGroupBox.ResumeLayout(false);
      this.ListGroupBox.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
