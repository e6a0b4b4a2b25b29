/*
 * Builds a wizard page for injector settings: a scrolling panel of calibration option rows,
 * followed by an editable list with one row per injector in use. LoadCalibration lays out the rows
 * in a fixed order. It ties the visibility of the secondary rows to the "Has Secondary Injectors"
 * option and of the fuel property rows to an expander, and hands every row control to a live value
 * conditioner; UnloadCalibration undoes this. The list rows are the calibration's InjectorPhasing
 * options, refilled whenever the injector count or the secondary flag changes. Cell editors are
 * built when an edit starts, and their results are written straight into the calibration when it
 * finishes, with the list's own write-back cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using BrightIdeasSoftware;
using System.Drawing;
using GALRILOR.UI;
using GALRILOR.Database;


namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// Wizard page for injector setup, with a plain variant and a rotary variant chosen at
    /// construction; the rotary variant shows injectors numbered 4 and up as Primary, Secondary or
    /// Third Stage.
    /// </summary>
    public class InjectorSetupWizardUserControl : UserControl, IWizardUserControl
    {
        /// <summary>
        /// Page names returned by WizardName, which also serve as keys for the model's UI
        /// explanation text.
        /// </summary>
        public const string WIZARD_NAME = "Injector Setup";
        public const string WIZARD_NAME_ROTARY = "Injector Setup Rotary";


        /// <summary>
        /// Calibration option names looked up to label the O2 feedback choices; the PID names are
        /// tried before the input names.
        /// </summary>
        private const string LAMBDA1_PID_NAME = "Lambda1PID Feedback Input Selection";
        private const string LAMBDA2_PID_NAME = "Lambda2PID Feedback Input Selection";
        private const string LAMBDA1_INPUT = "Lambda 1 Input";
        private const string LAMBDA2_INPUT = "Lambda 2 Input";

        /// <summary>
        /// Created in LoadCalibration, so RefreshLiveData and the activation hooks need a load to
        /// have happened first.
        /// </summary>
        private GenericWizardUserControl.LiveValueConditioner _liveValueConditioner;

        private IContainer components;
        /// <summary>
        /// Created once by the designer code and reused across loads; LoadCalibration places it as
        /// the last row of the wizard panel.
        /// </summary>
        private GALRILORObjectListView galrilorObjectListView_Injectors;
        private OLVColumn olvColumn_Name;
        private OLVColumn olvColumn_Type;
        private OLVColumn olvColumn_Phasing;
        private OLVColumn olvColumn_O2Feedback;
        private WizardPanel wizardPanel1;

        #region Constructors
        /// <summary>
        /// Defaults to the non-rotary page.
        /// </summary>
        public InjectorSetupWizardUserControl()
            : this(false)
        {
        }

        public InjectorSetupWizardUserControl(bool useForRotary)
        {
            // Designer controls must exist before InitInjectorsOLV attaches column getters and
            // edit handlers to them.
            InitializeComponent();

            UseForRotary = useForRotary;
            IsCalibrationLoaded = false;
            InitInjectorsOLV();

            // Drops the designer layout, which holds both the list view and the panel, so that
            // only the panel remains, filling the control; the list view comes back later as a
            // panel row in LoadCalibration.
            Controls.Clear();

            wizardPanel1.Dock = DockStyle.Fill;

            Controls.Add(wizardPanel1);
        }
        #endregion

        #region IWizardUserControl Members
        #region IDisposable Memebers
        #endregion

        #region INotifyPropertyChanged Members
        #endregion

        #region Properties
        /// <summary>
        /// Fixed at construction; it decides the page name and how injectors 4 and up are shown and
        /// edited.
        /// </summary>
        public bool UseForRotary { get; private set; }

        public string WizardName
        {
            get { return UseForRotary ? WIZARD_NAME_ROTARY : WIZARD_NAME; }
        }

        public Control UIControl
        {
            get { return this; }
        }

        public IWizardUserControlParent UIParent { get; set; }

        #endregion

        #region Methods
        public void RegisterHelpText(StatusStripHelpLabel extender)
        {
            // Don't need this for static controls.
        }

        public void UnregisterHelpText(StatusStripHelpLabel extender)
        {
            // Don't need this for static controls.
        }

        /// <summary>
        /// Re-reads every visible list row so type, phasing and O2 feedback text follow calibration
        /// changes made elsewhere.
        /// </summary>
        public void RefreshNonDataBindingUI()
        {
            galrilorObjectListView_Injectors.RefreshObjects();
        }

        public void RefreshDatabaseRelatedUI()
        {
        }
        #endregion
        #endregion

        #region IWizardUserControl Loading / Unloading Members
        /// <summary>
        /// Guards LoadCalibration and UnloadCalibration so that each runs only when the page is in
        /// the opposite state, which makes repeated calls no-ops.
        /// </summary>
        public bool IsCalibrationLoaded { get; private set; }

        /// <summary>
        /// Builds the page for the current calibration. The steps run in order: fill the list,
        /// build the rows top to bottom, set visibility bindings on row ranges marked by the row
        /// count, then hand all rows to the panel.
        /// </summary>
        public void LoadCalibration()
        {
            if (IsCalibrationLoaded)
                return;

            Calibration c = WizardManager.GetInstance().Calibration;

            // Get information about this wizard for display.
            string explanation = c.ModelInfo.GetUIExplanation(WizardName);

            // Subscribes to the injector count and secondary flag and fills the list before it is
            // placed on the page.
            OLVLoadCalibration();

            // The conditioner is built with the RPM-is-0 expression; its warning label becomes the
            // first row, above the header.
            _liveValueConditioner = new GenericWizardUserControl.LiveValueConditioner(GenericWizardUserControl.LiveValueConditioner.EXPRESSION_RPM_IS_0);

            // Each row is a tuple of up to three controls; null slots are skipped by every loop
            // below.
            IList<Tuple<Control, Control, Control>> rows =
                UIRowsHelper.AddHeader(
                    UIRowsHelper.Add(
                        UIRowsHelper.CreateNew(), _liveValueConditioner.WarningLabel, null, null)
                    , WIZARD_NAME, explanation, this.Font.FontFamily);

            // Add widgets to rows.
            UIRowsHelper.AddBrowseLabel(
                UIRowsHelper.AddLabel(
                    UIRowsHelper.AddSpacer(
                        UIRowsHelper.AddOption(rows, FuelPressureRegulatorReference.FormatName(InjectorTypes.Primary), this.Font.FontFamily, null, null)
                    , 1)
                , "Primary Injector Flow Wizard Selection:", null)
            , InfinityTunerWizardTypes.InjectorFlow);

            // Marks where the secondary rows start: every row appended from here until the next
            // loop, spacer included, is bound to the secondary flag.
            int numPriA = rows.Count;


            UIRowsHelper.AddBrowseLabel(
                UIRowsHelper.AddLabel(
                    UIRowsHelper.AddSpacer(rows, 1)
                    , UseForRotary ? "Secondary/3rd Stage Injector Flow Wizard Selection:" : "Secondary Injector Flow Wizard Selection:", null)
            , InfinityTunerWizardTypes.SecondaryInjectorFlow);

            // Each control's Visible follows the Value of "Has Secondary Injectors", so these rows
            // appear only when that option allows.
            foreach (var t in rows.Where((t, index) => index >= numPriA))
            {
                if (t.Item1 != null)
                    BindingHelper.Follow(t.Item1.DataBindings.Add("Visible", c.GetOption("Has Secondary Injectors"), "Value", false, BindingHelper.DisplayOnly));
                if (t.Item2 != null)
                    BindingHelper.Follow(t.Item2.DataBindings.Add("Visible", c.GetOption("Has Secondary Injectors"), "Value", false, BindingHelper.DisplayOnly));
                if (t.Item3 != null)
                    BindingHelper.Follow(t.Item3.DataBindings.Add("Visible", c.GetOption("Has Secondary Injectors"), "Value", false, BindingHelper.DisplayOnly));
            }

            // Still in Primary.
            UIRowsHelper.AddOption(UIRowsHelper.AddSpacer(rows, 1), "Primary Injector Duty Limit", this.Font.FontFamily, null, null);

            // Continue adding to primary region of page.
            UIRowsHelper.AddWizardScript(
                UIRowsHelper.AddOption(
                    UIRowsHelper.AddOption(rows, "Number of Injectors", this.Font.FontFamily, null, null),
                    "Has Secondary Injectors", this.Font.FontFamily, null, null),
            InfinityTunerWizardTypes.PropertyChange, // link this option with other settings.
            "Primary Fuel Type", "Custom");

            // The rows after this expander are bound to its Expanded property, so they appear only
            // while it is open.
            ExpanderLabel el = UIRowsHelper.CreateExpanderLabel("Fuel Properties", this.Font.FontFamily);

            UIRowsHelper.Add(rows, el, null, null);

            // Only the two primary fuel property rows added next fall at or after this index.
            int numPriB = rows.Count;

            UIRowsHelper.AddOption(rows, FuelSpecificGravity.FormatName(InjectorTypes.Primary), this.Font.FontFamily, null, null);
            UIRowsHelper.AddOption(rows, FuelStoichRatio.FormatName(InjectorTypes.Primary), this.Font.FontFamily, null, null);

            foreach (var t in rows.Where((t, index) => index >= numPriB))
            {
                // Can't see these settings when the extender is closed.
                if (t.Item1 != null)
                    t.Item1.DataBindings.Add("Visible", el, "Expanded");
                if (t.Item2 != null)
                    t.Item2.DataBindings.Add("Visible", el, "Expanded");
                if (t.Item3 != null)
                    t.Item3.DataBindings.Add("Visible", el, "Expanded");
            }

            // The index is reused to mark the start of the secondary fuel rows, covering the fuel
            // type script row and both property rows.
            numPriA = rows.Count;
            UIRowsHelper.AddWizardScript(
                rows,
            InfinityTunerWizardTypes.SecondaryPropertyChange, // link this option with other settings.
            "Secondary Fuel Type", "Custom");

            UIRowsHelper.AddOption(rows, FuelSpecificGravity.FormatName(InjectorTypes.Secondary), this.Font.FontFamily, null, null);
            UIRowsHelper.AddOption(rows, FuelStoichRatio.FormatName(InjectorTypes.Secondary), this.Font.FontFamily, null, null);

            // Same secondary flag binding as above, but each control is passed to CreateControl
            // before its binding is added.
            foreach (var t in rows.Where((t, index) => index >= numPriA))
            {
                if (t.Item1 != null)
                {
                    BindingHelper.CreateControl(t.Item1);
                    BindingHelper.Follow(t.Item1.DataBindings.Add("Visible", c.GetOption("Has Secondary Injectors"), "Value", false, BindingHelper.DisplayOnly));
                }

                if (t.Item2 != null)
                {
                    BindingHelper.CreateControl(t.Item2);
                    BindingHelper.Follow(t.Item2.DataBindings.Add("Visible", c.GetOption("Has Secondary Injectors"), "Value", false, BindingHelper.DisplayOnly));
                }

                if (t.Item3 != null)
                {
                    BindingHelper.CreateControl(t.Item3);
                    BindingHelper.Follow(t.Item3.DataBindings.Add("Visible", c.GetOption("Has Secondary Injectors"), "Value", false, BindingHelper.DisplayOnly));
                }
            }

            // The list view is the final row, so it sits below every option row.
            UIRowsHelper.Add(rows, galrilorObjectListView_Injectors, null, null);

            // Row building ends here; nothing is appended to the rows after this call.
            UIRowsHelper.FinishAdding(rows, 0);

            // Make sure everything is setup to not display when rpm = 0.
            _liveValueConditioner.TargetControls.AddRange(rows.SelectMany(t => new Control[] { t.Item1, t.Item2, t.Item3 }).Where(ctl => (ctl != null)));

            // Add panel (containing calibration option widgets) to the user control.
            wizardPanel1.Clear();
            // Panel steps run in this order: prepare, open the add, add all rows, then close it.
            wizardPanel1.PrepareForLoading();
            wizardPanel1.BeginAddRow();
            wizardPanel1.AddRows(rows);
            wizardPanel1.EndAddRow();

            IsCalibrationLoaded = true;
        }

        /// <summary>
        /// Reverses LoadCalibration: it unsubscribes and empties the list, then takes the list view
        /// out of its parent. This runs before the panel is cleared, so that the clear, which
        /// disposes the panel's controls, leaves the list view alive for the next load.
        /// </summary>
        public void UnloadCalibration()
        {
            if (!IsCalibrationLoaded)
                return;

            OLVUnloadCalibration();
            // Remove OLV.
            galrilorObjectListView_Injectors.Parent.Controls.Remove(galrilorObjectListView_Injectors);

            // Dispose of controls that we're no longer using.
            wizardPanel1.Clear();

            IsCalibrationLoaded = false;
        }
        #endregion

        #region RefreshLiveValues Memebers
        /// <summary>
        /// Passes the latest live values to the conditioner, which shows or hides the target
        /// controls and warning label based on its RPM expression.
        /// </summary>
        public void RefreshLiveData()
        {
            _liveValueConditioner.Process();
        }
        #endregion

        #region IWizardUserControl Wizard Switching Members
        /// <summary>
        /// Pairs with DoBeforeActive: the live channel is registered only while this page is
        /// active.
        /// </summary>
        public void DoBeforeDisactive()
        {
            _liveValueConditioner.UnregisterLiveChannel();
        }

        public void DoAfterDisactive()
        {
        }

        /// <summary>
        /// Also refreshes the list so changes made on other pages show when this page returns.
        /// </summary>
        public void DoBeforeActive()
        {
            _liveValueConditioner.RegisterLiveChannel();

            galrilorObjectListView_Injectors.RefreshObjects();
        }

        public void DoAfterActive()
        {
        }
        #endregion

        #region OLV
        /// <summary>
        /// The handlers added here must be the same methods removed in OLVUnloadCalibration, or the
        /// options keep calling into an unloaded page.
        /// </summary>
        private void OLVLoadCalibration()
        {
            // Watch for changes in # of injectors.
            ICalibrationOptionBase op1 = WizardManager.GetInstance().Calibration.GetOption("Number of Injectors");
            op1.PropertyChanged += HandleICPropertyChanged;

            ICalibrationOptionBase op2 = WizardManager.GetInstance().Calibration.GetOption("Has Secondary Injectors");
            op2.PropertyChanged += HandleHSIPropertyChanged;

            DisplayUsedInjectorsInOLV();
        }


        private void OLVUnloadCalibration()
        {
            // With no calibration there are no options to unsubscribe from, so only the list is
            // cleared.
            if (WizardManager.GetInstance().Calibration != null)
            {
                // Stop watching for changes in # of injectors.
                InjectorCount op = WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors");
                op.PropertyChanged -= HandleICPropertyChanged;

                ICalibrationOptionBase op2 = WizardManager.GetInstance().Calibration.GetOption("Has Secondary Injectors");
                op2.PropertyChanged -= HandleHSIPropertyChanged;
            }

            ClearOLV();
        }

        /// <summary>
        /// Only changes to the option's Value refill the list; other property names are ignored.
        /// </summary>
        private void HandleICPropertyChanged(object o, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "Value"))
            {
                DisplayUsedInjectorsInOLV();
            }
        }

        private void HandleHSIPropertyChanged(object o, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "Value"))
            {
                DisplayUsedInjectorsInOLV();
            }
        }

        /// <summary>
        /// Row objects are the calibration's InjectorPhasing options themselves, so the Phasing
        /// column, whose AspectName is "Value", reads and shows each option's value directly. An
        /// injector appears only if the count option reports it as used; for example, with a count
        /// using injectors 0 to 3, the options for 4 and up are left out.
        /// </summary>
        private void DisplayUsedInjectorsInOLV()
        {
            IEnumerable<InjectorPhasing> allInj =
                WizardManager.GetInstance().Calibration.AllOptions.
                    Where(op => op is InjectorPhasing).Cast<InjectorPhasing>();

            InjectorCount inc = WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors");

            IEnumerable<InjectorPhasing> usedInj = allInj.Where(ip => inc.IsInjectorUsed(ip.InjectorNumber));

            galrilorObjectListView_Injectors.SetObjects(usedInj);
        }

        private void ClearOLV()
        {
            galrilorObjectListView_Injectors.ClearObjects();
        }
        #endregion


        /// <summary>
        /// Wires the columns: Name, Type and O2 Feedback compute text through getters, while
        /// Phasing reads Value and formats it here. It also hooks the edit events that replace the
        /// list's default editing.
        /// </summary>
        private void InitInjectorsOLV()
        {
            olvColumn_Name.AspectGetter = (object rowObject) =>
                {
                    byte inum = ((InjectorPhasing)rowObject).InjectorNumber;

                    // InjectorNumber is zero-based, so injector 0 is shown as "Injector 1".
                    return string.Format("Injector {0}", inum + 1);
                };

            // Phasing value is displayed differently.
            olvColumn_Phasing.AspectToStringConverter = (object aspect) =>
               {
                   // The aspect is cast straight to float; 12.5 is shown as "12.50".
                   return ((float)aspect).ToString("F2");
               };

            olvColumn_Type.AspectGetter = (object rowObject) =>
                {
                    byte inum = ((InjectorPhasing)rowObject).InjectorNumber;

                    //
                    //  *  :  Injector Type  :  3rd: Y/N  :  Rotary Injector Type
                    //  *  =  8A             =  Y        =  APRI
                    //  *  =  8A             =  N        =  SEC
                    //  *  =  PRI            =  N        =  PRI
                    //  *  =  SEC            =  N        =  SEC
                    //  *

                    if (UseForRotary)
                    {
                        // Only injectors 4 and up get rotary labels. For example, injector 5 of
                        // type Secondary with its 3rd stage option true shows ThirdStage; a
                        // Primary type stays Primary without the flag being read.
                        if (inum >= 4)
                        {
                            // Get the type.
                            InjectorTypes type = WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors").GetInjectorType(inum);

                            // Setup a dummy rotary type.
                            RotaryInjectorTypes rtype = RotaryInjectorTypes.Primary;

                            if (type == InjectorTypes.Secondary)
                            {
                                bool Is3rdStage = WizardManager.GetInstance().Calibration.GetOptionAs<Injector3rdStageEnabled>(Injector3rdStageEnabled.GetName(inum)).Value;

                                // Secondary OR Third.
                                rtype = Is3rdStage ? RotaryInjectorTypes.ThirdStage : RotaryInjectorTypes.Secondary;
                            }

                            return ValueStringConverters.RotaryInjectorTypeConverter(rtype);
                        }
                        else
                        {
                            // Primary / Secondary
                            return WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors").GetInjectorType(inum);
                        }
                    }
                    else
                    {
                        // Primary / Secondary
                        return WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors").GetInjectorType(inum);
                    }
                };


            // Shows which lambda sensor feeds this injector. For Lambda1 or Lambda2, the text
            // comes from the PID selection option if present, else from the input option. If
            // neither exists, or the source is any other value, the enum itself is returned for
            // display.
            olvColumn_O2Feedback.AspectGetter = (object rowObject) =>
            {
                byte inum = ((InjectorPhasing)rowObject).InjectorNumber;

                LambdaSensors l = WizardManager.GetInstance().Calibration.GetOptionAs<InjectorLambdaFBSource>(InjectorLambdaFBSource.FormatName(inum)).Value;

                // Lookup value.
                ICalibrationOptionBase op = null;

                switch (l)
                {
                    case LambdaSensors.Lambda1:
                        // lambda 1 pid.
                        op = WizardManager.GetInstance().Calibration.GetOption(InjectorSetupWizardUserControl.LAMBDA1_PID_NAME);
                        if (op != null)
                            return op.ValueString;

                        // lambda 1 input
                        op = WizardManager.GetInstance().Calibration.GetOption(InjectorSetupWizardUserControl.LAMBDA1_INPUT);
                        if (op != null)
                            return op.ValueString;
                        break;

                    case LambdaSensors.Lambda2:
                        // lambda 2 pid.
                        op = WizardManager.GetInstance().Calibration.GetOption(InjectorSetupWizardUserControl.LAMBDA2_PID_NAME);
                        if (op != null)
                            return op.ValueString;

                        // lambda 2 input.
                        op = WizardManager.GetInstance().Calibration.GetOption(InjectorSetupWizardUserControl.LAMBDA2_INPUT);
                        if (op != null)
                            return op.ValueString;
                        break;
                }

                return l;
            };

            galrilorObjectListView_Injectors.CellEditStarting += galrilorObjectListView_Injectors_CellEditStarting;
            galrilorObjectListView_Injectors.CellEditFinishing += galrilorObjectListView_Injectors_CellEditFinishing;
        }



        /// <summary>
        /// Supplies the editor control for each editable column; the Name column is marked not
        /// editable in the designer code. Rows without an object cancel the edit.
        /// </summary>
        void galrilorObjectListView_Injectors_CellEditStarting(object sender, CellEditEventArgs e)
        {
            if (e.RowObject == null)
            {
                e.Cancel = true;
                return;
            }

            if (e.Column == olvColumn_Type)
            {
                ComboBox cb = new ComboBox();
                // A binding context of its own, set before the items: under Mono a combo that gets one
                // from the list selects its first item in place of the injector's type.
                cb.BindingContext = new BindingContext();
                // Opens the drop-down as soon as the editor gains focus, so one activation shows
                // the choices.
                cb.GotFocus += (o, ee) =>
                    {
                        cb.DroppedDown = true;
                    };
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                cb.Bounds = e.CellBounds;

                byte inum = ((InjectorPhasing)e.RowObject).InjectorNumber;

                // Without secondary injectors, the only choice offered is Primary.
                if (WizardManager.GetInstance().Calibration.GetOption<bool>("Has Secondary Injectors").Value)
                {
                    if (UseForRotary)
                    {
                        // Injectors 4 and up on the rotary page pick a rotary type, which is
                        // mapped back to a type plus a 3rd stage flag when the edit finishes.
                        if (inum >= 4)
                        {
                            // Setup rotary types.
                            cb.SetupDataSource<RotaryInjectorTypes>(
                                EnumHelper.GetEnumArray<RotaryInjectorTypes>(EnumHelper.SkipLastItem.First), // Skip --
                                ValueStringConverters.RotaryInjectorTypeConverter,
                                false);

                            // Get the type.
                            InjectorTypes type = WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors").GetInjectorType(inum);

                            switch (type)
                            {
                                case InjectorTypes.Primary:
                                    // Primary
                                    cb.SelectedValue = RotaryInjectorTypes.Primary;
                                    break;

                                case InjectorTypes.Secondary:
                                    // Secondary / Third
                                    bool Is3rdStage = WizardManager.GetInstance().Calibration.GetOptionAs<Injector3rdStageEnabled>(Injector3rdStageEnabled.GetName(inum)).Value;
                                    cb.SelectedValue = Is3rdStage ? RotaryInjectorTypes.ThirdStage : RotaryInjectorTypes.Secondary;
                                    break;
                            }
                        }
                        else
                        {
                            cb.SetupDataSource<InjectorTypes>(
                                EnumHelper.GetEnumArray<InjectorTypes>(EnumHelper.SkipLastItem.First), // Skip --
                                null,
                                false);

                            cb.SelectedValue = WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors").GetInjectorType(inum);
                        }
                    }
                    else
                    {
                        cb.SetupDataSource<InjectorTypes>(
                            EnumHelper.GetEnumArray<InjectorTypes>(EnumHelper.SkipLastItem.First), // Skip --
                            null,
                            false);

                        cb.SelectedValue = WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors").GetInjectorType(inum);
                    }
                }
                else
                {
                    cb.SetupDataSource(new InjectorTypes[] { InjectorTypes.Primary }, null, false);

                    cb.SelectedValue = WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors").GetInjectorType(inum);
                }

                e.Control = cb;
            }
            else if (e.Column == olvColumn_O2Feedback)
            {
                // O2 feedback choices are shown as the PID option strings if both exist, else the
                // input option strings if both exist, else the sensor enum values. Both string
                // lists are in Lambda1, Lambda2 order, which is what the SelectedIndex mapping in
                // CellEditFinishing depends on.
                ComboBox cb = new ComboBox();
                cb.GotFocus += (o, ee) =>
                    {
                        cb.DroppedDown = true;
                    };

                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                cb.Bounds = e.CellBounds;

                List<string> strings = new List<string>();

                // Lookup value.
                ICalibrationOptionBase op11 = WizardManager.GetInstance().Calibration.GetOption(InjectorSetupWizardUserControl.LAMBDA1_PID_NAME);
                ICalibrationOptionBase op12 = WizardManager.GetInstance().Calibration.GetOption(InjectorSetupWizardUserControl.LAMBDA2_PID_NAME);
                ICalibrationOptionBase op21 = WizardManager.GetInstance().Calibration.GetOption(InjectorSetupWizardUserControl.LAMBDA1_INPUT);
                ICalibrationOptionBase op22 = WizardManager.GetInstance().Calibration.GetOption(InjectorSetupWizardUserControl.LAMBDA2_INPUT);

                if ((op11 != null) && (op12 != null))
                {
                    strings.Add(op11.ValueString);
                    strings.Add(op12.ValueString);

                    cb.SetupDataSource(strings, null, false);
                }
                else if ((op21 != null) && (op22 != null))
                {
                    strings.Add(op21.ValueString);
                    strings.Add(op22.ValueString);

                    cb.SetupDataSource(strings, null, false);
                }
                else
                {
                    cb.SetupDataSource<LambdaSensors>(
                        // Skip the "--" choice
                        EnumHelper.GetEnumArray<LambdaSensors>(EnumHelper.SkipLastItem.First),
                        null,
                        false);
                }

                byte inum = ((InjectorPhasing)e.RowObject).InjectorNumber;

                cb.SelectedValue = WizardManager.GetInstance().Calibration.GetOptionAs<InjectorLambdaFBSource>(InjectorLambdaFBSource.FormatName(inum)).Value;

                e.Control = cb;
            }
            else if (e.Column == olvColumn_Phasing)
            {
                byte inum = ((InjectorPhasing)e.RowObject).InjectorNumber;

                // The editor's range and starting value come from the injector's own phasing
                // option.
                InjectorPhasing ip = WizardManager.GetInstance().Calibration.GetOptionAs<InjectorPhasing>(InjectorPhasing.FormatName(inum));

                NumericUpDown nud = new NumericUpDown();
                nud.Bounds = e.CellBounds;
                nud.DecimalPlaces = 2;
                // Minimum and Maximum are set before Value because NumericUpDown rejects a value
                // outside its current range; the option's value must lie within its own min and
                // max.
                nud.Minimum = Convert.ToDecimal(ip.MinValue);
                nud.Maximum = Convert.ToDecimal(ip.MaxValue);
                nud.Value = Convert.ToDecimal(ip.Value);

                e.Control = nud;
            }
        }

        /// <summary>
        /// Writes each editor's result into the calibration option it stands for, then redraws the
        /// row from the calibration.
        /// </summary>
        void galrilorObjectListView_Injectors_CellEditFinishing(object sender, CellEditEventArgs e)
        {
            // An edit already cancelled writes nothing.
            if (e.Cancel)
                return;

            if (e.RowObject == null)
                return;

            if (e.Column == olvColumn_Type)
            {
                ComboBox cb = (ComboBox)e.Control;

                byte inum = ((InjectorPhasing)e.RowObject).InjectorNumber;

                if (UseForRotary)
                {
                    if (inum >= 4)
                    {
                        // Rotary mapping: Primary stores Primary with 3rd stage off, Secondary
                        // stores Secondary with it off, and ThirdStage stores Secondary with
                        // it on.
                        RotaryInjectorTypes rtype = (RotaryInjectorTypes)cb.SelectedValue;

                        // PRI/SEC/SECTRD
                        //

                        InjectorTypes type = rtype == RotaryInjectorTypes.Primary ? InjectorTypes.Primary : InjectorTypes.Secondary;
                        // Set type.
                        WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors").SetInjectorType(inum, type);

                        // Set 3rd.
                        bool Is3rdStage = rtype == RotaryInjectorTypes.ThirdStage ? true : false;
                        // The type is stored first, then the 3rd stage flag; ThirdStage is the
                        // only rotary choice that sets the flag to true.
                        WizardManager.GetInstance().Calibration.GetOptionAs<Injector3rdStageEnabled>(Injector3rdStageEnabled.GetName(inum)).Value = Is3rdStage;
                    }
                    else
                    {
                        WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors").SetInjectorType(inum, (InjectorTypes)cb.SelectedValue);
                    }
                }
                else
                {
                    WizardManager.GetInstance().Calibration.GetOptionAs<InjectorCount>("Number of Injectors").SetInjectorType(inum, (InjectorTypes)cb.SelectedValue);
                }
            }
            else if (e.Column == olvColumn_O2Feedback)
            {
                ComboBox cb = (ComboBox)e.Control;

                byte inum = ((InjectorPhasing)e.RowObject).InjectorNumber;

                // The selected index is stored as a sensor value plus one, so the first choice
                // stores 1 and the second stores 2, whichever list was shown.
                WizardManager.GetInstance().Calibration.GetOptionAs<InjectorLambdaFBSource>(InjectorLambdaFBSource.FormatName(inum)).Value = (LambdaSensors)(byte)(cb.SelectedIndex + 1);
            }
            else if (e.Column == olvColumn_Phasing)
            {
                NumericUpDown nud = (NumericUpDown)e.Control;

                byte inum = ((InjectorPhasing)e.RowObject).InjectorNumber;

                // The editor's decimal is converted to float to match the option's value type.
                WizardManager.GetInstance().Calibration.GetOptionAs<InjectorPhasing>(InjectorPhasing.FormatName(inum)).Value = Convert.ToSingle(nud.Value);
            }

            // Update back to olv.
            galrilorObjectListView_Injectors.RefreshItem(e.ListViewItem);

            // NOTE: e.Cancel will invalidate aspectting and cause editing based on the string.
            e.Cancel = true;
        }

        /// <summary>
        /// Disposes the designer component container when disposing; child controls still in
        /// Controls are handled by the base class.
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
        /// Designer layout. The positions and sizes here are mostly replaced by the constructor,
        /// which clears Controls and docks the panel. Edits start on double click, Phasing binds to
        /// the row object's Value, and the other columns use the getters set in InitInjectorsOLV.
        /// </summary>
        private void InitializeComponent()
        {
            this.galrilorObjectListView_Injectors = new GALRILORObjectListView();
            this.olvColumn_Name = new OLVColumn();
            this.olvColumn_Type = new OLVColumn();
            this.olvColumn_Phasing = new OLVColumn();
            this.olvColumn_O2Feedback = new OLVColumn();
            this.wizardPanel1 = new WizardPanel();
            ((ISupportInitialize)(this.galrilorObjectListView_Injectors)).BeginInit();
            this.SuspendLayout();
            // 
            // galrilorObjectListView_Injectors
            // 
            this.galrilorObjectListView_Injectors.AllColumns.Add(this.olvColumn_Name);
            this.galrilorObjectListView_Injectors.AllColumns.Add(this.olvColumn_Type);
            this.galrilorObjectListView_Injectors.AllColumns.Add(this.olvColumn_Phasing);
            this.galrilorObjectListView_Injectors.AllColumns.Add(this.olvColumn_O2Feedback);
            this.galrilorObjectListView_Injectors.CellEditActivation = ObjectListView.CellEditActivateMode.DoubleClick;
            this.galrilorObjectListView_Injectors.Columns.AddRange(new ColumnHeader[] {
            this.olvColumn_Name,
            this.olvColumn_Type,
            this.olvColumn_Phasing,
            this.olvColumn_O2Feedback});
            this.galrilorObjectListView_Injectors.FullRowSelect = true;
            this.galrilorObjectListView_Injectors.GridLines = true;
            this.galrilorObjectListView_Injectors.Location = new Point(17, 87);
            this.galrilorObjectListView_Injectors.MultiSelect = false;
            this.galrilorObjectListView_Injectors.Name = "galrilorObjectListView_Injectors";
            this.galrilorObjectListView_Injectors.SelectColumnsMenuStaysOpen = false;
            this.galrilorObjectListView_Injectors.SelectColumnsOnRightClick = false;
            this.galrilorObjectListView_Injectors.ShowGroups = false;
            this.galrilorObjectListView_Injectors.Size = new Size(336, 229);
            this.galrilorObjectListView_Injectors.TabIndex = 5;
            this.galrilorObjectListView_Injectors.UseCompatibleStateImageBehavior = false;
            this.galrilorObjectListView_Injectors.UseOverlays = false;
            this.galrilorObjectListView_Injectors.View = View.Details;
            // 
            // olvColumn_Name
            // 
            this.olvColumn_Name.AspectName = "";
            this.olvColumn_Name.IsEditable = false;
            this.olvColumn_Name.Text = "Injector";
            // 
            // olvColumn_Type
            // 
            this.olvColumn_Type.AspectName = "";
            this.olvColumn_Type.HeaderTextAlign = HorizontalAlignment.Center;
            this.olvColumn_Type.Text = "Type";
            this.olvColumn_Type.TextAlign = HorizontalAlignment.Center;
            // 
            // olvColumn_Phasing
            // 
            this.olvColumn_Phasing.AspectName = "Value";
            this.olvColumn_Phasing.HeaderTextAlign = HorizontalAlignment.Center;
            this.olvColumn_Phasing.Text = "Phasing";
            this.olvColumn_Phasing.TextAlign = HorizontalAlignment.Center;
            // 
            // olvColumn_O2Feedback
            // 
            this.olvColumn_O2Feedback.AspectName = "";
            this.olvColumn_O2Feedback.FillsFreeSpace = true;
            this.olvColumn_O2Feedback.HeaderTextAlign = HorizontalAlignment.Center;
            this.olvColumn_O2Feedback.Text = "O2 Feedback";
            this.olvColumn_O2Feedback.TextAlign = HorizontalAlignment.Center;
            // 
            // wizardPanel1
            // 
            this.wizardPanel1.Location = new Point(17, 20);
            this.wizardPanel1.Name = "wizardPanel1";
            this.wizardPanel1.Size = new Size(131, 31);
            this.wizardPanel1.TabIndex = 56;
            // 
            // InjectorSetupWizardUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.galrilorObjectListView_Injectors);
            this.Controls.Add(this.wizardPanel1);
            this.Name = "InjectorSetupWizardUserControl";
            this.Size = new Size(400, 428);
            ((ISupportInitialize)(this.galrilorObjectListView_Injectors)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
