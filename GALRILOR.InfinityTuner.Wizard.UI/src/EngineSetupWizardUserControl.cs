/*
 * Builds the engine setup wizard page from the current calibration and keeps its controls tied to
 * the calibration options. LoadCalibration subscribes to four option events, binds the firing
 * order and injector firing order combos, and then builds an ordered list of rows that goes to
 * wizardPanel1 and to the live value conditioner. UnloadCalibration undoes those subscriptions and
 * bindings, and the IsCalibrationLoaded flag keeps either method from running twice in a row. When
 * an option's list of choices changes, the handlers rebuild the matching combo's items, and
 * changes to ignition type or coil count recompute the spark events per cycle. The activation
 * hooks need LoadCalibration to have created the conditioner first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Diagnostics;

using GALRILOR.Database;
using GALRILOR.UI;
using GALRILOR.InfinityTuner.Wizard;
using GALRILOR.Common;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public partial class EngineSetupWizardUserControl : UserControl, IWizardUserControl
    {
        public const string WIZARD_NAME_OLD    = "Basic";
        public const string WIZARD_NAME        = "Engine";
        public const string WIZARD_NAME_ROTARY = "Engine Rotary";
        /// <summary>
        /// Option key read by both HandleITPropertyChanged and HandleCCPropertyChanged; the
        /// calibration may not contain it.
        /// </summary>
        public const string SPARKS_PER_CYCLE   = "Sparks Events Per Engine Cycle";

        /// <summary>
        /// When true, LoadCalibration leaves out the cylinder count and cycle type rows.
        /// </summary>
        public bool UseForRotary { get; private set; }
        /// <summary>
        /// Used to look up the user explanation text, while the header itself always shows
        /// WIZARD_NAME.
        /// </summary>
        public string WizardName { get; private set; }
        public EngineSetupWizardUserControl(string wizardName, bool useForRotary)
        {
            InitializeComponent();

            IsCalibrationLoaded = false;
            
            // The designer added every control directly to this UserControl; clearing them leaves
            // wizardPanel1 as the only child, and the other controls are placed later through the
            // rows passed to wizardPanel1.
            Controls.Clear();

            wizardPanel1.Dock  = System.Windows.Forms.DockStyle.Fill;
            Controls.Add(wizardPanel1);
            
            WizardName   = wizardName;
            UseForRotary = useForRotary;
        }

        #region IWizardUserControl Members

        #region DATABINDING STUFF

        /// <summary>
        /// The page is its own UI control.
        /// </summary>
        public Control UIControl { get { return this; } } 

        public IWizardUserControlParent UIParent { get; set; }

        /// <summary>
        /// The help text hooks and non-binding refresh are deliberately empty for this page.
        /// </summary>
        public void RegisterHelpText( StatusStripHelpLabel extender ) { }
        public void UnregisterHelpText( StatusStripHelpLabel extender ) { }

        public void RefreshNonDataBindingUI( ) { }


        public bool IsCalibrationLoaded { get; private set; }

        /// <summary>
        /// Expects LoadCalibration to have run, so that the firing order combo has its binding at
        /// index 0 and the injector combo has its value binding at 0 and its visibility binding at
        /// 1. Each binding is detached while its item list is replaced and attached again
        /// afterwards, so SelectedValue is applied against the new list.
        /// </summary>
        public void RefreshDatabaseRelatedUI() 
        {
            var cal = WizardManager.GetInstance( ).Calibration;
            
            Binding firingOrderComboBoxBinding = comboBox_FiringOrder.DataBindings[0];
            comboBox_FiringOrder.DataBindings.Clear();

            var firingOrder = cal.GetOptionAs<FiringOrder>( "Firing Order" );
            comboBox_FiringOrder.SetupDataSource(firingOrder.ValueStringSelections);

            comboBox_FiringOrder.DataBindings.Add( firingOrderComboBoxBinding );

            Binding ifo        = comboBox_InjectorFiringOrder.DataBindings[0];
            Binding ifoVisible = comboBox_InjectorFiringOrder.DataBindings[1];
            comboBox_InjectorFiringOrder.DataBindings.Clear();

            var ifoOption = cal.GetOptionAs<InjectorFiringOrder>( "Injector Firing Order" );
            comboBox_InjectorFiringOrder.SetupDataSource( ifoOption.ValueStringSelections );

            comboBox_InjectorFiringOrder.DataBindings.Add( ifo );
            comboBox_InjectorFiringOrder.DataBindings.Add( ifoVisible );
        }

        public void LoadCalibration( )
        {
            // A second load without an unload would subscribe the handlers twice and add duplicate
            // bindings, so it returns early.
            if(IsCalibrationLoaded) return;
            
            var cal = WizardManager.GetInstance().Calibration;

            var userExplanation = cal.ModelInfo.GetUIExplanation(WizardName);

            //Important: since we are dealing with the UI code, all interactions must be done on the UI thread.
            //With bindings it generally isn't an issue. However with this complicated dynamic UI code, we must be
            //extremely careful.

            var ignitionType = cal.GetOptionAs<IgnitionType>( "Ignition Type" );
            // Ignition type and coil count changes only drive the spark events per cycle option;
            // see the two handlers.
            ignitionType.PropertyChanged += HandleITPropertyChanged;
            
            var coilCount      = cal.GetOptionAs<CoilCount>( "Number of Coils" );
            coilCount.PropertyChanged += HandleCCPropertyChanged;

            FiringOrder firingOrder = cal.GetOptionAs<FiringOrder>( "Firing Order" );
            comboBox_FiringOrder.SetupDataSource( firingOrder.ValueStringSelections );
            // The value binding is added first so that it sits at index 0, which the refresh code
            // and HandleFOPropertyChanged depend on.
            comboBox_FiringOrder.DataBindings.Add( "SelectedValue", firingOrder,
              "Value",
              false,
              DataSourceUpdateMode.OnPropertyChanged );

            firingOrder.PropertyChanged += HandleFOPropertyChanged;

            // The customize link shows only while the firing order reports that its degrees can be
            // customized.
            linkLabel_CustomizeFiringOrder.DataBindings.Add( "Visible", firingOrder,
              "CanCustomizeFiringDegrees",
              false,
              DataSourceUpdateMode.OnPropertyChanged );


            var ifo = cal.GetOptionAs<InjectorFiringOrder>("Injector Firing Order");
            comboBox_InjectorFiringOrder.SetupDataSource( ifo.ValueStringSelections );
            // This becomes index 0 of the injector combo's bindings; the visibility binding added
            // below becomes index 1.
            comboBox_InjectorFiringOrder.DataBindings.Add( "SelectedValue", ifo,
              "Value",
              false,
              DataSourceUpdateMode.OnPropertyChanged );

            ifo.PropertyChanged += HandleIFOPropertyChanged;

            // A factory rather than one shared binding, because a WinForms Binding can belong to
            // only one control and both the label and the combo need one.
            Func<Binding> MakeIFOVisibleBinding = delegate()
            {
                // Formatting is enabled so that the Format handler can turn the enum into a bool.
                // Only WastedSpark shows the injector firing order.
                var visibleBinding = new Binding( "Visible", cal.GetOptionAs<IgnitionType>( "Ignition Type" ), "Value", true, DataSourceUpdateMode.OnPropertyChanged );

                visibleBinding.Format += ( object o, ConvertEventArgs e ) =>
                {
                    var value = (IgnitionTypes)e.Value;
                    // For example, WastedSpark gives true and the row is shown, while Sequential
                    // gives false and it is hidden.
                    e.Value = value == IgnitionTypes.WastedSpark;
                };

                visibleBinding.Parse += ( object o, ConvertEventArgs e ) =>
                {
                    // Returning the option's current value means a change to Visible never writes
                    // a new ignition type back.
                    e.Value = cal.GetOptionAs<IgnitionType>( "Ignition Type" ).Value;
                };

                return BindingHelper.Follow( visibleBinding );
            };

            label_IFO.DataBindings.Add( MakeIFOVisibleBinding( ) );
            comboBox_InjectorFiringOrder.DataBindings.Add( MakeIFOVisibleBinding( ) );

            _liveValueConditioner = new GenericWizardUserControl.LiveValueConditioner( GenericWizardUserControl.LiveValueConditioner.EXPRESSION_RPM_IS_0 );

           // Starts the row list with the live value warning label, then the header with the
           // explanation, then Engine Displacement.
           var uiRowsHelper10 = 
            UIRowsHelper.AddOption( UIRowsHelper.AddHeader( UIRowsHelper.Add( UIRowsHelper.CreateNew( ),
                                                                              _liveValueConditioner.WarningLabel, null, null ),
                                                            WIZARD_NAME, userExplanation, Font.FontFamily ),
              "Engine Displacement", Font.FontFamily );

            // The returned list is ignored and the chain below continues from uiRowsHelper10, so
            // these rows rely on AddOption appending to the list it is given.
            if( !UseForRotary )
              UIRowsHelper.AddOption( UIRowsHelper.AddOption( uiRowsHelper10, "Number of Cylinders", Font.FontFamily),
                "Engine Cycle Type", Font.FontFamily ); 

            // Adds, in order, the ignition and injection wizard scripts, the firing order row, the
            // injector firing order row, a spacer, Airflow Calculation Method and Main Spark Map
            // Load Axis Selection.
            var rows = UIRowsHelper.AddOption( UIRowsHelper.AddOption( UIRowsHelper.AddSpacer( UIRowsHelper.Add( UIRowsHelper.Add( UIRowsHelper.AddWizardScript( UIRowsHelper.AddWizardScript( uiRowsHelper10, InfinityTunerWizardTypes.Engine, "Ignition Type", "Custom" ), InfinityTunerWizardTypes.INJECTOR, "Injection Type", "N/A" ), label_FO, comboBox_FiringOrder, linkLabel_CustomizeFiringOrder ),
                                                                                                                     label_IFO, comboBox_InjectorFiringOrder, null ), 1 ), "Airflow Calculation Method", Font.FontFamily ), "Main Spark Map Load Axis Selection", Font.FontFamily );

            // Marks where the next option starts. For example, if rows holds 12 entries here, the
            // VE Table Load Axis row lands at index 12 and is the only row that afCalibOpts
            // selects.
            int countEx = rows.Count;

            UIRowsHelper.AddOption( rows, "VE Table Load Axis Selection", Font.FontFamily );
            
            // The query runs lazily, so it is evaluated in the foreach below, after the VE row has
            // been added, and yields each of the three cells of every selected row.
            var afCalibOpts = 
              from t    in rows.Where( (t, index)=> index >= countEx )
              from ctrl in (new Control[] { t.Item1, t.Item2, t.Item3 })
              select ctrl;

            // Like the ignition factory, this makes a fresh binding per control; it shows a
            // control only while the airflow calculation method is SpeedDensity.
            Func<Binding> SetupAirflowCalcMethodToHideUIBox     = delegate( )
                                               {
                                                   var afBinding = new Binding( "Visible",
                                                                                  cal.GetOption<AirflowCalculationMethods>( "Airflow Calculation Method" ),
                                                                                  "Value", true,
                                                                                  DataSourceUpdateMode.OnPropertyChanged );

                                                   afBinding.Format += ( object o, ConvertEventArgs e ) =>
                                                                           {
                                                                               var set  = (AirflowCalculationMethods)e.Value;
                                                                               e.Value = set == AirflowCalculationMethods.SpeedDensity;
                                                                           };

                                                   afBinding.Parse += ( object o, ConvertEventArgs e ) =>
                                                                          {
                                                                              // Writes back the current method unchanged, so
                                                                              // hiding or showing a control cannot alter the
                                                                              // option.
                                                                              e.Value = cal.GetOption<AirflowCalculationMethods>( "Airflow Calculation Method" ).Value;
                                                                          };
                                                   return BindingHelper.Follow( afBinding );
                                               };

            // Rows can have empty cells, so null entries are skipped before a binding is added.
            foreach( Control ctrl in afCalibOpts.Where( ctrl => ctrl != null) )
                    ctrl.DataBindings.Add( SetupAirflowCalcMethodToHideUIBox() );

            UIRowsHelper.FinishAdding( rows ); 

            // The conditioner gets every non-null control from every row, header and warning label
            // included.
            _liveValueConditioner.TargetControls.AddRange( ( from t in rows
                                                             from ctrl in new[] { t.Item1, t.Item2, t.Item3 }
                                                               where ctrl != null
                                                               select ctrl ) );

            // The panel is cleared and prepared before the rows are added between BeginAddRow and
            // EndAddRow.
            wizardPanel1.Clear( );
            wizardPanel1.PrepareForLoading( );
            wizardPanel1.BeginAddRow( );
            wizardPanel1.AddRows( rows );
            wizardPanel1.EndAddRow( );
               
            // Set only at the end, so a failure partway through leaves the page counted as not
            // loaded.
            IsCalibrationLoaded = true;
        }

        public void UnloadCalibration( )
        {
            // Mirrors the guard in LoadCalibration, so unloading twice does nothing.
            if( !IsCalibrationLoaded ) return;

            var cal = WizardManager.GetInstance( ).Calibration;
            // With no calibration the unsubscribes are skipped, but the bindings and controls are
            // still taken down below.
            if( cal != null )
            {
                var firingOrder = cal.GetOptionAs<FiringOrder>("Firing Order");
                firingOrder.PropertyChanged -= HandleFOPropertyChanged;

                var ifo = cal.GetOptionAs<InjectorFiringOrder>( "Injector Firing Order" );
                ifo.PropertyChanged -= HandleIFOPropertyChanged;

                var ignitionType = cal.GetOptionAs<IgnitionType>( "Ignition Type" );
                ignitionType.PropertyChanged -= HandleITPropertyChanged;

                var coilCount      = cal.GetOptionAs<CoilCount>( "Number of Coils" );
                coilCount.PropertyChanged -= HandleCCPropertyChanged;
            }

            // Bindings come off before the controls are moved, and the label_FO binding list is
            // not touched because it never receives one.
            BindingHelper.RemoveDataBindings (             new Control[] { comboBox_FiringOrder, linkLabel_CustomizeFiringOrder, comboBox_InjectorFiringOrder, label_IFO } );
            // The designer-created controls are taken out of whatever parent the rows gave them,
            // so that the same instances can be placed again on the next load; each is assumed to
            // still have a parent here.
            comboBox_FiringOrder.Parent.Controls.Remove  ( comboBox_FiringOrder            );
           linkLabel_CustomizeFiringOrder.Parent.Controls.Remove  ( linkLabel_CustomizeFiringOrder );
                              label_FO.Parent.Controls.Remove  ( label_FO                   );

            comboBox_InjectorFiringOrder.Parent.Controls.Remove( comboBox_InjectorFiringOrder );
                                label_IFO.Parent.Controls.Remove( label_IFO                   );

            wizardPanel1.Clear( );

            IsCalibrationLoaded = false;
        }

        /// <summary>
        /// Event comes when number of options change, specifically the "ValueStringSelections" of FiringOrders changes.
        /// 
        /// We need to listen and recreate our combobox binding when this happens.
        /// </summary>
        void HandleFOPropertyChanged( object o, PropertyChangedEventArgs e )
        {
            if( string.Equals( e.PropertyName, "ValueStringSelections" ) )
            {
                // The firing order combo carries only its SelectedValue binding, so index 0 is
                // that binding.
                var firingOrderComboBoxBinding = comboBox_FiringOrder.DataBindings[0];
                comboBox_FiringOrder.DataBindings.Clear( );

                var cal = WizardManager.GetInstance( ).Calibration;
                // The list of choices is read again from the calibration rather than from the
                // event sender.
                comboBox_FiringOrder.SetupDataSource( cal.GetOption( "Firing Order" ).ValueStringSelections );

                comboBox_FiringOrder.DataBindings.Add( firingOrderComboBoxBinding );
            }
        }

        void HandleIFOPropertyChanged( object o, PropertyChangedEventArgs e )
        {
            if( string.Equals( e.PropertyName, "ValueStringSelections" ) )
            {
                // Index 0 is the value binding and index 1 the visibility binding, both from
                // LoadCalibration; they are added back in the same order so that these indices
                // stay valid next time.
                Binding ifo        = comboBox_InjectorFiringOrder.DataBindings[0];
                Binding ifoVisible = comboBox_InjectorFiringOrder.DataBindings[1];
                comboBox_InjectorFiringOrder.DataBindings.Clear();

                var cal = WizardManager.GetInstance().Calibration;
                comboBox_InjectorFiringOrder.SetupDataSource( cal.GetOption( "Injector Firing Order" ).ValueStringSelections );

                comboBox_InjectorFiringOrder.DataBindings.Add( ifo );
                comboBox_InjectorFiringOrder.DataBindings.Add( ifoVisible );


            }
        }

        /// <summary>
        /// This keeps spark events per cycle in step with the ignition type on any property change.
        /// Sequential takes the cylinder count, for example 6 cylinders gives 6. Distributed gives 1 and WastedSpark
        /// gives 2. Other types leave the value as it is.
        /// </summary>
        void HandleITPropertyChanged( object o, PropertyChangedEventArgs e )
        {
            var cal = WizardManager.GetInstance( ).Calibration;
            
            Int32CalibrationOptionFromNoOp sparksPerCycle = null;
            // Not every calibration has this option; without it the handler changes nothing.
            var sparksPerCycleItem = cal.GetOption( SPARKS_PER_CYCLE );

            if (sparksPerCycleItem != null)
        	{
                sparksPerCycle = cal.GetOptionAs<Int32CalibrationOptionFromNoOp>( SPARKS_PER_CYCLE );
                if (cal.GetOptionAs<IgnitionType>("Ignition Type").Value == IgnitionTypes.Sequential) 
                    sparksPerCycle.Value = (int) cal.GetOptionAs<CylinderCount>("Number of Cylinders").Value;
                else if (cal.GetOptionAs<IgnitionType>("Ignition Type").Value == IgnitionTypes.Distributed) 
                    sparksPerCycle.Value = 1;
                else if (cal.GetOptionAs<IgnitionType>("Ignition Type").Value == IgnitionTypes.WastedSpark) 
                    sparksPerCycle.Value = 2;
            }
        }

        /// <summary>
        /// Applies the same mapping as HandleITPropertyChanged whenever the coil count option
        /// raises a change; the coil count itself is not read. For example, Sequential with 4
        /// cylinders sets 4.
        /// </summary>
        void HandleCCPropertyChanged( object o, PropertyChangedEventArgs e )
        {
            var cal = WizardManager.GetInstance( ).Calibration;

            Int32CalibrationOptionFromNoOp sparksPerCycle = null;
            var sparksPerCycleItem = cal.GetOption( SPARKS_PER_CYCLE );
            
            if( sparksPerCycleItem != null )
            {
                sparksPerCycle = cal.GetOptionAs<Int32CalibrationOptionFromNoOp>( SPARKS_PER_CYCLE );

                if (cal.GetOptionAs<IgnitionType>("Ignition Type").Value == IgnitionTypes.Sequential)
                    sparksPerCycle.Value = (int) cal.GetOptionAs<CylinderCount>("Number of Cylinders").Value;
                else if (cal.GetOptionAs<IgnitionType>("Ignition Type").Value == IgnitionTypes.Distributed) 
                    sparksPerCycle.Value = 1;
                else if (cal.GetOptionAs<IgnitionType>("Ignition Type").Value == IgnitionTypes.WastedSpark) 
                    sparksPerCycle.Value = 2;
            }
        }

        public void RefreshLiveData()
        {
            // The conditioner exists only after LoadCalibration, so live updates before that are
            // ignored.
            if(_liveValueConditioner != null)
                _liveValueConditioner.Process();
        }

        /// <summary>
        /// Stops the live channel when the page is about to become inactive; this does nothing if
        /// the page never loaded.
        /// </summary>
        public void DoBeforeDisactive()
        {
            if (_liveValueConditioner != null)
                _liveValueConditioner.UnregisterLiveChannel();
        }

        public void DoAfterDisactive()
        {

        }

        public void DoBeforeActive()
        {
            // Unlike the other hooks this has no null check, so LoadCalibration must run before
            // the page is activated.
            _liveValueConditioner.RegisterLiveChannel();
        }

        public void DoAfterActive()
        {

        }

        private void linkLabel_CustomizeFiringOrder_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // The link is visible only when CanCustomizeFiringDegrees is true, because of the
            // binding made in LoadCalibration.
            FiringOrder firingOrder = WizardManager.GetInstance().Calibration.GetOptionAs<FiringOrder>("Firing Order");

            var form = new IgnitionFiringDegreesForm( );
            // The dialog edits a copy of the degrees, and they are written back only on OK, so
            // Cancel leaves the firing order as it was.
            form.Degrees = firingOrder.Degrees;

            if( form.ShowDialog( this ) == DialogResult.OK )
                firingOrder.Degrees = form.Degrees;
        }

        #endregion

        #endregion

        /// <summary>
        /// Created in LoadCalibration and kept for later loads; RefreshLiveData and the activation
        /// hooks act on it.
        /// </summary>
        private GenericWizardUserControl.LiveValueConditioner _liveValueConditioner;
    }
}
