// Stand-in for the M9393A analyzer's driver object (Agilent.AgM9393.Interop.AgM9393): keeps the
// settings the program makes and answers every read from the simulated bench (Bench.cs).
using System;
using System.Runtime.InteropServices;
using Ivi.Driver.Interop;
using SimBench;

namespace Agilent.AgM9393.Interop
{
    [ComImport, Guid("65AFBA28-4777-4581-964C-5B783A222E08"), CoClass(typeof(AgM9393Class))]
    public interface AgM9393 : IAgM9393
    {
    }

    public class AgM9393Class : AgM9393, IIviDriverUtility, IAgM9393Calibration, IAgM9393CalibrationAmplitude,
        IAgM9393Modules, IAgM9393ModulesDownconverter, IAgM9393DownconverterAttenuator, IAgM9393Triggers2
    {
        private Rf rf;
        private Power power;
        private Fft fft;
        private Spectrum spectrum;
        private Iq iq;
        private Trigger trigger;
        private TriggerInput externalTrigger;

        public AgM9393Class()
        {
            RestoreDefaultProperties();
        }

        public IIviDriverUtility Utility { get { return this; } }
        public IAgM9393Calibration Calibration { get { return this; } }
        public IAgM9393CalibrationAmplitude Amplitude { get { return this; } }
        public IAgM9393Modules Modules { get { return this; } }
        public IAgM9393ModulesDownconverter Downconverter { get { return this; } }
        public IAgM9393DownconverterAttenuator Attenuator { get { return this; } }
        public IAgM9393Triggers2 Triggers { get { return this; } }
        public IAgM9393RF RF { get { return rf; } }
        public IAgM9393PowerAcquisition PowerAcquisition { get { return power; } }
        public IAgM9393FFTAcquisition FFTAcquisition { get { return fft; } }
        public IAgM9393SpectrumAcquisition SpectrumAcquisition { get { return spectrum; } }
        public IAgM9393IQAcquisition IQAcquisition { get { return iq; } }
        public IAgM9393TriggersAcquisitionTrigger AcquisitionTrigger { get { return trigger; } }
        public IAgM9393TriggersExternalTrigger ExternalTrigger { get { return externalTrigger; } }

        public AgM9393AcquisitionModeEnum AcquisitionMode { get; set; }
        public AgM9393MemoryModeEnum MemoryMode { get; set; }
        public string ActiveDownconverterAttenuator { get; set; }
        public double Offset { get; set; }
        public bool Initialized { get; private set; }

        public void Initialize(string ResourceName, bool IdQuery, bool Reset, string OptionString = "")
        {
            Initialized = true;
            if (Reset) RestoreDefaultProperties();
        }

        public void Close()
        {
            Initialized = false;
        }

        public void RestoreDefaultProperties()
        {
            rf = new Rf();
            power = new Power(rf);
            fft = new Fft(rf);
            spectrum = new Spectrum(rf);
            iq = new Iq();
            trigger = new Trigger();
            externalTrigger = new TriggerInput();
            AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower;
            MemoryMode = AgM9393MemoryModeEnum.AgM9393MemoryModeNormal;
        }

        public void ResetWithDefaults()
        {
            RestoreDefaultProperties();
        }

        public void ErrorQuery(ref int ErrorCode, ref string ErrorMessage)
        {
            ErrorCode = 0;
            ErrorMessage = "No error";
        }

        public void Apply()
        {
        }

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

        public void Align(AgM9393AmplitudeAlignmentTypeEnum Type)
        {
        }

        private class Rf : IAgM9393RF
        {
            public double Frequency { get; set; } = 1e9;
            public double Power { get; set; }
            public AgM9393ConversionEnum Conversion { get; set; }
            public double PeakToAverage { get; set; }
            public double IFBandwidth { get; set; } = 40e6;
        }

        private class ChannelFilter : IAgM9393PowerAcquisitionChannelFilter, IAgM9393IQAcquisitionChannelFilter
        {
            public double Alpha { get; set; } = 0.22;
            public double Bandwidth { get; set; } = 3.84e6;
            public AgM9393ChannelFilterShapeEnum Shape { get; set; } = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular;

            public void Configure(AgM9393ChannelFilterShapeEnum Shape, double Alpha, double Bandwidth)
            {
                this.Shape = Shape;
                this.Alpha = Alpha;
                this.Bandwidth = Bandwidth;
            }
        }

        private class Power : IAgM9393PowerAcquisition
        {
            private readonly Rf rf;
            private readonly ChannelFilter filter = new ChannelFilter();

            public Power(Rf rf)
            {
                this.rf = rf;
            }

            public IAgM9393PowerAcquisitionChannelFilter ChannelFilter { get { return filter; } }
            public double Bandwidth { get; set; } = 5e6;
            public double Duration { get; set; } = 100e-6;
            public double OffsetFrequency { get; set; }

            public void ReadPower(int CaptureID, AgM9393PowerUnitsEnum Units, ref double Power, ref bool Overload)
            {
                Power = Bench.readPower(rf.Frequency + OffsetFrequency, Units == AgM9393PowerUnitsEnum.AgM9393PowerUnitsVoltsSquared);
                Overload = false;
            }
        }

        private class Fft : IAgM9393FFTAcquisition
        {
            private readonly Rf rf;
            private AgM9393FFTAcquisitionLengthEnum length = AgM9393FFTAcquisitionLengthEnum.AgM9393FFTAcquisitionLength_256;
            private double offset;

            public Fft(Rf rf)
            {
                this.rf = rf;
            }

            public int AveragingCount { get; set; } = 1;
            public double SampleRate { get; set; } = 5e6;
            public AgM9393FFTWindowShapeEnum WindowShape { get; set; } = AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeHann;
            public int Samples { get { return (int)length; } }

            public void Configure(AgM9393FFTAcquisitionLengthEnum Length, double SampleRate, int AveragingCount, AgM9393FFTWindowShapeEnum WindowShape, double OffsetFrequency)
            {
                length = Length;
                this.SampleRate = SampleRate;
                // The instrument averages at least one acquisition
                this.AveragingCount = Math.Max(1, AveragingCount);
                this.WindowShape = WindowShape;
                offset = OffsetFrequency;
            }

            public void ReadMagnitudeData(int CaptureID, ref double[] Data, ref bool Overload)
            {
                Data = Bench.readMagnitude(rf.Frequency + offset, Samples, SampleRate, Bench.windowEnbw((int)WindowShape));
                Overload = false;
            }
        }

        private class Averaging : IAgM9393SpectrumAcquisitionAveraging
        {
            public int Count { get; set; } = 1;
            public double Duration { get; set; } = 1e-3;
            public AgM9393SpectrumAveragingEnum Mode { get; set; }
            public double Overlap { get; set; }

            public void Configure(AgM9393SpectrumAveragingEnum Mode, int Count, double Duration, double Overlap)
            {
                this.Mode = Mode;
                this.Count = Count;
                this.Duration = Duration;
                this.Overlap = Overlap;
            }
        }

        private class Spectrum : IAgM9393SpectrumAcquisition
        {
            private readonly Rf rf;
            private readonly Averaging averaging = new Averaging();

            public Spectrum(Rf rf)
            {
                this.rf = rf;
            }

            public IAgM9393SpectrumAcquisitionAveraging Averaging { get { return averaging; } }
            public AgM9393FFTWindowShapeEnum FFTWindowShape { get; set; }
            public double ResolutionBandwidth { get; set; } = 1e6;
            public double Span { get; set; } = 30e6;
            public int Bins { get { return Bench.spectrumBins(Span, ResolutionBandwidth); } }

            public void ReadPowerSpectrum(int CaptureID, AgM9393PowerUnitsEnum Units, ref double[] Spectrum, ref bool Overload, ref double Fstart, ref double Fdelta)
            {
                Spectrum = Bench.readSpectrum(rf.Frequency, Span, ResolutionBandwidth, out Fstart, out Fdelta);
                Overload = false;
            }
        }

        private class Iq : IAgM9393IQAcquisition
        {
            private readonly ChannelFilter filter = new ChannelFilter();

            public IAgM9393IQAcquisitionChannelFilter ChannelFilter { get { return filter; } }
            public double SampleRate { get; set; } = 5e6;
            public int Samples { get; set; } = 100;
            public AgM9393SampleSizeEnum SampleSize { get; set; }

            public void Configure(AgM9393SampleSizeEnum SampleSize, double SampleRate, int Samples)
            {
                this.SampleSize = SampleSize;
                this.SampleRate = SampleRate;
                this.Samples = Samples;
            }

            public void ReadIQData(int CaptureID, AgM9393IQUnitsEnum Units, int StartSample, int Samples, ref double[] Data, ref bool Overload)
            {
                Data = Bench.readIQ(Samples, Units == AgM9393IQUnitsEnum.AgM9393IQUnitsVolts);
                Overload = false;
            }
        }

        private class Trigger : IAgM9393TriggersAcquisitionTrigger
        {
            public AgM9393AcquisitionTriggerModeEnum Mode { get; set; }
            public double Delay { get; set; }
            public int Timeout { get; set; }
            public AgM9393TriggerTimeoutModeEnum TimeoutMode { get; set; }

            public void Configure(AgM9393AcquisitionTriggerModeEnum Mode, double Delay, int Period, AgM9393TriggerTimeoutModeEnum TimeoutMode, int Timeout, AgM9393TriggerSlopeEnum MagnitudeTriggerSlope, double MagnitudeTriggerLevel, double MagnitudeTriggerPulseOffTime)
            {
                this.Mode = Mode;
                this.Delay = Delay;
                this.TimeoutMode = TimeoutMode;
                this.Timeout = Timeout;
            }
        }

        private class TriggerInput : IAgM9393TriggersExternalTrigger
        {
            public double Holdoff { get; set; }
            public AgM9393TriggerSlopeEnum Slope { get; set; }
            public AgM9393TriggerEnum Source { get; set; }
        }
    }
}
