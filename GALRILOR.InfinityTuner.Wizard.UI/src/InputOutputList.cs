/*
 * A WinForms user control that shows calibration options as rows of an ObjectListView, with
 * columns for function, channel, connector pin and live values. InitOLV attaches one AspectGetter
 * lambda per column, and the list calls these to get each cell's text. SetOptions looks up each
 * option in the WizardManager calibration, chooses the visible value columns by row type and sizes
 * the control to fit the rows. UpdateValues redraws the rows only on every fifth call, so the
 * getters read live values again. Double-click, Enter or Space opens a modal
 * InputOutputCalibration dialog for the selected row.
 */
namespace GALRILOR.InfinityTuner.Wizard.UI {
  using GALRILOR.InfinityTuner.Wizard;
  using GALRILOR.UI;
  using BrightIdeasSoftware;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;

  public class InputOutputList : UserControl {
    /// <summary>
    /// Counts UpdateValues calls; a refresh happens when the value before incrementing is a
    /// multiple of 5, i.e. calls 1, 6, 11 and so on.
    /// </summary>
    private int _timeSlicer;

    private System.ComponentModel.IContainer components;
    private GALRILORObjectListView olvInputOutput;
    private OLVColumn olvColumnFunction;
    private OLVColumn olvColumnChannel;
    private OLVColumn olvColumnPin;
    private OLVColumn olvColumnRaw;
    private OLVColumn olvColumnScaled;
    private OLVColumn olvColumnStatus;

    public InputOutputList() {
      this.InitializeComponent();

      // Starting at 0 makes the very first UpdateValues call refresh.
      this._timeSlicer = 0;

      // Must follow InitializeComponent, because it configures the list and columns created there.
      this.InitOLV();
    }

    private void InitOLV() {
      this.olvInputOutput.HighlightBackgroundColor = SystemColors.Highlight;
      this.olvInputOutput.HighlightForegroundColor = SystemColors.HighlightText;

      this.olvInputOutput.UnfocusedHighlightBackgroundColor = SystemColors.ControlDark;
      this.olvInputOutput.UnfocusedHighlightForegroundColor = SystemColors.HighlightText;

      this.olvInputOutput.HideSelection = false;
      this.olvInputOutput.UseCustomSelectionColors = true;

      this.olvInputOutput.ShowGroups = false;
      this.olvInputOutput.ShowItemCountOnGroups = false;
      this.olvInputOutput.SortGroupItemsByPrimaryColumn = false;
      this.olvInputOutput.AlwaysGroupByColumn = this.olvColumnFunction;

      // Tell the OLV how to get the cell contents for each column
      this.olvColumnFunction.AspectGetter = rowObject => ((ICalibrationOptionBase) rowObject).Name;
      this.olvColumnChannel.AspectGetter = rowObject => ((ICalibrationOptionBase) rowObject).ValueString;

      // Matches the row's channel against the pin-out entries' "channel" field. Table options
      // match by PinName and others by ValueString. Returns "n/a" without a calibration or
      // pin-out, and an empty string when no entry matches.
      this.olvColumnPin.AspectGetter = rowObject =>
      {
        var calibration = WizardManager.GetInstance().Calibration;
        if (calibration == null) {
          return "n/a";
        }

        var pinOutList = calibration.ModelInfo.PinOut;
        if (pinOutList == null) {
          return "n/a";
        }

        string channelName;

        if (rowObject is TableSetupCalibrationOptionFrom2DTable) {
          channelName = ((TableSetupCalibrationOptionFrom2DTable) rowObject).PinName;
        }
        else {
          channelName = ((ICalibrationOptionBase) rowObject).ValueString;
        }

        // Comparison is case-sensitive, and if several entries share a channel the first one wins.
        var ch = pinOutList
          .Where(i => string.Equals(i["channel"].ToString(), channelName))
          .FirstOrDefault();

        if (ch == null) {
          ChannelDef channelDef;
          if (calibration.ModelInfo.ChannelDefs.TryGetValue(channelName, out channelDef)) {
            // A thermistor channel with no pin-out entry of its own falls back to the entry of its
            // input channel 0.
            if (channelDef.IsThermistor) {
              ch = pinOutList
                .Where(i => string.Equals(i["channel"].ToString(), channelDef.SafelyGetInputChannelName(0)))
                .FirstOrDefault();
            }
          }
        }

        if (ch == null) {
          return string.Empty;
        }

        return ch["pin"].ToString();
      };

      // Reads the live value under the option's channel name and shows two decimals, e.g. 3.14159
      // becomes "3.14"; it shows "none" when the name is empty or the read fails.
      this.olvColumnRaw.AspectGetter = rowObject =>
      {
        if (rowObject is TableSetupCalibrationOptionFrom2DTable) {
          return string.Empty;
        }

        var channelName = ((ICalibrationOptionBase) rowObject).ValueString;
        var val = 0.0f;

        if (!string.IsNullOrEmpty(channelName) && ELGenericItem.GetOutputValueLive(channelName, ref val)) {
          return val.ToString("f2");
        }

        return "none";
      };

      this.olvColumnScaled.AspectGetter = rowObject =>
      {
        // Only applied to non-tables
        if (rowObject is TableSetupCalibrationOptionFrom2DTable) {
          return string.Empty;
        }

        var calibrationOptionBase = rowObject as ICalibrationOptionBase;
        // Unlike Raw, Scaled reads the first used item name; FirstOrDefault yields null when the
        // option uses no items.
        var channelName = calibrationOptionBase.UsedELItemNames.FirstOrDefault();
        var val = 0.0f;

        if (ELGenericItem.GetOutputValueLive(channelName, ref val)) {
          return val.ToString("f2");
        }

        return "none";
      };

      this.olvColumnStatus.AspectGetter = rowObject =>
      {
        if (rowObject is TableSetupCalibrationOptionFrom2DTable) {
          var table = rowObject as TableSetupCalibrationOptionFrom2DTable;

          // Only applied to table output functions
          if (table.IsDutyOutputFunction || table.IsOnOffOutputFunction) {
            var calibrationOptionBase = rowObject as ICalibrationOptionBase;
            var channelName = calibrationOptionBase.UsedELItemNames.FirstOrDefault();
            var val = 0.0f;

            if (!ELGenericItem.GetOutputValueLive(channelName, ref val)) {
              return string.Empty;
            }

            if (table.IsDutyOutputFunction) {
              // A duty value held as a fraction, e.g. 0.425, is shown as "42.50%".
              return string.Format("{0:F2}%", val * 100.0f); // Convert X/100
            }

            if (table.IsOnOffOutputFunction) {
              // Anything below 1.0 counts as off, so 0.99 shows "OFF" and 1.0 shows "ON".
              return val < 1.0f ? "OFF" : "ON";
            }

            return val.ToString("f2");
          }
          else {
            return string.Empty;
          }
        }
        else {
          // Only applied for tables
          return string.Empty;
        }
      };

      this.olvInputOutput.KeyDown += (o, e) =>
      {
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space) {
          this.ShowCalibration();
        }
      };

