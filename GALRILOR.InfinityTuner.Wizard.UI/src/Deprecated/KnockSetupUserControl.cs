/*
 * Wizard page that edits the knock feedback calibration options and a per-cylinder knock sensor
 * table. LoadCalibration binds the check box, the numerics, the filter combo boxes and the split
 * container to calibration options, and UnloadCalibration removes those same bindings. It also
 * subscribes to the "Number of Cylinders" option so the table is rebuilt whenever the cylinder
 * count changes. Table cells are read through aspect getters and edited through controls built in
 * CellEditStarting, which CellEditFinishing writes back into the calibration. DoBeforeActive and
 * DoBeforeDisactive add and remove the engine speed watch channel that RefreshLiveData reads to
 * lock the table while the engine turns.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GALRILOR.UI;
using BrightIdeasSoftware;

namespace GALRILOR.InfinityTuner.Wizard.UI.Deprecated
{
	public partial class KnockSetupUserControl : UserControl, IWizardUserControl
	{
		#region Constructor
		
		public KnockSetupUserControl()
		{
			InitializeComponent();

			// Must follow InitializeComponent, because it assigns aspect getters and edit handlers
			// to the columns and list view created there.
			this.InitKnockSenorsOLV();

			// Hidden until RefreshLiveData decides whether the engine is running.
			label_EngineRunningWarning.Visible = false;

			// The sensor table panel is shown only while the sensor expander is expanded, so
			// folding the expander hides the advanced options without any event handler.
			this.panel_OLV.DataBindings.Add( "Visible", this.expanderButton_Sensor, "Expanded" );
		}

		#endregion

		#region IWizardUserControl Members

		public const string WIZARD_NAME = @"Knock Setup";

		public string WizardName
		{
			get
			{
				return KnockSetupUserControl.WIZARD_NAME;
			}
		}

		public Control UIControl
		{
			get { return this; }
		}

		public IWizardUserControlParent UIParent
		{
			get;
			set;
		}

		public void RegisterHelpText( StatusStripHelpLabel extender )
		{
		}

		public void UnregisterHelpText( StatusStripHelpLabel extender )
		{
		}

		/// <summary>
		/// Table rows take their text from aspect getters rather than data bindings, so they are
		/// redrawn here to pick up calibration values changed elsewhere.
		/// </summary>
		public void RefreshNonDataBindingUI()
		{
			this.galrilorObjectListView_KnockSensors.RefreshObjects();
		}

		public void RefreshDatabaseRelatedUI()
		{
			//do nothing
		}

		/// <summary>
		/// Needs a loaded calibration, and options are found by their display name strings. Each
		/// call must be matched by UnloadCalibration before the next, since the direct
		/// DataBindings.Add calls on the split container and combo boxes would otherwise bind the
		/// same property twice.
		/// </summary>
		public void LoadCalibration()
		{
			// for all checkboxes, textboxes and numerics controls
			// set up databinding to the corresponding calibration option
			BindingHelper.AddBindingBoolean( this.checkBox_Enable, WizardManager.GetInstance().Calibration.GetOption( "Knock Feedback Enabled" ) );
			BindingHelper.AddBindingInt32Decimal( this.numericUpDown_TPS, WizardManager.GetInstance().Calibration.GetOption( "Knock Feedback Minimum Throttle Position (%)" ) );
			BindingHelper.AddBindingInt32Decimal( this.numericUpDown_Gain, WizardManager.GetInstance().Calibration.GetOption( "Knock Feedback Ignition Gain" ) );
			BindingHelper.AddBindingInt32Decimal( this.numericUpDown_RetardLimit, WizardManager.GetInstance().Calibration.GetOption( "Knock Feedback Maximum Ignition Retard limit" ) );
			BindingHelper.AddBindingSingleDecimal( this.numericUpDown_FuelGain, WizardManager.GetInstance().Calibration.GetOption( "Knock Feedback Fuel Gain" ) );
			BindingHelper.AddBindingSingleDecimal( this.numericUpDown_FuelMax, WizardManager.GetInstance().Calibration.GetOption( "Knock Feedback Maximum Fuel Enrichment" ) );

			// The split container's Panel1Collapsed is the inverse of the expander's Expanded.
			// Format turns Expanded = true into Panel1Collapsed = false, which shows the noise
			// filter panel, and Parse inverts the value again when it flows back.
			Binding bindingFoldingState = new Binding( "Panel1Collapsed", this.expanderLabel_NoiseFilterSettings, "Expanded", false, DataSourceUpdateMode.OnPropertyChanged );
			bindingFoldingState.Format += delegate( object o, ConvertEventArgs e )
				{
					if( e.DesiredType == typeof( bool ) )
					{
						e.Value = !( bool )e.Value;
					}
				};
			bindingFoldingState.Parse += delegate( object o, ConvertEventArgs e )
				{
					if( e.DesiredType == typeof( bool ) )
					{
						e.Value = !( bool )e.Value;
					}
				};
			this.splitContainer1.DataBindings.Add( bindingFoldingState );

			// subscribing to notifications
			INotifyPropertyChanged option = ( INotifyPropertyChanged )WizardManager.GetInstance().Calibration.GetOption( "Number of Cylinders" );
			// Unsubscribed in UnloadCalibration, so the handler does not outlive the loaded
			// calibration.
			option.PropertyChanged += HandlePropertyChanged;
			// initialize OLV with one row for each enabled knock sensor and fill in
			// cylinder and assignment columns
			this.DisplayUsedKnockSensorsInOLV();

			// for advanced settings, which are combo boxes, because they are backed by
			// non-float data. store-to and load-from need human friendly names, which
			// requires extra work
			this.comboBox_Freq.SetupDataSource( EnumHelper.GetEnumArray<KnockBandPassFrequencyDisplayValues>(), ValueStringConverters.KnockBandPassFrequencyDisplayValuesConverter );
			// The combo box is filled with the enum values first, so the bound option value has a
			// matching item to select. OnPropertyChanged writes each new selection to the option
			// at once.
			this.comboBox_Freq.DataBindings.Add( "SelectedValue", WizardManager.GetInstance().Calibration.GetOption( "Bandpass Center Frequency" ), "Value", false, DataSourceUpdateMode.OnPropertyChanged );

			this.comboBox_Gain.SetupDataSource( EnumHelper.GetEnumArray<KnockGainControlDisplayValues>(), ValueStringConverters.KnockGainControlDisplayValuesConverter );
			this.comboBox_Gain.DataBindings.Add( "SelectedValue", WizardManager.GetInstance().Calibration.GetOption( "Amplifier Gain" ), "Value", false, DataSourceUpdateMode.OnPropertyChanged );

			this.comboBox_Time.SetupDataSource( EnumHelper.GetEnumArray<KnockIntegratorConstantDisplayValues>(), ValueStringConverters.KnockIntegratorConstantDisplayValuesConverter );
			this.comboBox_Time.DataBindings.Add( "SelectedValue", WizardManager.GetInstance().Calibration.GetOption( "Integrator (smoothing) Time" ), "Value", false, DataSourceUpdateMode.OnPropertyChanged );
		}

		/// <summary>
		/// The null check guards only the unsubscribe, so the table is cleared and the bindings are
		/// removed even when no calibration is loaded. The control list matches the controls bound
		/// in LoadCalibration.
		/// </summary>
		public void UnloadCalibration()
		{
			// stop subscription
			if( WizardManager.GetInstance().Calibration != null )
			{
				INotifyPropertyChanged option = ( INotifyPropertyChanged )WizardManager.GetInstance().Calibration.GetOption( "Number of Cylinders" );
				option.PropertyChanged -= HandlePropertyChanged;
			}
			this.ClearOLV();

			// cut databindings
			BindingHelper.RemoveDataBindings(
				this.checkBox_Enable,
				this.numericUpDown_TPS,
				this.numericUpDown_Gain,
				this.numericUpDown_RetardLimit,
				this.numericUpDown_FuelGain,
				this.numericUpDown_FuelMax,
				this.splitContainer1,
				this.comboBox_Freq,
				this.comboBox_Gain,
				this.comboBox_Time
				);
		}

		void HandlePropertyChanged( object o, PropertyChangedEventArgs e )
		{
			// Only changes to the option's value rebuild the table, and notifications for other
			// properties are ignored.
			if( string.Equals( e.PropertyName, "Value" ) )
			{
				this.DisplayUsedKnockSensorsInOLV();
			}
		}

		/// <summary>
		/// Enables the sensor table only while the engine is stopped. A reading of exactly 0.0 RPM
		/// enables it and 850 RPM disables it. If no engine speed reading is available, the table
		/// stays editable.
		/// </summary>
		public void RefreshLiveData()
		{
			bool enableControl = false;

			// enable the control only if engine speed is 0
			float engineSpeed = 0.0f;

			if( LiveDataSink.GetInstance().GetLiveData( "EngineSpeed [RPM]", ref engineSpeed ) )
			{
				enableControl = ( engineSpeed == 0.0f );
			}
			else
			{
				enableControl = true;
			}

			// Enabled is changed only on a transition, and the rows are refreshed only when
			// re-enabling, so values changed while locked are shown again.
			if( this.galrilorObjectListView_KnockSensors.Enabled != enableControl )
			{
				this.galrilorObjectListView_KnockSensors.Enabled = enableControl;
				if( enableControl )
				{
					this.galrilorObjectListView_KnockSensors.RefreshObjects();
				}
			}

			// The warning always shows the opposite of the table's enabled state.
			this.label_EngineRunningWarning.Visible = !enableControl;
		}

		public void DoBeforeDisactive()
		{
			// Pairs with AddWatchChannel in DoBeforeActive, so the engine speed channel is watched
			// only while this page is active.
			LiveDataSink.GetInstance().RemoveWatchChannel( "EngineSpeed [RPM]" );
		}

		public void DoAfterDisactive()
		{
		}

		public void DoBeforeActive()
		{
			LiveDataSink.GetInstance().AddWatchChannel( "EngineSpeed [RPM]" );
		}

		public void DoAfterActive()
		{
		}

		#endregion

		#region Work function

		/// <summary>
		/// CylinderNumber is zero-based, as the +1 in the cylinder column shows. With a count of 4,
		/// assignments for cylinders 0 to 3 are listed as Cylinder 1 to 4, and the rest are left
		/// out.
		/// </summary>
		void DisplayUsedKnockSensorsInOLV()
		{
			//filter out knock sensor assignment calibration options
			var knocks = from op in WizardManager.GetInstance().Calibration.AllOptions
						 where op is KnockSensorAssignment
						 select op as KnockSensorAssignment;
			//filter out cylinder counts calibration option, we need this infomation to filter out unused knock sensors
			var cylCount = WizardManager.GetInstance().Calibration.GetOptionAs<CylinderCount>( "Number of Cylinders" );

			var validKnocks = from ks in knocks
							  where ks.CylinderNumber < cylCount.Value
							  select ks;

			this.galrilorObjectListView_KnockSensors.SetObjects( validKnocks );
		}

		void ClearOLV()
		{
			this.galrilorObjectListView_KnockSensors.ClearObjects();
		}

		void InitKnockSenorsOLV()
		{
			// Each getter uses only the row's cylinder number. The window start and width are
			// looked up in the calibration by their formatted names each time a cell is drawn, not
			// stored on the row.
			this.olvColumn_Cylinder.AspectGetter = delegate( object rowObject )
			{
				KnockSensorAssignment ks = rowObject as KnockSensorAssignment;
				byte cylinderNumber = ks.CylinderNumber;
				return string.Format( "Cylinder {0}", ( cylinderNumber + 1 ) );
			};

			this.olvColumn_Assignment.AspectGetter = delegate( object rowObject )
			{
				KnockSensorAssignment ks = rowObject as KnockSensorAssignment;
				return ks.ValueString;
			};

			this.olvColumn_Timing.AspectGetter = delegate( object rowObject )
			{
				KnockSensorAssignment ks = rowObject as KnockSensorAssignment;
				byte cylinderNumber = ks.CylinderNumber;
				var wstart = WizardManager.GetInstance().Calibration.GetOption( KnockWindowStart.FormatName( cylinderNumber ) );
				return wstart.ValueString;
			};

			this.olvColumn_Width.AspectGetter = delegate( object rowObject )
			{
				KnockSensorAssignment ks = rowObject as KnockSensorAssignment;
				byte cylinderNumber = ks.CylinderNumber;
				var wstart = WizardManager.GetInstance().Calibration.GetOption( KnockWindowWidth.FormatName( cylinderNumber ) );
				return wstart.ValueString;
			};

			this.galrilorObjectListView_KnockSensors.CellEditStarting += new CellEditEventHandler( galrilorObjectListView_KnockSensors_CellEditStarting );
			this.galrilorObjectListView_KnockSensors.CellEditFinishing += new CellEditEventHandler( galrilorObjectListView_KnockSensors_CellEditFinishing );
		}

		/// <summary>
		/// Builds a fresh editor control for each edit. The cylinder column is marked not editable
		/// in the designer, so it gets no case here. Setting Cancel on a null row stops the edit
		/// before any cast.
		/// </summary>
		void galrilorObjectListView_KnockSensors_CellEditStarting( object sender, CellEditEventArgs e )
		{
			// cancel if the object is a null pointer
			if( e.RowObject == null )
			{
				e.Cancel = true;
				return;
			}

			if( e.Column == this.olvColumn_Assignment )
			{
				ComboBox cb = new ComboBox();
				// when the ComboBox gets the keyboard input focus, the drop-down list is displayed
				// this simplify user interaction
				cb.GotFocus += ( o, ee ) => { cb.DroppedDown = true; };
				cb.DropDownStyle = ComboBoxStyle.DropDownList;
				cb.Bounds = e.CellBounds;

				cb.SetupDataSource( EnumHelper.GetEnumArray<KnockSensors>(), ValueStringConverters.KnockSensorsConverter );

				byte cylinderNumber = ( e.RowObject as KnockSensorAssignment ).CylinderNumber;
				// The current value is read from the calibration option found by name, not from
				// the row object itself.
				cb.SelectedValue = WizardManager.GetInstance().Calibration.GetOptionAs<KnockSensorAssignment>( KnockSensorAssignment.FormatName( cylinderNumber ) ).Value;

				e.Control = cb;
			}
			else if( e.Column == this.olvColumn_Timing )
			{
				byte cylinderNumber = ( e.RowObject as KnockSensorAssignment ).CylinderNumber;
				var ws = WizardManager.GetInstance().Calibration.GetOptionAs<KnockWindowStart>( KnockWindowStart.FormatName( cylinderNumber ) );

				NumericUpDown num = new NumericUpDown();
				num.Bounds = e.CellBounds;
				num.DecimalPlaces = 0; //must have this line before setting the value, because the value contains a decimal mark, but we want to present integer only
				// Minimum and Maximum are set before Value, because NumericUpDown throws when
				// Value lies outside its range, and the default maximum is 100.
				num.Minimum = Convert.ToDecimal( ws.MinValue );
				num.Maximum = Convert.ToDecimal( ws.MaxValue );
				num.Value = Convert.ToDecimal( ws.Value );

				e.Control = num;
			}
			else if( e.Column == this.olvColumn_Width )
			{
				byte cylinderNumber = ( e.RowObject as KnockSensorAssignment ).CylinderNumber;
				var wstart = WizardManager.GetInstance().Calibration.GetOptionAs<KnockWindowWidth>( KnockWindowWidth.FormatName( cylinderNumber ) );

				NumericUpDown num = new NumericUpDown();
				num.Bounds = e.CellBounds;
				num.DecimalPlaces = 0;
				num.Minimum = Convert.ToDecimal( wstart.MinValue );
				num.Maximum = Convert.ToDecimal( wstart.MaxValue );
				num.Value = Convert.ToDecimal( wstart.Value );
				e.Control = num;
			}
		}

		/// <summary>
		/// Writes the editor's value into the calibration option matched by cylinder number. Both
		/// window columns store Convert.ToInt32 of the decimal, which is already whole with zero
		/// decimal places.
		/// </summary>
		void galrilorObjectListView_KnockSensors_CellEditFinishing( object sender, CellEditEventArgs e )
		{
			// cancel if the edit operation was canceled, or the object is a null pointer
			if( e.Cancel )
				return;
			if( e.RowObject == null )
				return;

			if( e.Column == this.olvColumn_Assignment )
			{
				ComboBox cb = e.Control as ComboBox;

				byte cylinderNumber = ( e.RowObject as KnockSensorAssignment ).CylinderNumber;
				WizardManager.GetInstance().Calibration.GetOptionAs<KnockSensorAssignment>(
					KnockSensorAssignment.FormatName( cylinderNumber ) ).Value = ( KnockSensors )cb.SelectedValue;
			}
			else if( e.Column == this.olvColumn_Timing )
			{
				NumericUpDown num = e.Control as NumericUpDown;

				byte cylinderNumber = ( e.RowObject as KnockSensorAssignment ).CylinderNumber;
				WizardManager.GetInstance().Calibration.GetOptionAs<KnockWindowStart>(
					KnockWindowStart.FormatName( cylinderNumber ) ).Value = Convert.ToInt32( num.Value );
			}
			else if( e.Column == this.olvColumn_Width )
			{
				NumericUpDown num = e.Control as NumericUpDown;

				byte cylinderNumber = ( e.RowObject as KnockSensorAssignment ).CylinderNumber;
				WizardManager.GetInstance().Calibration.GetOptionAs<KnockWindowWidth>(
					KnockWindowWidth.FormatName( cylinderNumber ) ).Value = Convert.ToInt32( num.Value );
			}

			// line item's text must be updated manually
			this.galrilorObjectListView_KnockSensors.RefreshItem( e.ListViewItem );

			// End editing operation
			e.Cancel = true;
		}

		#endregion
	}
}
