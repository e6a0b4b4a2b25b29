/*
 * Shows the session notes kept in the connected model's "Model_ID" item and lets the user edit and
 * store them. LoadFromConnectedModel reads the item's bytes into a CalInfo cache (_notesFromUI)
 * and copies its fields into the controls. Edits flow back into the cache through
 * NoteRelatedControl_EditValueChanged, HandleCachedNotesModified and UpdateCharactersLimitUI, and
 * SaveNotes serializes the cache into the item again. HideForm then commits through ELApi and
 * calls Unload. Change handlers are attached only after the controls are filled and detached
 * before they are cleared, so only user edits enable the Save button, which also serves as the
 * unsaved-changes flag.
 */
using System;
using System.Windows.Forms;
using GALRILOR.Metric;
using System.IO;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
	/// <summary>
	/// Form showing session notes and conditions
	/// </summary>
	public partial class SessionNotesForm : Form , IWizardForm
	{
        /// <summary>
        /// Static readonly fields are initialized in textual order, so this and NOTES_HEADER must
        /// stay above the combined header; otherwise string.Format would read nulls and produce "
        /// ()".
        /// </summary>
        private static readonly string NOTES_EXCEED_LENGTH_LIMIT_WARNING = "The total length of the notes exceeds the limit.";
        private static readonly string NOTES_HEADER = "Notes";
        /// <summary>
        /// Resolves to "Notes (The total length of the notes exceeds the limit.)", which
        /// UpdateCharactersLimitUI shows as the Notes group title.
        /// </summary>
        private static readonly string NOTES_HEADER_EXCEED_LENGTH_LIMIT_WARNING = string.Format("{0} ({1})", NOTES_HEADER, NOTES_EXCEED_LENGTH_LIMIT_WARNING);

        #region Fields
        /// <summary>
        /// Working copy of the stored notes, and the only place the unit IDs chosen through the
        /// link labels are kept. It is null when nothing is loaded or the stored bytes could not be
        /// read, and every handler that touches it checks for null first.
        /// </summary>
        private CalInfo _notesFromUI;
        /// <summary>
        /// True only between a successful LoadFromConnectedModel and the next Unload; Unload checks
        /// it to avoid clearing controls that were never filled.
        /// </summary>
        private bool _isContentLoaded;
        #endregion

        #region Constructor and override
        /// <summary>
        /// Constructor
        /// </summary>
        public SessionNotesForm()
		{
			// Creates the controls, so it must run before any of the property overrides below.
			InitializeComponent();

            // Replaces the designer's 65536-character cap; length is checked instead by
            // CalInfo.ExceedsLengthLimit in UpdateCharactersLimitUI and SaveNotes.
            textBoxNotes.MaxLength = int.MaxValue;

            // The designer caps these at 1000 characters; here too the combined length check in
            // CalInfo is what limits input.
            textBoxSession.MaxLength = int.MaxValue;
            textBoxTrack.MaxLength = int.MaxValue;
            textBoxDriverName.MaxLength = int.MaxValue;
            // Ranges are opened to the full decimal span (outing starts at zero, as it is stored
            // unsigned) so that values read from the controller can be assigned without falling
            // outside the designer's Minimum/Maximum.
            numericUpDownBarometer.Maximum  = decimal.MaxValue;
            numericUpDownBarometer.Minimum = decimal.MinValue;
            numericUpDownCorrection.Maximum = decimal.MaxValue;
            numericUpDownCorrection.Minimum = decimal.MinValue;
            numericUpDownDensityAltitude.Maximum = decimal.MaxValue;
            numericUpDownDensityAltitude.Minimum = decimal.MinValue;
            numericUpDownOuting.Maximum = decimal.MaxValue;
            numericUpDownOuting.Minimum = uint.MinValue;
            numericUpDownRelativeHumidity.Maximum = decimal.MaxValue;
            numericUpDownRelativeHumidity.Minimum = decimal.MinValue;
            numericUpDownTemperature.Maximum = decimal.MaxValue;
            numericUpDownTemperature.Minimum = decimal.MinValue;
            numericUpDownTrackLength.Maximum = decimal.MaxValue;
            numericUpDownTrackLength.Minimum = decimal.MinValue;
            numericUpDownTrackTemp.Maximum = decimal.MaxValue;
            numericUpDownTrackTemp.Minimum = decimal.MinValue;
            numericUpDownWind.Maximum = decimal.MaxValue;
            numericUpDownWind.Minimum = decimal.MinValue;
        }

        #endregion

        #region IWizardForm
        /// <summary>
        /// Returns false for a hidden form so the caller can fall back to ShowForm; a visible form
        /// is activated and focused instead.
        /// </summary>
        public bool BringToFrontIfVisible()
        {
            if (!this.Visible)
            {
                return false;
            }

            Activate();
            this.Focus();
            return true;
        }

        /// <summary>
        /// Each show starts from a fresh read: Unload clears any earlier content, then the notes
        /// are read again from the model. If the stored bytes are corrupt, the method still returns
        /// true and shows the form with its groups disabled and an error message.
        /// </summary>
        public bool ShowForm()
        {
            if (!CanUseWithConnectedModel())
            {
                // Without a "Model_ID" item there is nothing to read or write, so the form is not
                // shown.
                WizardManager.GetInstance().ShowError("Session Notes not avaliable. Could not find Model_ID");
                return false;
            }

            Unload();
            LoadFromConnectedModel();
            Show();
            Activate();
            OnShowFormFinished();
            return true;
        }

        public void HideForm()
        {
            if (WizardManager.GetInstance().IsModelConnected)
            {
                // Retries the commit until it succeeds or the user picks Cancel in the
                // Retry/Cancel box. After a Cancel the form is still unloaded and hidden.
                while (ELApi.Commit() == false)
                {
                    string caption = "Error";
                    string message = "Cannot commit the changes to the ECU.";
                    if (MessageBox.Show(this, message, caption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                    {
                        break;   //Break out
                    }
                }
            }
            // Unload runs after the commit so that the form is cleared only once the store has
            // been pushed or abandoned.
            Unload();
            Hide();
            OnHideFormFinished();
        }

        public void HandleLiveDataRefreshed(object sender, EventArgs e)
        {
        }

        public void HandleELModelDisonnected(object sender, EventArgs e)
        {
            // Disconnect events may arrive off the UI thread, so the control updates are
            // marshalled there. The cache is kept, only the inputs and the Save button are
            // disabled.
            ThreadSafeUtility.DoActionInUIThread(this, delegate
            {
                SetFormEnable(false);
                SetSaveNotesButtonEnabled(false);
                labelDisconnectError.Text = "The ECU has been disconnected.";
                labelDisconnectError.Visible = true;
            });
        }

        public void HandleCalibrationLoaded(object sender, EventArgs e)
        {
            // Reload touches controls, so it is marshalled to the UI thread like the disconnect
            // handler.
            ThreadSafeUtility.DoActionInUIThread(this, Reload);
        }

        public void HandleDiagnosticsCalibrationLoaded(object sender, EventArgs e)
        {
            ThreadSafeUtility.DoActionInUIThread(this, Reload);
        }

        public void HandleUnitsChanged(object sender, EventArgs e)
        {
        }

	public event EventHandler ShowFormFinished;
	protected void OnShowFormFinished()
	{
		// The delegate is copied to a local first so that a subscriber leaving between the null
		// check and the call cannot cause a null invocation.
		var handler = ShowFormFinished;
		if (handler != null)
		{
	                handler(this, new EventArgs());
		}
	}

	public event EventHandler HideFormFinished;
	protected void OnHideFormFinished()
	{
		var handler = HideFormFinished;
		if (handler != null)
		{
			handler(this, new EventArgs());
		}
	}
        #endregion

        #region Models
        /// <summary>
        /// The form can only work when the model exposes a "Model_ID" item, the store that holds
        /// the serialized notes.
        /// </summary>
        private bool CanUseWithConnectedModel()
        {
            return ELGenericItem.ItemExists("Model_ID");
        }

        private void Reload()
        {
            // If a newly loaded calibration lacks "Model_ID", the form hides itself, which also
            // runs the commit loop and Unload.
            if (!CanUseWithConnectedModel())
            {
                HideForm();
                return;
            }
            Unload();
            LoadFromConnectedModel();
        }

        private void LoadFromConnectedModel()
        {
            // Cleared up front so that a failed read, or an InvalidDataException from parsing (an
            // IOException under Mono), both end in the corrupt-notes path below.
            _notesFromUI = null;
            try
            {
                byte[] data = null;
                // A false return leaves _notesFromUI null, so a read failure shows the same
                // corrupt-notes message as a parse failure.
                if (ELModelID.GetDataFromString2("Model_ID", ref data) == true)
                {
                    _notesFromUI = CalInfo.ReadFromByteArray(data);
                }
            }
            catch (InvalidDataException)
            {
            }
            catch (IOException)
            {
            }
            // On failure the groups and Save are disabled and the message label replaces the
            // disconnect text; _isContentLoaded stays unchanged.
            if (_notesFromUI == null)
            {
                SetFormEnable(false);
                SetSaveNotesButtonEnabled(false);
                labelDisconnectError.Text = "The Session Notes are corrupt. Please contact GALRILOR support.";
                labelDisconnectError.Visible = true;
                return;
            }

            // Hides any earlier disconnect or corruption message once a read succeeds.
            labelDisconnectError.Visible = false;

            textBoxNotes.Text = _notesFromUI.Notes;

             // Stored doubles pass through decimal for the controls; Convert.ToDecimal(double)
             // keeps at most 15 significant digits, so very precise values are rounded on the way
             // in.
             numericUpDownWind.Value = System.Convert.ToDecimal(_notesFromUI.Wind);
             numericUpDownTemperature.Value = System.Convert.ToDecimal(_notesFromUI.Temperature);
             numericUpDownRelativeHumidity.Value = System.Convert.ToDecimal(_notesFromUI.Humidity);
             numericUpDownBarometer.Value = System.Convert.ToDecimal(_notesFromUI.Barometer);
             numericUpDownCorrection.Value = System.Convert.ToDecimal(_notesFromUI.Correction);
             numericUpDownDensityAltitude.Value = System.Convert.ToDecimal(_notesFromUI.DensityAltitude);
             numericUpDownTrackTemp.Value = System.Convert.ToDecimal(_notesFromUI.TrackSurfaceTemp);

             textBoxTrack.Text = _notesFromUI.TrackName;
             numericUpDownTrackLength.Value = System.Convert.ToDecimal(_notesFromUI.TrackLength);

             textBoxSession.Text = _notesFromUI.TrackSession;
             numericUpDownOuting.Value = System.Convert.ToDecimal(_notesFromUI.TrackSessionNumber);

             textBoxDriverName.Text = _notesFromUI.DriverName;

             // The cache is set by now, so the link labels show the stored unit symbols rather
             // than the cleared text that Unload leaves.
             UpdateUnitSymbols();

             groupBoxNotes.Enabled = true;
             groupBoxWeather.Enabled = true;
             groupBoxTrack.Enabled = true;

             // Writes the control values straight back into the cache and sets the Notes title to
             // the warning if the loaded content is already over the limit.
             UpdateCharactersLimitUI();
             // UpdateCharactersLimitUI may have just enabled Save; disabling it again means
             // freshly loaded notes never count as unsaved changes.
             SetSaveNotesButtonEnabled(false);
             // Attached only after every control is filled, so the assignments above do not fire
             // the change handler.
             NoteRelatedControlRegisterEvents();
             _isContentLoaded = true;
             SetFormEnable(true);
        }

        private void Unload()
        {
            // No need to do anything if content is never loaded before
            if (!_isContentLoaded)
            {
                return;
            }          
            
            // The cache is cleared and the handlers detached before the controls reset, so the
            // zeroing below does not enable Save or write zeros into a cache.
            _notesFromUI = null;
            NoteRelatedControlUnRegisterEvents();

            textBoxNotes.Text = null;
            // Zero lies inside every range opened in the constructor, including the outing's
            // minimum of 0.
            numericUpDownWind.Value = 0;
            numericUpDownTemperature.Value =0;
            numericUpDownRelativeHumidity.Value = 0;
            numericUpDownBarometer.Value =0;
            numericUpDownCorrection.Value = 0;
            numericUpDownDensityAltitude.Value = 0;
            numericUpDownTrackTemp.Value = 0;
            textBoxTrack.Text = null;
            numericUpDownTrackLength.Value =0;
            textBoxSession.Text = null;
            numericUpDownOuting.Value = 0;
            textBoxDriverName.Text = null;

            // With the cache null, this blanks all six unit link labels.
            UpdateUnitSymbols();

            groupBoxNotes.Enabled = false;
            groupBoxWeather.Enabled = false;
            groupBoxTrack.Enabled = false;

            SetSaveNotesButtonEnabled(false);
            _isContentLoaded = false;
        }
        #endregion

        #region Event Handlers
	        

        /// <summary>
        /// Form Closing Event
        /// </summary>
        /// <param name="sender">Caller object</param>
        /// <param name="e">Event Arguments</param>
        private void SessionNotesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An enabled Save button means unsaved edits within the length limit; content over the
            // limit keeps Save disabled, so no prompt appears for it.
            if (buttonSave.Enabled)
            {
                if (MessageBox.Show("Save Changes?", string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveNotes();
                }
            }
            // A user close is cancelled so the form instance is only hidden and can be shown
            // again. Other close reasons still run HideForm, and the close then goes ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
            HideForm();
        }

        /// <summary>
        /// Also reached by pressing Escape, because this button is the form's CancelButton; it uses
        /// the same save prompt as closing the window.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (buttonSave.Enabled)
            {
                if (MessageBox.Show("Save Changes?", string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveNotes();
                }
            }
            HideForm();
        }

        /// <summary>
        /// Save Button click Event
        /// </summary>
        /// <param name="sender">Caller object</param>
        /// <param name="e">Event Arguments</param>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveNotes();
        }


        #region Edit Units

        /// <summary>
        /// Show Unit for Wind
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelWind_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The unit can only be changed while notes are loaded, since the unit ID lives in the
            // cache.
            if (_notesFromUI == null)
            {
                return;
            }
            // Opens a unit picker limited to "Velocity" units and starting at the current choice;
            // the cache changes only when a different ID comes back.
            ushort selectedUnitId = MetricSystem.GetUserSelectedUnitID(this, _notesFromUI.SpeedUnitID, "Velocity");
            if (selectedUnitId != _notesFromUI.SpeedUnitID)
            {
                // Only the unit ID changes; the number in the wind box is kept as typed and not
                // converted.
                _notesFromUI.SpeedUnitID = selectedUnitId;
                // A unit change counts as an edit: the values are re-synced, the length is checked
                // again and Save is enabled when within the limit.
                HandleCachedNotesModified();
                UpdateUnitSymbols();
            }
        }

        /// <summary>
        /// Show Unit for Temperature
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelTemperature_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_notesFromUI == null)
            {
                return;
            }
            // Uses the same TemperatureUnitID as the track surface link, so a change here also
            // changes the track surface symbol.
            ushort selectedUnitId = MetricSystem.GetUserSelectedUnitID(this, _notesFromUI.TemperatureUnitID, "Temperature");
            if (selectedUnitId != _notesFromUI.TemperatureUnitID)
            {
                _notesFromUI.TemperatureUnitID = selectedUnitId;
                HandleCachedNotesModified();
                UpdateUnitSymbols();
            }
        }

        /// <summary>
        /// Show Unit for Barometer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelBarometer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_notesFromUI == null)
            {
                return;
            }
            // Offers "PressureAbsolute" units; the trailing comment lists related pressure
            // categories that are not used here.
            ushort selectedUnitId = MetricSystem.GetUserSelectedUnitID(this, _notesFromUI.PressureUnitID, "PressureAbsolute"); //PressureAbsolute, PressureGauge, PressureRail, PressureDifferential
            if (selectedUnitId != _notesFromUI.PressureUnitID)
            {
                _notesFromUI.PressureUnitID = selectedUnitId;
                HandleCachedNotesModified();
                UpdateUnitSymbols();
            }
        }

        /// <summary>
        /// Show Unit for Density Altitude
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelDensityAltitude_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_notesFromUI == null)
            {
                return;
            }
            // Density altitude keeps its own HeightUnitID, even though it uses the same "Length"
            // category as lap length.
            ushort selectedUnitId = MetricSystem.GetUserSelectedUnitID(this, _notesFromUI.HeightUnitID, "Length");
            if (selectedUnitId != _notesFromUI.HeightUnitID)
            {
                _notesFromUI.HeightUnitID = selectedUnitId;
                HandleCachedNotesModified();
                UpdateUnitSymbols();
            }
        }

        /// <summary>
        /// Show Unit for Track Surface Temperature
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelTrackSurfaceTemp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_notesFromUI == null)
            {
                return;
            }
            // Writes the shared TemperatureUnitID, so choosing a unit here also changes the air
            // temperature symbol.
            ushort selectedUnitId = MetricSystem.GetUserSelectedUnitID(this, _notesFromUI.TemperatureUnitID, "Temperature");
            if (selectedUnitId != _notesFromUI.TemperatureUnitID)
            {
                _notesFromUI.TemperatureUnitID = selectedUnitId;
                HandleCachedNotesModified();
                UpdateUnitSymbols();
            }
        }

        /// <summary>
        /// Show Unit for Lap Length
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelLap_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_notesFromUI == null)
            {
                return;
            }
            // Lap length uses LengthUnitID, which is separate from the density-altitude
            // HeightUnitID.
            ushort selectedUnitId = MetricSystem.GetUserSelectedUnitID(this, _notesFromUI.LengthUnitID, "Length");
            if (selectedUnitId != _notesFromUI.LengthUnitID)
            {
                _notesFromUI.LengthUnitID = selectedUnitId; 
                HandleCachedNotesModified();
                UpdateUnitSymbols();
            }
        }
        #endregion
      
        /// <summary>
        /// Gives the multiline notes box Ctrl+A select-all; marking the key as handled stops it
        /// from being processed further.
        /// </summary>
        private void textBoxNotes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                this.textBoxNotes.SelectAll();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Called after every load, unload and unit change so the six link labels always match the
        /// cache.
        /// </summary>
        private void UpdateUnitSymbols()
        {
            if (_notesFromUI == null)
            {
                linkLabelWind.Text = null;
                linkLabelTemperature.Text = null;
                linkLabelBarometer.Text = null;
                linkLabelDensityAltitude.Text = null;
                linkLabelTrackSurfaceTemp.Text = null;
                linkLabelLap.Text = null;
                return;
            }
            // Air temperature and track surface temperature both read TemperatureUnitID, so they
            // always show the same symbol.
            linkLabelWind.Text = MetricSystem.GetUnitSymbol(_notesFromUI.SpeedUnitID);
            linkLabelTemperature.Text = MetricSystem.GetUnitSymbol(_notesFromUI.TemperatureUnitID);
            linkLabelBarometer.Text = MetricSystem.GetUnitSymbol(_notesFromUI.PressureUnitID);
            linkLabelDensityAltitude.Text = MetricSystem.GetUnitSymbol(_notesFromUI.HeightUnitID);
            linkLabelTrackSurfaceTemp.Text = MetricSystem.GetUnitSymbol(_notesFromUI.TemperatureUnitID);
            linkLabelLap.Text = MetricSystem.GetUnitSymbol(_notesFromUI.LengthUnitID);
        }


        #region Save Notes
        /// <summary>
        /// Attaches one shared handler to all 13 editable controls. Each call must be paired with
        /// NoteRelatedControlUnRegisterEvents, because adding it twice would run the handler twice
        /// per edit.
        /// </summary>
        private void NoteRelatedControlRegisterEvents()
        {
            textBoxNotes.TextChanged += NoteRelatedControl_EditValueChanged;
            numericUpDownWind.ValueChanged += NoteRelatedControl_EditValueChanged;
            numericUpDownTemperature.ValueChanged += NoteRelatedControl_EditValueChanged;
            numericUpDownRelativeHumidity.ValueChanged += NoteRelatedControl_EditValueChanged;
            numericUpDownBarometer.ValueChanged += NoteRelatedControl_EditValueChanged;
            numericUpDownCorrection.ValueChanged += NoteRelatedControl_EditValueChanged;
            numericUpDownDensityAltitude.ValueChanged += NoteRelatedControl_EditValueChanged;
            numericUpDownTrackTemp.ValueChanged += NoteRelatedControl_EditValueChanged;
            textBoxTrack.TextChanged += NoteRelatedControl_EditValueChanged;
            numericUpDownTrackLength.ValueChanged += NoteRelatedControl_EditValueChanged;
            textBoxSession.TextChanged += NoteRelatedControl_EditValueChanged;
            numericUpDownOuting.ValueChanged += NoteRelatedControl_EditValueChanged;
            textBoxDriverName.TextChanged += NoteRelatedControl_EditValueChanged;
        }

        /// <summary>
        /// Removes exactly the 13 subscriptions added by NoteRelatedControlRegisterEvents.
        /// </summary>
        private void NoteRelatedControlUnRegisterEvents()
        {
            textBoxNotes.TextChanged -= NoteRelatedControl_EditValueChanged;
            numericUpDownWind.ValueChanged -= NoteRelatedControl_EditValueChanged;
            numericUpDownTemperature.ValueChanged -= NoteRelatedControl_EditValueChanged;
            numericUpDownRelativeHumidity.ValueChanged -= NoteRelatedControl_EditValueChanged;
            numericUpDownBarometer.ValueChanged -= NoteRelatedControl_EditValueChanged;
            numericUpDownCorrection.ValueChanged -= NoteRelatedControl_EditValueChanged;
            numericUpDownDensityAltitude.ValueChanged -= NoteRelatedControl_EditValueChanged;
            numericUpDownTrackTemp.ValueChanged -= NoteRelatedControl_EditValueChanged;
            textBoxTrack.TextChanged -= NoteRelatedControl_EditValueChanged;
            numericUpDownTrackLength.ValueChanged -= NoteRelatedControl_EditValueChanged;
            textBoxSession.TextChanged -= NoteRelatedControl_EditValueChanged;
            numericUpDownOuting.ValueChanged -= NoteRelatedControl_EditValueChanged;
            textBoxDriverName.TextChanged -= NoteRelatedControl_EditValueChanged;
        }

        private void NoteRelatedControl_EditValueChanged(object sender, EventArgs e)
        {
            HandleCachedNotesModified();
        }

        private void HandleCachedNotesModified()
        {
            // Edits that arrive while nothing is loaded are ignored.
            if (_notesFromUI == null)
            {
                return;
            }
            UpdateCharactersLimitUI();
        }
        /// <summary>
        /// Expects a non-null cache; both callers ensure this first. Any edit, even one that
        /// restores an earlier value, enables Save when the total stays within the limit.
        /// </summary>
        private void UpdateCharactersLimitUI()
        {
            UpdateCachedLoggerNotesFromUI();
            if (_notesFromUI.ExceedsLengthLimit())
            {
                groupBoxNotes.Text = NOTES_HEADER_EXCEED_LENGTH_LIMIT_WARNING;
                SetSaveNotesButtonEnabled(false);
            }
            else
            {
                groupBoxNotes.Text = NOTES_HEADER;
                SetSaveNotesButtonEnabled(true);
            }
        }

        private void SetSaveNotesButtonEnabled(bool enable)
        {
            // Does nothing when the state is unchanged; otherwise the red save tip is shown
            // exactly while Save is enabled.
            if(buttonSave.Enabled == enable)
            {
                return;
            }
            buttonSave.Enabled = enable;
            labelControl_SaveNotesTips.Visible = enable;
        }

        /// <summary>
        /// Copies all 13 control values into the cache. The unit IDs are not touched here because
        /// the link handlers write them directly.
        /// </summary>
        private void UpdateCachedLoggerNotesFromUI()
        {
            _notesFromUI.Notes = textBoxNotes.Text;
            _notesFromUI.Wind = Convert.ToDouble(numericUpDownWind.Value);
            _notesFromUI.Temperature = Convert.ToDouble(numericUpDownTemperature.Value);
            _notesFromUI.Humidity = Convert.ToDouble(numericUpDownRelativeHumidity.Value);
            _notesFromUI.Barometer = Convert.ToDouble(numericUpDownBarometer.Value);
            _notesFromUI.Correction = Convert.ToDouble(numericUpDownCorrection.Value);
            _notesFromUI.DensityAltitude = Convert.ToDouble(numericUpDownDensityAltitude.Value);
            _notesFromUI.TrackSurfaceTemp = Convert.ToDouble(numericUpDownTrackTemp.Value);
            _notesFromUI.TrackName = textBoxTrack.Text;
            _notesFromUI.TrackLength = Convert.ToDouble(numericUpDownTrackLength.Value);
            _notesFromUI.TrackSession = textBoxSession.Text;
            // The outing is stored as an unsigned integer, matching the minimum of 0 set for it in
            // the constructor.
            _notesFromUI.TrackSessionNumber = Convert.ToUInt32(numericUpDownOuting.Value);
            _notesFromUI.DriverName = textBoxDriverName.Text;
        }

        private void SaveNotes()
        {
            if (_notesFromUI == null)
            {
                return;
            }
            // Re-syncs the cache from the controls, so the stored bytes match what is on screen at
            // the moment of saving.
            UpdateCachedLoggerNotesFromUI();

            // The limit is checked again before writing; an oversized note gets a warning, and
            // Save keeps its current state.
            if (_notesFromUI.ExceedsLengthLimit())
            {
                MessageBox.Show(this, NOTES_EXCEED_LENGTH_LIMIT_WARNING, "Save Notes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only writes the serialized notes into the "Model_ID" item; the ELApi.Commit loop in
            // HideForm runs later, when the form is hidden.
            byte[] outData = CalInfo.WriteToByteArray(_notesFromUI);
            
             if (ELModelID.StoreDataInString2("Model_ID", outData) == false)
             {
                 MessageBox.Show("Save Fail");
             }

            SetSaveNotesButtonEnabled(false);
        }
        #endregion

        /// <summary>
        /// Affects only the three group boxes; the Save button is controlled separately through
        /// SetSaveNotesButtonEnabled.
        /// </summary>
        private void SetFormEnable(bool en)
        {
            groupBoxNotes.Enabled = en;
            groupBoxTrack.Enabled = en;
            groupBoxWeather.Enabled = en;
        }
        #endregion
    }
}
