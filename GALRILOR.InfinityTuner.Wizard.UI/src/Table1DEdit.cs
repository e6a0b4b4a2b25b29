/*
 * Hosts an editor for a one-dimensional calibration, drawn as a graph beside a grid of axis/value
 * pairs. The constructor picks a mode from the option names. In table mode, two array options are
 * read from the wizard's calibration into a DataTable that the grid and an AQ2DGraph share. Each
 * committed cell edit fires ColumnChanged; the handler clamps the value, writes the arrays back
 * through SaveToModel and ReadFromModel, and then rebuilds the table, as any PropertyChanged from
 * those options also does. With no axis option name, two range options are shown in a WizardPanel
 * instead, and the graph plots just their Lower and Upper endpoints.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using GALRILOR.InfinityTuner.Wizard;
using System.Collections.Generic;
using System.Linq;
using GALRILOR.UI.Chart;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// User control whose setup order matters: Setup1DTable must assign the option fields before
    /// Init reads their Resolution, and Init must attach the grid handlers before the first bind so
    /// that the first DataBindingComplete sorts the grid.
    /// </summary>
    public class Table1DEdit : UserControl
    {
        /// <summary>
        /// Its Value becomes the first column's name in Init1DTable; a PropertyChanged from it
        /// rebuilds the table.
        /// </summary>
        private AxisSelectionCalibrationOptionFrom1D2DTable _selectedAxis;
        /// <summary>
        /// Data array whose entries are index-aligned with the axis array, so every insert, move or
        /// delete must touch both arrays at the same index.
        /// </summary>
        private Single1DTableCalibrationOption _single1DTableValue;
        /// <summary>
        /// Axis array behind the first column; its Width caps both MaxCalibrationLength and how
        /// many points the new-row path may insert.
        /// </summary>
        private Single1DTableCalibrationOption _single1DTableAxisValue;

        /// <summary>
        /// Range options used only in the non-table mode; Setup1DTable never assigns them.
        /// </summary>
        private InputCalibrationOptionFromAIC _inputAxis;
        private ClampOutputCalibrationOptionFromAIC _clampOutoutValue;

        /// <summary>
        /// Replaced by a new instance on every reset, so the ColumnChanged subscription has to be
        /// moved to each new table.
        /// </summary>
        private DataTable _dataTable;

        /// <summary>
        /// Bound to the same DataTable as the grid in table mode, so it redraws from the same rows.
        /// </summary>
        private AQ2DGraph _graph;

        private IContainer components;

        private SplitContainer splitContainer;

        private DataGridView dataGridView1;

        private bool _shouldRawColumnHideDecimals;

        #region Members

        /// <summary>
        /// Gets or sets a value indicating whether 
        /// this object has been completely loaded.
        /// </summary>
        /// <value>
        ///		<c>true</c> if this object has been completely loaded; 
        ///		otherwise, <c>false</c>.
        /// </value>
        private bool IsDataBindingComplete { get; set; }

        /// <summary>
        ///		Gets or sets the maximum number of cells
        ///		that can exist in a calibration table.
        /// </summary>
        public int MaxCalibrationLength { get; private set; }

        /// <summary>Gets or sets the maximum allowable value
        /// for cells in the Raw Column of the table.</summary>
        public float RawColumnMaxValue { get; set; }

        /// <summary>Gets or sets the minimum allowable value
        /// for cells in the Raw Column of the table.</summary>
        public float RawColumnMinValue { get; set; }

        /// <summary>Gets or sets a value indicating whether
        /// this is read-only</summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Gets or sets whether the Raw Column of the table should hide
        /// all decimals or show all decimals.
        /// </summary>
        public bool ShouldRawColumnHideDecimals
        {
            // Reads only the flag; it does not inspect the format the style currently holds.
            get
            {
                return this._shouldRawColumnHideDecimals;
            }

            set
            {
                // The setter writes into RawColumnCellStyle, which Init creates, and replaces the
                // format Init derived from the axis resolution: true gives "f0" (e.g. 12.5 shows
                // as 12 or 13 after rounding) and false gives "f2".
                this._shouldRawColumnHideDecimals = value;

                if (this._shouldRawColumnHideDecimals)
                {
                    this.RawColumnCellStyle.Format = "f0";
                    return;
                }

                this.RawColumnCellStyle.Format = "f2";
            }
        }

        /// <summary>Gets a reference to the style applied to the Raw Column.</summary>
        public DataGridViewCellStyle RawColumnCellStyle { get; private set; }

        /// <summary>
        /// Gets or sets the DataTable associated to this
        /// Table1DEdit.
        /// </summary>
        /// <value>The DataTable associated to this Table1DEdit.</value>
        public DataTable BindedDataTable
        {
            get
            {
                // Returns null when nothing is bound or the source is not a DataTable.
                return this.dataGridView1.DataSource as DataTable;
            }

            set
            {
                // Clearing the flag re-arms the one-time sort in the DataBindingComplete handler
                // and makes CellValidating skip its checks until binding finishes.
                this.IsDataBindingComplete = false;
                // Drops any pending cell edit so it is not committed against the table being
                // replaced.
                this.dataGridView1.CancelEdit();
                // Removes the old columns so the grid generates fresh ones from the new source
                // instead of keeping stale ones.
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.DataSource = value;

                if (value != null)
                {
                    // Columns are generated in the DataTable's column order, so col.Index also
                    // indexes value.Columns; the header uses the Caption, which for these tables
                    // equals the column name.
                    foreach (DataGridViewColumn col in this.dataGridView1.Columns)
                    {
                        col.Width = 35;
                        col.HeaderText = value.Columns[col.Index].Caption;
                    }

                    this.Refresh();
                }
            }
        }

        /// <summary>Gets or sets the label for the Raw Column of the Table.</summary>
        public string RawColumnCaption
        {
            get
            {
                // Assumes a bound table with at least the first column; with no columns the
                // indexer throws.
                return this.dataGridView1.Columns[0].HeaderText;
            }

            set
            {
                this.dataGridView1.Columns[0].HeaderText = value;
            }
        }

        /// <summary>Gets or sets the label for the Scaled Column of the Table.</summary>
        public string ScaledColumnCaption
        {
            get
            {
                return this.dataGridView1.Columns[1].HeaderText;
            }

            set
            {
                this.dataGridView1.Columns[1].HeaderText = value;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised after the DataError handler shows its message and suppresses a
        /// ConstraintException, so a host can react, for example by resetting its state.
        /// </summary>
        public event MethodInvoker DataTableConstraintExceptionHandled;

        #endregion

        #region Public Methods
        /// <summary>
        /// The two value names are required; the axis-option name only chooses the mode, so an
        /// empty third argument selects the two-range view.
        /// </summary>
        public Table1DEdit(string tableDataValueOptionName, string tableAxisValueOptionName, string tableAxisOptionName)
        {
            this.InitializeComponent();

            // Without both option names the control shows a notice label, then disables and hides
            // itself; it never touches the calibration.
            if (String.IsNullOrEmpty(tableDataValueOptionName) || String.IsNullOrEmpty(tableAxisValueOptionName))
            {
                var notExisting = new Label { Text = "Table editing not avaliable", Dock = DockStyle.Top };
                splitContainer.Panel1.Controls.Add(notExisting);
                this.Enabled = false;
                this.Visible = false;
                return;
            }

            // With no current calibration both setups are skipped, which leaves the empty split
            // container and unbound grid from InitializeComponent.
            var cal = WizardManager.GetInstance().Calibration;

            if (cal != null)
            {
                //non-table scenario with input-axis and clamp-output planes
                if (String.IsNullOrEmpty(tableAxisOptionName))
                {
                  
                    // The axis-value name is passed as the input range and the data-value name as
                    // the clamp range, matching SetupNonTable's parameter order.
                    this.SetupNonTable(
                        cal,
                        tableAxisValueOptionName,
                        tableDataValueOptionName);
                    
                }
                //1D tables
                else
                    this.Setup1DTable(
                        cal,
                        tableAxisOptionName,
                        tableAxisValueOptionName,
                        tableDataValueOptionName);
            }
        }

        /// <summary>
        /// Validates the data of the calibration table and
        /// shows a message for the first problem found.
        /// </summary>
        /// <returns><c>true</c> if the data is valid; otherwise, <c>false</c>.</returns>
        public bool ValidateCalibration()
        {
            // Checks run in a fixed order and the first failure shows one message and returns
            // false: row count, then raw-column limits, then monotonic values.
            DataTable table = this.BindedDataTable;

            // Rows beyond the axis option's Width could not be stored back; for example 12 rows
            // against a width of 10 fails here.
            if (table.Rows.Count > this.MaxCalibrationLength)
            {
                var warning = string.Format(
                    "The maximum number of rows is {0}.\nYou currently have {1} rows.\nPlease delete some rows and try again.",
                    this.MaxCalibrationLength,
                    table.Rows.Count);

                MessageBox.Show(this, warning, "Too Many Rows for Calibration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            for (int index = 0; index < table.Rows.Count; index++)
            {
                // Column 0 is read by its position, and each cell is expected to hold a boxed
                // float because both columns are typed as Single.
                var rawValue = (float)table.Rows[index][0];

                if (rawValue < this.RawColumnMinValue || rawValue > this.RawColumnMaxValue)
                {
                    this.ShowRawColumnValueLimitsWarning(rawValue);
                    return false;
                }
            }

            // With two or fewer rows any pair of distinct values counts as monotonic, so only
            // three or more rows are checked.
            if (table.Rows.Count >= 3)
            {
                // Keying by axis value puts the data values into ascending axis order regardless
                // of the row order; SortedDictionary.Add throws ArgumentException on a repeated
                // key.
                var sortedRows = new SortedDictionary<float, float>();

                for (int index = 0; index < table.Rows.Count; index++)
                {
                    sortedRows.Add((float)table.Rows[index][0], (float)table.Rows[index][1]);
                }

                List<float> values = sortedRows.Values.ToList();
                bool isMonotonic = true;
                float invalidValue = -1f;

                // A flat first step has no direction, so it is reported straight away with the
                // first value.
                if (values[1] == values[0])
                {
                    isMonotonic = false;
                    invalidValue = values[0];
                }

                if (isMonotonic)
                {
                    // The direction is set by the first step and every later step must follow it
                    // strictly; for values 1, 3, 2 the table counts as increasing, and at index 2
                    // the test 2 > 3 is false, so 2 is reported.
                    bool isIncreasing = values[1] > values[0];

                    for (int index = 1; index < values.Count; index++)
                    {
                        // Both equal neighbours and a change of direction break monotonicity; the
                        // loop also re-checks index 1, which always passes at that point.
                        if (values[index] == values[index - 1] || isIncreasing != values[index] > values[index - 1])
                        {
                            invalidValue = values[index];
                            isMonotonic = false;
                            break;
                        }
                    }
                }

                // invalidValue stays -1 only when the values are monotonic, so the caption shows
                // an actual offending value.
                if (!isMonotonic)
                {
                    var warning = "The data in the value column has to be monotonic.\nPlease try again.";

                    var caption = string.Format(
                        "Invalid Data Found in Calibration: '{0}'",
                        invalidValue);

                    MessageBox.Show(this, warning, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }


        #region Setup Methods
        /// <summary>
        /// Loads a 1d table view and table values
        /// </summary>
        private void Setup1DTable(
            IOptionsContainer cal,
            string name,
            string tableAxisName,
            string tableValueName)
        {

            // Options are looked up by name on the calibration container; none of these three may
            // be missing, because their members are used right away.
            _single1DTableValue = cal.GetOptionAs<Single1DTableCalibrationOption>(tableValueName);
            _single1DTableAxisValue = cal.GetOptionAs<Single1DTableCalibrationOption>(tableAxisName);
            _selectedAxis = cal.GetOptionAs<AxisSelectionCalibrationOptionFrom1D2DTable>(name);

            // Loads the current model arrays; Init1DTable reads them again, so the table always
            // reflects the model at build time.
            _single1DTableValue.ReadFromModel();
            _single1DTableAxisValue.ReadFromModel();

            this._dataTable = this.Init1DTable();
            // The axis Width is the largest number of points the table may hold;
            // ValidateCalibration and the new-row path both rely on it.
            this.MaxCalibrationLength = _single1DTableAxisValue.Width;

            // Must follow the option assignments, since Init reads both Resolution values, and
            // precede the first bind so the grid handlers are attached.
            this.Init();

            _graph = new AQ2DGraph();
            // Binding through the property resets IsDataBindingComplete, so the first
            // DataBindingComplete sorts column 0 ascending.
            BindedDataTable = _dataTable;
           _graph.BindedDataTable = _dataTable;
            _graph.StairsLine = false;
            _graph.Dock = DockStyle.Fill;
            _graph.TabStop = false;   
            splitContainer.Panel1.Controls.Add(_graph);

            // Sized only after binding, because the height depends on the grid's row heights.
            this.SetHeight();
           
            // Leaves the grid pane as wide as its visible columns plus 50 pixels and gives the
            // rest to the graph.
            splitContainer.SplitterDistance = this.Width - (this.dataGridView1.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) + 50);


            // Subscribed only after the first bind; ResetTable moves this handler to each new
            // table.
            this._dataTable.ColumnChanged += this.DataTableColumnChanged;

            // Any change in these options rebuilds the whole table from the model, which discards
            // unsaved grid state.
            _single1DTableAxisValue.PropertyChanged += (o, e) => ResetTable();
            _single1DTableValue.PropertyChanged += (o, e) => ResetTable();
            _selectedAxis.PropertyChanged += (o, e) => ResetTable();
 
        }

        /// <summary>
        /// Replaces the grid pane with a WizardPanel holding the two range options, and keeps only
        /// the graph as a picture of them; Init is not called in this mode.
        /// </summary>
        private void SetupNonTable(IOptionsContainer cal,string tableAxisName, string tableValueName)
        {
            _inputAxis = cal.GetOptionAs<InputCalibrationOptionFromAIC>(tableAxisName);
            _clampOutoutValue = cal.GetOptionAs<ClampOutputCalibrationOptionFromAIC>(tableValueName);

            var wp = new WizardPanel
                     {
                         Dock = DockStyle.Fill
                     };

            // A fixed 350-pixel split, with Panel2 kept at least 350 pixels wide for the option
            // rows.
            splitContainer.Panel2MinSize = 350;
            splitContainer.SplitterDistance = 350;

            // Clearing Panel2 removes dataGridView1 from the layout, so in this mode the grid
            // never shows.
            splitContainer.Panel2.Controls.Clear();
            splitContainer.Panel2.Controls.Add(wp);
            // Builds one row for each range option, clamp first and input second, followed by a
            // one-unit spacer.
            var rows = UIRowsHelper.CreateNew().AddOption(_clampOutoutValue.Name,this.Font.FontFamily)
                    .AddOption(_inputAxis.Name, this.Font.FontFamily)
                    .AddSpacer(1);

                    

            // The panel is filled inside a Clear, PrepareForLoading, BeginAddRow/EndAddRow
            // bracket, and AddRows is called inside it.
            wp.Clear();
            wp.PrepareForLoading();
            wp.BeginAddRow();
            wp.AddRows(rows);
            wp.EndAddRow();

            // The graph gets a two-row table of range endpoints; it is rebuilt whenever either
            // option changes.
            _dataTable = this.InitTableWithClamps();

            _graph = new AQ2DGraph();
            _graph.BindedDataTable = _dataTable;
            _graph.StairsLine = false;
            _graph.Dock = DockStyle.Fill;
            _graph.TabStop = false;
            splitContainer.Panel1.Controls.Add(_graph);

            // Either range changing rebuilds the endpoint table; the option rows update themselves
            // through the WizardPanel.
            _inputAxis.PropertyChanged += (o, e) => ResetTableWithClamps();
            _clampOutoutValue.PropertyChanged += (o, e) => ResetTableWithClamps();
        }

       /// <summary>This creates a data table for the current 1D Calibration.</summary>
        private DataTable Init1DTable()
        {
            
            // Column 0 is named after the selected axis and column 1 after the value option with
            // its units, e.g. "Boost [kPa]"; both columns are float and nullable.
            DataTable dt = new DataTable();
            string identifier = _selectedAxis.Value;

            dt.Columns.Add(new DataColumn(identifier) { AllowDBNull = true, DataType = typeof(System.Single) });

            string valueCaption = string.Format("{0} [{1}]", _single1DTableValue.Name, _single1DTableValue.UnitsSysmbol);

            dt.Columns.Add(new DataColumn(valueCaption) { AllowDBNull = true, DataType = typeof(System.Single) });
            // The model is re-read on every build, so edits saved by the column handler show up in
            // the rebuilt rows.
            _single1DTableAxisValue.ReadFromModel();
            _single1DTableValue.ReadFromModel();

            // The row count follows the value array, and the axis array is read at the same index,
            // so the axis must be at least as long; e.g. axis [0, 50, 100] with values [1, 2, 3]
            // gives rows (0,1), (50,2), (100,3).
            for (int index = 0; index < _single1DTableValue.ValueInDisplayUnit.Length; index++)
            {
                DataRow dr = dt.NewRow();

                dr[0] = _single1DTableAxisValue.ValueInDisplayUnit[index];

                dr[1] = _single1DTableValue.ValueInDisplayUnit[index];

                dt.Rows.Add(dr);
            }

            return dt;
        }

       /// <summary>
       /// Builds the two-point table plotted in the non-table mode: one row for the lower ends of
       /// both ranges and one for the upper ends.
       /// </summary>
       private DataTable InitTableWithClamps()
       {
           var dt = new DataTable();

           DataColumnCollection dcCollection = dt.Columns;
           // Takes the option name up to its first '|' and strips trailing 'M', 'i', 'n' and space
           // characters, e.g. "Speed Min|x" becomes "Speed"; TrimEnd removes any run of those
           // characters, not only the word.
           dcCollection.Add(new DataColumn(Enumerable.First( _inputAxis.Name.Split('|')).TrimEnd("Min ".ToCharArray())) {AllowDBNull = true, DataType = typeof(System.Single)});
           dcCollection.Add(new DataColumn(Enumerable.First( _clampOutoutValue.Name.Split('|')).TrimEnd("Min ".ToCharArray())) { AllowDBNull = true, DataType = typeof(System.Single) });

           _inputAxis.ReadFromModel();
           _clampOutoutValue.ReadFromModel();
         
           // Row 0 pairs the two Lower values and row 1 the two Upper values, so inputs 0..5 with
           // clamp 10..90 give the points (0,10) and (5,90).
           for (int index = 0; index < 2; index++)
           {
               DataRow dr = dt.NewRow();

               dr[0] = index == 0 ? _inputAxis.ValueInDisplayUnit.Lower : _inputAxis.ValueInDisplayUnit.Upper;

               dr[1] = index == 0 ? _clampOutoutValue.ValueInDisplayUnit.Lower : _clampOutoutValue.ValueInDisplayUnit.Upper;

               dt.Rows.Add(dr);
           }

           return dt;
       }

       #endregion
        /// <summary>
        /// This resets the calibration table when the
        /// the user selects a new 1D calibration or
        /// when the underlying data has been changed
        /// in some way.
        /// </summary>
        private void ResetTable()
        {
            // Unhooking first keeps the rebuild from firing the edit handler; this matters because
            // ResetTable is itself called from inside that handler.
            this._dataTable.ColumnChanged -= this.DataTableColumnChanged;
            this.SuspendLayout();
            try
            {
                // Emptying the old table before the swap leaves nothing in it for the graph or
                // grid to redraw.
                this._dataTable.Clear();
                this._dataTable = this.Init1DTable();
                // Rebinding clears the grid's columns and re-arms the one-time sort, so the grid
                // comes back sorted by axis.
                this.BindedDataTable = this._dataTable;
                _graph.BindedDataTable = this._dataTable;
                
                this.SetHeight();
            }
            finally
            {
                // In finally, so the handler is reattached, this time to the new table, even if
                // rebuilding throws.
                this.ResumeLayout();
                this._dataTable.ColumnChanged += this.DataTableColumnChanged;
            }
        }

        /// <summary>
        /// Counterpart of ResetTable for the non-table mode: it updates only the graph, because no
        /// grid and no ColumnChanged handler are involved.
        /// </summary>
        private void ResetTableWithClamps()
        {
            this._dataTable.Clear();
            this._dataTable = this.InitTableWithClamps();
            this._graph.BindedDataTable = this._dataTable;
        }

        /// <summary>Sets the height of this control.</summary>
        private void SetHeight()
        {
            // The height covers the visible rows plus the header plus a 60-pixel margin, and is
            // never set below MinimumSize; 5 rows of 22 plus a 23-pixel header plus 60 gives 193,
            // which is raised to 300.
            int height = dataGridView1.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + dataGridView1.ColumnHeadersHeight + 60;
            this.Height = Math.Max(height, this.MinimumSize.Height);
        }
        #endregion

        #region Private Methods
        /// <summary>Handles the event if a value has been changed in the data table.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Data.DataColumnChangeEventArgs" /> instance containing the event data.</param>
        private void DataTableColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Paired with ResumeLayout at the end; every branch ends in ResetTable, so the table
            // that raised this event is always replaced.
            this.SuspendLayout();

            // The DataTable keeps rows in model-array order while the grid only sorts its view, so
            // rowIndex is also the array index; -1 means the grid's new row, which is not yet
            // added to the table.
            int columnIndex = e.Column.Table.Columns.IndexOf(e.Column);
            int rowIndex = e.Row.Table.Rows.IndexOf(e.Row);
            var data = (float)e.ProposedValue;

            // A new axis value typed into the grid's new row adds a point, but only while the axis
            // holds fewer entries than its Width.
            if (rowIndex == -1 && columnIndex == 0)
            {
                if (this._single1DTableAxisValue.ValueInDisplayUnit.Length < _single1DTableAxisValue.Width)
                {
                    // Clamped to the first element of the axis option's MinValue and MaxValue,
                    // e.g. 120 with a range of 0..100 becomes 100.
                    if (data < this._single1DTableAxisValue.MinValue.First())
                    {
                        data = this._single1DTableAxisValue.MinValue.First();
                    }
                    else if (data > this._single1DTableAxisValue.MaxValue.First())
                    {
                        data = _single1DTableAxisValue.MaxValue.First();
                    }

                    var tmpValues = _single1DTableAxisValue.ValueInDisplayUnit.ToList();
                    
               
                    // A value already on the axis adds nothing; ResetTable then throws away the
                    // pending grid row.
                    if (!tmpValues.Contains(data))
                    {
                        tmpValues.Add(data);
                        tmpValues.Sort();

                        // The sorted position of the new axis point is also where its data value
                        // must be inserted, so the two arrays stay aligned.
                        var index = tmpValues.IndexOf(data);

                        _single1DTableAxisValue.ValueInDisplayUnit = tmpValues.ToArray();
                        _single1DTableAxisValue.SaveToModel();
                       
                        _single1DTableAxisValue.ReadFromModel();
                        var curValue = 0f;

                        // The data value for the new point is taken from its neighbours: it copies
                        // the first value when added at the start, the old last value when added
                        // at the end, and averages the two neighbours otherwise; with axis
                        // [0,100], values [10,30] and a new 50, index 1 gives (10+30)/2 = 20.
                        if (index == 0)
                        {
                            curValue = _single1DTableValue.ValueInDisplayUnit[0];
                        }
                        else if (index == _single1DTableAxisValue.ValueInDisplayUnit.Length - 1)
                        {
                            curValue = _single1DTableValue.ValueInDisplayUnit[index - 1];
                        }
                        else
                        {
                            curValue = (_single1DTableValue.ValueInDisplayUnit[index - 1] + _single1DTableValue.ValueInDisplayUnit[index]) / 2;
                        }

                        var tmpValues3 = _single1DTableValue.ValueInDisplayUnit.ToList();
                        tmpValues3.Insert(index, curValue);
                        _single1DTableValue.ValueInDisplayUnit = tmpValues3.ToArray();
                        _single1DTableValue.SaveToModel();
                        _single1DTableValue.ReadFromModel();
                    }
                }

                // Runs even when nothing was added, so a rejected new row disappears from the
                // grid.
                ResetTable();
            }
            else if (columnIndex == 0)
            {
                // Editing an existing axis cell moves that point within the same clamped range.
                if (data < this._single1DTableAxisValue.MinValue.First())
                {
                    data = _single1DTableAxisValue.MinValue.First();
                }
                else if (data > this._single1DTableAxisValue.MaxValue.First())
                {
                    data = _single1DTableAxisValue.MaxValue.First();
                }

                // Moving onto an existing axis value is ignored, and the rebuild restores the old
                // value.
                if (!_single1DTableAxisValue.ValueInDisplayUnit.Contains(data))
                {
                    var tmpValues = _single1DTableAxisValue.ValueInDisplayUnit.Clone() as float[];
                    tmpValues[rowIndex] = data;
                    var tmpData = _single1DTableValue.ValueInDisplayUnit.Clone() as float[];
                    // Sorting the data array by the axis keys keeps each value with its axis point
                    // after the move; e.g. axis [0,50,100] with row 0 set to 75 becomes
                    // [50,75,100] and the values move with their points.
                    Array.Sort(tmpValues, tmpData);
                    // The values are already distinct here, so Distinct keeps the length equal to
                    // the data array's.
                    _single1DTableAxisValue.ValueInDisplayUnit = tmpValues.Distinct().ToArray();
                    _single1DTableAxisValue.SaveToModel();
                    _single1DTableAxisValue.ReadFromModel();
                    _single1DTableValue.ValueInDisplayUnit = tmpData;
                    _single1DTableValue.SaveToModel();
                    _single1DTableValue.ReadFromModel();
                }

                ResetTable();
            }
            else if (rowIndex == -1 && columnIndex == 1)
            {
                // A value typed into the new row's data cell has no axis point, so it is discarded
                // by the rebuild.
                ResetTable();
            }
            else
            {
                // An existing data cell is clamped to the value option's first MinValue and
                // MaxValue and written to the same index; the axis is left unchanged.
                if (data < this._single1DTableValue.MinValue.First())
                {
                    data = _single1DTableValue.MinValue.First();
                }
                else if (data > this._single1DTableValue.MaxValue.First())
                {
                    data = _single1DTableValue.MaxValue.First();
                }

                var tmpValues2 = _single1DTableValue.ValueInDisplayUnit.Clone() as float[];
                tmpValues2[rowIndex] = data;
                _single1DTableValue.ValueInDisplayUnit = tmpValues2;
                _single1DTableValue.SaveToModel();
                _single1DTableValue.ReadFromModel();

                ResetTable();
            }

            this.ResumeLayout();
        }
        #endregion

        /// <summary>Initializes the Calibration Edit Table.</summary>
        private void Init()
        {
            // Starts with the full float range so the raw-column checks only apply once a host
            // narrows these after setup.
            this.RawColumnMaxValue = float.MaxValue;
            this.RawColumnMinValue = float.MinValue;
            this.IsReadOnly = false;
            this.IsDataBindingComplete = false;

            // Sets the grid attributes and style.
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.ColumnHeadersVisible = true;

            // The grid's new row is the only way to add points; its commits arrive in the handler
            // with rowIndex -1.
            this.dataGridView1.AllowUserToAddRows = true;
            this.dataGridView1.AllowUserToDeleteRows = true;
            this.dataGridView1.AllowUserToOrderColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            // Mono's grid sizes each column as it binds, before the rows hold its cells, and
            // throws; there the columns keep the width set when the table is bound.
            this.dataGridView1.AutoSizeColumnsMode = Type.GetType("Mono.Runtime") == null ? DataGridViewAutoSizeColumnsMode.AllCells : DataGridViewAutoSizeColumnsMode.None;
            this.dataGridView1.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Gray;
            // Digits shown follow each option's resolution: 0.25 becomes "0.25", which gives 2 and
            // the format "f2"; a resolution of 1 gives "f0".
            int cellFormatDecimals = this.CalculateDecimalPlaces(_single1DTableValue.Resolution); 
            this.dataGridView1.DefaultCellStyle.Format = "f" + cellFormatDecimals;

            // Sets the Cell Style for the Raw Column.
            this.RawColumnCellStyle = new DataGridViewCellStyle(this.dataGridView1.DefaultCellStyle);
            this.RawColumnCellStyle.BackColor = System.Drawing.SystemColors.Control;
            int rawColumnDecimals = this.CalculateDecimalPlaces(_single1DTableAxisValue.Resolution);
            this.RawColumnCellStyle.Format = "f" + rawColumnDecimals;

            // The style is swapped in for every column 0 cell as it is formatted, so later changes
            // to RawColumnCellStyle, such as ShouldRawColumnHideDecimals, apply on the next
            // repaint.
            this.dataGridView1.CellFormatting += (o, e) =>
            {
                if (e.ColumnIndex == 0)
                {
                    e.CellStyle = RawColumnCellStyle;
                }
            };

            // Read-only blocks editing only; deletion through the context menu does not check the
            // flag.
            this.dataGridView1.CellBeginEdit += (o, e) =>
            {
                if (this.IsReadOnly)
                {
                    e.Cancel = true;
                }
            };

            // Ensures valid data and enforces data limits.
            this.dataGridView1.CellValidating += (o, e) =>
            {
                // Skipped while a table is being bound, so cells filled during binding are not
                // validated.
                if (!this.IsDataBindingComplete)
                {
                    return;
                }

                float val;
                // Unparseable text makes the grid drop the edit, so the previous cell value stays.
                if (!float.TryParse(e.FormattedValue.ToString(), out val))
                {
                    this.dataGridView1.CancelEdit();
                }

                // Check only for the Raw Column
                if (e.ColumnIndex == 0)
                {

                    // Only the raw column is checked against the host's limits; the model's own
                    // Min/Max clamping happens later in DataTableColumnChanged.
                    if (val > this.RawColumnMaxValue || val < this.RawColumnMinValue)
                    {
                        this.ShowRawColumnValueLimitsWarning(val);
                        this.dataGridView1.CancelEdit();
                    }
                }
            };
            // Handles the Event when Binding is complete
            //sets the columns to sort the cells appropriately.
            this.dataGridView1.DataBindingComplete += (o, e) =>
            {
                // Runs once per bind: RowCount includes the new row, so the sort happens only when
                // at least one data row exists.
                if (!IsDataBindingComplete && dataGridView1.Columns.Count >= 2)
                {
                    if (dataGridView1.RowCount > 1)
                        this.dataGridView1.Sort(this.dataGridView1.Columns[0], ListSortDirection.Ascending);
                    // The axis column sorts only in code and the value column not at all, so
                    // clicking a header cannot reorder the grid.
                    this.dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
                    this.dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

                    this.IsDataBindingComplete = true;
                }
            };

            // This handles the DataTableConstraintException
            this.dataGridView1.DataError += (o, e) =>
            {
                // Only ConstraintException is handled here; any other data error goes on with the
                // grid's default handling.
                if (e.Exception is ConstraintException)
                {
                    MessageBox.Show(
                        this,
                        "The data in the first column cannot be the same. Please try again.",
                        "Invalid Data",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    // Suppresses the exception and cancels the change, so the grid keeps the
                    // earlier value.
                    e.ThrowException = false;
                    e.Cancel = true;

                    if (this.DataTableConstraintExceptionHandled != null)
                    {
                        this.DataTableConstraintExceptionHandled();
                    }
                }
            };
        }

        /// <summary>Calculates the number of decimal places,</summary>
        /// <param name="val">The data value based in the current
        /// engineering unit.</param>
        private int CalculateDecimalPlaces(float val)
        {
            // Counts the digits after the decimal point in the invariant-culture text, so a comma
            // decimal separator in the current culture does not affect the result: 0.05 gives 2
            // and 10 gives 0.
            var decimalValue = val.ToString(CultureInfo.InvariantCulture).Split('.');
            return decimalValue.Length == 1 ? 0 : decimalValue[1].Length;
        }

        #region Delete Row(s)

        /// <summary>Deletes the selected rows.
        /// Currently only supports RowHeaderSelect.
        /// </summary>
        private void DeleteSelectedRows()
        {
            // The grid's default selection mode is RowHeaderSelect and Init does not change it, so
            // this branch is the one that normally runs.
            switch (this.dataGridView1.SelectionMode)
            {
                case DataGridViewSelectionMode.RowHeaderSelect:

                    List<DataGridViewRow> deleteRow = new List<DataGridViewRow>();
                    
                    // Any selected cell selects its whole row, and each row is collected once; a
                    // selected new row only cancels its pending edit.
                    foreach (DataGridViewCell cell in this.dataGridView1.SelectedCells)
                    {
                        if (cell.OwningRow.IsNewRow)
                        {
                            this.dataGridView1.CancelEdit();
                        }
                        else if (!deleteRow.Contains(this.dataGridView1.Rows[cell.RowIndex]))
                        {
                            deleteRow.Add(this.dataGridView1.Rows[cell.RowIndex]);
                        }
                    }

                    // At least two real rows must remain; with 3 rows, deleting 2 is refused.
                    if (this.GetValidNonnewRowsCount() - deleteRow.Count < 2)
                    {
                       
                        var warning =  "The minimum number of rows is 2.\n" +
                                    "Please try again.";

                        var caption = "Delete Rows";

                        MessageBox.Show(this, warning, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    
                    var dataValues = _single1DTableValue.ValueInDisplayUnit.ToList();
                    var axisValues = _single1DTableAxisValue.ValueInDisplayUnit.ToList();
                    // Rows are matched to array slots by their axis value rather than grid
                    // position, because the grid view may be sorted differently from the arrays;
                    // deleting row 50 from axis [0,50,100] removes index 1 from both arrays.
                    foreach (DataGridViewRow row in deleteRow)
                    {
                        var axisIndex = axisValues.IndexOf((float)row.Cells[0].Value);
                        dataValues.RemoveAt(axisIndex);
                        axisValues.RemoveAt(axisIndex);
                    }

                    
                    this.SuspendLayout();

                    // Both arrays are replaced and saved together so they stay the same length;
                    // unlike the edit handler, this path does not call ReadFromModel or ResetTable
                    // itself.
                    _single1DTableAxisValue.ValueInDisplayUnit = axisValues.ToArray();
                    _single1DTableValue.ValueInDisplayUnit = dataValues.ToArray();

                    _single1DTableAxisValue.SaveToModel();
                    _single1DTableValue.SaveToModel();

                    this.ResumeLayout();


                    break;

                case DataGridViewSelectionMode.CellSelect:
                case DataGridViewSelectionMode.ColumnHeaderSelect:
                default:
                    // Row deletion is only defined for row-header selection; other modes throw
                    // NotSupportedException.
                    throw new NotSupportedException(
                        "'delete rows' is not implemented for current selection mode");
            }
        }

        /// <summary>This gets the number of non-new rows that
        /// exist in the underlying table(s).</summary>
        private int GetValidNonnewRowsCount()
        {
            // Counts grid rows except the new-row placeholder, which is the number of real points
            // shown.
            return this.dataGridView1.Rows.Cast<DataGridViewRow>().Count(row => !row.IsNewRow);
        }
        #endregion

        /// <summary>
        /// Displays a warning message or a hard error message
        /// about the bounds imposed on a calibration.
        /// </summary>
        /// <param name="value">The value that is outside
        /// of the prescribed bounds.</param>
        private void ShowRawColumnValueLimitsWarning(float value)
        {
            // At most one message is shown: the check for the minimum comes first, and a value
            // within both limits shows nothing.
            if (value < this.RawColumnMinValue)
            {

                var warning = string.Format(
                        "The data in the {0} column cannot be smaller than {1}.\nPlease try again.",
                        this.dataGridView1.Columns[0].HeaderText, 
                        this.RawColumnMinValue);

               // The caption shows the offending value with two decimals, whatever format the
               // column uses.
               var caption = string.Format(
                       "Invalid Data Found in Calibration: '{0}'",
                        value.ToString("f2"));

                MessageBox.Show(this, warning, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (value > this.RawColumnMaxValue)
            {
                var warning = string.Format(
                        "The data in the {0} column cannot be larger than {1}.\nPlease try again.",
                        this.dataGridView1.Columns[0].HeaderText,
                        this.RawColumnMaxValue);

                var caption = string.Format(
                        "Invalid Data Found in Calibration: '{0}'",
                        value.ToString("f2"));

                MessageBox.Show(this, warning, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Context menu on the grid whose single item, also reachable with Shift+Delete, deletes
        /// the selected rows.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteRowToolStripMenuItem;

        /// <summary>
        /// Handles the Click event of the deleteRowToolStripMenuItem1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void deleteRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Row deletion from the menu or its shortcut goes through the row-count check in
            // DeleteSelectedRows.
            DeleteSelectedRows();
        }

        #region UI Events

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; 
        /// <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, which owns the context menu; the child controls are
            // disposed through the base class.
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Initializes the Visual Components of this control
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.splitContainer.Location = new System.Drawing.Point(2, 14);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.BackColor = System.Drawing.SystemColors.Control;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer.Panel2.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainer.Size = new System.Drawing.Size(698, 282);
            this.splitContainer.SplitterDistance = 400;
            this.splitContainer.SplitterWidth = 1;
            this.splitContainer.TabIndex = 1;
            this.splitContainer.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 3);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(291, 276);
            this.dataGridView1.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteRowToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(250, 26);
            // 
            // deleteRowToolStripMenuItem
            // 
            this.deleteRowToolStripMenuItem.Name = "deleteRowToolStripMenuItem";
            this.deleteRowToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Delete)));
            this.deleteRowToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.deleteRowToolStripMenuItem.Text = "&Delete Selected Row(s)";
            this.deleteRowToolStripMenuItem.Click += new System.EventHandler(this.deleteRowToolStripMenuItem_Click);
            // 
            // groupBox
            // 
            this.groupBox.AutoSize = true;
            this.groupBox.Controls.Add(this.splitContainer);
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox.Location = new System.Drawing.Point(0, 0);
            this.groupBox.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox.Name = "groupBox";
            this.groupBox.Padding = new System.Windows.Forms.Padding(2, 1, 2, 4);
            this.groupBox.Size = new System.Drawing.Size(702, 300);
            this.groupBox.TabIndex = 2;
            this.groupBox.TabStop = false;
            // 
            // Table1DEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(450, 300);
            this.Name = "Table1DEdit";
            this.Size = new System.Drawing.Size(702, 300);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Outer frame filling the control; it holds the split container with the graph on one side
        /// and the grid or option panel on the other.
        /// </summary>
        private GroupBox groupBox;
    }
}
