/*
 * Lists the knock sensor assignment of each cylinder in use and lets the user edit its sensor and
 * its knock window start and width directly in the grid. LoadCalibration fills the list from the
 * calibration held by WizardManager and subscribes to the cylinder-count option, so the rows are
 * rebuilt whenever the count changes. UnloadCalibration undoes both steps; IsCalibrationLoaded
 * makes each call a no-op when repeated, so loads and unloads are meant to alternate. Cell text is
 * read from the calibration on every redraw. Edits go through editor controls built when a cell
 * edit starts and are written back to the calibration when it finishes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using GALRILOR.InfinityTuner.Wizard;
using BrightIdeasSoftware;
using GALRILOR.UI;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public partial class KnockSensorsControl : UserControl, IPredefinedControl
    {
        #region Constructor

        public KnockSensorsControl()
        {
            InitializeComponent();

            IsCalibrationLoaded = false;
           
            InitKnockSenorsOLV();

        }

        #endregion

        #region Properties

        public bool IsCalibrationLoaded
        {
            get;
            private set;
        }

        #endregion

        #region IPredefinedControl Interface Methods

        public void RefreshNonDataBindingUI()
        {
            galrilorObjectListView_KnockSensors.RefreshObjects();
        }

        public void LoadCalibration()
        {
            if (IsCalibrationLoaded)
                return;
            
            // The same option is fetched again on unload to detach this handler, so both must look
            // it up by the same name.
            ICalibrationOptionBase op = WizardManager.GetInstance().Calibration.GetOption("Number of Cylinders");
            op.PropertyChanged += HandlePropertyChanged;

            DisplayUsedKnockSensorsInOLV();
            
            IsCalibrationLoaded = true;
        }

        

        public void UnloadCalibration()
        {
            if (!IsCalibrationLoaded)
                return;

            // When no calibration is present, unsubscribing is skipped and only the list is
            // cleared.
            if (WizardManager.GetInstance().Calibration != null)
            {
                ICalibrationOptionBase opbase = WizardManager.GetInstance().Calibration.GetOption("Number of Cylinders");
                opbase.PropertyChanged -= HandlePropertyChanged;
            }

            ClearOLV();

            IsCalibrationLoaded = false;
        }



        #endregion

        #region Private Methods

        #region Event Handling

        private void HandlePropertyChanged(object o, PropertyChangedEventArgs e)
        {
            // Only changes to the option's Value rebuild the rows; other property notifications
            // are ignored.
            if (string.Equals(e.PropertyName, "Value"))
            {
                DisplayUsedKnockSensorsInOLV();
            }
        }

        #endregion

        private void DisplayUsedKnockSensorsInOLV()
        {
            var allKnockSensors = from op in WizardManager.GetInstance().Calibration.AllOptions
                                  where op is KnockSensorAssignment
                                  select op as KnockSensorAssignment;

            CylinderCount cyncount = WizardManager.GetInstance().Calibration.GetOptionAs<CylinderCount>("Number of Cylinders");
            // With a cylinder count of 4, assignments for cylinders 0 to 3 are kept and any for
            // cylinder 4 or higher are hidden.
            var ksUsed = from ks in allKnockSensors
                         where ks.CylinderNumber < cyncount.Value  // CylinderNumber is 0-based
                         select ks;
            // Replaces the whole row set, so shrinking the cylinder count drops the extra rows.
            galrilorObjectListView_KnockSensors.SetObjects(ksUsed);
        }

        private void ClearOLV()
        {
            galrilorObjectListView_KnockSensors.ClearObjects();
        }

        private void InitKnockSenorsOLV()
        {
            olvColumn_Cylinder.AspectGetter = delegate(Object rowObject)
            {
                byte cylinderNumber = (rowObject as KnockSensorAssignment).CylinderNumber;
                // Cylinder number 0 is shown as "Cylinder 1".
                return string.Format("Cylinder {0}", cylinderNumber + 1);  // make it 1-based
            };
            olvColumn_Assignment.AspectGetter = delegate(Object rowObject)
            {
                return (rowObject as KnockSensorAssignment).ValueString;
            };
            olvColumn_Timing.AspectGetter = delegate(Object rowObject)
            {
                byte cylinderNumber = (rowObject as KnockSensorAssignment).CylinderNumber;
                // The start value is not stored on the row object. It is taken from the separate
                // per-cylinder option whose name is built from the cylinder number, so it always
                // reflects the current calibration.
                return WizardManager.GetInstance().Calibration.GetOption(KnockWindowStart.FormatName(cylinderNumber)).ValueString;

            };
            olvColumn_Width.AspectGetter = delegate(Object rowObject)
            {
                byte cylinderNumber = (rowObject as KnockSensorAssignment).CylinderNumber;
                return WizardManager.GetInstance().Calibration.GetOption(KnockWindowWidth.FormatName(cylinderNumber)).ValueString;
                
            };


            galrilorObjectListView_KnockSensors.CellEditStarting += galrilorObjectListView_KnockSensors_CellEditStarting;
            galrilorObjectListView_KnockSensors.CellEditFinishing += galrilorObjectListView_KnockSensors_CellEditFinishing;

            // Because the getters read the calibration live, re-enabling the list redraws every
            // row to show values changed while it was disabled.
            galrilorObjectListView_KnockSensors.EnabledChanged += delegate(object o, EventArgs e)
            {
                if (galrilorObjectListView_KnockSensors.Enabled)
                {
                    this.RefreshNonDataBindingUI();
                }
            };
        }

        #region Event Handling

        private void galrilorObjectListView_KnockSensors_CellEditStarting(object sender, CellEditEventArgs e)
        {
            // Blank rows have no assignment to edit, so editing is refused.
            if (e.RowObject == null)
            {
                e.Cancel = true;
                return;
            }

            byte cylNumber;

            if (e.Column == olvColumn_Assignment)
            {
                // little trick so that it pops out right away when clicked
                ComboBox cb = new ComboBox();
                cb.GotFocus += delegate(object o, EventArgs ee)
                {
                    cb.DroppedDown = true;
                };

                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                cb.Bounds = e.CellBounds;

                // The drop-down offers every KnockSensors enum value, with display text from the
                // converter.
                cb.SetupDataSource<KnockSensors>(
                    EnumHelper.GetEnumArray<KnockSensors>(),
                    ValueStringConverters.KnockSensorsConverter);

                cylNumber = (e.RowObject as KnockSensorAssignment).CylinderNumber;
                KnockSensors ks = WizardManager.GetInstance().Calibration
                    .GetOptionAs<KnockSensorAssignment>(KnockSensorAssignment.FormatName(cylNumber)).Value;
                // Preselects the sensor currently stored in the calibration, not the text shown in
                // the cell.
                cb.SelectedValue = ks;

                e.Control = cb;
            }
            else if (e.Column == olvColumn_Timing)
            {
                cylNumber = (e.RowObject as KnockSensorAssignment).CylinderNumber;
                KnockWindowStart kws = WizardManager.GetInstance().Calibration
                    .GetOptionAs<KnockWindowStart>(KnockWindowStart.FormatName(cylNumber));

                NumericUpDown nud = new NumericUpDown();
                nud.Bounds = e.CellBounds;
                nud.DecimalPlaces = 0;
                // Minimum and Maximum come from the option and are set before Value, because
                // NumericUpDown rejects a Value outside its current range.
                nud.Minimum = Convert.ToDecimal(kws.MinValue);
                nud.Maximum = Convert.ToDecimal(kws.MaxValue);
                nud.Value = Convert.ToDecimal(kws.Value);

                e.Control = nud;
            }
            else if (e.Column == olvColumn_Width)
            {
                cylNumber = (e.RowObject as KnockSensorAssignment).CylinderNumber;
                KnockWindowWidth kww = WizardManager.GetInstance().Calibration
                    .GetOptionAs<KnockWindowWidth>(KnockWindowWidth.FormatName(cylNumber));

                NumericUpDown nud = new NumericUpDown();
                nud.Bounds = e.CellBounds;
                nud.DecimalPlaces = 0;
                nud.Minimum = Convert.ToDecimal(kww.MinValue);
                nud.Maximum = Convert.ToDecimal(kww.MaxValue);
                nud.Value = Convert.ToDecimal(kww.Value);

                e.Control = nud;
            }
        }

        private void galrilorObjectListView_KnockSensors_CellEditFinishing(object sender, CellEditEventArgs e)
        {
            // A cancelled edit leaves the calibration unchanged.
            if (e.Cancel || e.RowObject == null)
                return;

            if (e.Column == olvColumn_Assignment)
            {
                ComboBox cb = (ComboBox)e.Control;
                byte cylNumber = (e.RowObject as KnockSensorAssignment).CylinderNumber;
                // The chosen value is written straight to the calibration option named for this
                // cylinder; the row object is not assigned to directly.
                WizardManager.GetInstance().Calibration
                    .GetOptionAs<KnockSensorAssignment>(KnockSensorAssignment.FormatName(cylNumber)).Value = (KnockSensors)cb.SelectedValue;
            }
            else if (e.Column == olvColumn_Timing)
            {
                NumericUpDown nud = (NumericUpDown)e.Control;
                byte cylNumber = (e.RowObject as KnockSensorAssignment).CylinderNumber;
                WizardManager.GetInstance().Calibration
                    .GetOptionAs<KnockWindowStart>(KnockWindowStart.FormatName(cylNumber)).Value = Convert.ToInt32(nud.Value);
            }
            else if (e.Column == olvColumn_Width)
            {
                NumericUpDown nud = (NumericUpDown)e.Control;
                byte cylNumber = (e.RowObject as KnockSensorAssignment).CylinderNumber;
                WizardManager.GetInstance().Calibration
                    .GetOptionAs<KnockWindowWidth>(KnockWindowWidth.FormatName(cylNumber)).Value = Convert.ToInt32(nud.Value);
            }

            // Redraws just this row so its getters show the value just stored.
            galrilorObjectListView_KnockSensors.RefreshItem(e.ListViewItem);
            // Cancelling here stops the list view from pushing the editor's value into the row
            // object itself, since the write to the calibration has already been done above.
            e.Cancel = true;
        }

        #endregion

        #endregion
    }
}
