namespace VSG_SFP
{
    partial class vsgMonitor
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
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(vsgMonitor));
            this.AnalogBox = new System.Windows.Forms.GroupBox();
            this.Amp_dBmControl = new System.Windows.Forms.NumericUpDown();
            this.Frequency = new System.Windows.Forms.Label();
            this.FreqMHzControl = new System.Windows.Forms.NumericUpDown();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.DigitalBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.iqDelayControl = new System.Windows.Forms.NumericUpDown();
            this.BasebandFreqControl = new System.Windows.Forms.NumericUpDown();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.BasebandPowerControl = new System.Windows.Forms.NumericUpDown();
            this.ModEnableControl = new System.Windows.Forms.CheckBox();
            this.AlcEnableControl = new System.Windows.Forms.CheckBox();
            this.RfEnableControl = new System.Windows.Forms.CheckBox();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.AnalogBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Amp_dBmControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FreqMHzControl)).BeginInit();
            this.DigitalBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iqDelayControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BasebandFreqControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BasebandPowerControl)).BeginInit();
            this.SuspendLayout();
            // 
            // AnalogBox
            // 
            this.AnalogBox.Controls.Add(this.Amp_dBmControl);
            this.AnalogBox.Controls.Add(this.Frequency);
            this.AnalogBox.Controls.Add(this.FreqMHzControl);
            this.AnalogBox.Controls.Add(this.Label2);
            this.AnalogBox.Controls.Add(this.Label4);
            this.AnalogBox.Controls.Add(this.Label3);
            this.AnalogBox.Location = new System.Drawing.Point(47, 31);
            this.AnalogBox.Name = "AnalogBox";
            this.AnalogBox.Size = new System.Drawing.Size(128, 107);
            this.AnalogBox.TabIndex = 75;
            this.AnalogBox.TabStop = false;
            this.AnalogBox.Text = "RF Tuning";
            // 
            // Amp_dBmControl
            // 
            this.Amp_dBmControl.DecimalPlaces = 2;
            this.Amp_dBmControl.Location = new System.Drawing.Point(6, 82);
            this.Amp_dBmControl.Maximum = new decimal(new int[] {
            19,
            0,
            0,
            0});
            this.Amp_dBmControl.Minimum = new decimal(new int[] {
            130,
            0,
            0,
            -2147483648});
            this.Amp_dBmControl.Name = "Amp_dBmControl";
            this.Amp_dBmControl.Size = new System.Drawing.Size(76, 20);
            this.Amp_dBmControl.TabIndex = 37;
            this.Amp_dBmControl.ThousandsSeparator = true;
            this.Amp_dBmControl.ValueChanged += new System.EventHandler(this.M9381_ValueChanged);
            // 
            // Frequency
            // 
            this.Frequency.AutoSize = true;
            this.Frequency.Location = new System.Drawing.Point(6, 21);
            this.Frequency.Name = "Frequency";
            this.Frequency.Size = new System.Drawing.Size(57, 13);
            this.Frequency.TabIndex = 34;
            this.Frequency.Text = "Frequency";
            // 
            // FreqMHzControl
            // 
            this.FreqMHzControl.DecimalPlaces = 3;
            this.FreqMHzControl.Location = new System.Drawing.Point(6, 38);
            this.FreqMHzControl.Maximum = new decimal(new int[] {
            6000,
            0,
            0,
            0});
            this.FreqMHzControl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.FreqMHzControl.Name = "FreqMHzControl";
            this.FreqMHzControl.Size = new System.Drawing.Size(75, 20);
            this.FreqMHzControl.TabIndex = 35;
            this.FreqMHzControl.ThousandsSeparator = true;
            this.FreqMHzControl.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.FreqMHzControl.ValueChanged += new System.EventHandler(this.M9381_ValueChanged);
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(6, 65);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(53, 13);
            this.Label2.TabIndex = 36;
            this.Label2.Text = "Amplitude";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(85, 84);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(28, 13);
            this.Label4.TabIndex = 42;
            this.Label4.Text = "dBm";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(85, 40);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(29, 13);
            this.Label3.TabIndex = 41;
            this.Label3.Text = "MHz";
            // 
            // DigitalBox
            // 
            this.DigitalBox.Controls.Add(this.label1);
            this.DigitalBox.Controls.Add(this.label9);
            this.DigitalBox.Controls.Add(this.iqDelayControl);
            this.DigitalBox.Controls.Add(this.BasebandFreqControl);
            this.DigitalBox.Controls.Add(this.Label5);
            this.DigitalBox.Controls.Add(this.Label8);
            this.DigitalBox.Controls.Add(this.Label6);
            this.DigitalBox.Controls.Add(this.Label7);
            this.DigitalBox.Controls.Add(this.BasebandPowerControl);
            this.DigitalBox.Location = new System.Drawing.Point(47, 152);
            this.DigitalBox.Name = "DigitalBox";
            this.DigitalBox.Size = new System.Drawing.Size(128, 156);
            this.DigitalBox.TabIndex = 74;
            this.DigitalBox.TabStop = false;
            this.DigitalBox.Text = "Baseband Tuning";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(85, 131);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 13);
            this.label1.TabIndex = 57;
            this.label1.Text = "ns";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 112);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 13);
            this.label9.TabIndex = 55;
            this.label9.Text = "IQ Delay";
            // 
            // iqDelayControl
            // 
            this.iqDelayControl.DecimalPlaces = 3;
            this.iqDelayControl.Location = new System.Drawing.Point(6, 129);
            this.iqDelayControl.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.iqDelayControl.Minimum = new decimal(new int[] {
            250,
            0,
            0,
            -2147483648});
            this.iqDelayControl.Name = "iqDelayControl";
            this.iqDelayControl.Size = new System.Drawing.Size(76, 20);
            this.iqDelayControl.TabIndex = 56;
            this.iqDelayControl.ThousandsSeparator = true;
            this.iqDelayControl.ValueChanged += new System.EventHandler(this.M9381_ValueChanged);
            // 
            // BasebandFreqControl
            // 
            this.BasebandFreqControl.DecimalPlaces = 3;
            this.BasebandFreqControl.Location = new System.Drawing.Point(6, 38);
            this.BasebandFreqControl.Maximum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.BasebandFreqControl.Minimum = new decimal(new int[] {
            80,
            0,
            0,
            -2147483648});
            this.BasebandFreqControl.Name = "BasebandFreqControl";
            this.BasebandFreqControl.Size = new System.Drawing.Size(75, 20);
            this.BasebandFreqControl.TabIndex = 46;
            this.BasebandFreqControl.ThousandsSeparator = true;
            this.BasebandFreqControl.ValueChanged += new System.EventHandler(this.M9381_ValueChanged);
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(85, 84);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(20, 13);
            this.Label5.TabIndex = 51;
            this.Label5.Text = "dB";
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(6, 21);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(88, 13);
            this.Label8.TabIndex = 45;
            this.Label8.Text = "Frequency Offset";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(85, 40);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(29, 13);
            this.Label6.TabIndex = 50;
            this.Label6.Text = "MHz";
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(6, 65);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(84, 13);
            this.Label7.TabIndex = 47;
            this.Label7.Text = "Amplitude Offset";
            // 
            // BasebandPowerControl
            // 
            this.BasebandPowerControl.DecimalPlaces = 3;
            this.BasebandPowerControl.Location = new System.Drawing.Point(6, 82);
            this.BasebandPowerControl.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.BasebandPowerControl.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.BasebandPowerControl.Name = "BasebandPowerControl";
            this.BasebandPowerControl.Size = new System.Drawing.Size(76, 20);
            this.BasebandPowerControl.TabIndex = 48;
            this.BasebandPowerControl.ThousandsSeparator = true;
            this.BasebandPowerControl.ValueChanged += new System.EventHandler(this.M9381_ValueChanged);
            // 
            // ModEnableControl
            // 
            this.ModEnableControl.AutoSize = true;
            this.ModEnableControl.Checked = true;
            this.ModEnableControl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ModEnableControl.Location = new System.Drawing.Point(53, 361);
            this.ModEnableControl.Name = "ModEnableControl";
            this.ModEnableControl.Size = new System.Drawing.Size(114, 17);
            this.ModEnableControl.TabIndex = 73;
            this.ModEnableControl.Text = "Modulation Enable";
            this.ModEnableControl.UseVisualStyleBackColor = true;
            this.ModEnableControl.CheckedChanged += new System.EventHandler(this.M9381_ValueChanged);
            // 
            // AlcEnableControl
            // 
            this.AlcEnableControl.AutoSize = true;
            this.AlcEnableControl.Checked = true;
            this.AlcEnableControl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AlcEnableControl.Location = new System.Drawing.Point(53, 338);
            this.AlcEnableControl.Name = "AlcEnableControl";
            this.AlcEnableControl.Size = new System.Drawing.Size(82, 17);
            this.AlcEnableControl.TabIndex = 72;
            this.AlcEnableControl.Text = "ALC Enable";
            this.AlcEnableControl.UseVisualStyleBackColor = true;
            this.AlcEnableControl.CheckedChanged += new System.EventHandler(this.M9381_ValueChanged);
            // 
            // RfEnableControl
            // 
            this.RfEnableControl.AutoSize = true;
            this.RfEnableControl.Checked = true;
            this.RfEnableControl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RfEnableControl.Location = new System.Drawing.Point(53, 314);
            this.RfEnableControl.Name = "RfEnableControl";
            this.RfEnableControl.Size = new System.Drawing.Size(76, 17);
            this.RfEnableControl.TabIndex = 71;
            this.RfEnableControl.Text = "RF Enable";
            this.RfEnableControl.UseVisualStyleBackColor = true;
            this.RfEnableControl.CheckedChanged += new System.EventHandler(this.M9381_ValueChanged);
            // 
            // UpdateButton
            // 
            this.UpdateButton.Location = new System.Drawing.Point(55, 397);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(75, 23);
            this.UpdateButton.TabIndex = 76;
            this.UpdateButton.Text = "Update";
            this.UpdateButton.UseVisualStyleBackColor = true;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // vsgMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(228, 446);
            this.Controls.Add(this.UpdateButton);
            this.Controls.Add(this.AnalogBox);
            this.Controls.Add(this.DigitalBox);
            this.Controls.Add(this.ModEnableControl);
            this.Controls.Add(this.AlcEnableControl);
            this.Controls.Add(this.RfEnableControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "vsgMonitor";
            this.Text = "AgM938x SFP";
            this.AnalogBox.ResumeLayout(false);
            this.AnalogBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Amp_dBmControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FreqMHzControl)).EndInit();
            this.DigitalBox.ResumeLayout(false);
            this.DigitalBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iqDelayControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BasebandFreqControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BasebandPowerControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        internal System.Windows.Forms.GroupBox AnalogBox;
        internal System.Windows.Forms.NumericUpDown Amp_dBmControl;
        internal System.Windows.Forms.Label Frequency;
        internal System.Windows.Forms.NumericUpDown FreqMHzControl;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.GroupBox DigitalBox;
        internal System.Windows.Forms.NumericUpDown BasebandFreqControl;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.NumericUpDown BasebandPowerControl;
        internal System.Windows.Forms.CheckBox ModEnableControl;
        internal System.Windows.Forms.CheckBox AlcEnableControl;
        internal System.Windows.Forms.CheckBox RfEnableControl;
        private System.Windows.Forms.Button UpdateButton;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label label9;
        internal System.Windows.Forms.NumericUpDown iqDelayControl;
    }
}