      this.olvInputOutput.KeyPress += (o, e) =>
      {
        // Marks the key as handled so the list does not also act on the Enter or Space that
        // KeyDown already used.
        if (e.KeyChar == '\r' || e.KeyChar == ' ') {
          e.Handled = true;
        }
      };
    }

    internal void SetOptions(List<string> optionNames) {
      var calibration = WizardManager.GetInstance().Calibration;
      if (calibration == null) {
        return;
      }

      var items = new List<ICalibrationOptionBase>();
      foreach (var optionName in optionNames) {
        items.Add(calibration.GetOption(optionName));
      }

      // A single table option is enough to switch the whole list to the Status layout.
      if (items.Any(o => o is TableSetupCalibrationOptionFrom2DTable)) {
        this.olvColumnRaw.IsVisible = false;
        this.olvColumnScaled.IsVisible = false;
        this.olvColumnStatus.IsVisible = true;
      }
      else {
        this.olvColumnRaw.IsVisible = true;
        this.olvColumnScaled.IsVisible = true;
        this.olvColumnStatus.IsVisible = false;
      }

      // Needed so the IsVisible changes above take effect.
      this.olvInputOutput.RebuildColumns();
      this.olvInputOutput.ClearObjects();
      this.olvInputOutput.AddObjects(items);
      // Allows two extra rows beyond the items, e.g. row height 17 with 4 items gives 18 × 6 = 108
      // pixels.
      this.olvInputOutput.Height =
        (this.olvInputOutput.RowHeightEffective + 1) *
        (items.Count() + 2);

      this.Size = new Size(this.Width, this.olvInputOutput.Height + 10);
      this.olvInputOutput.Dock = DockStyle.Fill;
      this.Dock = DockStyle.Fill;
    }

    internal void UpdateValues() {
      if (this._timeSlicer++ % 5 == 0) {
        // RefreshObjects calls every AspectGetter again, which is what updates the live Raw,
        // Scaled and Status text.
        this.olvInputOutput.RefreshObjects();
      }
    }

    private void olvInputOutput_DoubleClick(object sender, System.EventArgs e) {
      this.ShowCalibration();
    }

