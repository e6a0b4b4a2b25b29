/*
 * Renders the bound table inside a plot rectangle inset from the control's edges, scaling the
 * data's own minimum and maximum to fill it. The BindedDataTable setter moves the row and clear
 * handlers from the old table to the new one. Those handlers and both setters only call
 * Invalidate, so all drawing happens in OnPaint, which reads the rows afresh through GetPoints on
 * each paint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace GALRILOR.UI.Chart
{
    /// <summary>
    /// Draws the first two columns of a DataTable as X and Y: a line through the points, or
    /// stairs that hold each value up to the next X. Redraws whenever the table changes.
    /// </summary>
    public class AQ2DGraph : Control
    {
        /// <summary>
        /// Left and bottom margin in pixels; the top and right margins get half of it.
        /// </summary>
        private const int MARGIN = 40;

        private DataTable _bindedDataTable;
        private bool _stairsLine;

        public AQ2DGraph()
        {
            // Double buffering avoids flicker, and ResizeRedraw repaints the whole control on
            // resize, since the scale depends on the size.
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.BackColor = Color.White;
        }

        public DataTable BindedDataTable
        {
            get { return _bindedDataTable; }
            set
            {
                // Handlers come off the old table first, so a replaced table no longer triggers
                // repaints of this control.
                if (_bindedDataTable != null)
                {
                    _bindedDataTable.RowChanged -= HandleTableChanged;
                    _bindedDataTable.RowDeleted -= HandleTableChanged;
                    _bindedDataTable.TableCleared -= HandleTableCleared;
                }

                _bindedDataTable = value;

                if (_bindedDataTable != null)
                {
                    _bindedDataTable.RowChanged += HandleTableChanged;
                    _bindedDataTable.RowDeleted += HandleTableChanged;
                    _bindedDataTable.TableCleared += HandleTableCleared;
                }

                Invalidate();
            }
        }

        public bool StairsLine
        {
            get { return _stairsLine; }
            set
            {
                _stairsLine = value;
                Invalidate();
            }
        }

        private void HandleTableChanged(object sender, DataRowChangeEventArgs e)
        {
            Invalidate();
        }

        private void HandleTableCleared(object sender, DataTableClearEventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Rows with both values set, in X order.
        /// </summary>
        private List<PointF> GetPoints()
        {
            var points = new List<PointF>();
            if (_bindedDataTable == null || _bindedDataTable.Columns.Count < 2)
                return points;

            foreach (DataRow row in _bindedDataTable.Rows)
            {
                // RowState is tested first because reading a deleted row's values throws; deleted
                // rows stay in Rows until AcceptChanges.
                if (row.RowState == DataRowState.Deleted || row.IsNull(0) || row.IsNull(1))
                    continue;

                points.Add(new PointF(Convert.ToSingle(row[0]), Convert.ToSingle(row[1])));
            }

            return points.OrderBy(p => p.X).ToList();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            // For a 440x300 control this gives a plot at (40, 20) sized 380x240, so its bottom
            // edge is at y 260.
            Rectangle plot = new Rectangle(MARGIN, MARGIN / 2, Width - MARGIN - MARGIN / 2, Height - MARGIN - MARGIN / 2);
            // A control narrower or shorter than 60 pixels leaves no room and draws nothing.
            if (plot.Width <= 0 || plot.Height <= 0)
                return;

            g.DrawRectangle(Pens.Gray, plot);

            List<PointF> points = GetPoints();
            if (points.Count == 0)
                return;

            float minX = points.Min(p => p.X), maxX = points.Max(p => p.X);
            float minY = points.Min(p => p.Y), maxY = points.Max(p => p.Y);
            // A single X or Y value would divide by zero below; widening the range by 1 each way
            // centres it, e.g. X 3 maps across 2 to 4.
            if (maxX == minX) { minX -= 1; maxX += 1; }
            if (maxY == minY) { minY -= 1; maxY += 1; }

            // Y is flipped because screen y grows downward: with X and Y ranges of 0 to 10 in the
            // plot above, point (5, 5) maps to (230, 140).
            Func<PointF, PointF> toScreen = p => new PointF(
                plot.Left + (p.X - minX) / (maxX - minX) * plot.Width,
                plot.Bottom - (p.Y - minY) / (maxY - minY) * plot.Height);

            var line = new List<PointF>();
            for (int i = 0; i < points.Count; i++)
            {
                // Each stair step adds a corner at the new X with the previous Y, so (0, 1), (2,
                // 3) draws (0, 1), (2, 1), (2, 3).
                if (_stairsLine && i > 0)
                    line.Add(toScreen(new PointF(points[i].X, points[i - 1].Y)));
                line.Add(toScreen(points[i]));
            }

            using (Pen pen = new Pen(Color.RoyalBlue, 2))
            {
                // DrawLines needs at least two points; a single row shows only its marker.
                if (line.Count > 1)
                    g.DrawLines(pen, line.ToArray());
                // The 4x4 squares mark the data points only, not the stair corners.
                foreach (PointF p in points.Select(toScreen))
                    g.FillRectangle(Brushes.RoyalBlue, p.X - 2, p.Y - 2, 4, 4);
            }

            // Axis ranges and the column captions.
            Brush brush = SystemBrushes.ControlText;
            string format = "0.##";
            g.DrawString(minX.ToString(format, CultureInfo.CurrentCulture), Font, brush, plot.Left, plot.Bottom + 2);
            string text = maxX.ToString(format, CultureInfo.CurrentCulture);
            g.DrawString(text, Font, brush, plot.Right - g.MeasureString(text, Font).Width, plot.Bottom + 2);
            // The table is non-null here because GetPoints returned points.
            text = _bindedDataTable.Columns[0].ColumnName;
            g.DrawString(text, Font, brush, plot.Left + (plot.Width - g.MeasureString(text, Font).Width) / 2, plot.Bottom + 2);
            g.DrawString(maxY.ToString(format, CultureInfo.CurrentCulture), Font, brush, 2, plot.Top);
            g.DrawString(minY.ToString(format, CultureInfo.CurrentCulture), Font, brush, 2, plot.Bottom - Font.Height);
            g.DrawString(_bindedDataTable.Columns[1].ColumnName, Font, brush, plot.Left + 4, plot.Top + 2);
        }
    }
}
