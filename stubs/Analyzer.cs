// Stand-in for the analyzer hardware behind the two analyzer driver objects (AgM9393, AgM9391):
// each part keeps the settings it is given through either driver's interfaces, whose enums share
// their values, and reads from the simulated bench (Bench.cs).
using System;
using Agilent.AgM9391.Interop;
using Agilent.AgM9393.Interop;

namespace SimBench
{
    // What the two analyzer driver objects share: their parts, fresh at each reset, and the calls
    // that do the same for both
    public abstract class AnalyzerDriver
    {
        protected AnalyzerRf rf;
        protected AnalyzerPower power;
        protected AnalyzerFft fft;
        protected AnalyzerSpectrum spectrum;
        protected AnalyzerIq iq;
        protected AnalyzerTrigger trigger;
        protected AnalyzerTriggerInput externalTrigger;

        protected AnalyzerDriver()
        {
            RestoreDefaultProperties();
        }

        public bool Initialized { get; private set; }

        /// <summary>
        /// ResourceName, IdQuery and OptionString are ignored, whereas the real drivers open the
        /// instrument named by ResourceName and fail if they cannot.
        /// </summary>
        public void Initialize(string ResourceName, bool IdQuery, bool Reset, string OptionString = "")
        {
            Initialized = true;
            if (Reset) RestoreDefaultProperties();
        }

        public void Close()
        {
            Initialized = false;
        }

        public virtual void RestoreDefaultProperties()
        {
            rf = new AnalyzerRf();
            power = new AnalyzerPower(rf);
            fft = new AnalyzerFft(rf);
            spectrum = new AnalyzerSpectrum(rf);
            iq = new AnalyzerIq();
            trigger = new AnalyzerTrigger();
            externalTrigger = new AnalyzerTriggerInput();
        }

        public void ResetWithDefaults()
        {
            RestoreDefaultProperties();
        }

        /// <summary>
        /// Always reports code 0 in this stub, where the real drivers read the instrument's error
        /// queue.
        /// </summary>
        public void ErrorQuery(ref int ErrorCode, ref string ErrorMessage)
        {
            ErrorCode = 0;
            ErrorMessage = "No error";
        }

        public void Apply()
        {
        }

        /// <summary>
        /// Empty in this stub, so no capture is taken: every read call computes its data from the
        /// bench at the moment it is made.
        /// </summary>
        public void Arm()
        {
        }

        public bool WaitUntilSettled(int Timeout)
        {
            return true;
        }

        // The data of the last Arm is always ready
        public bool WaitForData(int Timeout)
        {
            return false;
        }
    }

    public class AnalyzerRf : IAgM9393RF, IAgM9391RF
    {
        private int conversion;

        public double Frequency { get; set; } = 1e9;
        public double Power { get; set; }
        public double PeakToAverage { get; set; }
        public double IFBandwidth { get; set; } = 40e6;
        AgM9393ConversionEnum IAgM9393RF.Conversion { get { return (AgM9393ConversionEnum)conversion; } set { conversion = (int)value; } }
        AgM9391ConversionEnum IAgM9391RF.Conversion { get { return (AgM9391ConversionEnum)conversion; } set { conversion = (int)value; } }
    }

    public class AnalyzerChannelFilter : IAgM9393PowerAcquisitionChannelFilter, IAgM9393IQAcquisitionChannelFilter,
        IAgM9391PowerAcquisitionChannelFilter, IAgM9391IQAcquisitionChannelFilter
    {
        private int shape = 1;      // rectangular

        public double Alpha { get; set; } = 0.22;
        public double Bandwidth { get; set; } = 3.84e6;
        public AgM9393ChannelFilterShapeEnum Shape { get { return (AgM9393ChannelFilterShapeEnum)shape; } set { shape = (int)value; } }
        AgM9391ChannelFilterShapeEnum IAgM9391PowerAcquisitionChannelFilter.Shape { get { return (AgM9391ChannelFilterShapeEnum)shape; } set { shape = (int)value; } }
        AgM9391ChannelFilterShapeEnum IAgM9391IQAcquisitionChannelFilter.Shape { get { return (AgM9391ChannelFilterShapeEnum)shape; } set { shape = (int)value; } }

        public void Configure(AgM9393ChannelFilterShapeEnum Shape, double Alpha, double Bandwidth)
        {
            configure((int)Shape, Alpha, Bandwidth);
        }

        public void Configure(AgM9391ChannelFilterShapeEnum Shape, double Alpha, double Bandwidth)
        {
            configure((int)Shape, Alpha, Bandwidth);
        }

        private void configure(int shape, double alpha, double bandwidth)
        {
            this.shape = shape;
            Alpha = alpha;
            Bandwidth = bandwidth;
        }
    }

