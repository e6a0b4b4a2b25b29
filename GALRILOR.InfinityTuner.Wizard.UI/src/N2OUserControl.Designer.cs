using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// Shows N2O Calibration Editing Controls
    /// </summary>
    public class N2OUserControl : System.Windows.Forms.UserControl, IWizardUserControl
    {
        /// <summary>
        /// The name of this wizard
        /// </summary>
        public const string WIZARD_NAME = "Nitrous Control";

        private System.ComponentModel.IContainer components = null;

        /// <summary>Primary section for Nitrous control.</summary>
        private WizardPanel wizardPanel1;

        /// <summary>Options for only stage 1.</summary>
        private WizardPanel wizardPanel2;

        /// <summary>Options for only stage 2.</summary>
        private WizardPanel wizardPanel3;

        /// <summary>Options for only stage 3.</summary>
        private WizardPanel wizardPanel4;

        /// <summary>Options for only stage 4.</summary>
        private WizardPanel wizardPanel5;

        /// <summary>Tab control.</summary>
        private System.Windows.Forms.TabControl tabControl1;

        /// <summary>Tab page 1 (N2O Stage 1).</summary>
        private System.Windows.Forms.TabPage tabPage1;

        /// <summary>Tab page 2 (N2O Stage 2).</summary>
        private System.Windows.Forms.TabPage tabPage2;

        /// <summary>Tab page 3 (N2O Stage 3).</summary>
        private System.Windows.Forms.TabPage tabPage3;

        /// <summary>Tab page 4 (N2O Stage 4).</summary>
        private System.Windows.Forms.TabPage tabPage4;

        /// <summary>
        /// Initializes a new instance of the <see cref="N2OUserControl"/> class.
        /// </summary>
        public N2OUserControl()
        {
            this.InitializeComponent();
            this.IsCalibrationLoaded = false;
            this.Controls.Clear();
            this.wizardPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Dock  = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(this.wizardPanel1);
        }

        /// <inheritdoc/>
        public string WizardName
        {
            get
            {
                return WIZARD_NAME;
            }
        }

        /// <inheritdoc/>
        public System.Windows.Forms.Control UIControl
        {
            get
            {
                return this;
            }
        }

        /// <inheritdoc/>
		public IWizardUserControlParent UIParent
		{
			get;
			set;
		}

		/// <inheritdoc/>
        public bool IsCalibrationLoaded
		{
			get;
			private set;
		}

		/// <inheritdoc/>
		public void RegisterHelpText(StatusStripHelpLabel extender)
		{
		}

		/// <inheritdoc/>
		public void UnregisterHelpText(StatusStripHelpLabel extender)
		{
		}

		/// <inheritdoc/>
		public void RefreshNonDataBindingUI()
		{
		}

		/// <inheritdoc/>
		public void RefreshDatabaseRelatedUI()
		{
		}

		/// <inheritdoc/>
		public void LoadCalibration()
		{
			if(this.IsCalibrationLoaded)
			{
				return;
			}

			Calibration cal = WizardManager.GetInstance().Calibration;
            String explan = cal.ModelInfo.GetUIExplanation(this.WizardName);

            var baseOptions = UIRowsHelper
                .CreateNew()
                .AddGroupLabel("N20 Stage 1", this.Font.FontFamily)
                .AddOption("Stage 1 Delay", this.Font.FontFamily)
                .AddOption("Stage 1 Min Gear Position", this.Font.FontFamily)
                .AddOption("Stage 1 Lambda Feedback", this.Font.FontFamily);
            int countEx = baseOptions.Count;
            baseOptions.AddOption("Stage 1 New Target Lambda", this.Font.FontFamily);
            var stage1Options = baseOptions
                .Where((t, index) => index >= countEx);

            Func<Binding> genOptions1 = () =>
            {
                Binding b = new Binding(
                    "Enabled",
                    cal.GetOptionAs<N2OS1AFRStat>("Stage 1 Lambda Feedback"),
                    "Value",
                    false,
                    BindingHelper.DisplayOnly);

                b.Format += (object o, ConvertEventArgs e) =>
                {
                    N2OLambdaFeedbackValues s = (N2OLambdaFeedbackValues)e.Value;
                    e.Value = (s == N2OLambdaFeedbackValues.OverrideTargetLambda) ? true : false;
                };

                return BindingHelper.Follow(b);
            };

            // We can be a little more clever here. We can subscribe the correct binding
            // generating function to each option. Here we hookup all the AFR options.
            foreach(var o in stage1Options)
            {
                if(o.Item1 != null)
                {
                    o.Item1.DataBindings.Add(genOptions1());
                }

                if(o.Item2 != null)
                {
                    o.Item2.DataBindings.Add(genOptions1());
                }

                if(o.Item3 != null)
                {
                    o.Item3.DataBindings.Add(genOptions1());
                }
            }

			UIRowsHelper.FinishAdding(baseOptions, 0);

            Func<Binding> funcOver1 = () =>
            {
                Binding b = new Binding(
                    "Enabled",
                    cal.GetOptionAs<N2OEnable>("N2O Enable"),
                    "Value",
                    false,
                    BindingHelper.DisplayOnly);

                b.Format += (object o, ConvertEventArgs e) =>
                {
                    N2OEnableValues s = (N2OEnableValues)e.Value;
                    e.Value = ((int)s >= (int)N2OEnableValues.Enable1StageN2OSol);
                };

                return BindingHelper.Follow(b);
            };

            // Hookup the enable binding method. This is simpler to see here.
            this.wizardPanel2.DataBindings.Add(funcOver1());

            this.wizardPanel2.Clear();
            this.wizardPanel2.PrepareForLoading();
            this.wizardPanel2.BeginAddRow();
            this.wizardPanel2.AddRows(baseOptions);
            this.wizardPanel2.EndAddRow();

            var baseOptions2 = UIRowsHelper
                .CreateNew()
                .AddGroupLabel("N20 Stage 2", this.Font.FontFamily)
                .AddOption("Stage 2 Delay", this.Font.FontFamily)
                .AddOption("Stage 2 Min Gear Position", this.Font.FontFamily)
                .AddOption("Stage 2 Lambda Feedback", this.Font.FontFamily);
            int countEx2 = baseOptions2.Count;
            baseOptions2.AddOption("Stage 2 New Target Lambda", this.Font.FontFamily);
            var stage2Options = baseOptions2
                .Where((t, index) => index >= countEx2);

            Func<Binding> genOptions2 = () =>
            {
                Binding b = new Binding(
                    "Enabled",
                    cal.GetOptionAs<N2OS2AFRStat>("Stage 2 Lambda Feedback"),
                    "Value",
                    false,
                    BindingHelper.DisplayOnly);

                b.Format += (object o, ConvertEventArgs e) =>
                {
                    N2OLambdaFeedbackValues s = (N2OLambdaFeedbackValues)e.Value;
                    e.Value = (s == N2OLambdaFeedbackValues.OverrideTargetLambda) ? true : false;
                };

                return BindingHelper.Follow(b);
            };

            // We can be a little more clever here. We can subscribe the correct binding
            // generating function to each option. Here we hookup all the AFR options.
            foreach (var o in stage2Options)
            {
                if (o.Item1 != null)
                {
                    o.Item1.DataBindings.Add(genOptions2());
                }

                if (o.Item2 != null)
                {
                    o.Item2.DataBindings.Add(genOptions2());
                }

                if (o.Item3 != null)
                {
                    o.Item3.DataBindings.Add(genOptions2());
                }
            }

			UIRowsHelper.FinishAdding(baseOptions2, 0);

            Func<Binding> funcOver2 = () =>
            {
                Binding b = new Binding(
                    "Enabled",
                    cal.GetOptionAs<N2OEnable>("N2O Enable"),
                    "Value",
                    false,
                    BindingHelper.DisplayOnly);

                b.Format += (object o, ConvertEventArgs e) =>
                {
                    N2OEnableValues s = (N2OEnableValues)e.Value;
                    e.Value = (((int)s > (int)N2OEnableValues.Enable1StageN2OSol) && (s != N2OEnableValues.Enable1StageN2OFuel));
                };

                return BindingHelper.Follow(b);
            };

            // Hookup the enable binding method. This is simpler to see here.
            this.wizardPanel3.DataBindings.Add(funcOver2());

            this.wizardPanel3.Clear();
            this.wizardPanel3.PrepareForLoading();
            this.wizardPanel3.BeginAddRow();
            this.wizardPanel3.AddRows(baseOptions2);
            this.wizardPanel3.EndAddRow();

            var baseOptions3 = UIRowsHelper
                .CreateNew()
                .AddGroupLabel("N20 Stage 3", this.Font.FontFamily)
                .AddOption("Stage 3 Delay", this.Font.FontFamily)
                .AddOption("Stage 3 Min Gear Position", this.Font.FontFamily)
                .AddOption("Stage 3 Lambda Feedback", this.Font.FontFamily);
            int countEx3 = baseOptions3.Count;
            baseOptions3.AddOption("Stage 3 New Target Lambda", this.Font.FontFamily);
            var stage3Options = baseOptions3
                .Where((t, index) => index >= countEx3);

            Func<Binding> genOptions3 = () =>
            {
                Binding b = new Binding(
                    "Enabled",
                    cal.GetOptionAs<N2OS3AFRStat>("Stage 3 Lambda Feedback"),
                    "Value",
                    false,
                    BindingHelper.DisplayOnly);

                b.Format += (object o, ConvertEventArgs e) =>
                {
                    N2OLambdaFeedbackValues s = (N2OLambdaFeedbackValues)e.Value;
                    e.Value = (s == N2OLambdaFeedbackValues.OverrideTargetLambda) ? true : false;
                };

                return BindingHelper.Follow(b);
            };

            // We can be a little more clever here. We can subscribe the correct binding
            // generating function to each option. Here we hookup all the AFR options.
            foreach (var o in stage3Options)
            {
                if (o.Item1 != null)
                {
                    o.Item1.DataBindings.Add(genOptions3());
                }

                if (o.Item2 != null)
                {
                    o.Item2.DataBindings.Add(genOptions3());
                }

                if (o.Item3 != null)
                {
                    o.Item3.DataBindings.Add(genOptions3());
                }
            }

			UIRowsHelper.FinishAdding(baseOptions3, 0);

            Func<Binding> funcOver3 = () =>
            {
                Binding b = new Binding(
                    "Enabled",
                    cal.GetOptionAs<N2OEnable>("N2O Enable"),
                    "Value",
                    false,
                    BindingHelper.DisplayOnly);

                b.Format += (object o, ConvertEventArgs e) =>
                {
                    N2OEnableValues s = (N2OEnableValues)e.Value;
                    e.Value = (int)s > 2 && (int)s < 5;
                };

                return BindingHelper.Follow(b);
            };

            // Hookup the enable binding method. This is simpler to see here.
            this.wizardPanel4.DataBindings.Add(funcOver3());

            this.wizardPanel4.Clear();
            this.wizardPanel4.PrepareForLoading();
            this.wizardPanel4.BeginAddRow();
            this.wizardPanel4.AddRows(baseOptions3);
            this.wizardPanel4.EndAddRow();

            var baseOptions4 = UIRowsHelper
                .CreateNew()
                .AddGroupLabel("N20 Stage 4", this.Font.FontFamily)
                .AddOption("Stage 4 Delay", this.Font.FontFamily)
                .AddOption("Stage 4 Min Gear Position", this.Font.FontFamily)
                .AddOption("Stage 4 Lambda Feedback", this.Font.FontFamily);
            int countEx4 = baseOptions4.Count;
            baseOptions4.AddOption("Stage 4 New Target Lambda", this.Font.FontFamily);
            var stage4Options = baseOptions4
                .Where((t, index) => index >= countEx4);

            Func<Binding> genOptions4 = () =>
            {
                Binding b = new Binding(
                    "Enabled",
                    cal.GetOptionAs<N2OS4AFRStat>("Stage 4 Lambda Feedback"),
                    "Value",
                    false,
                    BindingHelper.DisplayOnly);

                b.Format += (object o, ConvertEventArgs e) =>
                {
                    N2OLambdaFeedbackValues s = (N2OLambdaFeedbackValues)e.Value;
                    e.Value = (s == N2OLambdaFeedbackValues.OverrideTargetLambda) ? true : false;
                };

                return BindingHelper.Follow(b);
            };

            // We can be a little more clever here. We can subscribe the correct binding
            // generating function to each option. Here we hookup all the AFR options.
            foreach (var o in stage4Options)
            {
                if (o.Item1 != null)
                {
                    o.Item1.DataBindings.Add(genOptions4());
                }

                if (o.Item2 != null)
                {
                    o.Item2.DataBindings.Add(genOptions4());
                }

                if (o.Item3 != null)
                {
                    o.Item3.DataBindings.Add(genOptions4());
                }
            }

			UIRowsHelper.FinishAdding(baseOptions4, 0);

            Func<Binding> funcOver4 = () =>
            {
                Binding b = new Binding(
                    "Enabled",
                    cal.GetOptionAs<N2OEnable>("N2O Enable"),
                    "Value",
                    false,
                    BindingHelper.DisplayOnly);

                b.Format += (object o, ConvertEventArgs e) =>
                {
                    N2OEnableValues s = (N2OEnableValues)e.Value;
                    e.Value = (int)s > 3 && (int)s < 5;
                };

                return BindingHelper.Follow(b);
            };

            // Hookup the enable binding method. This is simpler to see here.
            this.wizardPanel5.DataBindings.Add(funcOver4());

            this.wizardPanel5.Clear();
            this.wizardPanel5.PrepareForLoading();
            this.wizardPanel5.BeginAddRow();
            this.wizardPanel5.AddRows(baseOptions4);
            this.wizardPanel5.EndAddRow();

            List<int> onlyIndexesToHideForDry = new List<int>();
            List<int> onlyIndexesToHideForFuelStart = new List<int>();
            List<int> onlyIndexesToHideForProgressive = new List<int>();

            var rows = UIRowsHelper.FinishAdding(
                UIRowsHelper
                    .CreateNew()
                    .AddHeader(WIZARD_NAME, explan, this.Font.FontFamily)
                    .AddOption("N2O Enable", this.Font.FontFamily)
                    .AddGroupLabel("N20 Launch Activation", this.Font.FontFamily)
                    .AddOption("N2O Min TPS", this.Font.FontFamily, null, onlyIndexesToHideForDry)
                    .AddOption("TPS Pedal Window", this.Font.FontFamily, null, onlyIndexesToHideForDry)
                    .AddOption("Launch Sw Arm Time", this.Font.FontFamily, null, onlyIndexesToHideForDry)
                    .AddOption("N2O Min RPM", this.Font.FontFamily, null, onlyIndexesToHideForDry)
                    .AddOption("N2O Max RPM", this.Font.FontFamily, null, onlyIndexesToHideForDry)
                    .AddOption("N2O Min Load", this.Font.FontFamily, null, onlyIndexesToHideForDry)
                    .AddOption("N2O Max Load", this.Font.FontFamily, null, onlyIndexesToHideForDry)
                    .AddGroupLabel("N20 Pressure", this.Font.FontFamily)
                    .AddOption("N2O Min Press", this.Font.FontFamily, null, onlyIndexesToHideForDry)
                    .AddOption("N2O Press Delay", this.Font.FontFamily, null, onlyIndexesToHideForDry)
                    .AddGroupLabel("Solenoids", this.Font.FontFamily)
                    .AddOption("N2O Sol Freq", this.Font.FontFamily, null, onlyIndexesToHideForDry)
                    .AddOption("N2O Fuel Sol Freq", this.Font.FontFamily, null, onlyIndexesToHideForFuelStart)
                    .AddOption("N2O Dry Fuel Delay", this.Font.FontFamily, null, onlyIndexesToHideForDry)
                    .AddOption("Progressive Ramp", this.Font.FontFamily, null, onlyIndexesToHideForDry)
                    .AddOption("N2O Sol Start Duty", this.Font.FontFamily, null, onlyIndexesToHideForProgressive)
                    .AddOption("Fuel Sol Start Duty", this.Font.FontFamily, null, onlyIndexesToHideForFuelStart)
                    .AddSpacer(1)
                    .AddOption("N2O Ignition Timing", this.Font.FontFamily, null, onlyIndexesToHideForDry),
                0);

            Func<Binding> enablingFunc = () =>
            {
                Binding b = new Binding(
                    "Enabled",
                    cal.GetOptionAs<N2OEnable>("N2O Enable"),
                    "Value",
                    false,
                    BindingHelper.DisplayOnly);

                b.Format += (object o, ConvertEventArgs e) =>
                {
                    N2OEnableValues s = (N2OEnableValues)e.Value;
                    e.Value = (s >= N2OEnableValues.Enable1StageN2OSol);
                };

                return BindingHelper.Follow(b);
            };

            Func<Binding> funcOverstage2Enabled = () =>
            {
                Binding b = new Binding(
                    "Enabled",
                    cal.GetOptionAs<N2OEnable>("N2O Enable"),
                    "Value",
                    false,
                    BindingHelper.DisplayOnly);

                b.Format += (object o, ConvertEventArgs e) =>
                {
                    N2OEnableValues s = (N2OEnableValues)e.Value;
                    e.Value = (s == N2OEnableValues.Enable2StageN2OFuel || s == N2OEnableValues.Enable1StageN2OFuel);
                };

                return BindingHelper.Follow(b);
            };

            Func<Binding> funcOverprogressive = new Func<Binding>(delegate
            {
                Binding vis = new Binding(
                    "Visible",
                    cal.GetOption("Progressive Ramp"),
                    "Value",
                    false,
                    BindingHelper.DisplayOnly);

                vis.Format += (object o, ConvertEventArgs e) =>
                {
                    e.Value = cal.GetOption<float>("Progressive Ramp").Value != 0f;
                };

                return BindingHelper.Follow(vis);
            });

            this.tabControl1.DataBindings.Add(enablingFunc());

            foreach (var o in onlyIndexesToHideForDry)
            {
                if (rows[o].Item1 != null)
                {
                    rows[o].Item1.DataBindings.Add(enablingFunc());
                }

                if (rows[o].Item2 != null)
                {
                    rows[o].Item2.DataBindings.Add(enablingFunc());
                }

                if (rows[o].Item3 != null)
                {
                    rows[o].Item3.DataBindings.Add(enablingFunc());
                }
            }

            foreach (var o in onlyIndexesToHideForFuelStart)
            {
                if (rows[o].Item1 != null)
                {
                    rows[o].Item1.DataBindings.Add(funcOverstage2Enabled());
                }

                if (rows[o].Item2 != null)
                {
                    rows[o].Item2.DataBindings.Add(funcOverstage2Enabled());
                }

                if (rows[o].Item3 != null)
                {
                    rows[o].Item3.DataBindings.Add(funcOverstage2Enabled());
                }
            }

            foreach (var o in onlyIndexesToHideForProgressive)
            {
                if (rows[o].Item1 != null)
                {
                    rows[o].Item1.DataBindings.Add(enablingFunc());
                }

                if (rows[o].Item2 != null)
                {
                    rows[o].Item2.DataBindings.Add(enablingFunc());
                }

                if (rows[o].Item3 != null)
                {
                    rows[o].Item3.DataBindings.Add(enablingFunc());
                }

                if (rows[o].Item1 != null)
                {
                    rows[o].Item1.DataBindings.Add(funcOverprogressive());
                }

                if (rows[o].Item2 != null)
                {
                    rows[o].Item2.DataBindings.Add(funcOverprogressive());
                }

                if (rows[o].Item3 != null)
                {
                    rows[o].Item3.DataBindings.Add(funcOverprogressive());
                }
            }

            var baseControlsRow = UIRowsHelper.FinishAdding(
                UIRowsHelper
                    .CreateNew()
                    .AddSpacer(1),
                0);

            this.wizardPanel1.Clear();
            this.wizardPanel1.PrepareForLoading();
            this.wizardPanel1.BeginAddRow();
            this.wizardPanel1.AddRows(rows);
            this.wizardPanel1.AddRow(this.tabControl1, null, null);
            this.wizardPanel1.AddRows(baseControlsRow);
            this.wizardPanel1.EndAddRow();

            this.IsCalibrationLoaded = true;
		}

		/// <inheritdoc/>
		public void UnloadCalibration()
		{
			if(!this.IsCalibrationLoaded)
			{
				return;
			}

			BindingHelper.RemoveDataBindings(
				this.wizardPanel2,
				this.wizardPanel3,
				this.wizardPanel4,
				this.wizardPanel5,
				this.tabControl1
				);

			this.tabControl1.Parent.Controls.Remove(this.tabControl1);
			this.wizardPanel5.Clear();
			this.wizardPanel4.Clear();
			this.wizardPanel3.Clear();
			this.wizardPanel2.Clear();
			this.wizardPanel1.Clear();
			this.IsCalibrationLoaded = false;
		}

		/// <inheritdoc/>
		public void RefreshLiveData()
		{
		}

		/// <inheritdoc/>
		public void DoBeforeDisactive()
		{
		}

		/// <inheritdoc/>
		public void DoAfterDisactive()
		{
		}

		/// <inheritdoc/>
		public void DoBeforeActive()
		{
		}

		/// <inheritdoc/>
		public void DoAfterActive()
		{
		}

        /// <inheritdoc />
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardPanel2 = new WizardPanel();
            this.wizardPanel3 = new WizardPanel();
            this.wizardPanel4 = new WizardPanel();
            this.wizardPanel5 = new WizardPanel();
            this.wizardPanel1 = new WizardPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardPanel2
            // 
            this.wizardPanel2.Location = new System.Drawing.Point(0, 0);
            this.wizardPanel2.Name = "wizardPanel2";
            this.wizardPanel2.Size = new System.Drawing.Size(103, 158);
            this.wizardPanel2.TabIndex = 0;
            // 
            // wizardPanel3
            // 
            this.wizardPanel3.Location = new System.Drawing.Point(0, 0);
            this.wizardPanel3.Name = "wizardPanel3";
            this.wizardPanel3.Size = new System.Drawing.Size(104, 158);
            this.wizardPanel3.TabIndex = 1;
            // 
            // wizardPanel4
            // 
            this.wizardPanel4.Location = new System.Drawing.Point(0, 0);
            this.wizardPanel4.Name = "wizardPanel4";
            this.wizardPanel4.Size = new System.Drawing.Size(103, 158);
            this.wizardPanel4.TabIndex = 7;
            // 
            // wizardPanel5
            // 
            this.wizardPanel5.Location = new System.Drawing.Point(0, 0);
            this.wizardPanel5.Name = "wizardPanel5";
            this.wizardPanel5.Size = new System.Drawing.Size(104, 159);
            this.wizardPanel5.TabIndex = 8;
            // 
            // wizardPanel1
            // 
            this.wizardPanel1.Location = new System.Drawing.Point(40, 36);
            this.wizardPanel1.Name = "wizardPanel1";
            this.wizardPanel1.Size = new System.Drawing.Size(220, 173);
            this.wizardPanel1.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(80, 498);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(388, 195);
            this.tabControl1.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.wizardPanel2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(380, 169);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "N2O Stage 1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.wizardPanel3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(380, 169);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "N2O Stage 2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.wizardPanel4);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(380, 169);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "N2O Stage 3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.wizardPanel5);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(380, 169);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "N2O Stage 4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // N2OUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.wizardPanel1);
            this.Name = "N2OUserControl";
            this.Size = new System.Drawing.Size(480, 721);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
