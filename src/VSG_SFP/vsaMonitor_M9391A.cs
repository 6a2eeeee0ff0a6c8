/*
 * Drives an instrument session of the AgM9391 interop type from a window with Power, Spectrum, IQ
 * and FFT tabs. updateGuiControls reads the instrument's settings into the controls while the
 * updating flag is set. Most control changes run readGuiControls, which writes the whole control
 * set back, calls Apply and, when Auto Measure is checked, runs the Measure handler for the
 * current acquisition mode. Each of the four Measure handlers checks that the instrument is in its
 * own mode, arms it, reads one result, times itself with the shared stopwatch and prints or plots
 * the result. The FFT handler also integrates a channel power from the magnitude bins, using the
 * two filter weight helpers at the end of the class.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

namespace VSG_SFP
{
    public partial class vsaMonitor_M9391A : Form
    {
        // Hides the Close Button
        private const int CP_NOCLOSE_BUTTON = 0x200;

        /// <summary>
        /// Session handed in by the creator. The constructor, every handler and both copy
        /// directions go through it, so it has to be usable before the form is built.
        /// </summary>
        public Agilent.AgM9391.Interop.IAgM9391Ex Vsa;
        /// <summary>
        /// True while updateGuiControls copies instrument values into the controls. readGuiControls
        /// does nothing while it is set, so the ValueChanged and SelectedIndexChanged events raised
        /// by those assignments do not write half-loaded values back to the instrument.
        /// </summary>
        bool updating;
        /// <summary>
        /// Shared by the four Measure handlers. Each one resets and restarts it before arming, so
        /// the time shown covers the arm and read (and the FFT wait), up to the moment the handler
        /// fills its time box.
        /// </summary>
        Stopwatch sw1 = new Stopwatch();

        /// <summary>
        /// Builds the controls, stores the session and loads the instrument's settings into the
        /// controls. It then replaces each chart's designer series with one line series named
        /// "Spectrum", the name every Measure handler looks up on all three charts, and opens the
        /// tab that matches the acquisition mode. The session must be stored before
        /// updateGuiControls, which reads it. A setting outside a control's range makes that call
        /// throw out of the constructor.
        /// </summary>
        public vsaMonitor_M9391A(Agilent.AgM9391.Interop.IAgM9391Ex myVsa)
        {
            this.InitializeComponent();

            this.Vsa = myVsa;

            // Get initial values from the VSA
            this.updateGuiControls();

            // Init the Spectrum chart
            this.spectrumChart.Series.Clear();
            this.spectrumChart.Series.Add("Spectrum");
            spectrumChart.Series["Spectrum"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;

            // Init the IQ chart
            this.iqChart.Series.Clear();
            this.iqChart.Series.Add("Spectrum");
            iqChart.Series["Spectrum"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;

            // Init the FFT chart
            this.fftChart.Series.Clear();
            this.fftChart.Series.Add("Spectrum");
            fftChart.Series["Spectrum"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;

            // Set Tab
            switch (Vsa.AcquisitionMode)
            {
                // Tabs run Power 0, Spectrum 1, IQ 2, FFT 3, which is not the order of the
                // Acquisition Mode list (IQ, Spectrum, Power, FFT). The tab index therefore comes
                // from this switch and not from the combo index. A mode outside these four leaves
                // the designer's tab 0 selected.
                case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeIQ:
                    {
                        tabControl1.SelectedIndex = 2;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower:
                    {
                        tabControl1.SelectedIndex = 0;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeSpectrum:
                    {
                        tabControl1.SelectedIndex = 1;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeFFT:
                    {
                        tabControl1.SelectedIndex = 3;
                        break;
                    }
            }
        }

        // Hides the Close Button
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // ORs the no-close-button class style into the base parameters, keeping every
                // style bit the base form already set.
                cp.ClassStyle = cp.ClassStyle | CP_NOCLOSE_BUTTON;
                return cp;
            }
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            // Pulls the instrument's current settings into the controls, so a value the instrument
            // changed or rejected after a write shows up.
            this.updateGuiControls();
        }

        /// <summary>
        /// Copies each instrument setting into its control, converting base units to the units
        /// shown. Hz becomes MHz (1e9 Hz shows as 1000.000), seconds become µs for trigger delay
        /// and power duration, seconds become ms for averaging time, and Hz becomes kHz for RBW.
        /// Enumerated settings go to list indices through explicit switches, so a value with no
        /// case leaves the previous selection. A Value assignment throws if the reading is outside
        /// the control's Minimum..Maximum; nothing here catches that, so the exception passes to
        /// the caller.
        /// </summary>
        private void updateGuiControls()
        {
            // Set before any assignment so that every event those assignments raise is ignored by
            // readGuiControls.
            updating = true;

            // Set the current values
            this.FreqMHzControl.Value = Convert.ToDecimal(Vsa.RF.Frequency / 1e6);
            this.RefLevel_dBmControl.Value = Convert.ToDecimal(Vsa.RF.Power);
            this.ifBwMhzControl.Value = Convert.ToDecimal(Vsa.RF.IFBandwidth / 1e6);

            // The Conversion list order is High Side, Low Side, Image Protect, Auto. The switch
            // matches by enum name, so it does not depend on the enum's numeric values.
            switch (Vsa.RF.Conversion)
            {
                case Agilent.AgM9391.Interop.AgM9391ConversionEnum.AgM9391ConversionAuto:
                    {
                        this.conversionModeBox.SelectedIndex = 3;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391ConversionEnum.AgM9391ConversionImageProtect:
                    {
                        this.conversionModeBox.SelectedIndex = 2;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391ConversionEnum.AgM9391ConversionSingleHighSide:
                    {
                        this.conversionModeBox.SelectedIndex = 0;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391ConversionEnum.AgM9391ConversionSingleLowSide:
                    {
                        this.conversionModeBox.SelectedIndex = 1;
                        break;
                    }
            }

            switch (Vsa.AcquisitionMode)
            {
                case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeIQ:
                    {
                        this.acqModeBox.SelectedIndex = 0;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeSpectrum:
                    {
                        this.acqModeBox.SelectedIndex = 1;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower:
                    {
                        this.acqModeBox.SelectedIndex = 2;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeFFT:
                    {
                        this.acqModeBox.SelectedIndex = 3;
                        break;
                    }
            }

            // Only these two trigger modes are mapped. Checking either radio button unchecks the
            // other one in the same group box.
            switch (Vsa.Triggers.AcquisitionTrigger.Mode)
            {
                case Agilent.AgM9391.Interop.AgM9391AcquisitionTriggerModeEnum.AgM9391AcquisitionTriggerModeImmediate:
                    {
                        immTrigButton.Checked = true;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391AcquisitionTriggerModeEnum.AgM9391AcquisitionTriggerModeExternal:
                    {
                        extTrigButton.Checked = true;
                        break;
                    }
            }
            // Seconds to µs: a 10e-6 s delay shows as 10.
            triggerDelay_us.Value = Convert.ToDecimal(Vsa.Triggers.AcquisitionTrigger.Delay * 1e6);

            // PowerMeasure Settings
            bwControl.Value = Convert.ToDecimal(Vsa.PowerAcquisition.Bandwidth / 1e6);
            // Seconds to µs: 0.0005 s shows as 500.
            durationControl.Value = Convert.ToDecimal(Vsa.PowerAcquisition.Duration * 1e6);
            pwrOffsetFreqControl.Value = Convert.ToDecimal(Vsa.PowerAcquisition.OffsetFrequency / 1e6);
            filterAlphaControl.Value = Convert.ToDecimal(Vsa.PowerAcquisition.ChannelFilter.Alpha);
            filterBwControl.Value = Convert.ToDecimal(Vsa.PowerAcquisition.ChannelFilter.Bandwidth / 1e6);

            switch (Vsa.PowerAcquisition.ChannelFilter.Shape)
            {
                case Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeGaussian:
                    {
                        filterShapeControl.SelectedIndex = 2;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeNone:
                    {
                        filterShapeControl.SelectedIndex = 0;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRaisedCosine:
                    {
                        filterShapeControl.SelectedIndex = 3;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular:
                    {
                        filterShapeControl.SelectedIndex = 1;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine:
                    {
                        filterShapeControl.SelectedIndex = 4;
                        break;
                    }
            }

            // Spectrum Settings
            spanMhzControl.Value = Convert.ToDecimal(Vsa.SpectrumAcquisition.Span / 1e6);
            // Hz to kHz: an RBW of 1e6 Hz shows as 1000.
            rbwkHzControl.Value = Convert.ToDecimal(Vsa.SpectrumAcquisition.ResolutionBandwidth / 1e3);
            switch (Vsa.SpectrumAcquisition.FFTWindowShape)
            {
                case Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeUniform:
                    {
                        windowTypeBox.SelectedIndex = 0;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeHann:
                    {
                        windowTypeBox.SelectedIndex = 1;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeFlatTop:
                    {
                        windowTypeBox.SelectedIndex = 2;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeHDRFlatTop:
                    {
                        windowTypeBox.SelectedIndex = 3;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeGaussian:
                    {
                        windowTypeBox.SelectedIndex = 4;
                        break;
                    }
            }

            switch (Vsa.SpectrumAcquisition.Averaging.Mode)
            {
                case Agilent.AgM9391.Interop.AgM9391SpectrumAveragingEnum.AgM9391SpectrumAveragingOff:
                    {
                        avgTypeBox.SelectedIndex = 0;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391SpectrumAveragingEnum.AgM9391SpectrumAveragingCounted:
                    {
                        avgTypeBox.SelectedIndex = 1;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391SpectrumAveragingEnum.AgM9391SpectrumAveragingCountedPeak:
                    {
                        avgTypeBox.SelectedIndex = 2;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391SpectrumAveragingEnum.AgM9391SpectrumAveragingTime:
                    {
                        avgTypeBox.SelectedIndex = 3;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391SpectrumAveragingEnum.AgM9391SpectrumAveragingTimePeak:
                    {
                        avgTypeBox.SelectedIndex = 4;
                        break;
                    }
            }
            avgCountControl.Value = Convert.ToDecimal(Vsa.SpectrumAcquisition.Averaging.Count);
            // Seconds to ms: 0.001 s shows as 1.000.
            avgTimemsControl.Value = Convert.ToDecimal(Vsa.SpectrumAcquisition.Averaging.Duration * 1000);
            overlapControl.Value = Convert.ToDecimal(Vsa.SpectrumAcquisition.Averaging.Overlap);

            // IQMeasure Settings
            srControl.Value = Convert.ToDecimal(Vsa.IQAcquisition.SampleRate / 1e6);
            pointsControl.Value = Convert.ToDecimal(Vsa.IQAcquisition.Samples);
            iqFilterAlphaControl.Value = Convert.ToDecimal(Vsa.IQAcquisition.ChannelFilter.Alpha);
            iqFilterBwControl.Value = Convert.ToDecimal(Vsa.IQAcquisition.ChannelFilter.Bandwidth / 1e6);

            switch (Vsa.IQAcquisition.ChannelFilter.Shape)
            {
                case Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeGaussian:
                    {
                        iqFilterShapeControl.SelectedIndex = 2;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeNone:
                    {
                        iqFilterShapeControl.SelectedIndex = 0;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRaisedCosine:
                    {
                        iqFilterShapeControl.SelectedIndex = 3;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular:
                    {
                        iqFilterShapeControl.SelectedIndex = 1;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine:
                    {
                        iqFilterShapeControl.SelectedIndex = 4;
                        break;
                    }
            }

            // FFT
            fftSampleRateMHz.Value = Convert.ToDecimal(Vsa.FFTAcquisition.SampleRate / 1e6);
            fftAverages.Value = Convert.ToDecimal(Vsa.FFTAcquisition.AveragingCount);
            switch (Vsa.FFTAcquisition.WindowShape)
            {
                case Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeUniform:
                    {
                        fftWindowBox.SelectedIndex = 0;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeHann:
                    {
                        fftWindowBox.SelectedIndex = 1;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeFlatTop:
                    {
                        fftWindowBox.SelectedIndex = 2;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeHDRFlatTop:
                    {
                        fftWindowBox.SelectedIndex = 3;
                        break;
                    }
                case Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeGaussian:
                    {
                        fftWindowBox.SelectedIndex = 4;
                        break;
                    }
            }

            // The FFT length is matched as a plain sample count. A length other than the five
            // listed leaves the previous size selected, and readGuiControls later parses the text
            // of that item.
            switch (Vsa.FFTAcquisition.Samples)
            {
                case 32:
                    {
                        fftSizeBox.SelectedIndex = 0;
                        break;
                    }
                case 64:
                    {
                        fftSizeBox.SelectedIndex = 1;
                        break;
                    }
                case 128:
                    {
                        fftSizeBox.SelectedIndex = 2;
                        break;
                    }
                case 256:
                    {
                        fftSizeBox.SelectedIndex = 3;
                        break;
                    }
                case 512:
                    {
                        fftSizeBox.SelectedIndex = 4;
                        break;
                    }
            }

            // Runs pending window messages while updating is still true, so any control event
            // queued by the assignments above is ignored before the flag is cleared.
            System.Windows.Forms.Application.DoEvents();
            updating = false;
        }

        /// <summary>
        /// Runs on most control-change events and is skipped while updating. Otherwise it writes
        /// every control to the instrument in one pass, not only the one that changed, converting
        /// shown units back to base units: 1000 MHz becomes 1e9 Hz and 500 µs becomes 0.0005 s. The
        /// FFT settings go in one Configure call whose length is parsed from the selected item's
        /// text ("256" becomes 256). If no size is selected, that item is null and the pass stops
        /// there. Apply then makes the settings take effect. Any exception stops the pass at that
        /// point, skipping Apply and the auto measurement.
        /// </summary>
        private void readGuiControls(object sender, EventArgs e)
        {
            if (!updating)
            {
                try
                {
                    Vsa.RF.Frequency = Convert.ToDouble(this.FreqMHzControl.Value) * 1e6;
                    Vsa.RF.Power = Convert.ToDouble(this.RefLevel_dBmControl.Value);
                    Vsa.RF.IFBandwidth = Convert.ToDouble(this.ifBwMhzControl.Value) * 1e6;
                    // Math.Max turns -1 (nothing selected) into 0. The index is then cast straight
                    // to the enum, so each list's item order is used as the enum's numeric order;
                    // the other combo writes below work the same way.
                    Vsa.RF.Conversion = (Agilent.AgM9391.Interop.AgM9391ConversionEnum)(Math.Max(0, conversionModeBox.SelectedIndex));

                    Vsa.AcquisitionMode = (Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum)Math.Max(0, acqModeBox.SelectedIndex);
                    // The tab follows the mode the session reports after the write, using the same
                    // index mapping as the constructor.
                    switch (Vsa.AcquisitionMode)
                    {
                        case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeIQ:
                            {
                                tabControl1.SelectedIndex = 2;
                                break;
                            }
                        case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower:
                            {
                                tabControl1.SelectedIndex = 0;
                                break;
                            }
                        case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeSpectrum:
                            {
                                tabControl1.SelectedIndex = 1;
                                break;
                            }
                        case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeFFT:
                            {
                                tabControl1.SelectedIndex = 3;
                                break;
                            }
                    }

                    // Only Immediate's CheckedChanged is wired. Choosing External unchecks
                    // Immediate, so that choice still reaches this handler.
                    if (extTrigButton.Checked)
                    {
                        Vsa.Triggers.AcquisitionTrigger.Mode = Agilent.AgM9391.Interop.AgM9391AcquisitionTriggerModeEnum.AgM9391AcquisitionTriggerModeExternal;
                    }
                    else
                    {
                        Vsa.Triggers.AcquisitionTrigger.Mode = Agilent.AgM9391.Interop.AgM9391AcquisitionTriggerModeEnum.AgM9391AcquisitionTriggerModeImmediate;
                    }
                    // µs to seconds: 100 µs becomes 1e-4 s.
                    Vsa.Triggers.AcquisitionTrigger.Delay = (double)(triggerDelay_us.Value) / 1e6;

                    // PowerMeasure Settings
                    Vsa.PowerAcquisition.Bandwidth = (double)(bwControl.Value) * 1e6;
                    // µs to seconds: 500 µs becomes 0.0005 s.
                    Vsa.PowerAcquisition.Duration = (double)(durationControl.Value) / 1e6;
                    Vsa.PowerAcquisition.OffsetFrequency = (double)(pwrOffsetFreqControl.Value) * 1e6;
                    Vsa.PowerAcquisition.ChannelFilter.Alpha = (double)(filterAlphaControl.Value);
                    Vsa.PowerAcquisition.ChannelFilter.Bandwidth = (double)(filterBwControl.Value) * 1e6;
                    Vsa.PowerAcquisition.ChannelFilter.Shape = (Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum)Math.Max(0, filterShapeControl.SelectedIndex);

                    // Spectrum Settings
                    Vsa.SpectrumAcquisition.Span = (double)(spanMhzControl.Value) * 1e6;
                    // kHz to Hz: 1000 kHz becomes 1e6 Hz.
                    Vsa.SpectrumAcquisition.ResolutionBandwidth = (double)(rbwkHzControl.Value) * 1e3;
                    Vsa.SpectrumAcquisition.FFTWindowShape = (Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum)Math.Max(0, windowTypeBox.SelectedIndex);
                    Vsa.SpectrumAcquisition.Averaging.Mode = (Agilent.AgM9391.Interop.AgM9391SpectrumAveragingEnum)Math.Max(0, avgTypeBox.SelectedIndex);
                    Vsa.SpectrumAcquisition.Averaging.Count = (int)(avgCountControl.Value);
                    // ms to seconds: 1 ms becomes 0.001 s.
                    Vsa.SpectrumAcquisition.Averaging.Duration = (double)(avgTimemsControl.Value) / 1e3;
                    Vsa.SpectrumAcquisition.Averaging.Overlap = (double)(overlapControl.Value);

                    // IQMeasure Settings
                    Vsa.IQAcquisition.SampleRate = (double)(srControl.Value) * 1e6;
                    Vsa.IQAcquisition.Samples = (int)(pointsControl.Value);
                    Vsa.IQAcquisition.ChannelFilter.Alpha = (double)(iqFilterAlphaControl.Value);
                    Vsa.IQAcquisition.ChannelFilter.Bandwidth = (double)(iqFilterBwControl.Value) * 1e6;
                    Vsa.IQAcquisition.ChannelFilter.Shape = (Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum)Math.Max(0, iqFilterShapeControl.SelectedIndex);

                    // FFT
                    Vsa.FFTAcquisition.Configure(
                        (Agilent.AgM9391.Interop.AgM9391FFTAcquisitionLengthEnum)
                            Convert.ToInt32(fftSizeBox.SelectedItem.ToString()),
                        (double)(fftSampleRateMHz.Value) * 1e6,
                        (int)(fftAverages.Value),
                        (Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum)Math.Max(0, fftWindowBox.SelectedIndex),
                        (double)(fftOffsetMHz.Value) * 1e6);

                    // Apply all settings
                    Vsa.Apply();

                    // Perform Auto Measurement on parameter change
                    if (autoMeasureBox.Checked)
                    {
                        // Trigger the Measurement depending on Mode 
                        
                        switch (Vsa.AcquisitionMode)
                        {
                            // Dispatches on the mode the instrument reports and passes the
                            // original sender on. Each Measure handler still repeats its own mode
                            // check.
                            case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeIQ:
                                {
                                    measIq_Click(sender, e);
                                    break;
                                }
                            case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower:
                                {
                                    measPwrButton_Click(sender, e);
                                    break;
                                }
                            case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeSpectrum:
                                {
                                    measSpectrum_Click(sender, e);
                                    break;
                                }
                            case Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeFFT:
                                {
                                    fftMeas_Click(sender, e);
                                    break;
                                }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Shows the message only. Settings written before the failure stay on the
                    // instrument, and the controls keep the user's values until Update is pressed.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void vsaMonitor_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads one power value in dBm using the Power page settings. It refuses with a message
        /// box when the instrument is in another mode. ReadPower returns the power and the overload
        /// flag through ref. The -999.0 start value is what gets printed if the read returns
        /// without writing it.
        /// </summary>
        private void measPwrButton_Click(object sender, EventArgs e)
        {
            if (Vsa.AcquisitionMode != Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower)
            {
                MessageBox.Show("M9391A not in Power Acquisition Mode");
                return;
            }

            try
            {
                sw1.Reset();
                sw1.Start();

                bool overload = false;
                double measuredPower = -999.0;

                // Take Measurement
               
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, Agilent.AgM9391.Interop.AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref measuredPower, ref overload);

                // Update Gui
                overloadButton.Visible = overload;
                measPowerBox.Text = measuredPower.ToString("F3");
                pwrMeasTimeBox.Text = sw1.ElapsedMilliseconds.ToString();
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads one power spectrum in dBm and plots it against frequency in MHz, showing bin
        /// count, bin step and peak. It refuses with a message box outside Spectrum mode.
        /// </summary>
        private void measSpectrum_Click(object sender, EventArgs e)
        {
            if (Vsa.AcquisitionMode != Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeSpectrum)
            {
                MessageBox.Show("M9391A not in Spectrum Acquisition Mode");
                return;
            }

            try
            {
                sw1.Reset();
                sw1.Start();

                // Declare required values
                double StartFrequency = 0.0;
                double StepFrequency = 0.0;
                // Sized from the instrument's bin count and passed by ref, so everything below
                // uses whatever array the read leaves in the variable.
                double[] Spectrum = new double[Vsa.SpectrumAcquisition.Bins];
                bool Overload = false;

                // Acquire
                Vsa.Arm();
                Vsa.SpectrumAcquisition.ReadPowerSpectrum(0, Agilent.AgM9391.Interop.AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref Spectrum, ref Overload, ref StartFrequency, ref StepFrequency);

                // Display
                specMeasTimeBox.Text = sw1.ElapsedMilliseconds.ToString();
                // Max throws on an empty array, and the catch shows that as a message.
                specPeak.Text = Spectrum.Max().ToString("0.00");
                pointsBox.Text = Spectrum.Length.ToString();
                // Bin step in Hz shown in kHz: 100000 Hz shows as 100.000.
                fDeltaBox.Text = (StepFrequency / 1000d).ToString("0.000");
                spectrumChart.Series["Spectrum"].Points.Clear();
                specOverloadButton.Visible = Overload;

                for (int i = 0; i < Spectrum.Length; i++)
                {
                    // The x value is the bin frequency in MHz: with a start of 920e6 Hz and a step
                    // of 1e5 Hz, bin 10 plots at 921.0.
                    spectrumChart.Series["Spectrum"].Points.AddXY((i * StepFrequency + StartFrequency) / 1e6, Spectrum[i]);
                }   
                // A tenth of the spanned frequency in MHz, giving about ten grid divisions: 1601
                // points × 100 kHz gives 16.01.
                spectrumChart.ChartAreas[0].AxisX.MajorGrid.Interval = (Spectrum.Length * StepFrequency) / (1e6 * 10);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads the configured number of complex samples and plots their power in dBm against time
        /// in µs. It refuses outside IQ mode.
        /// </summary>
        private void measIq_Click(object sender, EventArgs e)
        {
            if (Vsa.AcquisitionMode != Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeIQ)
            {
                MessageBox.Show("M9391A not in IQ Acquisition Mode");
                return;
            }

            try
            {
                sw1.Reset();
                sw1.Start();

                int numSamples = Vsa.IQAcquisition.Samples;
                // Sample period in seconds: 160e6 samples/s gives 6.25 ns.
                double deltaT = (1.0 / Vsa.IQAcquisition.SampleRate);

                double[] iqData = new double[numSamples*2];
                double[] IqMag = new double[numSamples];
                bool overload = false;

                // Acquire Data
                Vsa.Arm();
                Vsa.IQAcquisition.ReadIQData(
                        0,
                        Agilent.AgM9391.Interop.AgM9391IQUnitsEnum.AgM9391IQUnitsSquareRootMilliWatts,
                        0,
                        numSamples,
                        ref iqData,
                        ref overload
                        );

                // Display
                iqMeasTimeBox.Text = sw1.ElapsedMilliseconds.ToString();
                iqChart.Series["Spectrum"].Points.Clear();
                for (int i = 0; i < numSamples; ++i)
                {
                    // Samples are in square-root milliwatts, so I²+Q² is in mW and 10·log10 gives
                    // dBm. For example, I = 0.1, Q = 0 gives 0.01 mW, which is -20 dBm.
                    IqMag[i] = 10d * Math.Log10(iqData[2 * i] * iqData[2 * i] + iqData[2 * i + 1] * iqData[2 * i + 1]);
                    // The x value is time in µs: at 6.25 ns per sample, sample 160 plots at 1.0.
                    iqChart.Series["Spectrum"].Points.AddXY(i*deltaT*1e6, IqMag[i]);
                }
                iqOverloadButton.Visible = overload;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads one set of FFT magnitudes and plots the middle bins in dB. It then integrates a
        /// channel power around the RF center and finds the peak, both corrected for the window's
        /// gain. It refuses outside FFT mode. Failures in the power and peak step show "---" in
        /// those boxes; failures before that step show a message.
        /// </summary>
        private void fftMeas_Click(object sender, EventArgs e)
        {
            if (Vsa.AcquisitionMode != Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeFFT)
            {
                MessageBox.Show("M9391A not in FFT Acquisition Mode");
                return;
            }

            try
            {
                sw1.Reset();
                sw1.Start();

                int N = Vsa.FFTAcquisition.Samples;
                double deltaT = (1.0 / Vsa.FFTAcquisition.SampleRate);

                // Holds N linear power magnitudes returned by ref. They are summed linearly and
                // converted to dB only for display.
                double[] fftMag = new double[N];
                bool overload = false;

                // Auto Apply
                if (fftApply.Checked)
                {
                    // With Apply Each Measure checked, the current settings are applied before
                    // arming.
                    Vsa.Apply();
                }

                // Acquire Data
                Vsa.Arm();
                // Waits on the acquisition before the magnitudes are read, with the argument
                // passed to the driver as is.
                Vsa.WaitForData(1000);
                Vsa.FFTAcquisition.ReadMagnitudeData(0, ref fftMag, ref overload);

                // Display
                fftTime.Text = sw1.ElapsedMilliseconds.ToString();
                fftChart.Series["Spectrum"].Points.Clear();
                // Bin spacing in Hz: 160e6 / 256 gives 625 kHz.
                double fftRes = Vsa.FFTAcquisition.SampleRate / N;
                // N / 2 is integer division, which puts bin N/2 on the RF frequency. With 1000 MHz
                // and the spacing above, fStart is 920 MHz and bin 128 sits at 1000 MHz.
                double fStart = Vsa.RF.Frequency - (N / 2) * fftRes;
                // The channel power integration is centered on the RF center frequency.
                double fCenter = Vsa.RF.Frequency;
                // Lower than any non-negative linear magnitude, so the first plotted bin replaces
                // it. The peak stays linear until it is converted below.
                double peakPower = -200.0;

                // Only bins (int)(N*0.1)+1 through (int)(N*0.9)-2 are plotted and searched for the
                // peak; N = 256 gives bins 26 to 228.
                for (int i=(int)(N*0.1)+1; i<(int)(N*0.9)-1; i++)
                {
                    // The 5e-14 floor keeps the log finite, so empty bins plot at about -133.0 dB.
                    fftChart.Series["Spectrum"].Points.AddXY((fStart + i * fftRes) / 1e6, 10d * Math.Log10(Math.Max(fftMag[i],5e-14)));
                    if (fftMag[i] > peakPower)
                    {
                        peakPower=fftMag[i] ;
                    }
                }
                fftOverload.Visible = overload;

                // Calc channel Power
                double chanPower = 0d;
                bool isRrc = false;
                bool isGaus = false;
                // Channel width and filter shape come from the Power page's channel filter, not
                // from the FFT page.
                double chanBw = Vsa.PowerAcquisition.ChannelFilter.Bandwidth;
                double chanBwEq;

                // The summed span is widened to cover the filter skirts. For RRC it is 1.3 ×
                // bandwidth, which covers a taper with alpha up to 0.3. For Gaussian it is 2 ×
                // bandwidth, out to ±bandwidth. Any other shape uses the bandwidth as it is.
                if (Vsa.PowerAcquisition.ChannelFilter.Shape == Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine)
                {
                    isRrc=true;
                    chanBwEq=chanBw*1.3;
                }
                else if (Vsa.PowerAcquisition.ChannelFilter.Shape == Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeGaussian)
                {
                    isGaus = true;
                    chanBwEq = chanBw * 2;
                }
                else
                {
                    chanBwEq=chanBw;
                }

                try
                {

                    double cpStart = fCenter - chanBwEq / 2;
                    // With fStart 920 MHz, 625 kHz bins and a 1.3 MHz span: 79.35 / 0.625 = 126.96
                    // floors to 126, and 80.65 / 0.625 = 129.04 ceils to 130. Bins 126 to 130 are
                    // therefore visited. A channel reaching past the captured bins indexes outside
                    // fftMag, and the inner catch then shows "---".
                    int startPt = (int)Math.Floor((cpStart - fStart) / fftRes);
                    int stopPt = (int)Math.Ceiling((cpStart - fStart + chanBwEq) / fftRes);

                    for (int i = startPt; i <= stopPt; i++)
                    {
                        if (isRrc)
                        {
                            double freq = (fStart + i * fftRes) - fCenter;
                            // Weights each bin by the squared RRC response, passing the channel
                            // bandwidth as the symbol rate and the Power page alpha.
                            double wgt = getRrcFilterWeightSquared(freq, chanBw, Vsa.PowerAcquisition.ChannelFilter.Alpha);
                            chanPower += fftMag[i] * wgt;
                        }
                        else if (isGaus)
                        {
                            double freq = (fStart + i * fftRes) - fCenter;
                            // With chanBwEq at twice the bandwidth, the outermost bins near
                            // ±bandwidth get a weight of about 0.25.
                            double wgt = getGausFilterWeight(freq, chanBw);
                            chanPower += fftMag[i] * wgt;
                        }
                        else
                        {
                            // In the rectangular case each bin, centred on its frequency, counts by
                            // the part of it inside the channel: interior bins in full, the bins
                            // holding the edges in part and the bins beyond them not at all. For the
                            // 1.3 MHz span above, bins 127 and 129 take 0.54 each and bin 128 counts
                            // in full, 2.08 bins in all.
                            double freq = (fStart + i * fftRes) - fCenter;
                            double wgt = Math.Max(0, Math.Min(freq + fftRes / 2, chanBwEq / 2) - Math.Max(freq - fftRes / 2, -chanBwEq / 2)) / fftRes;
                            chanPower += fftMag[i] * wgt;
                        }
                    }
                    // Converts the weighted linear sum to dB. A sum of zero gives negative
                    // infinity.
                    chanPower = 10d * Math.Log10(chanPower);

                    // Apply Window Gain compensation
                    double winGain = 1;
                    // The window's power gain is divided out in dB: Hann 1.5 removes 1.761 dB,
                    // Gaussian 2.215 removes 3.454 dB, Flat Top 3.8194 removes 5.820 dB, and
                    // Uniform removes nothing.
                    switch (Vsa.FFTAcquisition.WindowShape)
                    {
                        case Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeUniform:
                            {
                                winGain = 1;
                                break;
                            }
                        case Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeHann:
                            {
                                winGain = 1.5;
                                break;
                            }
                        case Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeGaussian:
                            {
                                winGain = 2.215;
                                break;
                            }
                        case Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeFlatTop:
                            {
                                winGain = 3.8194;
                                break;
                            }
                        // Window shapes without a listed factor, including HDR Flat Top, throw
                        // here. The inner catch then shows "---" in the power and peak boxes.
                        default:
                            {
                                throw new Exception("Window Mode Not Supported:" + Vsa.FFTAcquisition.WindowShape.ToString());
                            }
                    }
                    chanPower -= 10d * Math.Log10(winGain);
                    fftPowerBox.Text = chanPower.ToString("F3");

                    // The linear peak found during plotting is converted to dB and corrected by
                    // the same window factor as the channel power.
                    peakPower = 10d * Math.Log10(peakPower);
                    peakPower -= 10d * Math.Log10(winGain);
                    fftPeak.Text = peakPower.ToString("0.00");

                }
                catch
                {
                    fftPowerBox.Text = "---";
                    fftPeak.Text = "---";
                }
            }

            catch (Exception ex)
            {
                // Reached for failures before the channel power step, such as the arm, wait or
                // read, and shown as a message.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the squared root-raised-cosine response at an offset from center. The passband
        /// is flat (1) up to f1 = (1-alpha)·rate/2, follows a cosine taper up to f2 =
        /// (1+alpha)·rate/2, and is 0 beyond f2. With a rate of 1 MHz and alpha 0.22, f1 is 390 kHz
        /// and f2 is 610 kHz. With alpha 0, f1 equals f2, so the taper branch is never reached.
        /// </summary>
        public double getRrcFilterWeightSquared(double freq, double symbolRate, double alpha)
        {
            double f1 = (1 - alpha) * symbolRate / 2;
            double f2 = (1 + alpha) * symbolRate / 2;
            double weight;

            double absFreq = Math.Abs(freq);

            if (absFreq <= f1)
            {
                weight = 1;
            }
            else if (absFreq <= f2)
            {
                // gamma and delta scale the taper so that the cosine argument runs from 0 at f1 to
                // π/2 at f2, taking the amplitude from 1 down to 0.
                double gamma = Math.PI / (2 * symbolRate * alpha);
                double delta = symbolRate * (1 - alpha) / 2;
                weight = Math.Cos(gamma * (absFreq - delta));
            }
            else
            {
                weight = 0;
            }

            // Squared to give a power weight. At 500 kHz in the example above, the cosine argument
            // is π/4, the amplitude is 0.7071 and the weight is 0.5.
            return weight * weight;
        }

        /// <summary>
        /// Returns a Gaussian weight exp(-π(f/a)²) that is 1 at center. At ±bandwidth/2, (f/a)²
        /// equals ln2/(2π), so the weight is 2^-0.5 ≈ 0.707. At ±bandwidth, the edge of the span
        /// the FFT handler sums, it is 0.25.
        /// </summary>
        public double getGausFilterWeight(double freq, double bandwidth)
        {
            // Weight = exp(-pi*(f/a)^2) where a = 0.5*BW/sqrt(ln(2)/(2*pi))
            double a = 0.5 * bandwidth / Math.Sqrt(Math.Log(2) / (2d * Math.PI));
            double absFreq = Math.Abs(freq);
            double weight = Math.Exp(-Math.PI * (absFreq / a) * (absFreq / a));
            return weight;
        }
    }
}
