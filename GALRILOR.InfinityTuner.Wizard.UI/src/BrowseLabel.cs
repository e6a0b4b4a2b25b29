/*
 * A one-line text display that shows a gray placeholder when its value is empty and has an
 * optional browse button. Clicking the button or double-clicking the text both invoke the
 * BrowseButtonClicked delegate. A Paint handler draws a blue border around the client area. The
 * label and button sit on a panel that fills the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public class BrowseLabel : UserControl
    {
        public BrowseLabel()
        {
            InitializeComponent();
            // A maximum width of 0 leaves the width unlimited, while the height is held at 23.
            MaximumSize = new Size(0, 23);
            Size = new Size(156, 23);
            // Until Text is first assigned, the label keeps the "label1" text set in
            // InitializeComponent; Placeholder is only shown by the Text setter.
            Placeholder = "No wizard is selected or matched. Click the Browse button to select one.";
            BrowseButtonVisible = true;

            Paint += (o, e) =>
                {
                    ControlPaint.DrawBorder(e.Graphics,
                        this.ClientRectangle,
                        Color.Blue,
                        ButtonBorderStyle.Solid);
                };

            button_Browse.Click += (o, e) =>
                {
                    OnBrowseButtonClicked();
                };
        }

        private string _text = string.Empty;
        public string Placeholder { get; set; }
        public bool BrowseButtonVisible 
        { 
            get { return button_Browse.Visible; }
            set 
            {
                button_Browse.Visible = value;

                // Hiding the button docks the label to fill the panel; showing the button again
                // leaves these dock settings as they are.
                if (!value)
                {
                    button_Browse.Dock = DockStyle.None;
                    textBox_Label.Dock = DockStyle.Fill;
                }
            }
        }

        /// <summary>
        /// The getter returns the stored value, never the placeholder; setting "" or null shows
        /// Placeholder in gray, yet Text still returns that value.
        /// </summary>
        public override string Text 
        { 
            get 
            { 
                return _text; 
            }
            set 
            { 
                _text = value;

                if (String.IsNullOrEmpty(_text))
                {
                    textBox_Label.Text = Placeholder;
                    textBox_Label.ForeColor = Color.Gray;
                }
                else
                {
                    textBox_Label.Text = _text;
                    textBox_Label.ForeColor = SystemColors.WindowText;
                }
            }
        }

        public string TextToolTip
        {
            get { return toolTip1.GetToolTip(textBox_Label); }
            set { toolTip1.SetToolTip(textBox_Label, value); }
        }

        /// <summary>
        /// This is a public delegate field rather than an event, so assigning to it replaces any
        /// earlier handler.
        /// </summary>
        public Action BrowseButtonClicked;
        protected void OnBrowseButtonClicked()
        {
            // Copying to a local first keeps the null check and the call on the same delegate.
            Action handler = this.BrowseButtonClicked;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Double-clicking the text acts like clicking the browse button.
        /// </summary>
        private void textBox_Label_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OnBrowseButtonClicked();
        }

        private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;
        private Button button_Browse;
        private Label textBox_Label;
        private Panel panel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new ToolTip(this.components);
            this.button_Browse = new Button();
            this.textBox_Label = new Label();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Browse
            // 
            this.button_Browse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_Browse.Image = Properties.Resources.bullet_arrow_down;
            this.button_Browse.Location = new Point(355, -1);
            this.button_Browse.Margin = new Padding(0);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new Size(23, 23);
            this.button_Browse.TabIndex = 1;
            this.toolTip1.SetToolTip(this.button_Browse, "Click to browse");
            this.button_Browse.UseVisualStyleBackColor = true;
            // 
            // textBox_Label
            // 
            this.textBox_Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_Label.AutoEllipsis = true;
            this.textBox_Label.ForeColor = Color.Gray;
            this.textBox_Label.Location = new Point(3, 0);
            this.textBox_Label.Margin = new Padding(3);
            this.textBox_Label.Name = "textBox_Label";
            this.textBox_Label.Padding = new Padding(0, 3, 0, 0);
            this.textBox_Label.Size = new Size(349, 23);
            this.textBox_Label.TabIndex = 2;
            this.textBox_Label.Text = "label1";
            this.textBox_Label.MouseDoubleClick += new MouseEventHandler(this.textBox_Label_MouseDoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button_Browse);
            this.panel1.Controls.Add(this.textBox_Label);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(378, 21);
            this.panel1.TabIndex = 3;
            // 
            // BrowseLabel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.panel1);
            this.MaximumSize = new Size(0, 23);
            this.MinimumSize = new Size(158, 23);
            this.Name = "BrowseLabel";
            this.Size = new Size(378, 21);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
