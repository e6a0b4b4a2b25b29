namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class SessionNotesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxNotes = new System.Windows.Forms.GroupBox();
            this.textBoxNotes = new System.Windows.Forms.TextBox();
            this.groupBoxWeather = new System.Windows.Forms.GroupBox();
            this.numericUpDownTrackTemp = new OptionNumUpDown();
            this.numericUpDownDensityAltitude = new OptionNumUpDown();
            this.numericUpDownCorrection = new OptionNumUpDown();
            this.numericUpDownBarometer = new OptionNumUpDown();
            this.numericUpDownRelativeHumidity = new OptionNumUpDown();
            this.numericUpDownTemperature = new OptionNumUpDown();
            this.numericUpDownWind = new OptionNumUpDown();
            this.linkLabelTrackSurfaceTemp = new System.Windows.Forms.LinkLabel();
            this.linkLabelDensityAltitude = new System.Windows.Forms.LinkLabel();
            this.labelCorrectionPercent = new System.Windows.Forms.Label();
            this.linkLabelBarometer = new System.Windows.Forms.LinkLabel();
            this.labelHumidityPercent = new System.Windows.Forms.Label();
            this.linkLabelTemperature = new System.Windows.Forms.LinkLabel();
            this.linkLabelWind = new System.Windows.Forms.LinkLabel();
            this.labelTrackSurfaceTemp = new System.Windows.Forms.Label();
            this.labelDensityAlt = new System.Windows.Forms.Label();
            this.labelCorrection = new System.Windows.Forms.Label();
            this.labelBarometer = new System.Windows.Forms.Label();
            this.labelRelativeHumidity = new System.Windows.Forms.Label();
            this.labelTemp = new System.Windows.Forms.Label();
            this.labelWind = new System.Windows.Forms.Label();
            this.groupBoxTrack = new System.Windows.Forms.GroupBox();
            this.numericUpDownTrackLength = new OptionNumUpDown();
            this.linkLabelLap = new System.Windows.Forms.LinkLabel();
            this.textBoxDriverName = new System.Windows.Forms.TextBox();
            this.numericUpDownOuting = new OptionNumUpDown();
            this.textBoxSession = new System.Windows.Forms.TextBox();
            this.textBoxTrack = new System.Windows.Forms.TextBox();
            this.labelDriverName = new System.Windows.Forms.Label();
            this.labelOuting = new System.Windows.Forms.Label();
            this.labelSession = new System.Windows.Forms.Label();
            this.labelLap = new System.Windows.Forms.Label();
            this.labelTrack = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.labelControl_SaveNotesTips = new System.Windows.Forms.Label();
            this.labelDisconnectError = new System.Windows.Forms.Label();
            this.groupBoxNotes.SuspendLayout();
            this.groupBoxWeather.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDensityAltitude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCorrection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBarometer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRelativeHumidity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWind)).BeginInit();
            this.groupBoxTrack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOuting)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxNotes
            // 
            this.groupBoxNotes.Controls.Add(this.textBoxNotes);
            this.groupBoxNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxNotes.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBoxNotes.Location = new System.Drawing.Point(12, 12);
            this.groupBoxNotes.Name = "groupBoxNotes";
            this.groupBoxNotes.Size = new System.Drawing.Size(750, 226);
            this.groupBoxNotes.TabIndex = 0;
            this.groupBoxNotes.TabStop = false;
            this.groupBoxNotes.Text = "Notes";
            // 
            // textBoxNotes
            // 
            this.textBoxNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxNotes.Location = new System.Drawing.Point(3, 20);
            this.textBoxNotes.MaxLength = 65536;
            this.textBoxNotes.Multiline = true;
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxNotes.Size = new System.Drawing.Size(744, 203);
            this.textBoxNotes.TabIndex = 0;
            this.textBoxNotes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxNotes_KeyDown);
            // 
            // groupBoxWeather
            // 
            this.groupBoxWeather.Controls.Add(this.numericUpDownTrackTemp);
            this.groupBoxWeather.Controls.Add(this.numericUpDownDensityAltitude);
            this.groupBoxWeather.Controls.Add(this.numericUpDownCorrection);
            this.groupBoxWeather.Controls.Add(this.numericUpDownBarometer);
            this.groupBoxWeather.Controls.Add(this.numericUpDownRelativeHumidity);
            this.groupBoxWeather.Controls.Add(this.numericUpDownTemperature);
            this.groupBoxWeather.Controls.Add(this.numericUpDownWind);
            this.groupBoxWeather.Controls.Add(this.linkLabelTrackSurfaceTemp);
            this.groupBoxWeather.Controls.Add(this.linkLabelDensityAltitude);
            this.groupBoxWeather.Controls.Add(this.labelCorrectionPercent);
            this.groupBoxWeather.Controls.Add(this.linkLabelBarometer);
            this.groupBoxWeather.Controls.Add(this.labelHumidityPercent);
            this.groupBoxWeather.Controls.Add(this.linkLabelTemperature);
            this.groupBoxWeather.Controls.Add(this.linkLabelWind);
            this.groupBoxWeather.Controls.Add(this.labelTrackSurfaceTemp);
            this.groupBoxWeather.Controls.Add(this.labelDensityAlt);
            this.groupBoxWeather.Controls.Add(this.labelCorrection);
            this.groupBoxWeather.Controls.Add(this.labelBarometer);
            this.groupBoxWeather.Controls.Add(this.labelRelativeHumidity);
            this.groupBoxWeather.Controls.Add(this.labelTemp);
            this.groupBoxWeather.Controls.Add(this.labelWind);
            this.groupBoxWeather.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxWeather.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBoxWeather.Location = new System.Drawing.Point(12, 244);
            this.groupBoxWeather.Name = "groupBoxWeather";
            this.groupBoxWeather.Size = new System.Drawing.Size(372, 267);
            this.groupBoxWeather.TabIndex = 1;
            this.groupBoxWeather.TabStop = false;
            this.groupBoxWeather.Text = "Weather";
            // 
            // numericUpDownTrackTemp
            // 
            this.numericUpDownTrackTemp.DecimalPlaces = 2;
            this.numericUpDownTrackTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownTrackTemp.Location = new System.Drawing.Point(210, 239);
            this.numericUpDownTrackTemp.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownTrackTemp.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.numericUpDownTrackTemp.Name = "numericUpDownTrackTemp";
            this.numericUpDownTrackTemp.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownTrackTemp.TabIndex = 19;
            // 
            // numericUpDownDensityAltitude
            // 
            this.numericUpDownDensityAltitude.DecimalPlaces = 2;
            this.numericUpDownDensityAltitude.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownDensityAltitude.Location = new System.Drawing.Point(210, 204);
            this.numericUpDownDensityAltitude.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownDensityAltitude.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.numericUpDownDensityAltitude.Name = "numericUpDownDensityAltitude";
            this.numericUpDownDensityAltitude.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownDensityAltitude.TabIndex = 16;
            // 
            // numericUpDownCorrection
            // 
            this.numericUpDownCorrection.DecimalPlaces = 2;
            this.numericUpDownCorrection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownCorrection.Location = new System.Drawing.Point(210, 169);
            this.numericUpDownCorrection.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownCorrection.Name = "numericUpDownCorrection";
            this.numericUpDownCorrection.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownCorrection.TabIndex = 13;
            // 
            // numericUpDownBarometer
            // 
            this.numericUpDownBarometer.DecimalPlaces = 2;
            this.numericUpDownBarometer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownBarometer.Location = new System.Drawing.Point(210, 134);
            this.numericUpDownBarometer.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownBarometer.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.numericUpDownBarometer.Name = "numericUpDownBarometer";
            this.numericUpDownBarometer.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownBarometer.TabIndex = 10;
            // 
            // numericUpDownRelativeHumidity
            // 
            this.numericUpDownRelativeHumidity.DecimalPlaces = 2;
            this.numericUpDownRelativeHumidity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownRelativeHumidity.Location = new System.Drawing.Point(210, 99);
            this.numericUpDownRelativeHumidity.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownRelativeHumidity.Name = "numericUpDownRelativeHumidity";
            this.numericUpDownRelativeHumidity.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownRelativeHumidity.TabIndex = 7;
            // 
            // numericUpDownTemperature
            // 
            this.numericUpDownTemperature.DecimalPlaces = 2;
            this.numericUpDownTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownTemperature.Location = new System.Drawing.Point(210, 64);
            this.numericUpDownTemperature.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownTemperature.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.numericUpDownTemperature.Name = "numericUpDownTemperature";
            this.numericUpDownTemperature.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownTemperature.TabIndex = 4;
            // 
            // numericUpDownWind
            // 
            this.numericUpDownWind.DecimalPlaces = 2;
            this.numericUpDownWind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownWind.Location = new System.Drawing.Point(210, 29);
            this.numericUpDownWind.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownWind.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.numericUpDownWind.Name = "numericUpDownWind";
            this.numericUpDownWind.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownWind.TabIndex = 1;
            // 
            // linkLabelTrackSurfaceTemp
            // 
            this.linkLabelTrackSurfaceTemp.AutoSize = true;
            this.linkLabelTrackSurfaceTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelTrackSurfaceTemp.Location = new System.Drawing.Point(291, 241);
            this.linkLabelTrackSurfaceTemp.Name = "linkLabelTrackSurfaceTemp";
            this.linkLabelTrackSurfaceTemp.Size = new System.Drawing.Size(37, 13);
            this.linkLabelTrackSurfaceTemp.TabIndex = 20;
            this.linkLabelTrackSurfaceTemp.TabStop = true;
            this.linkLabelTrackSurfaceTemp.Text = "(none)";
            this.linkLabelTrackSurfaceTemp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTrackSurfaceTemp_LinkClicked);
            // 
            // linkLabelDensityAltitude
            // 
            this.linkLabelDensityAltitude.AutoSize = true;
            this.linkLabelDensityAltitude.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelDensityAltitude.Location = new System.Drawing.Point(291, 206);
            this.linkLabelDensityAltitude.Name = "linkLabelDensityAltitude";
            this.linkLabelDensityAltitude.Size = new System.Drawing.Size(37, 13);
            this.linkLabelDensityAltitude.TabIndex = 17;
            this.linkLabelDensityAltitude.TabStop = true;
            this.linkLabelDensityAltitude.Text = "(none)";
            this.linkLabelDensityAltitude.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDensityAltitude_LinkClicked);
            // 
            // labelCorrectionPercent
            // 
            this.labelCorrectionPercent.AutoSize = true;
            this.labelCorrectionPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCorrectionPercent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCorrectionPercent.Location = new System.Drawing.Point(291, 171);
            this.labelCorrectionPercent.Name = "labelCorrectionPercent";
            this.labelCorrectionPercent.Size = new System.Drawing.Size(15, 13);
            this.labelCorrectionPercent.TabIndex = 14;
            this.labelCorrectionPercent.Text = "%";
            // 
            // linkLabelBarometer
            // 
            this.linkLabelBarometer.AutoSize = true;
            this.linkLabelBarometer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelBarometer.Location = new System.Drawing.Point(291, 136);
            this.linkLabelBarometer.Name = "linkLabelBarometer";
            this.linkLabelBarometer.Size = new System.Drawing.Size(37, 13);
            this.linkLabelBarometer.TabIndex = 11;
            this.linkLabelBarometer.TabStop = true;
            this.linkLabelBarometer.Text = "(none)";
            this.linkLabelBarometer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBarometer_LinkClicked);
            // 
            // labelHumidityPercent
            // 
            this.labelHumidityPercent.AutoSize = true;
            this.labelHumidityPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHumidityPercent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelHumidityPercent.Location = new System.Drawing.Point(291, 101);
            this.labelHumidityPercent.Name = "labelHumidityPercent";
            this.labelHumidityPercent.Size = new System.Drawing.Size(15, 13);
            this.labelHumidityPercent.TabIndex = 8;
            this.labelHumidityPercent.Text = "%";
            // 
            // linkLabelTemperature
            // 
            this.linkLabelTemperature.AutoSize = true;
            this.linkLabelTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelTemperature.Location = new System.Drawing.Point(291, 66);
            this.linkLabelTemperature.Name = "linkLabelTemperature";
            this.linkLabelTemperature.Size = new System.Drawing.Size(37, 13);
            this.linkLabelTemperature.TabIndex = 5;
            this.linkLabelTemperature.TabStop = true;
            this.linkLabelTemperature.Text = "(none)";
            this.linkLabelTemperature.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTemperature_LinkClicked);
            // 
            // linkLabelWind
            // 
            this.linkLabelWind.AutoSize = true;
            this.linkLabelWind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelWind.Location = new System.Drawing.Point(291, 31);
            this.linkLabelWind.Name = "linkLabelWind";
            this.linkLabelWind.Size = new System.Drawing.Size(37, 13);
            this.linkLabelWind.TabIndex = 2;
            this.linkLabelWind.TabStop = true;
            this.linkLabelWind.Text = "(none)";
            this.linkLabelWind.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWind_LinkClicked);
            // 
            // labelTrackSurfaceTemp
            // 
            this.labelTrackSurfaceTemp.AutoSize = true;
            this.labelTrackSurfaceTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTrackSurfaceTemp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelTrackSurfaceTemp.Location = new System.Drawing.Point(6, 239);
            this.labelTrackSurfaceTemp.Name = "labelTrackSurfaceTemp";
            this.labelTrackSurfaceTemp.Size = new System.Drawing.Size(173, 16);
            this.labelTrackSurfaceTemp.TabIndex = 18;
            this.labelTrackSurfaceTemp.Text = "Track Surface Temperature";
            // 
            // labelDensityAlt
            // 
            this.labelDensityAlt.AutoSize = true;
            this.labelDensityAlt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDensityAlt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelDensityAlt.Location = new System.Drawing.Point(6, 204);
            this.labelDensityAlt.Name = "labelDensityAlt";
            this.labelDensityAlt.Size = new System.Drawing.Size(100, 16);
            this.labelDensityAlt.TabIndex = 15;
            this.labelDensityAlt.Text = "Density Altitude";
            // 
            // labelCorrection
            // 
            this.labelCorrection.AutoSize = true;
            this.labelCorrection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCorrection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCorrection.Location = new System.Drawing.Point(6, 169);
            this.labelCorrection.Name = "labelCorrection";
            this.labelCorrection.Size = new System.Drawing.Size(69, 16);
            this.labelCorrection.TabIndex = 12;
            this.labelCorrection.Text = "Correction";
            // 
            // labelBarometer
            // 
            this.labelBarometer.AutoSize = true;
            this.labelBarometer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBarometer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelBarometer.Location = new System.Drawing.Point(6, 134);
            this.labelBarometer.Name = "labelBarometer";
            this.labelBarometer.Size = new System.Drawing.Size(71, 16);
            this.labelBarometer.TabIndex = 9;
            this.labelBarometer.Text = "Barometer";
            // 
            // labelRelativeHumidity
            // 
            this.labelRelativeHumidity.AutoSize = true;
            this.labelRelativeHumidity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRelativeHumidity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelRelativeHumidity.Location = new System.Drawing.Point(6, 99);
            this.labelRelativeHumidity.Name = "labelRelativeHumidity";
            this.labelRelativeHumidity.Size = new System.Drawing.Size(113, 16);
            this.labelRelativeHumidity.TabIndex = 6;
            this.labelRelativeHumidity.Text = "Relative Humidity";
            // 
            // labelTemp
            // 
            this.labelTemp.AutoSize = true;
            this.labelTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTemp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelTemp.Location = new System.Drawing.Point(6, 64);
            this.labelTemp.Name = "labelTemp";
            this.labelTemp.Size = new System.Drawing.Size(86, 16);
            this.labelTemp.TabIndex = 3;
            this.labelTemp.Text = "Temperature";
            // 
            // labelWind
            // 
            this.labelWind.AutoSize = true;
            this.labelWind.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWind.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelWind.Location = new System.Drawing.Point(6, 29);
            this.labelWind.Name = "labelWind";
            this.labelWind.Size = new System.Drawing.Size(39, 16);
            this.labelWind.TabIndex = 0;
            this.labelWind.Text = "Wind";
            // 
            // groupBoxTrack
            // 
            this.groupBoxTrack.Controls.Add(this.numericUpDownTrackLength);
            this.groupBoxTrack.Controls.Add(this.linkLabelLap);
            this.groupBoxTrack.Controls.Add(this.textBoxDriverName);
            this.groupBoxTrack.Controls.Add(this.numericUpDownOuting);
            this.groupBoxTrack.Controls.Add(this.textBoxSession);
            this.groupBoxTrack.Controls.Add(this.textBoxTrack);
            this.groupBoxTrack.Controls.Add(this.labelDriverName);
            this.groupBoxTrack.Controls.Add(this.labelOuting);
            this.groupBoxTrack.Controls.Add(this.labelSession);
            this.groupBoxTrack.Controls.Add(this.labelLap);
            this.groupBoxTrack.Controls.Add(this.labelTrack);
            this.groupBoxTrack.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxTrack.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBoxTrack.Location = new System.Drawing.Point(390, 244);
            this.groupBoxTrack.Name = "groupBoxTrack";
            this.groupBoxTrack.Size = new System.Drawing.Size(372, 267);
            this.groupBoxTrack.TabIndex = 2;
            this.groupBoxTrack.TabStop = false;
            this.groupBoxTrack.Text = "Track";
            // 
            // numericUpDownTrackLength
            // 
            this.numericUpDownTrackLength.DecimalPlaces = 2;
            this.numericUpDownTrackLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownTrackLength.Location = new System.Drawing.Point(116, 64);
            this.numericUpDownTrackLength.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownTrackLength.Name = "numericUpDownTrackLength";
            this.numericUpDownTrackLength.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownTrackLength.TabIndex = 3;
            // 
            // linkLabelLap
            // 
            this.linkLabelLap.AutoSize = true;
            this.linkLabelLap.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelLap.Location = new System.Drawing.Point(197, 66);
            this.linkLabelLap.Name = "linkLabelLap";
            this.linkLabelLap.Size = new System.Drawing.Size(37, 13);
            this.linkLabelLap.TabIndex = 4;
            this.linkLabelLap.TabStop = true;
            this.linkLabelLap.Text = "(none)";
            this.linkLabelLap.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLap_LinkClicked);
            // 
            // textBoxDriverName
            // 
            this.textBoxDriverName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDriverName.Location = new System.Drawing.Point(116, 168);
            this.textBoxDriverName.MaxLength = 1000;
            this.textBoxDriverName.Name = "textBoxDriverName";
            this.textBoxDriverName.Size = new System.Drawing.Size(250, 20);
            this.textBoxDriverName.TabIndex = 10;
            // 
            // numericUpDownOuting
            // 
            this.numericUpDownOuting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownOuting.Location = new System.Drawing.Point(116, 134);
            this.numericUpDownOuting.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownOuting.Name = "numericUpDownOuting";
            this.numericUpDownOuting.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownOuting.TabIndex = 8;
            // 
            // textBoxSession
            // 
            this.textBoxSession.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSession.Location = new System.Drawing.Point(116, 98);
            this.textBoxSession.MaxLength = 1000;
            this.textBoxSession.Name = "textBoxSession";
            this.textBoxSession.Size = new System.Drawing.Size(250, 20);
            this.textBoxSession.TabIndex = 6;
            // 
            // textBoxTrack
            // 
            this.textBoxTrack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTrack.Location = new System.Drawing.Point(116, 28);
            this.textBoxTrack.MaxLength = 1000;
            this.textBoxTrack.Name = "textBoxTrack";
            this.textBoxTrack.Size = new System.Drawing.Size(250, 20);
            this.textBoxTrack.TabIndex = 1;
            // 
            // labelDriverName
            // 
            this.labelDriverName.AutoSize = true;
            this.labelDriverName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDriverName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelDriverName.Location = new System.Drawing.Point(6, 169);
            this.labelDriverName.Name = "labelDriverName";
            this.labelDriverName.Size = new System.Drawing.Size(84, 16);
            this.labelDriverName.TabIndex = 9;
            this.labelDriverName.Text = "Driver Name";
            // 
            // labelOuting
            // 
            this.labelOuting.AutoSize = true;
            this.labelOuting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOuting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelOuting.Location = new System.Drawing.Point(6, 134);
            this.labelOuting.Name = "labelOuting";
            this.labelOuting.Size = new System.Drawing.Size(46, 16);
            this.labelOuting.TabIndex = 7;
            this.labelOuting.Text = "Outing";
            // 
            // labelSession
            // 
            this.labelSession.AutoSize = true;
            this.labelSession.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSession.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSession.Location = new System.Drawing.Point(6, 99);
            this.labelSession.Name = "labelSession";
            this.labelSession.Size = new System.Drawing.Size(57, 16);
            this.labelSession.TabIndex = 5;
            this.labelSession.Text = "Session";
            // 
            // labelLap
            // 
            this.labelLap.AutoSize = true;
            this.labelLap.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLap.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelLap.Location = new System.Drawing.Point(6, 64);
            this.labelLap.Name = "labelLap";
            this.labelLap.Size = new System.Drawing.Size(74, 16);
            this.labelLap.TabIndex = 2;
            this.labelLap.Text = "Lap Length";
            // 
            // labelTrack
            // 
            this.labelTrack.AutoSize = true;
            this.labelTrack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTrack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelTrack.Location = new System.Drawing.Point(6, 29);
            this.labelTrack.Name = "labelTrack";
            this.labelTrack.Size = new System.Drawing.Size(43, 16);
            this.labelTrack.TabIndex = 0;
            this.labelTrack.Text = "Track";
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(687, 517);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(606, 517);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "&Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelControl_SaveNotesTips
            // 
            this.labelControl_SaveNotesTips.AutoSize = true;
            this.labelControl_SaveNotesTips.ForeColor = System.Drawing.Color.Red;
            this.labelControl_SaveNotesTips.Location = new System.Drawing.Point(356, 522);
            this.labelControl_SaveNotesTips.Name = "labelControl_SaveNotesTips";
            this.labelControl_SaveNotesTips.Size = new System.Drawing.Size(244, 13);
            this.labelControl_SaveNotesTips.TabIndex = 6;
            this.labelControl_SaveNotesTips.Text = "Notes have changed, please save it to take effect";
            // 
            // labelDisconnectError
            // 
            this.labelDisconnectError.AutoSize = true;
            this.labelDisconnectError.ForeColor = System.Drawing.Color.Red;
            this.labelDisconnectError.Location = new System.Drawing.Point(12, 522);
            this.labelDisconnectError.Name = "labelDisconnectError";
            this.labelDisconnectError.Size = new System.Drawing.Size(80, 26);
            this.labelDisconnectError.TabIndex = 7;
            this.labelDisconnectError.Text = "disconnected...\r\n\r\n";
            // 
            // SessionNotesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(774, 552);
            this.Controls.Add(this.labelDisconnectError);
            this.Controls.Add(this.labelControl_SaveNotesTips);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupBoxTrack);
            this.Controls.Add(this.groupBoxWeather);
            this.Controls.Add(this.groupBoxNotes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SessionNotesForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SessionNotesForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SessionNotesForm_FormClosing);
            this.groupBoxNotes.ResumeLayout(false);
            this.groupBoxNotes.PerformLayout();
            this.groupBoxWeather.ResumeLayout(false);
            this.groupBoxWeather.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDensityAltitude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCorrection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBarometer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRelativeHumidity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWind)).EndInit();
            this.groupBoxTrack.ResumeLayout(false);
            this.groupBoxTrack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrackLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOuting)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxNotes;
        private System.Windows.Forms.GroupBox groupBoxWeather;
        private System.Windows.Forms.GroupBox groupBoxTrack;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TextBox textBoxNotes;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label labelTrackSurfaceTemp;
        private System.Windows.Forms.Label labelDensityAlt;
        private System.Windows.Forms.Label labelCorrection;
        private System.Windows.Forms.Label labelBarometer;
        private System.Windows.Forms.Label labelRelativeHumidity;
        private System.Windows.Forms.Label labelTemp;
        private System.Windows.Forms.Label labelWind;
        private System.Windows.Forms.LinkLabel linkLabelWind;
        private System.Windows.Forms.LinkLabel linkLabelTemperature;
        private System.Windows.Forms.Label labelHumidityPercent;
        private System.Windows.Forms.LinkLabel linkLabelBarometer;
        private System.Windows.Forms.Label labelCorrectionPercent;
        private System.Windows.Forms.LinkLabel linkLabelTrackSurfaceTemp;
        private System.Windows.Forms.LinkLabel linkLabelDensityAltitude;
        private System.Windows.Forms.Label labelDriverName;
        private System.Windows.Forms.Label labelOuting;
        private System.Windows.Forms.Label labelSession;
        private System.Windows.Forms.Label labelLap;
        private System.Windows.Forms.Label labelTrack;
        private OptionNumUpDown numericUpDownOuting;
        private System.Windows.Forms.TextBox textBoxSession;
        private System.Windows.Forms.TextBox textBoxTrack;
        private System.Windows.Forms.TextBox textBoxDriverName;
        private System.Windows.Forms.LinkLabel linkLabelLap;
        private System.Windows.Forms.Label labelControl_SaveNotesTips;
        private OptionNumUpDown numericUpDownTemperature;
        private OptionNumUpDown numericUpDownWind;
        private OptionNumUpDown numericUpDownBarometer;
        private OptionNumUpDown numericUpDownRelativeHumidity;
        private OptionNumUpDown numericUpDownDensityAltitude;
        private OptionNumUpDown numericUpDownCorrection;
        private OptionNumUpDown numericUpDownTrackTemp;
        private OptionNumUpDown numericUpDownTrackLength;
        private System.Windows.Forms.Label labelDisconnectError;
    }
}
