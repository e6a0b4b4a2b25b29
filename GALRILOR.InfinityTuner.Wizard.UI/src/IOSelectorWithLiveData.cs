/*
 * Shows a wizard explanation on the left and live raw and scaled readings of one calibration
 * option on the right, refreshed by a timer. The constructor takes the scaled channel name from
 * the option's first used item name. It reads the raw channel name from the option's value string
 * and reloads it whenever the option raises PropertyChanged, so each tick reads whichever name is
 * current. Unload stops the polling, and Dispose releases the timer through components.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GALRILOR.InfinityTuner.Wizard;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public class IOSelectorWithLiveData : UserControl
    {
        // ivar
        String _scaledName, _rawName;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private WizardPanel wizardPanelMain;
        private GroupBox groupBoxLiveData;
        private Label labelScaledValue;
        private Label labelScaled;
        private Label labelRawValue;
        private Label labelRaw;
        /// <summary>
        /// Interval is 500 ms, so both labels refresh twice a second.
        /// </summary>
        private Timer timerLiveData;

        /// <summary>
        /// Both casts throw InvalidCastException if option lacks those interfaces, and First()
        /// throws InvalidOperationException when the option lists no used item names.
        /// </summary>
        public IOSelectorWithLiveData(ITableSetup option, ModelInfo modelInfo)
        {
            InitializeComponent();

            // we need the scaled channel name for live data display
            _scaledName = ((ICalibrationOptionBase)option).UsedELItemNames.First();

            // we need the raw value for live data display – whether it changes or not
            _rawName = ((ICalibrationOptionBase)option).ValueString;
            ((INotifyPropertyChanged)option).PropertyChanged += (o, e) =>
            {
                // Reloaded on any property change, whatever e.PropertyName is.
                _rawName = ((ICalibrationOptionBase)option).ValueString;
            };

            // get our wizard
            String expl = String.Empty;
            // Without a wizard definition the explanation stays empty and the panel shows an empty
            // label.
            if (!String.IsNullOrEmpty(option.WizardDefinition))
            {
                expl = modelInfo.GetUIExplanation(option.WizardDefinition);
            }

            IList<Tuple<Control, Control, Control>> uiRows = UIRowsHelper.AddLabel(UIRowsHelper.CreateNew(), expl);

            // end
            UIRowsHelper.FinishAdding(uiRows, 0);

            // Same clear, prepare, add and end sequence the calibration form uses to fill its own
            // panel.
            wizardPanelMain.Clear();
            wizardPanelMain.PrepareForLoading();
            wizardPanelMain.BeginAddRow();
            wizardPanelMain.AddRows(uiRows);
            wizardPanelMain.EndAddRow();
            wizardPanelMain.SetAutoScroll(false);


            this.AutoSize = true;

            timerLiveData.Start();
        }

        // call this to unload stupid timer
        public void Unload()
        {
            timerLiveData.Stop();
        }

        /// <summary>
        /// Each value is read on its own, so one channel can show a number while the other shows
        /// N/A. "f2" rounds to two decimals, for example 3.14159 shows as 3.14.
        /// </summary>
        void timerRefresh_Tick(object sender, EventArgs e)
        {
            // get the values and update our labels
            Single rawVal = 0, scaledVal = 0;

            if (ELGenericItem.GetOutputValueLive(_rawName, ref rawVal))
            {
                labelRawValue.Text = rawVal.ToString("f2");
            }
            else
            {
                labelRawValue.Text = "N/A";
            }

            if (ELGenericItem.GetOutputValueLive(_scaledName, ref scaledVal))
            {
                labelScaledValue.Text = scaledVal.ToString("f2");
            }
            else
            {
                labelScaledValue.Text = "N/A"; 
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.groupBoxLiveData = new GroupBox();
            this.labelScaledValue = new Label();
            this.labelScaled = new Label();
            this.labelRawValue = new Label();
            this.labelRaw = new Label();
            this.timerLiveData = new Timer(this.components);
            this.wizardPanelMain = new WizardPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.groupBoxLiveData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
            this.tableLayoutPanel.Controls.Add(this.wizardPanelMain, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBoxLiveData, 1, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.Size = new Size(700, 150);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // groupBoxLiveData
            // 
            this.groupBoxLiveData.Controls.Add(this.labelScaledValue);
            this.groupBoxLiveData.Controls.Add(this.labelScaled);
            this.groupBoxLiveData.Controls.Add(this.labelRawValue);
            this.groupBoxLiveData.Controls.Add(this.labelRaw);
            this.groupBoxLiveData.Dock = DockStyle.Top;
            this.groupBoxLiveData.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxLiveData.ForeColor = SystemColors.Highlight;
            this.groupBoxLiveData.Location = new Point(453, 3);
            this.groupBoxLiveData.Name = "groupBoxLiveData";
            this.groupBoxLiveData.Size = new Size(244, 102);
            this.groupBoxLiveData.TabIndex = 1;
            this.groupBoxLiveData.TabStop = false;
            this.groupBoxLiveData.Text = "Live Data";
            // 
            // labelScaledValue
            // 
            this.labelScaledValue.AutoSize = true;
            this.labelScaledValue.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelScaledValue.ForeColor = SystemColors.ControlText;
            this.labelScaledValue.Location = new Point(137, 59);
            this.labelScaledValue.Name = "labelScaledValue";
            this.labelScaledValue.Size = new Size(38, 20);
            this.labelScaledValue.TabIndex = 3;
            this.labelScaledValue.Text = "N/A";
            // 
            // labelScaled
            // 
            this.labelScaled.AutoSize = true;
            this.labelScaled.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelScaled.ForeColor = SystemColors.ControlText;
            this.labelScaled.Location = new Point(137, 34);
            this.labelScaled.Name = "labelScaled";
            this.labelScaled.Size = new Size(53, 18);
            this.labelScaled.TabIndex = 2;
            this.labelScaled.Text = "Scaled";
            // 
            // labelRawValue
            // 
            this.labelRawValue.AutoSize = true;
            this.labelRawValue.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelRawValue.ForeColor = SystemColors.ControlText;
            this.labelRawValue.Location = new Point(15, 59);
            this.labelRawValue.Name = "labelRawValue";
            this.labelRawValue.Size = new Size(38, 20);
            this.labelRawValue.TabIndex = 1;
            this.labelRawValue.Text = "N/A";
            // 
            // labelRaw
            // 
            this.labelRaw.AutoSize = true;
            this.labelRaw.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelRaw.ForeColor = SystemColors.ControlText;
            this.labelRaw.Location = new Point(15, 34);
            this.labelRaw.Name = "labelRaw";
            this.labelRaw.Size = new Size(38, 18);
            this.labelRaw.TabIndex = 0;
            this.labelRaw.Text = "Raw";
            // 
            // timerLiveData
            // 
            this.timerLiveData.Enabled = true;
            this.timerLiveData.Interval = 500;
            this.timerLiveData.Tick += new EventHandler(this.timerRefresh_Tick);
            // 
            // wizardPanelMain
            // 
            this.wizardPanelMain.Dock = DockStyle.Fill;
            this.wizardPanelMain.Location = new Point(0, 0);
            this.wizardPanelMain.Margin = new Padding(0);
            this.wizardPanelMain.Name = "wizardPanelMain";
            this.wizardPanelMain.Size = new Size(450, 150);
            this.wizardPanelMain.TabIndex = 0;
            // 
            // IOSelectorWithLiveData
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new Padding(0);
            this.Name = "IOSelectorWithLiveData";
            this.Size = new Size(700, 150);
            this.tableLayoutPanel.ResumeLayout(false);
            this.groupBoxLiveData.ResumeLayout(false);
            this.groupBoxLiveData.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
