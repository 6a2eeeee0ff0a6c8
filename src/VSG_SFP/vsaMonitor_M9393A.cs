/*
 * Lets a user view and change a signal analyzer driver object's settings and run power, spectrum,
 * IQ and FFT measurements from one form. updateGuiControls copies the instrument's state into the
 * controls while the updating flag makes the change handler ignore them. readGuiControls, hooked
 * to the setting controls' change events, writes all controls back to Vsa, calls Apply and can
 * start the measurement that matches the acquisition mode. Each measure handler checks the mode,
 * arms the instrument, reads its data, times it with the shared stopwatch and fills its tab's
 * boxes and chart. The FFT handler also sums a channel power using the two filter-weight helpers.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;
using System.Drawing.Drawing2D;

namespace VSG_SFP
{
	public partial class vsaMonitor_M9393A
	{
		/// <summary>
		/// ORed into the window class style by CreateParams. 512 (0x200) is the Win32 CS_NOCLOSE
		/// class style, which disables the form's close box.
		/// </summary>
		private const int CP_NOCLOSE_BUTTON = 512;
		/// <summary>
		/// Shared by all four measure handlers. Each one resets and starts it just before arming,
		/// so its time box shows the milliseconds from there to the end of the read.
		/// </summary>
		Stopwatch sw1 = new Stopwatch();
		public Agilent.AgM9393.Interop.IAgM9393 Vsa;
		
		/// <summary>
		/// Vsa must be set before updateGuiControls reads the instrument into the controls. Each
		/// chart's designer series is replaced by one line series named "Spectrum", the name every
		/// measure handler looks up. The opening tab follows the current mode: Power 0, Spectrum 1,
		/// IQ 2, FFT 3.
		/// </summary>
		public vsaMonitor_M9393A(Agilent.AgM9393.Interop.IAgM9393 myVsa)
		{
			InitializeComponent();
			Vsa = myVsa;
			updateGuiControls();
			spectrumChart.Series.Clear();
			spectrumChart.Series.Add("Spectrum");
			spectrumChart.Series["Spectrum"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			iqChart.Series.Clear();
			iqChart.Series.Add("Spectrum");
			iqChart.Series["Spectrum"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			fftChart.Series.Clear();
			fftChart.Series.Add("Spectrum");
			fftChart.Series["Spectrum"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;

			switch (Vsa.AcquisitionMode)
			{
				case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeIQ:
					tabControl1.SelectedIndex = 2;
					break;
				case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower:
					tabControl1.SelectedIndex = 0;
					break;
				case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeSpectrum:
					tabControl1.SelectedIndex = 1;
					break;
				case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeFFT:
					tabControl1.SelectedIndex = 3;
					break;
			}

		}

		protected override CreateParams CreateParams
		{
			get {
				CreateParams param = base.CreateParams;
				param.ClassStyle = param.ClassStyle | CP_NOCLOSE_BUTTON;
				return param;
			}
		}
		
		private void UpdateButton_Click(object sender, EventArgs e)
		{
			updateGuiControls();
		}

		/// <summary>
		/// True while updateGuiControls assigns control values. readGuiControls does nothing then,
		/// so loading from the instrument does not write each half-loaded value back and call
		/// Apply.
		/// </summary>
		private bool updating;
		/// <summary>
		/// A NumericUpDown throws when given a value outside its designer range, so the
		/// instrument's values must fit those ranges, e.g. reference level -80 to 30 dBm and IF
		/// bandwidth 1 to 160 MHz. A driver value with no matching case leaves that combo box as it
		/// was.
		/// </summary>
		private void updateGuiControls()
		{
			updating = true;
			// The unit scaling mirrors readGuiControls: Hz to MHz here and MHz to Hz there, so 1e9
			// Hz shows as 1000.
			FreqMHzControl.Value = (decimal)(Vsa.RF.Frequency / 1e6);
			RefLevel_dBmControl.Value = (decimal)Vsa.RF.Power;
			// The attenuator is selected before Offset is read; readGuiControls selects the same
			// one before writing Offset.
			Vsa.Modules.Downconverter.Attenuator.ActiveDownconverterAttenuator = "Atten3";
			digLevelOffset.Value = (decimal)Vsa.Modules.Downconverter.Attenuator.Offset;
			ifBwMhzControl.Value = (decimal)(Vsa.RF.IFBandwidth / 1e6);
			switch (Vsa.RF.Conversion)
			{
				case Agilent.AgM9393.Interop.AgM9393ConversionEnum.AgM9393ConversionAuto:
					conversionModeBox.SelectedIndex = 3;
					break;
				case Agilent.AgM9393.Interop.AgM9393ConversionEnum.AgM9393ConversionImageProtect:
					conversionModeBox.SelectedIndex = 2;
					break;
				case Agilent.AgM9393.Interop.AgM9393ConversionEnum.AgM9393ConversionSingleHighSide:
					conversionModeBox.SelectedIndex = 0;
					break;
				case Agilent.AgM9393.Interop.AgM9393ConversionEnum.AgM9393ConversionSingleLowSide:
					conversionModeBox.SelectedIndex = 1;
					break;
			}
			switch (Vsa.AcquisitionMode)
			{
				case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeIQ:
					acqModeBox.SelectedIndex = 0;
					break;
				case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeSpectrum:
					acqModeBox.SelectedIndex = 1;
					break;
				case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower:
					acqModeBox.SelectedIndex = 2;
					break;
				case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeFFT:
					acqModeBox.SelectedIndex = 3;
					break;

			}
			switch (Vsa.Triggers.AcquisitionTrigger.Mode)
			{
				case Agilent.AgM9393.Interop.AgM9393AcquisitionTriggerModeEnum.AgM9393AcquisitionTriggerModeImmediate:
					immTrigButton.Checked = true;
					break;
				case Agilent.AgM9393.Interop.AgM9393AcquisitionTriggerModeEnum.AgM9393AcquisitionTriggerModeExternal:
					extTrigButton.Checked = true;
					break;
			}
			
			triggerDelay_us.Value = (decimal)(Vsa.Triggers.AcquisitionTrigger.Delay*1e6);
			bwControl.Value = (decimal)(Vsa.PowerAcquisition.Bandwidth/1e6);
			durationControl.Value = (decimal)(Vsa.PowerAcquisition.Duration*1e6);
			pwrOffsetFreqControl.Value = (decimal)(Vsa.PowerAcquisition.OffsetFrequency/1e6);
			filterAlphaControl.Value = (decimal)(Vsa.PowerAcquisition.ChannelFilter.Alpha);
			filterBwControl.Value = (decimal)(Vsa.PowerAcquisition.ChannelFilter.Bandwidth/1e6);
			switch (Vsa.PowerAcquisition.ChannelFilter.Shape)
			{
				case Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeGaussian:
					filterShapeControl.SelectedIndex = 2;
					break;
				case Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeNone:
					filterShapeControl.SelectedIndex = 0;
					break;
				case Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRaisedCosine:
					filterShapeControl.SelectedIndex = 3;
					break;
				case Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular:
					filterShapeControl.SelectedIndex = 1;
					break;
				case Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine:
					filterShapeControl.SelectedIndex = 4;
					break;
			}
			spanMhzControl.Value = (decimal)(Vsa.SpectrumAcquisition.Span/1e6);
			rbwkHzControl.Value = (decimal)(Vsa.SpectrumAcquisition.ResolutionBandwidth/1000);
			switch (Vsa.SpectrumAcquisition.FFTWindowShape)
			{
				case Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeUniform:
					windowTypeBox.SelectedIndex = 0;
					break;
				case Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeHann:
					windowTypeBox.SelectedIndex = 1;
					break;
				case Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeFlatTop:
					windowTypeBox.SelectedIndex = 2;
					break;
				case Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeHDRFlatTop:
					windowTypeBox.SelectedIndex = 3;
					break;
				case Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeGaussian:
					windowTypeBox.SelectedIndex = 4;
					break;
			}
			switch (Vsa.SpectrumAcquisition.Averaging.Mode)
			{
				case Agilent.AgM9393.Interop.AgM9393SpectrumAveragingEnum.AgM9393SpectrumAveragingOff:
					avgTypeBox.SelectedIndex = 0;
					break;
				case Agilent.AgM9393.Interop.AgM9393SpectrumAveragingEnum.AgM9393SpectrumAveragingCounted:
					avgTypeBox.SelectedIndex = 1;
					break;
				case Agilent.AgM9393.Interop.AgM9393SpectrumAveragingEnum.AgM9393SpectrumAveragingCountedPeak:
					avgTypeBox.SelectedIndex = 2;
					break;
				case Agilent.AgM9393.Interop.AgM9393SpectrumAveragingEnum.AgM9393SpectrumAveragingTime:
					avgTypeBox.SelectedIndex = 3;
					break;
				case Agilent.AgM9393.Interop.AgM9393SpectrumAveragingEnum.AgM9393SpectrumAveragingTimePeak:
					avgTypeBox.SelectedIndex = 4;
					break;
			}
			avgCountControl.Value = Vsa.SpectrumAcquisition.Averaging.Count;
			avgTimemsControl.Value = (decimal)(Vsa.SpectrumAcquisition.Averaging.Duration*1000);
			overlapControl.Value = (decimal)(Vsa.SpectrumAcquisition.Averaging.Overlap);
			srControl.Value = (decimal)(Vsa.IQAcquisition.SampleRate/1e6);
			pointsControl.Value = Vsa.IQAcquisition.Samples;
			iqFilterAlphaControl.Value = (decimal)(Vsa.IQAcquisition.ChannelFilter.Alpha);
			iqFilterBwControl.Value = (decimal)(Vsa.IQAcquisition.ChannelFilter.Bandwidth/1e6);
			switch (Vsa.IQAcquisition.ChannelFilter.Shape)
			{
				case Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeGaussian:
					iqFilterShapeControl.SelectedIndex = 2;
					break;
				case Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeNone:
					iqFilterShapeControl.SelectedIndex = 0;
					break;
				case Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRaisedCosine:
					iqFilterShapeControl.SelectedIndex = 3;
					break;
				case Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular:
					iqFilterShapeControl.SelectedIndex = 1;
					break;
				case Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine:
					iqFilterShapeControl.SelectedIndex = 4;
					break;
			}

			fftSampleRateMHz.Value = (decimal)(Vsa.FFTAcquisition.SampleRate / 1e6);
			fftAverages.Value = Vsa.FFTAcquisition.AveragingCount;
			switch (Vsa.FFTAcquisition.WindowShape)
			{
				case Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeUniform:
					fftWindowBox.SelectedIndex = 0;
					break;
				case Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeHann:
					fftWindowBox.SelectedIndex = 1;
					break;
				case Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeFlatTop:
					fftWindowBox.SelectedIndex = 2;
					break;
				case Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeHDRFlatTop:
					fftWindowBox.SelectedIndex = 3;
					break;
				case Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeGaussian:
					fftWindowBox.SelectedIndex = 4;
					break;
			}

			// Only the five lengths 32, 64, 128, 256 and 512 map to list entries. Any other length
			// leaves fftSizeBox unchanged, possibly with nothing selected.
			switch (Vsa.FFTAcquisition.Samples)
			{
				case 32:
					fftSizeBox.SelectedIndex = 0;
					break;
				case 64:
					fftSizeBox.SelectedIndex = 1;
					break;
				case 128:
					fftSizeBox.SelectedIndex = 2;
					break;
				case 256:
					fftSizeBox.SelectedIndex = 3;
					break;
				case 512:
					fftSizeBox.SelectedIndex = 4;
					break;
			}


			// Queued window messages are handled while updating is still true, so any change
			// events they raise are ignored too.
			Application.DoEvents();
			updating = false;
		}


		/// <summary>
		/// Writes every setting, not just the one that changed, in the order shown, then calls
		/// Apply once. A driver exception stops the sequence where it was thrown and is shown in a
		/// message box. Settings written before that point stay written, and Apply is not reached.
		/// </summary>
		private void readGuiControls(object sender, EventArgs e)
		{
			if (!updating)
			{
				try
				{
					Vsa.RF.Frequency = (double)FreqMHzControl.Value * 1e6;
					Vsa.RF.Power = (double)RefLevel_dBmControl.Value;
					Vsa.Modules.Downconverter.Attenuator.ActiveDownconverterAttenuator = "Atten3";
					Vsa.Modules.Downconverter.Attenuator.Offset = (double)digLevelOffset.Value;
					Vsa.RF.IFBandwidth = (double)ifBwMhzControl.Value * 1e6;
					// Math.Max turns -1 (no selection) into 0. The selected position is cast
					// straight to the enum, so position n writes enum value n.
					Vsa.RF.Conversion = (Agilent.AgM9393.Interop.AgM9393ConversionEnum)Math.Max(0, conversionModeBox.SelectedIndex);
					Vsa.AcquisitionMode = (Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum)Math.Max(0, acqModeBox.SelectedIndex);
					// Moves the tab to match the mode just written, with the same mapping as the
					// constructor.
					switch (Vsa.AcquisitionMode)
					{
						case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeIQ:
							tabControl1.SelectedIndex = 2;
							break;
						case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower:
							tabControl1.SelectedIndex = 0;
							break;
						case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeSpectrum:
							tabControl1.SelectedIndex = 1;
							break;
						case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeFFT:
							tabControl1.SelectedIndex = 3;
							break;

					}
					// The delay is written only for external triggering, converted from µs to
					// seconds: 100 µs becomes 1e-4.
					if (extTrigButton.Checked)
					{
						Vsa.Triggers.AcquisitionTrigger.Mode = Agilent.AgM9393.Interop.AgM9393AcquisitionTriggerModeEnum.AgM9393AcquisitionTriggerModeExternal;
						Vsa.Triggers.AcquisitionTrigger.Delay = (double)triggerDelay_us.Value / 1e6;
					}
					else
					{
						Vsa.Triggers.AcquisitionTrigger.Mode = Agilent.AgM9393.Interop.AgM9393AcquisitionTriggerModeEnum.AgM9393AcquisitionTriggerModeImmediate;
					}

					Vsa.PowerAcquisition.Bandwidth = (double)bwControl.Value * 1e6;
					// The control is in µs, so the default 500 becomes 5e-4 s.
					Vsa.PowerAcquisition.Duration = (double)durationControl.Value / 1e6;
					Vsa.PowerAcquisition.OffsetFrequency = (double)pwrOffsetFreqControl.Value * 1e6;
					Vsa.PowerAcquisition.ChannelFilter.Alpha = (double)filterAlphaControl.Value;
					Vsa.PowerAcquisition.ChannelFilter.Bandwidth = (double)filterBwControl.Value * 1e6;
					Vsa.PowerAcquisition.ChannelFilter.Shape = (Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum)Math.Max(0, filterShapeControl.SelectedIndex);
					Vsa.SpectrumAcquisition.Span = (double)spanMhzControl.Value * 1e6;
					// The control is in kHz, so 1000 becomes 1e6 Hz.
					Vsa.SpectrumAcquisition.ResolutionBandwidth = (double)rbwkHzControl.Value * 1000;
					Vsa.SpectrumAcquisition.FFTWindowShape = (Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum)Math.Max(0, windowTypeBox.SelectedIndex);
					Vsa.SpectrumAcquisition.Averaging.Mode = (Agilent.AgM9393.Interop.AgM9393SpectrumAveragingEnum)Math.Max(0, avgTypeBox.SelectedIndex);
					Vsa.SpectrumAcquisition.Averaging.Count = (int)avgCountControl.Value;
					// The control is in ms, so 1 becomes 0.001 s.
					Vsa.SpectrumAcquisition.Averaging.Duration = (double)avgTimemsControl.Value / 1000;
					Vsa.SpectrumAcquisition.Averaging.Overlap = (double)overlapControl.Value;

					Vsa.IQAcquisition.SampleRate = (double)srControl.Value * 1e6;
					Vsa.IQAcquisition.Samples = (int)pointsControl.Value;
					Vsa.IQAcquisition.ChannelFilter.Alpha = (double)iqFilterAlphaControl.Value;
					Vsa.IQAcquisition.ChannelFilter.Bandwidth = (double)iqFilterBwControl.Value * 1e6;
					Vsa.IQAcquisition.ChannelFilter.Shape = (Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum)Math.Max(0, iqFilterShapeControl.SelectedIndex);

					// All FFT settings go through one Configure call. The length is parsed from
					// the selected text, so "256" becomes 256 cast to the length enum. With
					// nothing selected, SelectedItem is null and the call throws; the catch shows
					// the message before Apply runs.
					Vsa.FFTAcquisition.Configure((Agilent.AgM9393.Interop.AgM9393FFTAcquisitionLengthEnum)Convert.ToInt32(fftSizeBox.SelectedItem.ToString()), (double)fftSampleRateMHz.Value * 1e6, (int)fftAverages.Value, (Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum)Math.Max(0, fftWindowBox.SelectedIndex), (double)fftOffsetMHz.Value * 1e6);
					// FFT mode gets the large-acquisition memory mode and every other mode gets
					// the normal one.
					switch (Vsa.AcquisitionMode)
					{
						case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeFFT:
							Vsa.MemoryMode = Agilent.AgM9393.Interop.AgM9393MemoryModeEnum.AgM9393MemoryModeLargeAcquisition;
							break;
						default:
							Vsa.MemoryMode = Agilent.AgM9393.Interop.AgM9393MemoryModeEnum.AgM9393MemoryModeNormal;
							break;
					}
					// Applies all the settings written above in one step.
					Vsa.Apply();

					// Runs the handler for the current mode, passing on this event's sender and
					// arguments. Each handler checks the mode again itself.
					if (autoMeasureBox.Checked)
					{
						switch (Vsa.AcquisitionMode)
						{
							case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeIQ:
								measIq_Click(sender, e);
								break;
							case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower:
								measPwrButton_Click(sender, e);
								break;
							case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeSpectrum:
								measSpectrum_Click(sender, e);
								break;
							case Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeFFT:
								fftMeas_Click(sender, e);
								break;
						}
					}

				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}

			}
		}



		private void vsaMonitor_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Returns with a message unless the mode is Power. ReadPower fills pwr (starting at -999)
		/// and ovld by ref. The overload indicator is visible only when ovld is true. The shown
		/// time covers Arm, the read and the text update.
		/// </summary>
		private void measPwrButton_Click(object sender, EventArgs e)
		{
			if (Vsa.AcquisitionMode != Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower)
			{
				MessageBox.Show("M9391A not in Power Acquisition Mode");
				return;
			}
			try
			{
				sw1.Reset(); sw1.Start();
				bool ovld = false;
				double pwr = -999;
				Vsa.Arm();
				Vsa.PowerAcquisition.ReadPower(0, Agilent.AgM9393.Interop.AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref pwr, ref ovld);
				overloadButton.Visible = ovld;

				measPowerBox.Text = pwr.ToString("F3");
				pwrMeasTimeBox.Text = (sw1.ElapsedMilliseconds).ToString();
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		private void measSpectrum_Click(object sender, EventArgs e)
		{
			if (Vsa.AcquisitionMode != Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeSpectrum)
			{
				MessageBox.Show("M9391A not in Spectrum Acquisition Mode");
				return;
			}
			try
			{
				sw1.Reset(); sw1.Start();
				double fStart = 0; double fDelta = 0;
				// The buffer is sized to Bins before the read and is passed by ref to
				// ReadPowerSpectrum. An empty result makes Max throw, and the catch shows that.
				double[] power = new Double[Vsa.SpectrumAcquisition.Bins];
				bool ovld = false;
				Vsa.Arm();
				Vsa.SpectrumAcquisition.ReadPowerSpectrum(0, Agilent.AgM9393.Interop.AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref power, ref ovld, ref fStart, ref fDelta);
				specMeasTimeBox.Text = (sw1.ElapsedMilliseconds).ToString();
				specPeak.Text = power.Max().ToString("0.00");
				pointsBox.Text = power.Length.ToString();
				fDeltaBox.Text = (fDelta / 1e3).ToString("0.000");
				spectrumChart.Series["Spectrum"].Points.Clear();
				specOverloadButton.Visible = ovld;
				for (int i = 0; i < power.Length; i++)
				{
					// Point i is plotted at (fStart + i·fDelta)/1e6 MHz, in dBm.
					spectrumChart.Series["Spectrum"].Points.AddXY((i * fDelta + fStart) / 1e6, power[i]);
				}
				// length·fDelta/1e7 is one tenth of the plotted span in MHz. For example, 1000
				// bins of 160 kHz span 160 MHz, giving a grid line every 16 MHz.
				spectrumChart.ChartAreas[0].AxisX.MajorGrid.Interval = power.Length * fDelta / 1e7;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		private void measIq_Click(object sender, EventArgs e)
		{
			if (Vsa.AcquisitionMode != Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeIQ)
			{
				MessageBox.Show("M9391A not in IQ Acquisition Mode");
				return;
			}
			try
			{
				sw1.Reset(); sw1.Start();
				int size = Vsa.IQAcquisition.Samples;
				double Ts = 1.0 / Vsa.IQAcquisition.SampleRate;

				double[] iq = new double[size*2];
				double[] power = new double[size];
				bool ovld = false;
				Vsa.Arm();
				Vsa.IQAcquisition.ReadIQData(0, Agilent.AgM9393.Interop.AgM9393IQUnitsEnum.AgM9393IQUnitsSquareRootMilliWatts, 0, size, ref iq, ref ovld);
				iqMeasTimeBox.Text = (sw1.ElapsedMilliseconds).ToString();
				iqChart.Series["Spectrum"].Points.Clear();
				for (int i = 0; i < size; i++)
				{
					power[i] = 10 * Math.Log10(iq[2 * i] * iq[2 * i] + iq[2 * i + 1] * iq[2 * i + 1]);
					// The x axis is in µs. At 160 MHz, Ts is 6.25 ns, so 500 samples span about
					// 3.1 µs.
					iqChart.Series["Spectrum"].Points.AddXY(i * Ts * 1e6, power[i]);
				}
				iqOverloadButton.Visible = ovld;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		private void fftMeas_Click(object sender, EventArgs e)
		{
			if (Vsa.AcquisitionMode != Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeFFT)
			{
				MessageBox.Show("M9391A not in FFT Acquisition Mode");
				return;
			}
			try
			{
				sw1.Reset(); sw1.Start();
				int size = Vsa.FFTAcquisition.Samples;
				double Ts = 1.0 / Vsa.FFTAcquisition.SampleRate;
				double[] power = new double[size];
				bool ovld = false;
				// When checked, the current settings are applied again before every arm.
				if (fftApply.Checked)
				{
					Vsa.Apply();
				}				
				Vsa.Arm();
				Vsa.WaitForData(1000);
				Vsa.FFTAcquisition.ReadMagnitudeData(0, ref power, ref ovld);
				fftTime.Text = (sw1.ElapsedMilliseconds).ToString();
				fftChart.Series["Spectrum"].Points.Clear();
				// Bin spacing is sample rate over FFT length: 160 MHz / 256 = 625 kHz. Bin size/2
				// sits at RF.Frequency. size/2 is integer division, so fStart is 128 bins below
				// centre for 256.
				double binDelta = Vsa.FFTAcquisition.SampleRate / size;
				double fStart = Vsa.RF.Frequency - size / 2 * binDelta;
				double fCenter = Vsa.RF.Frequency;
				double max = -200;
				// Only bins (int)(0.1·size)+1 through (int)(0.9·size)-2 are drawn and searched for
				// the peak; for 256 that is indices 26 to 228. Linear magnitudes are floored at
				// 5e-14 (about -133 dB) before the log, so a zero bin still plots a finite value.
				for (int i = (int)(size * 0.10) + 1; i < (int)(size * 0.9)-1; i++)//slice 10% on each side.
				{
					fftChart.Series["Spectrum"].Points.AddXY((fStart + i * binDelta) / 1e6, 10 * Math.Log10(Math.Max(power[i],5e-14)));
					if (power[i] > max){max = power[i];}
				}
				fftOverload.Visible = ovld;

	
		
				double pwr = 0;

				//CalculateChannelPower
				bool sqrtFilter=false;
				bool gaussian=false;

				// The channel power uses the power acquisition's channel filter, not the FFT
				// settings. RRC sums over 1.3·bw, Gaussian over 2·bw, and every other shape over
				// bw itself with rectangular bin weighting.
				double bw = Vsa.PowerAcquisition.ChannelFilter.Bandwidth;
				double convBw = bw;
				if (Vsa.PowerAcquisition.ChannelFilter.Shape == Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine)
				{
					sqrtFilter = true;
					convBw = bw * 1.3;
				}
				if (Vsa.PowerAcquisition.ChannelFilter.Shape == Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeGaussian)
				{
					gaussian = true;
					convBw = bw * 2.0;
				}
				// Bins outside power throw here, e.g. when the summed band is wider than the
				// captured span. This catch then shows "---" instead of a message box.
				try
				{
					// Example: FFT length 256 at 160 MHz (625 kHz bins) with a 2 MHz Rect filter
					// gives a band 3.2 bins wide. (freqStart−fStart)/binDelta = 128−1.6 = 126.4,
					// so startIndex is 126; 126.4+3.2 = 129.6, so stopIndex is 130. That sums bins
					// 126 to 130, centred on bin 128.
					double freqStart=fCenter-convBw/2;
					int startIndex=(int)Math.Floor((freqStart-fStart)/binDelta);
					int stopIndex=(int)Math.Ceiling((freqStart-fStart+convBw)/binDelta);
					for (int i=startIndex;i<=stopIndex;i++)
					{
						if (sqrtFilter)
						{
							double freqOffset=fStart+i*binDelta-fCenter;
							double weight=getRrcFilterWeightSquared(freqOffset,bw,Vsa.PowerAcquisition.ChannelFilter.Alpha);
							pwr+=power[i]*weight;
						}
						else if(gaussian)
						{
							double freqOffset=fStart+i*binDelta-fCenter;
							double weight=getGausFilterWeight(freqOffset,bw);
							pwr+=power[i]*weight;
						}
						else
						{
							// Rect: each bin, centred on its frequency, counts by the part of it
							// inside the band. In the example above, startIndex and stopIndex get
							// 0.1 each and the bins between count in full, 3.2 bins in all.
							double freqOffset=fStart+i*binDelta-fCenter;
							double weight=Math.Max(0,Math.Min(freqOffset+binDelta/2,convBw/2)-Math.Max(freqOffset-binDelta/2,-convBw/2))/binDelta;
							pwr+=power[i]*weight;
						}
					}
					// Turns the summed linear power into dB.
					pwr = 10 * Math.Log10(pwr);

	                
					// The windowed result is lowered by 10·log10 of this factor: Hann 1.5 gives
					// -1.761 dB, Gaussian 2.215 gives -3.454 dB and flat top 3.8194 gives -5.820
					// dB. The same correction applies to the channel power and to the peak.
					double windowPowerNormCorrection=1;
					switch (Vsa.FFTAcquisition.WindowShape)
					{
						case Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeUniform:
							windowPowerNormCorrection=1;
							break;
						case Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeHann:
							windowPowerNormCorrection=1.5;
							break;
						case Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeGaussian:
							windowPowerNormCorrection=2.215;
							break;
						case Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeFlatTop:
							windowPowerNormCorrection=3.8194;
							break;
						default:
							// Also reached for HDR flat top. The inner catch turns this into
							// "---" in the power and peak boxes.
							throw (new Exception("Window Mode Not Supported:" + Vsa.FFTAcquisition.WindowShape.ToString()));
					}
					pwr -=10*Math.Log10(windowPowerNormCorrection);

					fftPowerBox.Text = pwr.ToString("F3");
					// The peak is the largest linear bin in the drawn range, converted to dB and
					// then corrected for the window like the channel power.
					max = 10 * Math.Log10(max);
					max -= 10 * Math.Log10(windowPowerNormCorrection);
					fftPeak.Text = max.ToString("0.00");
				}
				catch
				{
					fftPowerBox.Text = "---";
					fftPeak.Text = "---";
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// The weight is 1 up to f1 = (1−α)·R/2 and follows a cosine roll-off to f2 = (1+α)·R/2. It
		/// is 0 beyond that and is squared so it applies to power bins. For example, with R = 1 MHz
		/// and α = 0.22, f1 is 390 kHz and f2 is 610 kHz; at 500 kHz the weight is
		/// cos(π·110e3/440e3) = cos(π/4) = 0.707, which squares to 0.5. fftMeas passes the filter
		/// bandwidth as R.
		/// </summary>
		public double getRrcFilterWeightSquared(double freq,double symbolRate,double alpha)
		{
			double f1=(1-alpha)*symbolRate/2;
			double f2=(1+alpha)*symbolRate/2;
			double a,b;

			double absFreq=Math.Abs(freq);

			double weight;
			if (absFreq<=f1)
			{
				weight=1;
			}
			else if(absFreq<=f2)
			{
				a=System.Math.PI/(2*symbolRate*alpha);
				b=symbolRate*(1-alpha)/2;
				weight=System.Math.Cos(a*(absFreq-b));
			}
			else
			{
				weight=0;
			}
			return weight*weight;
		}

		/// <summary>
		/// alpha is set so that at |f| = bw/2, (f/alpha)² = ln2/(2π) and the weight is exp(−ln2/2)
		/// ≈ 0.707. At |f| = bw, the edge of fftMeas's 2·bw sum, the weight is exp(−2·ln2) = 0.25.
		/// Unlike the RRC weight, this one is not squared.
		/// </summary>
		public double getGausFilterWeight(double freq,double bandwidth)  //3dB bandwidth
		{
			double alpha=0.5*bandwidth/Math.Sqrt(Math.Log(2)/(2*System.Math.PI));
			double absFreq=Math.Abs(freq);
			double weight=Math.Exp(-System.Math.PI*(absFreq/alpha)*(absFreq/alpha));
			return weight;
		}
	}
}