    private void ShowCalibration() {
      // MultiSelect is off, so at most one row can be selected; with none selected nothing opens.
      if (this.olvInputOutput.SelectedObject == null) {
        return;
      }

      var calibration = WizardManager.GetInstance().Calibration;
      if (calibration == null) {
        return;
      }

      var inOutCal = new InputOutputCalibration(calibration, (ICalibrationOptionBase)this.olvInputOutput.SelectedObject);
      // Blocks until the user closes the dialog.
      inOutCal.ShowDialog();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && this.components != null) {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.olvInputOutput = new GALRILORObjectListView();
      this.olvColumnFunction = new OLVColumn();
      this.olvColumnChannel = new OLVColumn();
      this.olvColumnPin = new OLVColumn();
      this.olvColumnRaw = new OLVColumn();
      this.olvColumnScaled = new OLVColumn();
      this.olvColumnStatus = new OLVColumn();
      ((System.ComponentModel.ISupportInitialize) this.olvInputOutput).BeginInit();
      this.SuspendLayout();
      //
      // olvInputOutput
      //
      this.olvInputOutput.AllColumns.Add(this.olvColumnFunction);
      this.olvInputOutput.AllColumns.Add(this.olvColumnChannel);
      this.olvInputOutput.AllColumns.Add(this.olvColumnPin);
      this.olvInputOutput.AllColumns.Add(this.olvColumnRaw);
      this.olvInputOutput.AllColumns.Add(this.olvColumnScaled);
      this.olvInputOutput.AllColumns.Add(this.olvColumnStatus);
      this.olvInputOutput.AlternateRowBackColor = Color.WhiteSmoke;
      this.olvInputOutput.Columns.AddRange(new ColumnHeader[] {
        this.olvColumnFunction,
        this.olvColumnChannel,
        this.olvColumnPin,
        this.olvColumnRaw,
        this.olvColumnScaled,
        this.olvColumnStatus});
      this.olvInputOutput.CopySelectionOnControlC = false;
      this.olvInputOutput.Dock = DockStyle.Top;
      this.olvInputOutput.FullRowSelect = true;
      this.olvInputOutput.GridLines = true;
      this.olvInputOutput.HasCollapsibleGroups = false;
      this.olvInputOutput.Location = new Point(0, 0);
      this.olvInputOutput.MultiSelect = false;
      this.olvInputOutput.Name = "olvInputOutput";
      this.olvInputOutput.SelectColumnsOnRightClick = false;
      this.olvInputOutput.Size = new Size(628, 365);
      this.olvInputOutput.TabIndex = 0;
      this.olvInputOutput.UseAlternatingBackColors = true;
      this.olvInputOutput.UseCompatibleStateImageBehavior = false;
      this.olvInputOutput.UseOverlays = false;
      this.olvInputOutput.View = View.Details;
      this.olvInputOutput.DoubleClick += new System.EventHandler(this.olvInputOutput_DoubleClick);
      //
      // olvColumnFunction
      //
      this.olvColumnFunction.IsEditable = false;
      this.olvColumnFunction.MinimumWidth = 100;
      this.olvColumnFunction.Text = "Function";
      this.olvColumnFunction.Width = 250;
      //
      // olvColumnChannel
      //
      this.olvColumnChannel.IsEditable = false;
      this.olvColumnChannel.MinimumWidth = 100;
      this.olvColumnChannel.Text = "Channel";
      this.olvColumnChannel.Width = 130;
      //
      // olvColumnPin
      //
      this.olvColumnPin.IsEditable = false;
      this.olvColumnPin.MinimumWidth = 20;
      this.olvColumnPin.Text = "Pin";
      this.olvColumnPin.Width = 50;
      //
      // olvColumnRaw
      //
      this.olvColumnRaw.IsEditable = false;
      this.olvColumnRaw.MinimumWidth = 20;
      this.olvColumnRaw.Text = "Raw";
      //
      // olvColumnScaled
      //
      this.olvColumnScaled.IsEditable = false;
      this.olvColumnScaled.MinimumWidth = 20;
      this.olvColumnScaled.Text = "Scaled";
      //
      // olvColumnStatus
      //
      this.olvColumnStatus.IsEditable = false;
      this.olvColumnStatus.Text = "Status";
      //
      // InputOutputList
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.olvInputOutput);
      this.DoubleBuffered = true;
      this.Name = "InputOutputList";
      this.Size = new Size(628, 401);
      ((System.ComponentModel.ISupportInitialize) this.olvInputOutput).EndInit();
      this.ResumeLayout(false);
    }
  }
}
