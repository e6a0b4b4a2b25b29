/*
 * Lets the user edit a list of per-cylinder degree values in a one-column grid. The caller assigns
 * Degrees, which builds a DataTable and binds it to the grid. The binding-complete handler then
 * turns off sorting and labels each row, and the validating handler rejects entries outside 0 to
 * 660. After OK, the caller reads Degrees back from that same table.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    internal partial class IgnitionFiringDegreesForm : Form
    {
        public IgnitionFiringDegreesForm()
        {
            InitializeComponent();
            this.dataGridView1.CellValidating += 
                (object sender, DataGridViewCellValidatingEventArgs e) =>
                {
                    float f;
                    // An entry that cannot be parsed cancels the edit; f is then 0, so the range
                    // check below passes without a message.
                    if (!float.TryParse(e.FormattedValue.ToString(), out f))
                    {
                        dataGridView1.CancelEdit();
                    }
                    // The allowed range is 0 to 660 inclusive, so 660.5 shows the message and
                    // reverts the cell.
                    if(f < 0 || f > 660)
                    {
                        MessageBox.Show("The entered value cannot be smallar than 0 or larger than 660. Please try again.");
                        dataGridView1.CancelEdit();
                    }
                };
            this.dataGridView1.DataBindingComplete += (object sender, DataGridViewBindingCompleteEventArgs e) =>
                {
                    //Disable sorting on all columns
                    foreach (DataGridViewColumn c in dataGridView1.Columns)
                    {
                        c.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    // Set rows headers to "Cylinder N"
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
                    foreach (DataGridViewRow r in dataGridView1.Rows)
                    {
                        // Row indices start at zero, so the first row is labelled "Cylinder 1".
                        r.HeaderCell.Value = String.Format("Cylinder {0}", (r.Index+1).ToString());
                    }
                };
            this.button_OK.Click += (object s, EventArgs e) =>
                {
                    // Setting DialogResult closes the modal dialog with OK; Cancel gets its result
                    // from the designer setting instead.
                    this.DialogResult = DialogResult.OK;
                };
        }

        public float[] Degrees
        {
            get
            {
                // The cast expects the setter to have bound a DataTable already; values are read
                // from column 0 in row order.
                var dt = (DataTable)this.dataGridView1.DataSource;
                float[] result = new float[dt.Rows.Count];
                for(int i = 0 ; i < dt.Rows.Count; i++)
                {
                    result[i]=(float)dt.Rows[i][0];
                }
                return result;
            }
            set
            {
                // The single column holds floats and rejects nulls, so the getter's cast of each
                // cell to float holds.
                DataTable dt = new DataTable();
                DataColumn dtCol = new DataColumn("Degree");
                dtCol.DataType = typeof(float);
                dtCol.AllowDBNull = false;
                dt.Columns.Add(dtCol);
                foreach (var f in value)
                {
                    float x = (float)f;
                    var row = dt.NewRow();
                    row[0] = x;
                    dt.Rows.Add(row);
                }
                this.dataGridView1.DataSource = dt;
            }
        }
    }
}