    public class AnalyzerPower : IAgM9393PowerAcquisition, IAgM9391PowerAcquisition
    {
        private readonly AnalyzerRf rf;
        private readonly AnalyzerChannelFilter filter = new AnalyzerChannelFilter();

        public AnalyzerPower(AnalyzerRf rf)
        {
            this.rf = rf;
        }

        IAgM9393PowerAcquisitionChannelFilter IAgM9393PowerAcquisition.ChannelFilter { get { return filter; } }
        IAgM9391PowerAcquisitionChannelFilter IAgM9391PowerAcquisition.ChannelFilter { get { return filter; } }
        public double Bandwidth { get; set; } = 5e6;
        public double Duration { get; set; } = 100e-6;
        public double OffsetFrequency { get; set; }

        /// <summary>
        /// CaptureID is ignored, and Bandwidth, Duration and the channel filter do not change the
        /// result; only the frequency and the unit choice reach the bench.
        /// </summary>
        public void ReadPower(int CaptureID, AgM9393PowerUnitsEnum Units, ref double Power, ref bool Overload)
        {
            Power = Bench.readPower(rf.Frequency + OffsetFrequency, Units == AgM9393PowerUnitsEnum.AgM9393PowerUnitsVoltsSquared);
            Overload = false;
        }

        public void ReadPower(int CaptureID, AgM9391PowerUnitsEnum Units, ref double Power, ref bool Overload)
        {
            Power = Bench.readPower(rf.Frequency + OffsetFrequency, Units == AgM9391PowerUnitsEnum.AgM9391PowerUnitsVoltsSquared);
            Overload = false;
        }
    }

    public class AnalyzerFft : IAgM9393FFTAcquisition, IAgM9391ExFFTAcquisition
    {
        private readonly AnalyzerRf rf;
        private int length = 256;
        private int window = 1;     // Hann
        private double offset;

        public AnalyzerFft(AnalyzerRf rf)
        {
            this.rf = rf;
        }

        public int AveragingCount { get; set; } = 1;
        public double SampleRate { get; set; } = 5e6;
        public int Samples { get { return length; } }
        AgM9393FFTWindowShapeEnum IAgM9393FFTAcquisition.WindowShape { get { return (AgM9393FFTWindowShapeEnum)window; } set { window = (int)value; } }
        AgM9391FFTWindowShapeEnum IAgM9391ExFFTAcquisition.WindowShape { get { return (AgM9391FFTWindowShapeEnum)window; } set { window = (int)value; } }

        public void Configure(AgM9393FFTAcquisitionLengthEnum Length, double SampleRate, int AveragingCount, AgM9393FFTWindowShapeEnum WindowShape, double OffsetFrequency)
        {
            configure((int)Length, SampleRate, AveragingCount, (int)WindowShape, OffsetFrequency);
        }

        public void Configure(AgM9391FFTAcquisitionLengthEnum Length, double SampleRate, int AveragingCount, AgM9391FFTWindowShapeEnum WindowShape, double OffsetFrequency)
        {
            configure((int)Length, SampleRate, AveragingCount, (int)WindowShape, OffsetFrequency);
        }

        private void configure(int length, double sampleRate, int averagingCount, int window, double offset)
        {
            this.length = length;
            SampleRate = sampleRate;
            // The instrument averages at least one acquisition
            AveragingCount = Math.Max(1, averagingCount);
            this.window = window;
            this.offset = offset;
        }

        /// <summary>
        /// AveragingCount is stored but does not change the data, and CaptureID is ignored.
        /// </summary>
        public void ReadMagnitudeData(int CaptureID, ref double[] Data, ref bool Overload)
        {
            Data = Bench.readMagnitude(rf.Frequency + offset, length, SampleRate, Bench.windowEnbw(window));
            Overload = false;
        }
    }

