/*
 * Hosts one plugin panel at a time below a toolstrip. ShowPluginPane swaps the panel inside
 * PluginPanel. Adding a panel raises PluginPanel_ControlAdded, which lets the panel fill the
 * toolstrip through ShowItems; removing one raises PluginPanel_ControlRemoved, which calls
 * NotDisplayed. AddButton lets callers put their own buttons on the same toolstrip, and a nested
 * renderer draws the toolstrip's border.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.GALRILOR.UI.Shared;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.GALRILOR.UI
{
  /// <summary>
  /// Panel made for toolstrip button pane. Same plugin management logic as the binding pane, but now the UI is made out of
  /// toolstrip buttons.
  /// </summary>
  public sealed class PluginButtonsPane : UserControl
  {
    /// <summary>
    /// The pane currently inside PluginPanel; it is null until the first ShowPluginPane call.
    /// </summary>
    private IUIPluginPanel CurrentPluginPane_;

    private IContainer components;
    private Panel PluginPanel;
    private ToolStrip toolStrip1;

    public PluginButtonsPane()
    {
      InitializeComponent();
      // Assigning the renderer after InitializeComponent replaces the System render mode set
      // there.
      this.toolStrip1.Renderer = new GALRILORToolStripRenderer();
    }

    /// <summary>
    /// External environment use this function to dynamically add button for the owner of this pane.
    /// </summary>
    public void AddButton(ToolStripButton button)
    {
      // Refresh repaints the strip so the new button appears immediately.
      this.toolStrip1.Items.Add(button);
      this.toolStrip1.Refresh();
    }

    /// <summary>
    /// External environment calls this function in order to switch UI between source or sink view.
    /// </summary>
    public void ShowPluginPane(IUIPluginPanel pluginPane)
    {
      // Remove current plugin pane, if any.
      if (CurrentPluginPane_ != null)
      {
        // The old pane is removed before the new one is added, so its NotDisplayed runs first.
        if (!(CurrentPluginPane_ is Control))
        {
          throw new GALRILORException("Invalid type. Plug-in Panel must derive from System.Windows.Forms.Control.");
        }
        this.PluginPanel.Controls.Remove(CurrentPluginPane_ as Control);
      }

      // Replace plugin panel with given one.
      CurrentPluginPane_ = pluginPane;
      // A null argument also fails this check, because `is` returns false for null, so it throws.
      if (!(CurrentPluginPane_ is Control))
      {
        throw new GALRILORException("Invalid type. Plug-in Panel must derive from System.Windows.Forms.Control.");
      }
      this.PluginPanel.Controls.Add(CurrentPluginPane_ as Control);
    }

    #region Events handlers

    private void PluginPanel_ControlAdded(object sender, ControlEventArgs e)
    {
      try
      {
        // Only a BasePluginPanel receives the toolstrip; other Control-derived panes are added
        // without it.
        if (e.Control is BasePluginPanel)
        {
          (e.Control as BasePluginPanel).ShowItems(this.toolStrip1);
        }
      }
      catch (GALRILORNotSynchronizedException ex)
      {
        ex.HandleNotSynchronizedCondition();
      }
    }

    private void PluginPanel_ControlRemoved(object sender, ControlEventArgs e)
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
    #endregion

    #region Designer
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.PluginPanel = new Panel();
      this.toolStrip1 = new ToolStrip();
      this.SuspendLayout();
      //
      // PluginPanel
      //
      this.PluginPanel.AutoScroll = true;
      this.PluginPanel.BackColor = Color.White;
      this.PluginPanel.BorderStyle = BorderStyle.FixedSingle;
      this.PluginPanel.Location = new Point(0, 26);
      this.PluginPanel.Name = "PluginPanel";
      this.PluginPanel.Size = new Size(328, 335);
      this.PluginPanel.TabIndex = 1;
      this.PluginPanel.ControlRemoved += new ControlEventHandler(this.PluginPanel_ControlRemoved);
      this.PluginPanel.ControlAdded += new ControlEventHandler(this.PluginPanel_ControlAdded);
      //
      // toolStrip1
      //
      this.toolStrip1.BackColor = SystemColors.Control;
      this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
      this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
      this.toolStrip1.Location = new Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.RenderMode = ToolStripRenderMode.System;
      this.toolStrip1.ShowItemToolTips = false;
      this.toolStrip1.Size = new Size(328, 25);
      this.toolStrip1.TabIndex = 2;
      this.toolStrip1.Text = "toolStrip1";
      //
      // PluginButtonsPane
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.toolStrip1);
      this.Controls.Add(this.PluginPanel);
      this.Name = "PluginButtonsPane";
      this.Size = new Size(328, 361);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    /// <summary>
    /// Draws the toolstrip border as an outset border in SystemColors.ControlDarkDark around the
    /// affected bounds.
    /// </summary>
    private class GALRILORToolStripRenderer : ToolStripProfessionalRenderer
    {
      protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
      {
        ControlPaint.DrawBorder(e.Graphics, e.AffectedBounds, SystemColors.ControlDarkDark, ButtonBorderStyle.Outset);
      }
    }
  }
}
