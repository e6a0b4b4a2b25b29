/*
 * Shows the engine history logbook in a list and lets it be used only while the engine is stopped.
 * ShowForm checks live engine speed, initializes the Logbook with the calibration last stored by
 * UseCalibration, then DoBeforeActive starts watching engine speed, fills the list and reads the
 * engine number from the ECU's Model_ID data. HideForm runs DoBeforeDisactive, which writes back a
 * changed engine number and drops admin rights, and then commits to the ECU with a retry prompt. A
 * successful admin login unlocks clearing, importing, password change and engine-number editing
 * through the shared _adminRights flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GALRILOR.InfinityTuner.Wizard;
using System.Linq;
using System.IO;
using BrightIdeasSoftware;
using GALRILOR.Metric;


namespace GALRILOR.InfinityTuner.Wizard.UI
{
	public partial class LogbookMainForm : Form, IWizardForm
	{
		public Logbook Logbook
		{
			get;
			internal set;
		}

		public LogbookMainForm()
		{
         	InitializeComponent();
            Logbook = new Logbook();
			objectListView1.DragSource = new SimpleDragSource();
			// The drag source and rearranging drop sink let rows be reordered by dragging within
			// this list; ModelDropped performs the move.
			objectListView1.DropSink = new RearrangingDropSink(false);
        }
        /// <summary>
        /// Temporarily supporting Analog Dash display
        /// </summary>
        /// <param name="cal"></param>
        public void UseCalibration(Calibration cal)
        {
            _cal = cal;
        }
		/// <summary>
		/// Stored by UseCalibration and passed to Logbook.InitializeWithCalibration each time
		/// ShowForm runs.
		/// </summary>
		private Calibration _cal;
        /// <summary>
        /// Set only by a successful admin login and cleared on hide and on disconnect; the clear
        /// and change-password handlers return early without it.
        /// </summary>
        private bool _adminRights;
        /// <summary>
        /// Engine number as read from the ECU when the form was shown; on hide it is compared with
        /// the text box to decide whether to write back.
        /// </summary>
        private string _engineNum;

		#region IWizardForm interface methods
		public bool BringToFrontIfVisible()
		{
			// Returning false tells the caller the form is hidden and must be shown instead.
			if (!Visible)
			{
				return false;
			}
			Activate();
			Focus();
			return true;
		}

		public bool ShowForm()
		{
			//This form can only be shown when the engine is off...
			float rpm = 0;
			// The form is refused only when a reading exists and is nonzero: 850 RPM blocks it,
			// while 0 RPM or no reading lets it open.
			if (LiveDataSink.GetInstance().GetLiveData("EngineSpeed [RPM]", ref rpm) && rpm != 0)
			{
				//Show a pop-up that this form is only available when engine is off
				((WizardManager.GetInstance()).ShowError)("The Wizard is not avaliable while the engine is running. Please turn off the engine before use.");
				return false;
			}

			if (!Logbook.InitializeWithCalibration(_cal))
			{
				(WizardManager.GetInstance().ShowError)("Engine History Channel not available.");
				return false;
			}

			// The list and engine number are filled before the form becomes visible, and
			// ShowFormFinished is raised only after it is shown.
			this.DoBeforeActive();
			this.Show();
			Activate();
			OnShowFormFinished();

			return true;
		}

		public void HideForm()
		{
			DoBeforeDisactive();

			if (WizardManager.GetInstance().IsModelConnected)
			{
				// Retries the commit until it succeeds or the user picks Cancel; after Cancel the
				// form still hides with the changes uncommitted.
				while (!ELApi.Commit())
				{
               const string caption = "Error";
               const string text = "Cannot commit the changes to the ECU.";

               if (MessageBox.Show(this, text, caption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                    break;
				}
			}

			this.Hide();
			OnHideFormFinished();
		}

		public void HandleLiveDataRefreshed(object sender, EventArgs e)
		{
			float rpm = 0;
			// Runs on every live-data refresh while the RPM channel added in DoBeforeActive is
			// watched; any nonzero speed hides the form, which also commits.
			if (LiveDataSink.GetInstance().GetLiveData("EngineSpeed [RPM]", ref rpm) && rpm != 0)
			{
				HideForm();
				MessageBox.Show("The Engine History Wizard has been closed, it can only be used when the engine is not running.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/*
		 * Show the error and disable the admin functions if ELModel is disconnected.
		 */
		public void HandleELModelDisonnected(object sender, EventArgs e)
		{
			// Control changes go through DoActionInUIThread so they run on the form's UI thread.
			ThreadSafeUtility.DoActionInUIThread(this,
			new MethodInvoker(delegate
			{
				label_Error.Visible = true;
				groupBox_Admin.Enabled = false;
				groupBox_Admin.Visible = false;
				button_Admin.Enabled = false;
				textBoxEngineNum.Visible = false;
				textBoxEngineNum.Enabled = false;
				_adminRights = false;
			}));
		}

		public void HandleCalibrationLoaded(object sender, EventArgs e)
		{
		}

		public void HandleDiagnosticsCalibrationLoaded(object sender, EventArgs e)
		{
		}

		public void HandleUnitsChanged(object sender, EventArgs e)
		{
			// Redraws each row so value and unit columns reflect the newly chosen units.
			objectListView1.RefreshObjects();
		}

		public event EventHandler ShowFormFinished;
		public event EventHandler HideFormFinished;

		protected void OnShowFormFinished()
		{
			if (ShowFormFinished != null) ShowFormFinished(this, new EventArgs());
		}

		protected void OnHideFormFinished()
		{
			if (HideFormFinished != null) HideFormFinished(this, new EventArgs());
		}
		#endregion

		/*
		 * Reset all the parameter.
		 * Called every time when form pop up.
		 */
		private void DoBeforeActive()
		{
			// Add channel
			LiveDataSink.GetInstance().AddWatchChannel("EngineSpeed [RPM]");

			label_Error.Visible = false;
			button_Admin.Enabled = true;
			RefreshRecords();

			objectListView1.HyperlinkStyle.Visited.ForeColor = System.Drawing.Color.Blue;

			// Load Engine Number from ECU
			byte[] buff = null;
			// On success all three engine-number fields come from the parsed CalInfo; otherwise
			// the text box is blanked.
			if (ELModelID.GetDataFromString2("Model_ID", ref buff))
			{
				var info = CalInfo.ReadFromByteArray(buff);
				labelEngineNum.Text = "Engine Number: " + info.EngineNumber;
				textBoxEngineNum.Text = info.EngineNumber;
				_engineNum = info.EngineNumber;
			}
			else
			{
				labelEngineNum.Text = "Engine Number: Unknown...";
				textBoxEngineNum.Text = "";
			}
		}

		/*
		 * Load and refresh Logbook into listView.
		 * Called when 1) the form pops up 2) press "Import History" 3) press "Clear History"
		 */
		private void RefreshRecords()
		{
			// Load Engine Runtime
			TimeSpan t = TimeSpan.FromMilliseconds((Logbook.Items.FirstOrDefault(o => string.Equals(o.Option.Name, "Engine Runtime"))).Value);
			// Hours excludes whole days, so a runtime of 90,000,000 ms (1 day 1 hour) shows as
			// "01h:00m:00s".
			labelTime.Text = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", t.Hours, t.Minutes, t.Seconds);

			// Load logbook into list View.
			objectListView1.SetObjects(Logbook.Items);
			// The Engine Runtime record is shown in labelTime instead, so it is removed from the
			// list after loading.
			objectListView1.RemoveObject(Logbook.Items.FirstOrDefault(o => string.Equals(o.Option.Name, "Engine Runtime")));

			objectListView1.Sort();
		}

		/*
		 * Any clean up that needs to be done.
		 * Called when the form is hidden.
		 */
		private void DoBeforeDisactive()
		{
			LiveDataSink.GetInstance().RemoveWatchChannel("EngineSpeed [RPM]");
			objectListView1.ClearObjects();
			
			// If engine number changed, need to update ECU
			if (!string.Equals(_engineNum, textBoxEngineNum.Text))
            {
				// Load model info from ECU
				byte[] buff = null;
				if (ELModelID.GetDataFromString2("Model_ID", ref buff))
				{
					var info = CalInfo.ReadFromByteArray(buff);
					info.EngineNumber = textBoxEngineNum.Text;
					var exceededBuffer = CalInfo.WriteToByteArray(info);
					// The rewritten Model_ID data must fit in the buffer read from the ECU; a
					// 70-byte result against a 64-byte buffer is rejected and nothing is stored.
					if (exceededBuffer.Length > buff.Length)
					{
						MessageBox.Show("Engine Number too long to store");
					}
					else if (!ELModelID.StoreDataInString2("Model_ID", exceededBuffer))
						MessageBox.Show("Engine Number could not be written");
				}
            }

			// Hide the admin functions
			groupBox_Admin.Visible = false;
			// Admin state is dropped on every hide, so the next showing needs a new login.
			groupBox_Admin.Enabled = false;
			textBoxEngineNum.Visible = false;
			textBoxEngineNum.Enabled = false;
			_adminRights = false;
		}

		/*
		 * ================Button Events Handler================
		 */
		private void button_Close_Click(object sender, EventArgs e)
		{
			HideForm();
		}

		private void buttonPrintHistory_Click(object sender, EventArgs e)
		{
			// Rows are taken in their on-screen order, so a manual drag arrangement is what gets
			// printed.
			var items = (from LogbookItem li in objectListView1.Objects
							orderby objectListView1.IndexOf(li)
							select li).ToList();
			var form = new PrintForm(items, textBoxEngineNum.Text, labelTime.Text);
			form.ShowDialog();
		}

		private void button_Export_Click(object sender, EventArgs e)
		{
			// Export receives the whole Logbook, including the Engine Runtime record left out of
			// the list.
			var form = new LogbookExportForm(Logbook, textBoxEngineNum.Text, labelTime.Text);
			form.ShowDialog();
		}

		private void buttonImportHistory_Click(object sender, EventArgs e)
		{
			var open = new OpenFileDialog();
			open.Filter = "Infinity Tuner Wizard Engine History|*.itwizeh";
			open.Title = "Open itwizeh File";

			if (open.ShowDialog() == DialogResult.OK)
			{
				string str;
				using (StreamReader sr = new StreamReader(open.FileName))
				{
					str = sr.ReadToEnd();
				}
				Logbook.ImportJSON(str);
				// The model is restarted and values re-read so the list shows what the ECU now
				// holds after the import.
				ConnectedModel.Restart();
				Logbook.ReadValueFromModel();
				RefreshRecords();
			}
		}

		private void buttonClearHistory_Click(object sender, EventArgs e)
		{
			if (!_adminRights) return;
			// Reset all records
			Logbook.ResetRecords();
			// Same reload sequence as import, so the cleared values are read back from the ECU.
			ConnectedModel.Restart();
			Logbook.ReadValueFromModel();
			RefreshRecords();
		}

		private void buttonChangePW_Click(object sender, EventArgs e)
		{
			if (!_adminRights) return;
			var form = new LogbookChangePassword();
			form.ShowDialog();
		}

		// Show Admin controls if given the correct password
		private void button_Admin_Click(object sender, EventArgs e)
		{
			var form = new LogbookLoginForm();
			if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				groupBox_Admin.Visible = true;
				groupBox_Admin.Enabled = true;
				// The number is dropped from the label because the now-visible text box shows and
				// edits it.
				labelEngineNum.Text = "Engine Number:";
				textBoxEngineNum.Visible = true;
				textBoxEngineNum.Enabled = true;
				_adminRights = true;
			}
		}

		private void LogbookForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				// A user close is turned into a hide so the same form instance can be shown again;
				// other close reasons still run HideForm before closing.
				e.Cancel = true;
			}
			HideForm();
		}

		/*
		 * Change global units.
		 */
		private void objectListView1_HyperlinkClicked(object sender, HyperlinkClickedEventArgs e)
		{
			var o = (LogbookItem)e.Model;
			var option = o.Option;
			// The user picks a unit for the clicked row's quantity, and WizardManager applies it
			// to all units of that quantity.
			ushort id = MetricSystem.GetUserSelectedUnitID(this, option.DisplayUnitID, MetricSystem.GetQuantityName(option.DisplayUnitID));
			WizardManager.GetInstance().ChangeUnit(id, false);
		}

		private void objectListView1_ModelDropped(object sender, ModelDropEventArgs e)
		{
			// Sorting is switched off so the new order is not re-sorted away; the rows are placed
			// just after the drop target.
			objectListView1.Sorting = SortOrder.None;
			objectListView1.MoveObjects(e.DropTargetIndex + 1, e.SourceModels);
			e.RefreshObjects();
		}

	}
}