    public class AnalyzerAveraging : IAgM9393SpectrumAcquisitionAveraging, IAgM9391SpectrumAcquisitionAveraging
    {
        private int mode;

        public int Count { get; set; } = 1;
        public double Duration { get; set; } = 1e-3;
        public double Overlap { get; set; }
        AgM9393SpectrumAveragingEnum IAgM9393SpectrumAcquisitionAveraging.Mode { get { return (AgM9393SpectrumAveragingEnum)mode; } set { mode = (int)value; } }
        AgM9391SpectrumAveragingEnum IAgM9391SpectrumAcquisitionAveraging.Mode { get { return (AgM9391SpectrumAveragingEnum)mode; } set { mode = (int)value; } }

        public void Configure(AgM9393SpectrumAveragingEnum Mode, int Count, double Duration, double Overlap)
        {
            configure((int)Mode, Count, Duration, Overlap);
        }

        public void Configure(AgM9391SpectrumAveragingEnum Mode, int Count, double Duration, double Overlap)
        {
            configure((int)Mode, Count, Duration, Overlap);
        }

        private void configure(int mode, int count, double duration, double overlap)
        {
            this.mode = mode;
            Count = count;
            Duration = duration;
            Overlap = overlap;
        }
    }

    public class AnalyzerSpectrum : IAgM9393SpectrumAcquisition, IAgM9391SpectrumAcquisition
    {
        private readonly AnalyzerRf rf;
        private readonly AnalyzerAveraging averaging = new AnalyzerAveraging();
        private int window;

        public AnalyzerSpectrum(AnalyzerRf rf)
        {
            this.rf = rf;
        }

        IAgM9393SpectrumAcquisitionAveraging IAgM9393SpectrumAcquisition.Averaging { get { return averaging; } }
        IAgM9391SpectrumAcquisitionAveraging IAgM9391SpectrumAcquisition.Averaging { get { return averaging; } }
        AgM9393FFTWindowShapeEnum IAgM9393SpectrumAcquisition.FFTWindowShape { get { return (AgM9393FFTWindowShapeEnum)window; } set { window = (int)value; } }
        AgM9391FFTWindowShapeEnum IAgM9391SpectrumAcquisition.FFTWindowShape { get { return (AgM9391FFTWindowShapeEnum)window; } set { window = (int)value; } }
        public double ResolutionBandwidth { get; set; } = 1e6;
        public double Span { get; set; } = 30e6;
        public int Bins { get { return Bench.spectrumBins(Span, ResolutionBandwidth); } }

        /// <summary>
        /// Units is ignored, so the same values come back whatever unit is asked for; the averaging
        /// and window settings do not change the data either.
        /// </summary>
        public void ReadPowerSpectrum(int CaptureID, AgM9393PowerUnitsEnum Units, ref double[] Spectrum, ref bool Overload, ref double Fstart, ref double Fdelta)
        {
            Spectrum = Bench.readSpectrum(rf.Frequency, Span, ResolutionBandwidth, out Fstart, out Fdelta);
            Overload = false;
        }

        public void ReadPowerSpectrum(int CaptureID, AgM9391PowerUnitsEnum Units, ref double[] Spectrum, ref bool Overload, ref double Fstart, ref double Fdelta)
        {
            Spectrum = Bench.readSpectrum(rf.Frequency, Span, ResolutionBandwidth, out Fstart, out Fdelta);
            Overload = false;
        }
    }

    public class AnalyzerIq : IAgM9393IQAcquisition, IAgM9391IQAcquisition
    {
        private readonly AnalyzerChannelFilter filter = new AnalyzerChannelFilter();

        IAgM9393IQAcquisitionChannelFilter IAgM9393IQAcquisition.ChannelFilter { get { return filter; } }
        IAgM9391IQAcquisitionChannelFilter IAgM9391IQAcquisition.ChannelFilter { get { return filter; } }
        public double SampleRate { get; set; } = 5e6;
        public int Samples { get; set; } = 100;

        /// <summary>
        /// SampleSize is ignored in both overloads.
        /// </summary>
        public void Configure(AgM9393SampleSizeEnum SampleSize, double SampleRate, int Samples)
        {
            this.SampleRate = SampleRate;
            this.Samples = Samples;
        }

        public void Configure(AgM9391SampleSizeEnum SampleSize, double SampleRate, int Samples)
        {
            this.SampleRate = SampleRate;
            this.Samples = Samples;
        }

