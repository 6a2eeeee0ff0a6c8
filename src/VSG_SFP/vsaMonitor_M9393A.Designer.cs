using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace VSG_SFP
{
	public partial class vsaMonitor_M9393A : Form
	{
		private System.ComponentModel.IContainer components;
		
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.Windows.Forms.DataVisualization.Charting.ChartArea ChartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Series Series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.ChartArea ChartArea6 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Series Series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.ChartArea ChartArea7 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Series Series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(vsaMonitor_M9393A));
			this.AnalogBox = new System.Windows.Forms.GroupBox();
			this.digLevelOffset = new System.Windows.Forms.NumericUpDown();
			this.label61 = new System.Windows.Forms.Label();
			this.label62 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.acqModeBox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.conversionModeBox = new System.Windows.Forms.ComboBox();
			this.RefLevel_dBmControl = new System.Windows.Forms.NumericUpDown();
			this.ifBwMhzControl = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.Frequency = new System.Windows.Forms.Label();
			this.FreqMHzControl = new System.Windows.Forms.NumericUpDown();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.powerPage = new System.Windows.Forms.TabPage();
			this.label22 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.pwrMeasTimeBox = new System.Windows.Forms.TextBox();
			this.overloadButton = new System.Windows.Forms.RadioButton();
			this.measPwrButton = new System.Windows.Forms.Button();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.measPowerBox = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.pwrOffsetFreqControl = new System.Windows.Forms.NumericUpDown();
			this.label16 = new System.Windows.Forms.Label();
			this.filterAlphaControl = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.filterBwControl = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.filterShapeControl = new System.Windows.Forms.ComboBox();
			this.durationControl = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.bwControl = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.spectrumPage = new System.Windows.Forms.TabPage();
			this.label57 = new System.Windows.Forms.Label();
			this.label58 = new System.Windows.Forms.Label();
			this.specPeak = new System.Windows.Forms.TextBox();
			this.specOverloadButton = new System.Windows.Forms.RadioButton();
			this.label45 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.fDeltaBox = new System.Windows.Forms.TextBox();
			this.label43 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.pointsBox = new System.Windows.Forms.TextBox();
			this.specMeasTimeBox = new System.Windows.Forms.TextBox();
			this.measSpectrum = new System.Windows.Forms.Button();
			this.spectrumChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label30 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.avgTypeBox = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.overlapControl = new System.Windows.Forms.NumericUpDown();
			this.avgCountControl = new System.Windows.Forms.NumericUpDown();
			this.label23 = new System.Windows.Forms.Label();
			this.avgTimemsControl = new System.Windows.Forms.NumericUpDown();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.windowTypeBox = new System.Windows.Forms.ComboBox();
			this.rbwkHzControl = new System.Windows.Forms.NumericUpDown();
			this.label26 = new System.Windows.Forms.Label();
			this.spanMhzControl = new System.Windows.Forms.NumericUpDown();
			this.label27 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.iqOverloadButton = new System.Windows.Forms.RadioButton();
			this.label41 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.iqMeasTimeBox = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label31 = new System.Windows.Forms.Label();
			this.iqFilterAlphaControl = new System.Windows.Forms.NumericUpDown();
			this.label33 = new System.Windows.Forms.Label();
			this.iqFilterBwControl = new System.Windows.Forms.NumericUpDown();
			this.label34 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.iqFilterShapeControl = new System.Windows.Forms.ComboBox();
			this.pointsControl = new System.Windows.Forms.NumericUpDown();
			this.label36 = new System.Windows.Forms.Label();
			this.srControl = new System.Windows.Forms.NumericUpDown();
			this.label37 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.measIq = new System.Windows.Forms.Button();
			this.iqChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.label59 = new System.Windows.Forms.Label();
			this.label60 = new System.Windows.Forms.Label();
			this.fftPeak = new System.Windows.Forms.TextBox();
			this.fftApply = new System.Windows.Forms.CheckBox();
			this.label53 = new System.Windows.Forms.Label();
			this.label54 = new System.Windows.Forms.Label();
			this.fftPowerBox = new System.Windows.Forms.TextBox();
			this.fftOverload = new System.Windows.Forms.RadioButton();
			this.fftTime = new System.Windows.Forms.TextBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label48 = new System.Windows.Forms.Label();
			this.fftOffsetMHz = new System.Windows.Forms.NumericUpDown();
			this.label49 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.fftWindowBox = new System.Windows.Forms.ComboBox();
			this.fftSizeBox = new System.Windows.Forms.ComboBox();
			this.label46 = new System.Windows.Forms.Label();
			this.fftAverages = new System.Windows.Forms.NumericUpDown();
			this.label50 = new System.Windows.Forms.Label();
			this.fftSampleRateMHz = new System.Windows.Forms.NumericUpDown();
			this.label51 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.fftMeas = new System.Windows.Forms.Button();
			this.fftChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.UpdateButton = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label55 = new System.Windows.Forms.Label();
			this.triggerDelay_us = new System.Windows.Forms.NumericUpDown();
			this.label56 = new System.Windows.Forms.Label();
			this.extTrigButton = new System.Windows.Forms.RadioButton();
			this.immTrigButton = new System.Windows.Forms.RadioButton();
			this.autoMeasureBox = new System.Windows.Forms.CheckBox();
			this.AnalogBox.SuspendLayout();
			this.digLevelOffset.BeginInit();
			this.RefLevel_dBmControl.BeginInit();
			this.ifBwMhzControl.BeginInit();
			this.FreqMHzControl.BeginInit();
			this.tabControl1.SuspendLayout();
			this.powerPage.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.pwrOffsetFreqControl.BeginInit();
			this.filterAlphaControl.BeginInit();
			this.filterBwControl.BeginInit();
			this.durationControl.BeginInit();
			this.bwControl.BeginInit();
			this.spectrumPage.SuspendLayout();
			this.spectrumChart.BeginInit();
			this.groupBox2.SuspendLayout();
			this.overlapControl.BeginInit();
			this.avgCountControl.BeginInit();
			this.avgTimemsControl.BeginInit();
			this.rbwkHzControl.BeginInit();
			this.spanMhzControl.BeginInit();
			this.tabPage1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.iqFilterAlphaControl.BeginInit();
			this.iqFilterBwControl.BeginInit();
			this.pointsControl.BeginInit();
			this.srControl.BeginInit();
			this.iqChart.BeginInit();
			this.tabPage2.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.fftOffsetMHz.BeginInit();
			this.fftAverages.BeginInit();
			this.fftSampleRateMHz.BeginInit();
			this.fftChart.BeginInit();
			this.groupBox4.SuspendLayout();
			this.triggerDelay_us.BeginInit();
			this.SuspendLayout();
			//
			//AnalogBox
			//
			this.AnalogBox.Controls.Add(this.digLevelOffset);
			this.AnalogBox.Controls.Add(this.label61);
			this.AnalogBox.Controls.Add(this.label62);
			this.AnalogBox.Controls.Add(this.label19);
			this.AnalogBox.Controls.Add(this.label6);
			this.AnalogBox.Controls.Add(this.acqModeBox);
			this.AnalogBox.Controls.Add(this.label1);
			this.AnalogBox.Controls.Add(this.conversionModeBox);
			this.AnalogBox.Controls.Add(this.RefLevel_dBmControl);
			this.AnalogBox.Controls.Add(this.ifBwMhzControl);
			this.AnalogBox.Controls.Add(this.label5);
			this.AnalogBox.Controls.Add(this.Frequency);
			this.AnalogBox.Controls.Add(this.FreqMHzControl);
			this.AnalogBox.Controls.Add(this.Label2);
			this.AnalogBox.Controls.Add(this.Label4);
			this.AnalogBox.Controls.Add(this.Label3);
			this.AnalogBox.Location = new System.Drawing.Point(21, 30);
			this.AnalogBox.Name = "AnalogBox";
			this.AnalogBox.Size = new System.Drawing.Size(128, 308);
			this.AnalogBox.TabIndex = 76;
			this.AnalogBox.TabStop = false;
			this.AnalogBox.Text = "RF Settings";
			//
			//digLevelOffset
			//
			this.digLevelOffset.Location = new System.Drawing.Point(8, 128);
			this.digLevelOffset.Maximum = new decimal(new int[] {0, 0, 0, 0});
			this.digLevelOffset.Minimum = new decimal(new int[] {20, 0, 0, -2147483648});
			this.digLevelOffset.Name = "digLevelOffset";
			this.digLevelOffset.Size = new System.Drawing.Size(76, 20);
			this.digLevelOffset.TabIndex = 82;
			this.digLevelOffset.ThousandsSeparator = true;
			this.digLevelOffset.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label61
			//
			this.label61.AutoSize = true;
			this.label61.Location = new System.Drawing.Point(8, 111);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(75, 13);
			this.label61.TabIndex = 81;
			this.label61.Text = "Digitizer Offset";
			//
			//label62
			//
			this.label62.AutoSize = true;
			this.label62.Location = new System.Drawing.Point(87, 130);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(20, 13);
			this.label62.TabIndex = 83;
			this.label62.Text = "dB";
			//
			//label19
			//
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(6, 261);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(88, 13);
			this.label19.TabIndex = 80;
			this.label19.Text = "Acquisition Mode";
			//
			//label6
			//
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 211);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(90, 13);
			this.label6.TabIndex = 78;
			this.label6.Text = "Conversion Mode";
			//
			//acqModeBox
			//
			this.acqModeBox.FormattingEnabled = true;
			this.acqModeBox.Items.AddRange(new object[] {"IQ", "Spectrum", "Power", "FFT"});
			this.acqModeBox.Location = new System.Drawing.Point(6, 280);
			this.acqModeBox.Name = "acqModeBox";
			this.acqModeBox.Size = new System.Drawing.Size(109, 21);
			this.acqModeBox.TabIndex = 79;
			this.acqModeBox.SelectedIndexChanged += new System.EventHandler(this.readGuiControls);
			//
			//label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 160);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(69, 13);
			this.label1.TabIndex = 77;
			this.label1.Text = "IF Bandwidth";
			//
			//conversionModeBox
			//
			this.conversionModeBox.FormattingEnabled = true;
			this.conversionModeBox.Items.AddRange(new object[] {"Single High Side", "Single Low Side", "Image Protect", "Auto"});
			this.conversionModeBox.Location = new System.Drawing.Point(6, 230);
			this.conversionModeBox.Name = "conversionModeBox";
			this.conversionModeBox.Size = new System.Drawing.Size(109, 21);
			this.conversionModeBox.TabIndex = 77;
			this.conversionModeBox.SelectedIndexChanged += new System.EventHandler(this.readGuiControls);
			//
			//RefLevel_dBmControl
			//
			this.RefLevel_dBmControl.DecimalPlaces = 2;
			this.RefLevel_dBmControl.Location = new System.Drawing.Point(6, 82);
			this.RefLevel_dBmControl.Maximum = new decimal(new int[] {30, 0, 0, 0});
			this.RefLevel_dBmControl.Minimum = new decimal(new int[] {80, 0, 0, -2147483648});
			this.RefLevel_dBmControl.Name = "RefLevel_dBmControl";
			this.RefLevel_dBmControl.Size = new System.Drawing.Size(76, 20);
			this.RefLevel_dBmControl.TabIndex = 37;
			this.RefLevel_dBmControl.ThousandsSeparator = true;
			this.RefLevel_dBmControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//ifBwMhzControl
			//
			this.ifBwMhzControl.DecimalPlaces = 3;
			this.ifBwMhzControl.Location = new System.Drawing.Point(7, 177);
			this.ifBwMhzControl.Maximum = new decimal(new int[] {160, 0, 0, 0});
			this.ifBwMhzControl.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.ifBwMhzControl.Name = "ifBwMhzControl";
			this.ifBwMhzControl.Size = new System.Drawing.Size(75, 20);
			this.ifBwMhzControl.TabIndex = 78;
			this.ifBwMhzControl.ThousandsSeparator = true;
			this.ifBwMhzControl.Value = new decimal(new int[] {160, 0, 0, 0});
			this.ifBwMhzControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label5
			//
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(86, 179);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(29, 13);
			this.label5.TabIndex = 79;
			this.label5.Text = "MHz";
			//
			//Frequency
			//
			this.Frequency.AutoSize = true;
			this.Frequency.Location = new System.Drawing.Point(6, 21);
			this.Frequency.Name = "Frequency";
			this.Frequency.Size = new System.Drawing.Size(57, 13);
			this.Frequency.TabIndex = 34;
			this.Frequency.Text = "Frequency";
			//
			//FreqMHzControl
			//
			this.FreqMHzControl.DecimalPlaces = 3;
			this.FreqMHzControl.Location = new System.Drawing.Point(6, 38);
			this.FreqMHzControl.Maximum = new decimal(new int[] {27000, 0, 0, 0});
			this.FreqMHzControl.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.FreqMHzControl.Name = "FreqMHzControl";
			this.FreqMHzControl.Size = new System.Drawing.Size(75, 20);
			this.FreqMHzControl.TabIndex = 35;
			this.FreqMHzControl.ThousandsSeparator = true;
			this.FreqMHzControl.Value = new decimal(new int[] {1000, 0, 0, 0});
			this.FreqMHzControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(6, 65);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(86, 13);
			this.Label2.TabIndex = 36;
			this.Label2.Text = "Reference Level";
			//
			//Label4
			//
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(85, 84);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(28, 13);
			this.Label4.TabIndex = 42;
			this.Label4.Text = "dBm";
			//
			//Label3
			//
			this.Label3.AutoSize = true;
			this.Label3.Location = new System.Drawing.Point(85, 40);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(29, 13);
			this.Label3.TabIndex = 41;
			this.Label3.Text = "MHz";
			//
			//tabControl1
			//
			this.tabControl1.Controls.Add(this.powerPage);
			this.tabControl1.Controls.Add(this.spectrumPage);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(181, 30);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(541, 430);
			this.tabControl1.TabIndex = 77;
			//
			//powerPage
			//
			this.powerPage.Controls.Add(this.label22);
			this.powerPage.Controls.Add(this.label32);
			this.powerPage.Controls.Add(this.pwrMeasTimeBox);
			this.powerPage.Controls.Add(this.overloadButton);
			this.powerPage.Controls.Add(this.measPwrButton);
			this.powerPage.Controls.Add(this.label18);
			this.powerPage.Controls.Add(this.label17);
			this.powerPage.Controls.Add(this.measPowerBox);
			this.powerPage.Controls.Add(this.groupBox1);
			this.powerPage.Location = new System.Drawing.Point(4, 22);
			this.powerPage.Name = "powerPage";
			this.powerPage.Padding = new System.Windows.Forms.Padding(3);
			this.powerPage.Size = new System.Drawing.Size(533, 404);
			this.powerPage.TabIndex = 0;
			this.powerPage.Text = "Power Measurement";
			this.powerPage.UseVisualStyleBackColor = true;
			//
			//label22
			//
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(267, 87);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(20, 13);
			this.label22.TabIndex = 85;
			this.label22.Text = "ms";
			//
			//label32
			//
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(161, 65);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(97, 13);
			this.label32.TabIndex = 84;
			this.label32.Text = "Measurement Time";
			//
			//pwrMeasTimeBox
			//
			this.pwrMeasTimeBox.Location = new System.Drawing.Point(161, 84);
			this.pwrMeasTimeBox.Name = "pwrMeasTimeBox";
			this.pwrMeasTimeBox.Size = new System.Drawing.Size(100, 20);
			this.pwrMeasTimeBox.TabIndex = 83;
			//
			//overloadButton
			//
			this.overloadButton.AutoSize = true;
			this.overloadButton.Checked = true;
			this.overloadButton.Enabled = false;
			this.overloadButton.Location = new System.Drawing.Point(302, 41);
			this.overloadButton.Name = "overloadButton";
			this.overloadButton.Size = new System.Drawing.Size(68, 17);
			this.overloadButton.TabIndex = 82;
			this.overloadButton.TabStop = true;
			this.overloadButton.Text = "Overload";
			this.overloadButton.UseVisualStyleBackColor = true;
			this.overloadButton.Visible = false;
			//
			//measPwrButton
			//
			this.measPwrButton.Location = new System.Drawing.Point(257, 361);
			this.measPwrButton.Name = "measPwrButton";
			this.measPwrButton.Size = new System.Drawing.Size(75, 23);
			this.measPwrButton.TabIndex = 81;
			this.measPwrButton.Text = "Measure";
			this.measPwrButton.UseVisualStyleBackColor = true;
			this.measPwrButton.Click += new System.EventHandler(this.measPwrButton_Click);
			//
			//label18
			//
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(267, 42);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(28, 13);
			this.label18.TabIndex = 80;
			this.label18.Text = "dBm";
			//
			//label17
			//
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(161, 20);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(87, 13);
			this.label17.TabIndex = 79;
			this.label17.Text = "Measured Power";
			//
			//measPowerBox
			//
			this.measPowerBox.Location = new System.Drawing.Point(161, 39);
			this.measPowerBox.Name = "measPowerBox";
			this.measPowerBox.Size = new System.Drawing.Size(100, 20);
			this.measPowerBox.TabIndex = 78;
			//
			//groupBox1
			//
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.pwrOffsetFreqControl);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.filterAlphaControl);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.filterBwControl);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.filterShapeControl);
			this.groupBox1.Controls.Add(this.durationControl);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.bwControl);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Location = new System.Drawing.Point(6, 7);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(128, 327);
			this.groupBox1.TabIndex = 77;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Power Settings";
			//
			//label15
			//
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(10, 284);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(88, 13);
			this.label15.TabIndex = 80;
			this.label15.Text = "Offset Frequency";
			//
			//label8
			//
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(10, 215);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(82, 13);
			this.label8.TabIndex = 77;
			this.label8.Text = "Filter Bandwidth";
			//
			//pwrOffsetFreqControl
			//
			this.pwrOffsetFreqControl.DecimalPlaces = 3;
			this.pwrOffsetFreqControl.Location = new System.Drawing.Point(10, 301);
			this.pwrOffsetFreqControl.Maximum = new decimal(new int[] {80, 0, 0, 0});
			this.pwrOffsetFreqControl.Minimum = new decimal(new int[] {80, 0, 0, -2147483648});
			this.pwrOffsetFreqControl.Name = "pwrOffsetFreqControl";
			this.pwrOffsetFreqControl.Size = new System.Drawing.Size(75, 20);
			this.pwrOffsetFreqControl.TabIndex = 81;
			this.pwrOffsetFreqControl.ThousandsSeparator = true;
			this.pwrOffsetFreqControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label16
			//
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(89, 303);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(29, 13);
			this.label16.TabIndex = 82;
			this.label16.Text = "MHz";
			//
			//filterAlphaControl
			//
			this.filterAlphaControl.DecimalPlaces = 2;
			this.filterAlphaControl.Increment = new decimal(new int[] {1, 0, 0, 131072});
			this.filterAlphaControl.Location = new System.Drawing.Point(9, 188);
			this.filterAlphaControl.Maximum = new decimal(new int[] {100, 0, 0, 131072});
			this.filterAlphaControl.Minimum = new decimal(new int[] {1, 0, 0, 131072});
			this.filterAlphaControl.Name = "filterAlphaControl";
			this.filterAlphaControl.Size = new System.Drawing.Size(76, 20);
			this.filterAlphaControl.TabIndex = 79;
			this.filterAlphaControl.ThousandsSeparator = true;
			this.filterAlphaControl.Value = new decimal(new int[] {22, 0, 0, 131072});
			this.filterAlphaControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label7
			//
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(5, 127);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(56, 13);
			this.label7.TabIndex = 78;
			this.label7.Text = "Filter Type";
			//
			//filterBwControl
			//
			this.filterBwControl.DecimalPlaces = 3;
			this.filterBwControl.Location = new System.Drawing.Point(10, 232);
			this.filterBwControl.Maximum = new decimal(new int[] {160, 0, 0, 0});
			this.filterBwControl.Minimum = new decimal(new int[] {1, 0, 0, 131072});
			this.filterBwControl.Name = "filterBwControl";
			this.filterBwControl.Size = new System.Drawing.Size(75, 20);
			this.filterBwControl.TabIndex = 78;
			this.filterBwControl.ThousandsSeparator = true;
			this.filterBwControl.Value = new decimal(new int[] {1, 0, 0, 0});
			this.filterBwControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label9
			//
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(89, 234);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(29, 13);
			this.label9.TabIndex = 79;
			this.label9.Text = "MHz";
			//
			//label14
			//
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(9, 172);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(59, 13);
			this.label14.TabIndex = 78;
			this.label14.Text = "Filter Alpha";
			//
			//filterShapeControl
			//
			this.filterShapeControl.FormattingEnabled = true;
			this.filterShapeControl.Items.AddRange(new object[] {"None", "Rect", "Gaussian", "Do Not Use", "RC", "RRC"});
			this.filterShapeControl.Location = new System.Drawing.Point(5, 146);
			this.filterShapeControl.Name = "filterShapeControl";
			this.filterShapeControl.Size = new System.Drawing.Size(109, 21);
			this.filterShapeControl.TabIndex = 77;
			this.filterShapeControl.SelectedIndexChanged += new System.EventHandler(this.readGuiControls);
			//
			//durationControl
			//
			this.durationControl.Increment = new decimal(new int[] {100, 0, 0, 0});
			this.durationControl.Location = new System.Drawing.Point(6, 82);
			this.durationControl.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.durationControl.Minimum = new decimal(new int[] {10, 0, 0, 0});
			this.durationControl.Name = "durationControl";
			this.durationControl.Size = new System.Drawing.Size(76, 20);
			this.durationControl.TabIndex = 37;
			this.durationControl.ThousandsSeparator = true;
			this.durationControl.Value = new decimal(new int[] {500, 0, 0, 0});
			this.durationControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label10
			//
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 21);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(57, 13);
			this.label10.TabIndex = 34;
			this.label10.Text = "Bandwidth";
			//
			//bwControl
			//
			this.bwControl.DecimalPlaces = 3;
			this.bwControl.Location = new System.Drawing.Point(6, 38);
			this.bwControl.Maximum = new decimal(new int[] {160, 0, 0, 0});
			this.bwControl.Minimum = new decimal(new int[] {3, 0, 0, 131072});
			this.bwControl.Name = "bwControl";
			this.bwControl.Size = new System.Drawing.Size(75, 20);
			this.bwControl.TabIndex = 35;
			this.bwControl.ThousandsSeparator = true;
			this.bwControl.Value = new decimal(new int[] {160, 0, 0, 0});
			this.bwControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label11
			//
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(6, 65);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(47, 13);
			this.label11.TabIndex = 36;
			this.label11.Text = "Duration";
			//
			//label12
			//
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(85, 84);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(18, 13);
			this.label12.TabIndex = 42;
			this.label12.Text = "us";
			//
			//label13
			//
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(85, 40);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(29, 13);
			this.label13.TabIndex = 41;
			this.label13.Text = "MHz";
			//
			//spectrumPage
			//
			this.spectrumPage.Controls.Add(this.label57);
			this.spectrumPage.Controls.Add(this.label58);
			this.spectrumPage.Controls.Add(this.specPeak);
			this.spectrumPage.Controls.Add(this.specOverloadButton);
			this.spectrumPage.Controls.Add(this.label45);
			this.spectrumPage.Controls.Add(this.label44);
			this.spectrumPage.Controls.Add(this.fDeltaBox);
			this.spectrumPage.Controls.Add(this.label43);
			this.spectrumPage.Controls.Add(this.label38);
			this.spectrumPage.Controls.Add(this.label40);
			this.spectrumPage.Controls.Add(this.pointsBox);
			this.spectrumPage.Controls.Add(this.specMeasTimeBox);
			this.spectrumPage.Controls.Add(this.measSpectrum);
			this.spectrumPage.Controls.Add(this.spectrumChart);
			this.spectrumPage.Controls.Add(this.groupBox2);
			this.spectrumPage.Location = new System.Drawing.Point(4, 22);
			this.spectrumPage.Name = "spectrumPage";
			this.spectrumPage.Padding = new System.Windows.Forms.Padding(3);
			this.spectrumPage.Size = new System.Drawing.Size(533, 404);
			this.spectrumPage.TabIndex = 1;
			this.spectrumPage.Text = "Spectrum Measurement";
			this.spectrumPage.UseVisualStyleBackColor = true;
			//
			//label57
			//
			this.label57.AutoSize = true;
			this.label57.Location = new System.Drawing.Point(482, 12);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(28, 13);
			this.label57.TabIndex = 94;
			this.label57.Text = "dBm";
			//
			//label58
			//
			this.label58.AutoSize = true;
			this.label58.Location = new System.Drawing.Point(398, 12);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(32, 13);
			this.label58.TabIndex = 93;
			this.label58.Text = "Peak";
			//
			//specPeak
			//
			this.specPeak.Location = new System.Drawing.Point(429, 9);
			this.specPeak.Name = "specPeak";
			this.specPeak.Size = new System.Drawing.Size(47, 20);
			this.specPeak.TabIndex = 92;
			//
			//specOverloadButton
			//
			this.specOverloadButton.AutoSize = true;
			this.specOverloadButton.Checked = true;
			this.specOverloadButton.Enabled = false;
			this.specOverloadButton.Location = new System.Drawing.Point(446, 366);
			this.specOverloadButton.Name = "specOverloadButton";
			this.specOverloadButton.Size = new System.Drawing.Size(68, 17);
			this.specOverloadButton.TabIndex = 84;
			this.specOverloadButton.TabStop = true;
			this.specOverloadButton.Text = "Overload";
			this.specOverloadButton.UseVisualStyleBackColor = true;
			this.specOverloadButton.Visible = false;
			//
			//label45
			//
			this.label45.AutoSize = true;
			this.label45.Location = new System.Drawing.Point(339, 13);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(26, 13);
			this.label45.TabIndex = 91;
			this.label45.Text = "kHz";
			//
			//label44
			//
			this.label44.AutoSize = true;
			this.label44.Location = new System.Drawing.Point(236, 12);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(35, 13);
			this.label44.TabIndex = 90;
			this.label44.Text = "fDelta";
			//
			//fDeltaBox
			//
			this.fDeltaBox.Location = new System.Drawing.Point(277, 10);
			this.fDeltaBox.Name = "fDeltaBox";
			this.fDeltaBox.Size = new System.Drawing.Size(57, 20);
			this.fDeltaBox.TabIndex = 89;
			//
			//label43
			//
			this.label43.AutoSize = true;
			this.label43.Location = new System.Drawing.Point(145, 13);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(36, 13);
			this.label43.TabIndex = 87;
			this.label43.Text = "Points";
			//
			//label38
			//
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(247, 370);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(20, 13);
			this.label38.TabIndex = 88;
			this.label38.Text = "ms";
			//
			//label40
			//
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(141, 348);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(97, 13);
			this.label40.TabIndex = 87;
			this.label40.Text = "Measurement Time";
			//
			//pointsBox
			//
			this.pointsBox.Location = new System.Drawing.Point(187, 10);
			this.pointsBox.Name = "pointsBox";
			this.pointsBox.Size = new System.Drawing.Size(41, 20);
			this.pointsBox.TabIndex = 86;
			//
			//specMeasTimeBox
			//
			this.specMeasTimeBox.Location = new System.Drawing.Point(141, 367);
			this.specMeasTimeBox.Name = "specMeasTimeBox";
			this.specMeasTimeBox.Size = new System.Drawing.Size(100, 20);
			this.specMeasTimeBox.TabIndex = 86;
			//
			//measSpectrum
			//
			this.measSpectrum.Location = new System.Drawing.Point(296, 363);
			this.measSpectrum.Name = "measSpectrum";
			this.measSpectrum.Size = new System.Drawing.Size(75, 23);
			this.measSpectrum.TabIndex = 82;
			this.measSpectrum.Text = "Measure";
			this.measSpectrum.UseVisualStyleBackColor = true;
			this.measSpectrum.Click += new System.EventHandler(this.measSpectrum_Click);
			//
			//spectrumChart
			//
			ChartArea1.Name = "ChartArea1";
			this.spectrumChart.ChartAreas.Add(ChartArea1);
			this.spectrumChart.Location = new System.Drawing.Point(151, 17);
			this.spectrumChart.Name = "spectrumChart";
			Series1.ChartArea = "ChartArea1";
			Series1.Name = "Series1";
			this.spectrumChart.Series.Add(Series1);
			this.spectrumChart.Size = new System.Drawing.Size(363, 316);
			this.spectrumChart.TabIndex = 79;
			this.spectrumChart.Text = "chart1";
			//
			//groupBox2
			//
			this.groupBox2.Controls.Add(this.label30);
			this.groupBox2.Controls.Add(this.label20);
			this.groupBox2.Controls.Add(this.avgTypeBox);
			this.groupBox2.Controls.Add(this.label21);
			this.groupBox2.Controls.Add(this.overlapControl);
			this.groupBox2.Controls.Add(this.avgCountControl);
			this.groupBox2.Controls.Add(this.label23);
			this.groupBox2.Controls.Add(this.avgTimemsControl);
			this.groupBox2.Controls.Add(this.label24);
			this.groupBox2.Controls.Add(this.label25);
			this.groupBox2.Controls.Add(this.windowTypeBox);
			this.groupBox2.Controls.Add(this.rbwkHzControl);
			this.groupBox2.Controls.Add(this.label26);
			this.groupBox2.Controls.Add(this.spanMhzControl);
			this.groupBox2.Controls.Add(this.label27);
			this.groupBox2.Controls.Add(this.label28);
			this.groupBox2.Controls.Add(this.label29);
			this.groupBox2.Location = new System.Drawing.Point(3, 6);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(128, 327);
			this.groupBox2.TabIndex = 78;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Spectrum Settings";
			//
			//label30
			//
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(6, 158);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(74, 13);
			this.label30.TabIndex = 80;
			this.label30.Text = "Average Type";
			//
			//label20
			//
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(10, 284);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(44, 13);
			this.label20.TabIndex = 80;
			this.label20.Text = "Overlap";
			//
			//avgTypeBox
			//
			this.avgTypeBox.FormattingEnabled = true;
			this.avgTypeBox.Items.AddRange(new object[] {"Off", "Count", "CountPeak", "Time", "TimePeak"});
			this.avgTypeBox.Location = new System.Drawing.Point(6, 177);
			this.avgTypeBox.Name = "avgTypeBox";
			this.avgTypeBox.Size = new System.Drawing.Size(109, 21);
			this.avgTypeBox.TabIndex = 79;
			this.avgTypeBox.SelectedIndexChanged += new System.EventHandler(this.readGuiControls);
			//
			//label21
			//
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(10, 244);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(30, 13);
			this.label21.TabIndex = 77;
			this.label21.Text = "Time";
			//
			//overlapControl
			//
			this.overlapControl.DecimalPlaces = 1;
			this.overlapControl.Increment = new decimal(new int[] {1, 0, 0, 65536});
			this.overlapControl.Location = new System.Drawing.Point(10, 301);
			this.overlapControl.Maximum = new decimal(new int[] {99, 0, 0, 131072});
			this.overlapControl.Name = "overlapControl";
			this.overlapControl.Size = new System.Drawing.Size(75, 20);
			this.overlapControl.TabIndex = 81;
			this.overlapControl.ThousandsSeparator = true;
			this.overlapControl.Value = new decimal(new int[] {5, 0, 0, 65536});
			this.overlapControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//avgCountControl
			//
			this.avgCountControl.Location = new System.Drawing.Point(9, 217);
			this.avgCountControl.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.avgCountControl.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.avgCountControl.Name = "avgCountControl";
			this.avgCountControl.Size = new System.Drawing.Size(76, 20);
			this.avgCountControl.TabIndex = 79;
			this.avgCountControl.ThousandsSeparator = true;
			this.avgCountControl.Value = new decimal(new int[] {1, 0, 0, 0});
			this.avgCountControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label23
			//
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(5, 113);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(73, 13);
			this.label23.TabIndex = 78;
			this.label23.Text = "Window Type";
			//
			//avgTimemsControl
			//
			this.avgTimemsControl.DecimalPlaces = 3;
			this.avgTimemsControl.Location = new System.Drawing.Point(10, 261);
			this.avgTimemsControl.Maximum = new decimal(new int[] {160, 0, 0, 0});
			this.avgTimemsControl.Minimum = new decimal(new int[] {1, 0, 0, 131072});
			this.avgTimemsControl.Name = "avgTimemsControl";
			this.avgTimemsControl.Size = new System.Drawing.Size(75, 20);
			this.avgTimemsControl.TabIndex = 78;
			this.avgTimemsControl.ThousandsSeparator = true;
			this.avgTimemsControl.Value = new decimal(new int[] {1, 0, 0, 0});
			this.avgTimemsControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label24
			//
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(89, 263);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(20, 13);
			this.label24.TabIndex = 79;
			this.label24.Text = "ms";
			//
			//label25
			//
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(9, 201);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(35, 13);
			this.label25.TabIndex = 78;
			this.label25.Text = "Count";
			//
			//windowTypeBox
			//
			this.windowTypeBox.FormattingEnabled = true;
			this.windowTypeBox.Items.AddRange(new object[] {"Uniform", "Hann", "Flat Top", "HDR Flat Top", "Gaussian"});
			this.windowTypeBox.Location = new System.Drawing.Point(5, 132);
			this.windowTypeBox.Name = "windowTypeBox";
			this.windowTypeBox.Size = new System.Drawing.Size(109, 21);
			this.windowTypeBox.TabIndex = 77;
			this.windowTypeBox.SelectedIndexChanged += new System.EventHandler(this.readGuiControls);
			//
			//rbwkHzControl
			//
			this.rbwkHzControl.Increment = new decimal(new int[] {10, 0, 0, 0});
			this.rbwkHzControl.Location = new System.Drawing.Point(6, 82);
			this.rbwkHzControl.Maximum = new decimal(new int[] {3000, 0, 0, 0});
			this.rbwkHzControl.Minimum = new decimal(new int[] {1, 0, 0, 65536});
			this.rbwkHzControl.Name = "rbwkHzControl";
			this.rbwkHzControl.Size = new System.Drawing.Size(76, 20);
			this.rbwkHzControl.TabIndex = 37;
			this.rbwkHzControl.ThousandsSeparator = true;
			this.rbwkHzControl.Value = new decimal(new int[] {1000, 0, 0, 0});
			this.rbwkHzControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label26
			//
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(6, 21);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(32, 13);
			this.label26.TabIndex = 34;
			this.label26.Text = "Span";
			//
			//spanMhzControl
			//
			this.spanMhzControl.DecimalPlaces = 3;
			this.spanMhzControl.Location = new System.Drawing.Point(6, 38);
			this.spanMhzControl.Maximum = new decimal(new int[] {160, 0, 0, 0});
			this.spanMhzControl.Minimum = new decimal(new int[] {3, 0, 0, 131072});
			this.spanMhzControl.Name = "spanMhzControl";
			this.spanMhzControl.Size = new System.Drawing.Size(75, 20);
			this.spanMhzControl.TabIndex = 35;
			this.spanMhzControl.ThousandsSeparator = true;
			this.spanMhzControl.Value = new decimal(new int[] {160, 0, 0, 0});
			this.spanMhzControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label27
			//
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(6, 65);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(33, 13);
			this.label27.TabIndex = 36;
			this.label27.Text = "RBW";
			//
			//label28
			//
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(85, 84);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(26, 13);
			this.label28.TabIndex = 42;
			this.label28.Text = "kHz";
			//
			//label29
			//
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(85, 40);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(29, 13);
			this.label29.TabIndex = 41;
			this.label29.Text = "MHz";
			//
			//tabPage1
			//
			this.tabPage1.Controls.Add(this.iqOverloadButton);
			this.tabPage1.Controls.Add(this.label41);
			this.tabPage1.Controls.Add(this.label42);
			this.tabPage1.Controls.Add(this.iqMeasTimeBox);
			this.tabPage1.Controls.Add(this.groupBox3);
			this.tabPage1.Controls.Add(this.measIq);
			this.tabPage1.Controls.Add(this.iqChart);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(533, 404);
			this.tabPage1.TabIndex = 2;
			this.tabPage1.Text = "IQ Measurement";
			this.tabPage1.UseVisualStyleBackColor = true;
			//
			//iqOverloadButton
			//
			this.iqOverloadButton.AutoSize = true;
			this.iqOverloadButton.Checked = true;
			this.iqOverloadButton.Enabled = false;
			this.iqOverloadButton.Location = new System.Drawing.Point(442, 361);
			this.iqOverloadButton.Name = "iqOverloadButton";
			this.iqOverloadButton.Size = new System.Drawing.Size(68, 17);
			this.iqOverloadButton.TabIndex = 83;
			this.iqOverloadButton.TabStop = true;
			this.iqOverloadButton.Text = "Overload";
			this.iqOverloadButton.UseVisualStyleBackColor = true;
			this.iqOverloadButton.Visible = false;
			//
			//label41
			//
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(259, 363);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(20, 13);
			this.label41.TabIndex = 91;
			this.label41.Text = "ms";
			//
			//label42
			//
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(153, 341);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(97, 13);
			this.label42.TabIndex = 90;
			this.label42.Text = "Measurement Time";
			//
			//iqMeasTimeBox
			//
			this.iqMeasTimeBox.Location = new System.Drawing.Point(153, 360);
			this.iqMeasTimeBox.Name = "iqMeasTimeBox";
			this.iqMeasTimeBox.Size = new System.Drawing.Size(100, 20);
			this.iqMeasTimeBox.TabIndex = 89;
			//
			//groupBox3
			//
			this.groupBox3.Controls.Add(this.label31);
			this.groupBox3.Controls.Add(this.iqFilterAlphaControl);
			this.groupBox3.Controls.Add(this.label33);
			this.groupBox3.Controls.Add(this.iqFilterBwControl);
			this.groupBox3.Controls.Add(this.label34);
			this.groupBox3.Controls.Add(this.label35);
			this.groupBox3.Controls.Add(this.iqFilterShapeControl);
			this.groupBox3.Controls.Add(this.pointsControl);
			this.groupBox3.Controls.Add(this.label36);
			this.groupBox3.Controls.Add(this.srControl);
			this.groupBox3.Controls.Add(this.label37);
			this.groupBox3.Controls.Add(this.label39);
			this.groupBox3.Location = new System.Drawing.Point(9, 7);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(128, 327);
			this.groupBox3.TabIndex = 86;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "IQ Settings";
			//
			//label31
			//
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(10, 201);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(82, 13);
			this.label31.TabIndex = 77;
			this.label31.Text = "Filter Bandwidth";
			//
			//iqFilterAlphaControl
			//
			this.iqFilterAlphaControl.DecimalPlaces = 2;
			this.iqFilterAlphaControl.Increment = new decimal(new int[] {1, 0, 0, 131072});
			this.iqFilterAlphaControl.Location = new System.Drawing.Point(9, 174);
			this.iqFilterAlphaControl.Maximum = new decimal(new int[] {100, 0, 0, 131072});
			this.iqFilterAlphaControl.Minimum = new decimal(new int[] {1, 0, 0, 131072});
			this.iqFilterAlphaControl.Name = "iqFilterAlphaControl";
			this.iqFilterAlphaControl.Size = new System.Drawing.Size(76, 20);
			this.iqFilterAlphaControl.TabIndex = 79;
			this.iqFilterAlphaControl.ThousandsSeparator = true;
			this.iqFilterAlphaControl.Value = new decimal(new int[] {22, 0, 0, 131072});
			this.iqFilterAlphaControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label33
			//
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(5, 113);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(56, 13);
			this.label33.TabIndex = 78;
			this.label33.Text = "Filter Type";
			//
			//iqFilterBwControl
			//
			this.iqFilterBwControl.DecimalPlaces = 3;
			this.iqFilterBwControl.Location = new System.Drawing.Point(10, 218);
			this.iqFilterBwControl.Maximum = new decimal(new int[] {160, 0, 0, 0});
			this.iqFilterBwControl.Minimum = new decimal(new int[] {1, 0, 0, 131072});
			this.iqFilterBwControl.Name = "iqFilterBwControl";
			this.iqFilterBwControl.Size = new System.Drawing.Size(75, 20);
			this.iqFilterBwControl.TabIndex = 78;
			this.iqFilterBwControl.ThousandsSeparator = true;
			this.iqFilterBwControl.Value = new decimal(new int[] {1, 0, 0, 0});
			this.iqFilterBwControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label34
			//
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(89, 220);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(29, 13);
			this.label34.TabIndex = 79;
			this.label34.Text = "MHz";
			//
			//label35
			//
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(9, 158);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(59, 13);
			this.label35.TabIndex = 78;
			this.label35.Text = "Filter Alpha";
			//
			//iqFilterShapeControl
			//
			this.iqFilterShapeControl.FormattingEnabled = true;
			this.iqFilterShapeControl.Items.AddRange(new object[] {"None", "Rect", "Gaussian", "RC", "RRC"});
			this.iqFilterShapeControl.Location = new System.Drawing.Point(5, 132);
			this.iqFilterShapeControl.Name = "iqFilterShapeControl";
			this.iqFilterShapeControl.Size = new System.Drawing.Size(109, 21);
			this.iqFilterShapeControl.TabIndex = 77;
			this.iqFilterShapeControl.SelectedIndexChanged += new System.EventHandler(this.readGuiControls);
			//
			//pointsControl
			//
			this.pointsControl.Increment = new decimal(new int[] {100, 0, 0, 0});
			this.pointsControl.Location = new System.Drawing.Point(6, 82);
			this.pointsControl.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.pointsControl.Minimum = new decimal(new int[] {2, 0, 0, 0});
			this.pointsControl.Name = "pointsControl";
			this.pointsControl.Size = new System.Drawing.Size(76, 20);
			this.pointsControl.TabIndex = 37;
			this.pointsControl.ThousandsSeparator = true;
			this.pointsControl.Value = new decimal(new int[] {500, 0, 0, 0});
			this.pointsControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label36
			//
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(6, 21);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(68, 13);
			this.label36.TabIndex = 34;
			this.label36.Text = "Sample Rate";
			//
			//srControl
			//
			this.srControl.DecimalPlaces = 3;
			this.srControl.Location = new System.Drawing.Point(6, 38);
			this.srControl.Maximum = new decimal(new int[] {200, 0, 0, 0});
			this.srControl.Minimum = new decimal(new int[] {3, 0, 0, 131072});
			this.srControl.Name = "srControl";
			this.srControl.Size = new System.Drawing.Size(75, 20);
			this.srControl.TabIndex = 35;
			this.srControl.ThousandsSeparator = true;
			this.srControl.Value = new decimal(new int[] {160, 0, 0, 0});
			this.srControl.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label37
			//
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(6, 65);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(47, 13);
			this.label37.TabIndex = 36;
			this.label37.Text = "Samples";
			//
			//label39
			//
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(85, 40);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(29, 13);
			this.label39.TabIndex = 41;
			this.label39.Text = "MHz";
			//
			//measIq
			//
			this.measIq.Location = new System.Drawing.Point(304, 358);
			this.measIq.Name = "measIq";
			this.measIq.Size = new System.Drawing.Size(75, 23);
			this.measIq.TabIndex = 85;
			this.measIq.Text = "Measure";
			this.measIq.UseVisualStyleBackColor = true;
			this.measIq.Click += new System.EventHandler(this.measIq_Click);
			//
			//iqChart
			//
			ChartArea6.Name = "ChartArea1";
			this.iqChart.ChartAreas.Add(ChartArea6);
			this.iqChart.Location = new System.Drawing.Point(159, 17);
			this.iqChart.Name = "iqChart";
			Series6.ChartArea = "ChartArea1";
			Series6.Name = "Series1";
			this.iqChart.Series.Add(Series6);
			this.iqChart.Size = new System.Drawing.Size(363, 317);
			this.iqChart.TabIndex = 84;
			this.iqChart.Text = "iqChart";
			//
			//tabPage2
			//
			this.tabPage2.Controls.Add(this.label59);
			this.tabPage2.Controls.Add(this.label60);
			this.tabPage2.Controls.Add(this.fftPeak);
			this.tabPage2.Controls.Add(this.fftApply);
			this.tabPage2.Controls.Add(this.label53);
			this.tabPage2.Controls.Add(this.label54);
			this.tabPage2.Controls.Add(this.fftPowerBox);
			this.tabPage2.Controls.Add(this.fftOverload);
			this.tabPage2.Controls.Add(this.fftTime);
			this.tabPage2.Controls.Add(this.groupBox5);
			this.tabPage2.Controls.Add(this.fftMeas);
			this.tabPage2.Controls.Add(this.fftChart);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(533, 404);
			this.tabPage2.TabIndex = 3;
			this.tabPage2.Text = "FFT Measurement";
			this.tabPage2.UseVisualStyleBackColor = true;
			//
			//label59
			//
			this.label59.AutoSize = true;
			this.label59.Location = new System.Drawing.Point(260, 11);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(28, 13);
			this.label59.TabIndex = 100;
			this.label59.Text = "dBm";
			//
			//label60
			//
			this.label60.AutoSize = true;
			this.label60.Location = new System.Drawing.Point(176, 11);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(32, 13);
			this.label60.TabIndex = 99;
			this.label60.Text = "Peak";
			//
			//fftPeak
			//
			this.fftPeak.Location = new System.Drawing.Point(207, 8);
			this.fftPeak.Name = "fftPeak";
			this.fftPeak.Size = new System.Drawing.Size(47, 20);
			this.fftPeak.TabIndex = 98;
			//
			//fftApply
			//
			this.fftApply.AutoSize = true;
			this.fftApply.Location = new System.Drawing.Point(305, 337);
			this.fftApply.Name = "fftApply";
			this.fftApply.Size = new System.Drawing.Size(124, 17);
			this.fftApply.TabIndex = 86;
			this.fftApply.Text = "Apply Each Measure";
			this.fftApply.UseVisualStyleBackColor = true;
			//
			//label53
			//
			this.label53.AutoSize = true;
			this.label53.Location = new System.Drawing.Point(469, 11);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(28, 13);
			this.label53.TabIndex = 97;
			this.label53.Text = "dBm";
			//
			//label54
			//
			this.label54.AutoSize = true;
			this.label54.Location = new System.Drawing.Point(334, 11);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(79, 13);
			this.label54.TabIndex = 96;
			this.label54.Text = "Channel Power";
			//
			//fftPowerBox
			//
			this.fftPowerBox.Location = new System.Drawing.Point(411, 7);
			this.fftPowerBox.Name = "fftPowerBox";
			this.fftPowerBox.Size = new System.Drawing.Size(55, 20);
			this.fftPowerBox.TabIndex = 95;
			//
			//fftOverload
			//
			this.fftOverload.AutoSize = true;
			this.fftOverload.Checked = true;
			this.fftOverload.Enabled = false;
			this.fftOverload.Location = new System.Drawing.Point(443, 363);
			this.fftOverload.Name = "fftOverload";
			this.fftOverload.Size = new System.Drawing.Size(68, 17);
			this.fftOverload.TabIndex = 90;
			this.fftOverload.TabStop = true;
			this.fftOverload.Text = "Overload";
			this.fftOverload.UseVisualStyleBackColor = true;
			this.fftOverload.Visible = false;
			//
			//fftTime
			//
			this.fftTime.Location = new System.Drawing.Point(154, 362);
			this.fftTime.Name = "fftTime";
			this.fftTime.Size = new System.Drawing.Size(100, 20);
			this.fftTime.TabIndex = 94;
			//
			//groupBox5
			//
			this.groupBox5.Controls.Add(this.label48);
			this.groupBox5.Controls.Add(this.fftOffsetMHz);
			this.groupBox5.Controls.Add(this.label49);
			this.groupBox5.Controls.Add(this.label47);
			this.groupBox5.Controls.Add(this.fftWindowBox);
			this.groupBox5.Controls.Add(this.fftSizeBox);
			this.groupBox5.Controls.Add(this.label46);
			this.groupBox5.Controls.Add(this.fftAverages);
			this.groupBox5.Controls.Add(this.label50);
			this.groupBox5.Controls.Add(this.fftSampleRateMHz);
			this.groupBox5.Controls.Add(this.label51);
			this.groupBox5.Controls.Add(this.label52);
			this.groupBox5.Location = new System.Drawing.Point(10, 7);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(128, 327);
			this.groupBox5.TabIndex = 93;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "FFT Settings";
			//
			//label48
			//
			this.label48.AutoSize = true;
			this.label48.Location = new System.Drawing.Point(10, 199);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(88, 13);
			this.label48.TabIndex = 83;
			this.label48.Text = "Offset Frequency";
			//
			//fftOffsetMHz
			//
			this.fftOffsetMHz.DecimalPlaces = 3;
			this.fftOffsetMHz.Location = new System.Drawing.Point(10, 216);
			this.fftOffsetMHz.Maximum = new decimal(new int[] {80, 0, 0, 0});
			this.fftOffsetMHz.Minimum = new decimal(new int[] {80, 0, 0, -2147483648});
			this.fftOffsetMHz.Name = "fftOffsetMHz";
			this.fftOffsetMHz.Size = new System.Drawing.Size(75, 20);
			this.fftOffsetMHz.TabIndex = 84;
			this.fftOffsetMHz.ThousandsSeparator = true;
			this.fftOffsetMHz.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label49
			//
			this.label49.AutoSize = true;
			this.label49.Location = new System.Drawing.Point(89, 218);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(29, 13);
			this.label49.TabIndex = 85;
			this.label49.Text = "MHz";
			//
			//label47
			//
			this.label47.AutoSize = true;
			this.label47.Location = new System.Drawing.Point(7, 149);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(73, 13);
			this.label47.TabIndex = 82;
			this.label47.Text = "Window Type";
			//
			//fftWindowBox
			//
			this.fftWindowBox.FormattingEnabled = true;
			this.fftWindowBox.Items.AddRange(new object[] {"Uniform", "Hann", "Flat Top", "HDR Flattop", "Gaussian"});
			this.fftWindowBox.Location = new System.Drawing.Point(7, 168);
			this.fftWindowBox.Name = "fftWindowBox";
			this.fftWindowBox.Size = new System.Drawing.Size(109, 21);
			this.fftWindowBox.TabIndex = 81;
			this.fftWindowBox.SelectedIndexChanged += new System.EventHandler(this.readGuiControls);
			//
			//fftSizeBox
			//
			this.fftSizeBox.FormattingEnabled = true;
			this.fftSizeBox.Items.AddRange(new object[] {"32", "64", "128", "256", "512"});
			this.fftSizeBox.Location = new System.Drawing.Point(5, 79);
			this.fftSizeBox.Name = "fftSizeBox";
			this.fftSizeBox.Size = new System.Drawing.Size(87, 21);
			this.fftSizeBox.TabIndex = 80;
			this.fftSizeBox.SelectedIndexChanged += new System.EventHandler(this.readGuiControls);
			//
			//label46
			//
			this.label46.AutoSize = true;
			this.label46.Location = new System.Drawing.Point(5, 103);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(52, 13);
			this.label46.TabIndex = 77;
			this.label46.Text = "Averages";
			//
			//fftAverages
			//
			this.fftAverages.Location = new System.Drawing.Point(5, 120);
			this.fftAverages.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.fftAverages.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.fftAverages.Name = "fftAverages";
			this.fftAverages.Size = new System.Drawing.Size(75, 20);
			this.fftAverages.TabIndex = 78;
			this.fftAverages.ThousandsSeparator = true;
			this.fftAverages.Value = new decimal(new int[] {1, 0, 0, 0});
			this.fftAverages.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label50
			//
			this.label50.AutoSize = true;
			this.label50.Location = new System.Drawing.Point(6, 21);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(68, 13);
			this.label50.TabIndex = 34;
			this.label50.Text = "Sample Rate";
			//
			//fftSampleRateMHz
			//
			this.fftSampleRateMHz.DecimalPlaces = 3;
			this.fftSampleRateMHz.Location = new System.Drawing.Point(6, 38);
			this.fftSampleRateMHz.Maximum = new decimal(new int[] {200, 0, 0, 0});
			this.fftSampleRateMHz.Minimum = new decimal(new int[] {3, 0, 0, 131072});
			this.fftSampleRateMHz.Name = "fftSampleRateMHz";
			this.fftSampleRateMHz.Size = new System.Drawing.Size(75, 20);
			this.fftSampleRateMHz.TabIndex = 35;
			this.fftSampleRateMHz.ThousandsSeparator = true;
			this.fftSampleRateMHz.Value = new decimal(new int[] {160, 0, 0, 0});
			this.fftSampleRateMHz.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label51
			//
			this.label51.AutoSize = true;
			this.label51.Location = new System.Drawing.Point(6, 65);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(49, 13);
			this.label51.TabIndex = 36;
			this.label51.Text = "FFT Size";
			//
			//label52
			//
			this.label52.AutoSize = true;
			this.label52.Location = new System.Drawing.Point(85, 40);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(29, 13);
			this.label52.TabIndex = 41;
			this.label52.Text = "MHz";
			//
			//fftMeas
			//
			this.fftMeas.Location = new System.Drawing.Point(305, 360);
			this.fftMeas.Name = "fftMeas";
			this.fftMeas.Size = new System.Drawing.Size(75, 23);
			this.fftMeas.TabIndex = 92;
			this.fftMeas.Text = "Measure";
			this.fftMeas.UseVisualStyleBackColor = true;
			this.fftMeas.Click += new System.EventHandler(this.fftMeas_Click);
			//
			//fftChart
			//
			ChartArea7.Name = "ChartArea1";
			this.fftChart.ChartAreas.Add(ChartArea7);
			this.fftChart.Location = new System.Drawing.Point(160, 15);
			this.fftChart.Name = "fftChart";
			Series7.ChartArea = "ChartArea1";
			Series7.Name = "Series1";
			this.fftChart.Series.Add(Series7);
			this.fftChart.Size = new System.Drawing.Size(363, 319);
			this.fftChart.TabIndex = 91;
			this.fftChart.Text = "fftChart";
			//
			//UpdateButton
			//
			this.UpdateButton.Location = new System.Drawing.Point(38, 466);
			this.UpdateButton.Name = "UpdateButton";
			this.UpdateButton.Size = new System.Drawing.Size(75, 23);
			this.UpdateButton.TabIndex = 78;
			this.UpdateButton.Text = "Update";
			this.UpdateButton.UseVisualStyleBackColor = true;
			this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
			//
			//groupBox4
			//
			this.groupBox4.Controls.Add(this.label55);
			this.groupBox4.Controls.Add(this.triggerDelay_us);
			this.groupBox4.Controls.Add(this.label56);
			this.groupBox4.Controls.Add(this.extTrigButton);
			this.groupBox4.Controls.Add(this.immTrigButton);
			this.groupBox4.Location = new System.Drawing.Point(21, 344);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(128, 115);
			this.groupBox4.TabIndex = 79;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Trigger Settings";
			//
			//label55
			//
			this.label55.AutoSize = true;
			this.label55.Location = new System.Drawing.Point(10, 62);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(70, 13);
			this.label55.TabIndex = 83;
			this.label55.Text = "Trigger Delay";
			//
			//triggerDelay_us
			//
			this.triggerDelay_us.Increment = new decimal(new int[] {6, 0, 0, 0});
			this.triggerDelay_us.Location = new System.Drawing.Point(10, 79);
			this.triggerDelay_us.Maximum = new decimal(new int[] {2000000, 0, 0, 0});
			this.triggerDelay_us.Minimum = new decimal(new int[] {10000, 0, 0, -2147483648});
			this.triggerDelay_us.Name = "triggerDelay_us";
			this.triggerDelay_us.Size = new System.Drawing.Size(75, 20);
			this.triggerDelay_us.TabIndex = 84;
			this.triggerDelay_us.ThousandsSeparator = true;
			this.triggerDelay_us.ValueChanged += new System.EventHandler(this.readGuiControls);
			//
			//label56
			//
			this.label56.AutoSize = true;
			this.label56.Location = new System.Drawing.Point(89, 81);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(18, 13);
			this.label56.TabIndex = 85;
			this.label56.Text = "us";
			//
			//extTrigButton
			//
			this.extTrigButton.AutoSize = true;
			this.extTrigButton.Location = new System.Drawing.Point(11, 38);
			this.extTrigButton.Name = "extTrigButton";
			this.extTrigButton.Size = new System.Drawing.Size(63, 17);
			this.extTrigButton.TabIndex = 1;
			this.extTrigButton.Text = "External";
			this.extTrigButton.UseVisualStyleBackColor = true;
			//
			//immTrigButton
			//
			this.immTrigButton.AutoSize = true;
			this.immTrigButton.Checked = true;
			this.immTrigButton.Location = new System.Drawing.Point(10, 17);
			this.immTrigButton.Name = "immTrigButton";
			this.immTrigButton.Size = new System.Drawing.Size(73, 17);
			this.immTrigButton.TabIndex = 0;
			this.immTrigButton.TabStop = true;
			this.immTrigButton.Text = "Immediate";
			this.immTrigButton.UseVisualStyleBackColor = true;
			this.immTrigButton.CheckedChanged += new System.EventHandler(this.readGuiControls);
			//
			//autoMeasureBox
			//
			this.autoMeasureBox.AutoSize = true;
			this.autoMeasureBox.Location = new System.Drawing.Point(372, 466);
			this.autoMeasureBox.Name = "autoMeasureBox";
			this.autoMeasureBox.Size = new System.Drawing.Size(198, 17);
			this.autoMeasureBox.TabIndex = 80;
			this.autoMeasureBox.Text = "Auto Measure on Parameter Change";
			this.autoMeasureBox.UseVisualStyleBackColor = true;
			//
			//vsaMonitor_M9393A
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(740, 496);
			this.Controls.Add(this.autoMeasureBox);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.UpdateButton);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.AnalogBox);
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "vsaMonitor_M9393A";
			this.Text = "AgM9393 SFP";
			this.AnalogBox.ResumeLayout(false);
			this.AnalogBox.PerformLayout();
			this.digLevelOffset.EndInit();
			this.RefLevel_dBmControl.EndInit();
			this.ifBwMhzControl.EndInit();
			this.FreqMHzControl.EndInit();
			this.tabControl1.ResumeLayout(false);
			this.powerPage.ResumeLayout(false);
			this.powerPage.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.pwrOffsetFreqControl.EndInit();
			this.filterAlphaControl.EndInit();
			this.filterBwControl.EndInit();
			this.durationControl.EndInit();
			this.bwControl.EndInit();
			this.spectrumPage.ResumeLayout(false);
			this.spectrumPage.PerformLayout();
			this.spectrumChart.EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.overlapControl.EndInit();
			this.avgCountControl.EndInit();
			this.avgTimemsControl.EndInit();
			this.rbwkHzControl.EndInit();
			this.spanMhzControl.EndInit();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.iqFilterAlphaControl.EndInit();
			this.iqFilterBwControl.EndInit();
			this.pointsControl.EndInit();
			this.srControl.EndInit();
			this.iqChart.EndInit();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.fftOffsetMHz.EndInit();
			this.fftAverages.EndInit();
			this.fftSampleRateMHz.EndInit();
			this.fftChart.EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.triggerDelay_us.EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		internal GroupBox AnalogBox;
		internal NumericUpDown RefLevel_dBmControl;
		internal Label Frequency;
		internal NumericUpDown FreqMHzControl;
		internal Label Label2;
		internal Label Label4;
		internal Label Label3;
		internal Label label1;
		internal NumericUpDown ifBwMhzControl;
		internal Label label5;
		private ComboBox conversionModeBox;
		private Label label6;
		private TabControl tabControl1;
		private TabPage powerPage;
		private TabPage spectrumPage;
		internal GroupBox groupBox1;
		private Label label7;
		internal Label label8;
		private ComboBox filterShapeControl;
		internal NumericUpDown durationControl;
		internal NumericUpDown filterBwControl;
		internal Label label9;
		internal Label label10;
		internal NumericUpDown bwControl;
		internal Label label11;
		internal Label label13;
		internal NumericUpDown filterAlphaControl;
		internal Label label14;
		internal Label label12;
		private Button UpdateButton;
		private Label label19;
		private ComboBox acqModeBox;
		private RadioButton overloadButton;
		internal GroupBox groupBox2;
		internal Label label20;
		internal Label label21;
		internal NumericUpDown overlapControl;
		internal NumericUpDown avgCountControl;
		private Label label23;
		internal NumericUpDown avgTimemsControl;
		internal Label label24;
		internal Label label25;
		private ComboBox windowTypeBox;
		internal NumericUpDown rbwkHzControl;
		internal Label label26;
		internal NumericUpDown spanMhzControl;
		internal Label label27;
		internal Label label28;
		internal Label label29;
		private Label label30;
		private ComboBox avgTypeBox;
		internal NumericUpDown pwrOffsetFreqControl;
		internal Label label16;
		internal Label label15;
		private System.Windows.Forms.DataVisualization.Charting.Chart spectrumChart;
		private Button measPwrButton;
		internal Label label18;
		private Label label17;
		private TextBox measPowerBox;
		private Button measSpectrum;
		private TabPage tabPage1;
		private Button measIq;
		private System.Windows.Forms.DataVisualization.Charting.Chart iqChart;
		internal GroupBox groupBox3;
		internal Label label31;
		internal NumericUpDown iqFilterAlphaControl;
		private Label label33;
		internal NumericUpDown iqFilterBwControl;
		internal Label label34;
		internal Label label35;
		private ComboBox iqFilterShapeControl;
		internal NumericUpDown pointsControl;
		internal Label label36;
		internal NumericUpDown srControl;
		internal Label label37;
		internal Label label39;
		private GroupBox groupBox4;
		private RadioButton extTrigButton;
		private RadioButton immTrigButton;
		internal Label label22;
		private Label label32;
		private TextBox pwrMeasTimeBox;
		internal Label label38;
		private Label label40;
		private TextBox specMeasTimeBox;
		internal Label label41;
		private Label label42;
		private TextBox iqMeasTimeBox;
		internal Label label45;
		private Label label44;
		private TextBox fDeltaBox;
		private Label label43;
		private TextBox pointsBox;
		private RadioButton iqOverloadButton;
		private RadioButton specOverloadButton;
		private TabPage tabPage2;
		private RadioButton fftOverload;
		private TextBox fftTime;
		internal GroupBox groupBox5;
		private Label label47;
		private ComboBox fftWindowBox;
		private ComboBox fftSizeBox;
		internal Label label46;
		internal NumericUpDown fftAverages;
		internal Label label50;
		internal NumericUpDown fftSampleRateMHz;
		internal Label label51;
		internal Label label52;
		private Button fftMeas;
		private System.Windows.Forms.DataVisualization.Charting.Chart fftChart;
		internal Label label48;
		internal NumericUpDown fftOffsetMHz;
		internal Label label49;
		internal Label label53;
		private Label label54;
		private TextBox fftPowerBox;
		internal Label label55;
		internal NumericUpDown triggerDelay_us;
		internal Label label56;
		private CheckBox autoMeasureBox;
		private CheckBox fftApply;
		internal Label label57;
		private Label label58;
		private TextBox specPeak;
		internal Label label59;
		private Label label60;
		private TextBox fftPeak;
		internal NumericUpDown digLevelOffset;
		internal Label label61;
		internal Label label62;
	}
}
