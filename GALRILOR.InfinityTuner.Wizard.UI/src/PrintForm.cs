using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// Shows a table (the engine history or the pin out) as tab separated text, and prints it or
    /// copies it to the clipboard.
    /// </summary>
    public class PrintForm : Form
    {
        /// <summary>
        /// The channel column is printed under the "Input-Output" heading.
        /// </summary>
        private static readonly string[] PINOUT_HEADERS = { "Pin", "Input-Output", "Function" };

        private readonly List<string> _lines;
        private readonly TextBox textBox_Preview = new TextBox { Name = "textBox_Preview", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new Font(FontFamily.GenericMonospace, 9f) };
        private int _nextLineToPrint;

        /// <summary>
        /// Engine history text: two info lines, a blank line and the column header, then one line
        /// per item. Values are rounded to at most two decimals, e.g. 3.14159 gives 3.14 and 12.0
        /// gives 12.
        /// </summary>
        public PrintForm(List<LogbookItem> items, string engineNumber, string runtime)
            : this("Engine History", new[] { "Engine Number: " + engineNumber, "Engine Runtime: " + runtime, string.Empty, "Quantity\tValue\tUnits" }
                .Concat(items.Select(i => string.Format("{0}\t{1:0.##}\t{2}", i.Option.Name, i.ValueInDisplayUnit, i.Option.UnitsSysmbol))))
        {
        }

        public PrintForm(List<JToken> rows, string title)
            : this(title, PinOutLines(rows))
        {
        }

        private PrintForm(string title, IEnumerable<string> lines)
        {
            // The lines are copied once, and both the preview and printing read this list, so the
            // source sequence is not enumerated again.
            _lines = lines.ToList();
            Text = title;
            ClientSize = new Size(560, 480);
            StartPosition = FormStartPosition.CenterParent;
            textBox_Preview.Text = string.Join(Environment.NewLine, _lines);

            var button_Print = new Button { Name = "button_Print", Text = "&Print...", AutoSize = true };
            var button_Copy = new Button { Name = "button_Copy", Text = "&Copy", AutoSize = true };
            // With CancelButton set, Escape also closes the form, and a modal caller receives
            // Cancel.
            var button_Close = new Button { Name = "button_Close", Text = "Close", AutoSize = true, DialogResult = DialogResult.Cancel };
            button_Print.Click += (o, e) => Print();
            button_Copy.Click += (o, e) => Clipboard.SetText(textBox_Preview.Text);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            // Controls flow right to left, so Close sits at the right edge with Print and Copy to
            // its left.
            buttons.Controls.AddRange(new Control[] { button_Close, button_Print, button_Copy });
            Controls.Add(textBox_Preview);
            Controls.Add(buttons);
            CancelButton = button_Close;
        }

        private static IEnumerable<string> PinOutLines(List<JToken> rows)
        {
            // A missing property formats as an empty field, so every line keeps three
            // tab-separated columns.
            return new[] { string.Join("\t", PINOUT_HEADERS) }
                .Concat(rows.Select(r => string.Format("{0}\t{1}\t{2}", r["pin"], r["channel"], r["function"])));
        }

        /// <summary>
        /// Puts the pin out rows on the clipboard as tab separated text with a header line, ready
        /// to paste into a spreadsheet.
        /// </summary>
        public static void CopyToClipBoard(List<JToken> rows)
        {
            Clipboard.SetText(string.Join(Environment.NewLine, PinOutLines(rows).ToArray()));
        }

        private void Print()
        {
            using (var document = new PrintDocument { DocumentName = Text })
            using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) { return; }
                // Reset before each print job, because PrintPage resumes from this index on each
                // page.
                _nextLineToPrint = 0;
                // The handler is attached to a new document each time, so it never runs twice per
                // page.
                document.PrintPage += PrintPage;
                try
                {
                    document.Print();
                }
                catch (Exception exc)
                {
                    MessageBox.Show(this, "Printing failed: " + exc.Message, Text);
                }
            }
        }

        /// <summary>
        /// Draws as many lines as fit on the page, the tab stops every 200 hundredths of an inch.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            using (var format = new StringFormat())
            {
                format.SetTabStops(0, new float[] { 200f });
                float y = e.MarginBounds.Top;
                float lineHeight = textBox_Preview.Font.GetHeight(e.Graphics);
                while (_nextLineToPrint < _lines.Count && y + lineHeight <= e.MarginBounds.Bottom)
                {
                    e.Graphics.DrawString(_lines[_nextLineToPrint++], textBox_Preview.Font, Brushes.Black, e.MarginBounds.Left, y, format);
                    y += lineHeight;
                }
                // More pages follow while lines remain. E.g. 130 lines at 60 per page print as
                // pages of 60, 60 and 10.
                e.HasMorePages = _nextLineToPrint < _lines.Count;
            }
        }
    }
}