        /// <summary>
        /// StartSample and CaptureID are ignored, and neither SampleRate nor the channel filter
        /// shapes the data.
        /// </summary>
        public void ReadIQData(int CaptureID, AgM9393IQUnitsEnum Units, int StartSample, int Samples, ref double[] Data, ref bool Overload)
        {
            Data = Bench.readIQ(Samples, Units == AgM9393IQUnitsEnum.AgM9393IQUnitsVolts);
            Overload = false;
        }

        public void ReadIQData(int CaptureID, AgM9391IQUnitsEnum Units, int StartSample, int Samples, ref double[] Data, ref bool Overload)
        {
            Data = Bench.readIQ(Samples, Units == AgM9391IQUnitsEnum.AgM9391IQUnitsVolts);
            Overload = false;
        }
    }

    public class AnalyzerTrigger : IAgM9393TriggersAcquisitionTrigger, IAgM9391TriggersAcquisitionTrigger
    {
        private int mode;
        private int timeoutMode;

        public double Delay { get; set; }
        public int Timeout { get; set; }
        AgM9393AcquisitionTriggerModeEnum IAgM9393TriggersAcquisitionTrigger.Mode { get { return (AgM9393AcquisitionTriggerModeEnum)mode; } set { mode = (int)value; } }
        AgM9391AcquisitionTriggerModeEnum IAgM9391TriggersAcquisitionTrigger.Mode { get { return (AgM9391AcquisitionTriggerModeEnum)mode; } set { mode = (int)value; } }
        AgM9393TriggerTimeoutModeEnum IAgM9393TriggersAcquisitionTrigger.TimeoutMode { get { return (AgM9393TriggerTimeoutModeEnum)timeoutMode; } set { timeoutMode = (int)value; } }
        AgM9391TriggerTimeoutModeEnum IAgM9391TriggersAcquisitionTrigger.TimeoutMode { get { return (AgM9391TriggerTimeoutModeEnum)timeoutMode; } set { timeoutMode = (int)value; } }

        /// <summary>
        /// Period and the magnitude-trigger slope, level and off time are dropped, and no stored
        /// trigger setting ever delays or gates a read.
        /// </summary>
        public void Configure(AgM9393AcquisitionTriggerModeEnum Mode, double Delay, int Period, AgM9393TriggerTimeoutModeEnum TimeoutMode, int Timeout, AgM9393TriggerSlopeEnum MagnitudeTriggerSlope, double MagnitudeTriggerLevel, double MagnitudeTriggerPulseOffTime)
        {
            configure((int)Mode, Delay, (int)TimeoutMode, Timeout);
        }

        public void Configure(AgM9391AcquisitionTriggerModeEnum Mode, double Delay, int Period, AgM9391TriggerTimeoutModeEnum TimeoutMode, int Timeout, AgM9391TriggerSlopeEnum MagnitudeTriggerSlope, double MagnitudeTriggerLevel, double MagnitudeTriggerPulseOffTime)
        {
            configure((int)Mode, Delay, (int)TimeoutMode, Timeout);
        }

        private void configure(int mode, double delay, int timeoutMode, int timeout)
        {
            this.mode = mode;
            Delay = delay;
            this.timeoutMode = timeoutMode;
            Timeout = timeout;
        }
    }

    public class AnalyzerTriggerInput : IAgM9393TriggersExternalTrigger, IAgM9391TriggersExternalTrigger
    {
        private int slope;
        private int source;

        public double Holdoff { get; set; }
        AgM9393TriggerSlopeEnum IAgM9393TriggersExternalTrigger.Slope { get { return (AgM9393TriggerSlopeEnum)slope; } set { slope = (int)value; } }
        AgM9391TriggerSlopeEnum IAgM9391TriggersExternalTrigger.Slope { get { return (AgM9391TriggerSlopeEnum)slope; } set { slope = (int)value; } }
        AgM9393TriggerEnum IAgM9393TriggersExternalTrigger.Source { get { return (AgM9393TriggerEnum)source; } set { source = (int)value; } }
        AgM9391TriggerEnum IAgM9391TriggersExternalTrigger.Source { get { return (AgM9391TriggerEnum)source; } set { source = (int)value; } }
    }
}
