/*
 * Lays out wizard rows in a three-column table panel that is rebuilt for each load.
 * PrepareForLoading tears down the previous table, unbinding its IOptionControl children, and
 * docks a fresh one. Callers then add rows, optionally between BeginAddRow and EndAddRow so layout
 * stays suspended meanwhile. AddRow, the Begin and End methods and SetAutoScroll all dereference
 * the table, so PrepareForLoading must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public class WizardPanel : UserControl
    {
        #region Fields

        /// <summary>
        /// Null before the first PrepareForLoading and after Clear.
        /// </summary>
        private TableLayoutPanelEx _layoutPanel;
        private IContainer components = null;

        #endregion Fields

        #region Constructors and Destructors

        public WizardPanel()
        {
            this.InitializeComponent();
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        public void PrepareForLoading()
        {
            // Clearing first unbinds and disposes any earlier table instead of leaving it beside
            // the new one.
            Clear();
            this._layoutPanel = CreateDefaultPanel();
            this.Controls.Add(this._layoutPanel);
        }

        public void Clear()
        {
            if (this._layoutPanel != null)
            {
                this.Controls.Remove(this._layoutPanel);
                // Only direct children of the table are checked; option controls nested in other
                // containers are not unbound here.
                foreach (var c in this._layoutPanel.Controls)
                {
                    IOptionControl optionControl = (c as IOptionControl);
                    if (optionControl != null)
                        optionControl.Unbind();
                }
                this._layoutPanel.Dispose();
                // Nulling the field makes a repeated Clear a no-op.
                this._layoutPanel = null;
            }
        }

        public void BeginAddRow()
        {
            _layoutPanel.SuspendLayout();
        }

        public void EndAddRow()
        {
            // Performs the layout deferred since BeginAddRow, so the two calls must be paired.
            _layoutPanel.ResumeLayout();
            // Mono checks the bindings of a control bound before it was added (a row's label) only
            // when its parent's binding context changes; the table took its context already.
            _layoutPanel.BindingContext = null;
        }

        public void AddRow(Control control1, Control control2 = null, Control control3 = null)
        {
            // Row styles and RowCount grow together, so the new row index is count minus one; the
            // default panel's single zero-height row means the first call puts its controls in row
            // 1.
            this._layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this._layoutPanel.RowCount = this._layoutPanel.RowStyles.Count;
            int row = _layoutPanel.RowCount - 1;
            _layoutPanel.Controls.Add(control1, 0, row);
            if (control2 != null)
                _layoutPanel.Controls.Add(control2, 1, row);
            if (control3 != null)
                _layoutPanel.Controls.Add(control3, 2, row);
            // A lone control spans all three columns; with control2 but no control3, control2
            // spans columns 1 and 2. With control3 but no control2, no span is set and column 1
            // stays empty.
            if (control2 == null && control3 == null)
                _layoutPanel.SetColumnSpan(control1, 3);
            else if (control3 == null)
                _layoutPanel.SetColumnSpan(control2, 2);
        }

        public void AddRows(IEnumerable<Tuple<Control, Control, Control>> rows)
        {
            foreach (var row in rows)
                AddRow(row.Item1, row.Item2, row.Item3);
        }

        public void SetAutoScroll(bool value)
        {
            // AutoSize is always the opposite of AutoScroll, on this control and on the table, so
            // content either scrolls inside a fixed size or grows the control.
            AutoScroll = value;
            AutoSize = !value;
            _layoutPanel.AutoScroll = value;
            _layoutPanel.AutoSize = !value;
        }

        #endregion Public Methods and Operators

        #region Methods

        private TableLayoutPanelEx CreateDefaultPanel()
        {
            TableLayoutPanelEx p = new TableLayoutPanelEx();
            p.ColumnCount = 3;
            // The two default column styles size to content, and the third takes the remaining
            // width.
            p.ColumnStyles.Add(new ColumnStyle());
            p.ColumnStyles.Add(new ColumnStyle());
            p.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            p.RowCount = 1;
            // A zero-height placeholder row that AddRow appends after.
            p.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            p.Dock = DockStyle.Fill;
            p.Padding = new Padding(3);
            p.AutoScroll = true;
            return p;
        }

        #endregion Methods

        protected override void Dispose(bool disposing)
        {
            // The table is a child control, so it is disposed by base.Dispose rather than through
            // components.
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WizardPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WizardPanel";
            this.Size = new System.Drawing.Size(403, 151);
            this.ResumeLayout(false);
        }
    }

    public class TableLayoutPanelEx : TableLayoutPanel
    {
        /// <summary>
        /// Paints the table through an off-screen buffer.
        /// </summary>
        public TableLayoutPanelEx() { DoubleBuffered = true; }
    }
}
