// Stand-in for the M9391A analyzer's driver (Agilent.AgM9391.Interop): the interfaces that no file
// of the program declares, and the AgM9391 driver object, which keeps the settings the program
// makes and answers every read from the simulated bench (Bench.cs).
using System;
using System.Runtime.InteropServices;
using Ivi.Driver.Interop;
using SimBench;

namespace Agilent.AgM9391.Interop
{
    public interface IAgM9391
    {
    }

    public interface IAgM9391Calibration
    {
        IAgM9391CalibrationAmplitude Amplitude { get; }
    }

    public interface IAgM9391CalibrationAmplitude
    {
        void Align(AgM9391AmplitudeAlignmentTypeEnum Type);
    }

    public interface IAgM9391Modules
    {
        IAgM9391ModulesSynthesizer Synthesizer { get; }
    }

    public interface IAgM9391ModulesSynthesizer
    {
        AgM9391SynthesizerPLLModeEnum PLLMode { get; set; }
    }

    [ComImport, Guid("E1FB47D9-A89D-4FA3-BE1C-44F7C96DA687"), CoClass(typeof(AgM9391Class))]
    public interface AgM9391 : IAgM9391Ex
    {
    }

    public class AgM9391Class : AgM9391, IIviDriverUtility, IAgM9391Calibration, IAgM9391CalibrationAmplitude,
        IAgM9391Modules, IAgM9391ModulesSynthesizer, IAgM9391Triggers
    {
        private Rf rf;
        private Power power;
        private Fft fft;
        private Spectrum spectrum;
        private Iq iq;
        private Trigger trigger;
        private TriggerInput externalTrigger;

        public AgM9391Class()
        {
            RestoreDefaultProperties();
        }

        public IIviDriverUtility Utility { get { return this; } }
        public IAgM9391Calibration Calibration { get { return this; } }
        public IAgM9391CalibrationAmplitude Amplitude { get { return this; } }
        public IAgM9391Modules Modules { get { return this; } }
        public IAgM9391ModulesSynthesizer Synthesizer { get { return this; } }
        public IAgM9391Triggers Triggers { get { return this; } }
        public IAgM9391RF RF { get { return rf; } }
        public IAgM9391PowerAcquisition PowerAcquisition { get { return power; } }
        public IAgM9391ExFFTAcquisition FFTAcquisition { get { return fft; } }
        public IAgM9391SpectrumAcquisition SpectrumAcquisition { get { return spectrum; } }
        public IAgM9391IQAcquisition IQAcquisition { get { return iq; } }
        public IAgM9391TriggersAcquisitionTrigger AcquisitionTrigger { get { return trigger; } }
        public IAgM9391TriggersExternalTrigger ExternalTrigger { get { return externalTrigger; } }

        public AgM9391AcquisitionModeEnum AcquisitionMode { get; set; }
        public AgM9391SynthesizerPLLModeEnum PLLMode { get; set; }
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
            AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower;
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

        public void Align(AgM9391AmplitudeAlignmentTypeEnum Type)
        {
        }

        private class Rf : IAgM9391RF
        {
            public double Frequency { get; set; } = 1e9;
            public double Power { get; set; }
            public AgM9391ConversionEnum Conversion { get; set; }
            public double PeakToAverage { get; set; }
            public double IFBandwidth { get; set; } = 40e6;
        }

        private class ChannelFilter : IAgM9391PowerAcquisitionChannelFilter, IAgM9391IQAcquisitionChannelFilter
        {
            public double Alpha { get; set; } = 0.22;
            public double Bandwidth { get; set; } = 3.84e6;
            public AgM9391ChannelFilterShapeEnum Shape { get; set; } = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular;

            public void Configure(AgM9391ChannelFilterShapeEnum Shape, double Alpha, double Bandwidth)
            {
                this.Shape = Shape;
                this.Alpha = Alpha;
                this.Bandwidth = Bandwidth;
            }
        }

        private class Power : IAgM9391PowerAcquisition
        {
            private readonly Rf rf;
            private readonly ChannelFilter filter = new ChannelFilter();

            public Power(Rf rf)
            {
                this.rf = rf;
            }

            public IAgM9391PowerAcquisitionChannelFilter ChannelFilter { get { return filter; } }
            public double Bandwidth { get; set; } = 5e6;
            public double Duration { get; set; } = 100e-6;
            public double OffsetFrequency { get; set; }

            public void ReadPower(int CaptureID, AgM9391PowerUnitsEnum Units, ref double Power, ref bool Overload)
            {
                Power = Bench.readPower(rf.Frequency + OffsetFrequency, Units == AgM9391PowerUnitsEnum.AgM9391PowerUnitsVoltsSquared);
                Overload = false;
            }
        }

        private class Fft : IAgM9391ExFFTAcquisition
        {
            private readonly Rf rf;
            private AgM9391FFTAcquisitionLengthEnum length = AgM9391FFTAcquisitionLengthEnum.AgM9391FFTAcquisitionLength_256;
            private double offset;

            public Fft(Rf rf)
            {
                this.rf = rf;
            }

            public int AveragingCount { get; set; } = 1;
            public double SampleRate { get; set; } = 5e6;
            public AgM9391FFTWindowShapeEnum WindowShape { get; set; } = AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeHann;
            public int Samples { get { return (int)length; } }

            public void Configure(AgM9391FFTAcquisitionLengthEnum Length, double SampleRate, int AveragingCount, AgM9391FFTWindowShapeEnum WindowShape, double OffsetFrequency)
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

        private class Averaging : IAgM9391SpectrumAcquisitionAveraging
        {
            public int Count { get; set; } = 1;
            public double Duration { get; set; } = 1e-3;
            public AgM9391SpectrumAveragingEnum Mode { get; set; }
            public double Overlap { get; set; }

            public void Configure(AgM9391SpectrumAveragingEnum Mode, int Count, double Duration, double Overlap)
            {
                this.Mode = Mode;
                this.Count = Count;
                this.Duration = Duration;
                this.Overlap = Overlap;
            }
        }

        private class Spectrum : IAgM9391SpectrumAcquisition
        {
            private readonly Rf rf;
            private readonly Averaging averaging = new Averaging();

            public Spectrum(Rf rf)
            {
                this.rf = rf;
            }

            public IAgM9391SpectrumAcquisitionAveraging Averaging { get { return averaging; } }
            public AgM9391FFTWindowShapeEnum FFTWindowShape { get; set; }
            public double ResolutionBandwidth { get; set; } = 1e6;
            public double Span { get; set; } = 30e6;
            public int Bins { get { return Bench.spectrumBins(Span, ResolutionBandwidth); } }

            public void ReadPowerSpectrum(int CaptureID, AgM9391PowerUnitsEnum Units, ref double[] Spectrum, ref bool Overload, ref double Fstart, ref double Fdelta)
            {
                Spectrum = Bench.readSpectrum(rf.Frequency, Span, ResolutionBandwidth, out Fstart, out Fdelta);
                Overload = false;
            }
        }

        private class Iq : IAgM9391IQAcquisition
        {
            private readonly ChannelFilter filter = new ChannelFilter();

            public IAgM9391IQAcquisitionChannelFilter ChannelFilter { get { return filter; } }
            public double SampleRate { get; set; } = 5e6;
            public int Samples { get; set; } = 100;
            public AgM9391SampleSizeEnum SampleSize { get; set; }

            public void Configure(AgM9391SampleSizeEnum SampleSize, double SampleRate, int Samples)
            {
                this.SampleSize = SampleSize;
                this.SampleRate = SampleRate;
                this.Samples = Samples;
            }

            public void ReadIQData(int CaptureID, AgM9391IQUnitsEnum Units, int StartSample, int Samples, ref double[] Data, ref bool Overload)
            {
                Data = Bench.readIQ(Samples, Units == AgM9391IQUnitsEnum.AgM9391IQUnitsVolts);
                Overload = false;
            }
        }

        private class Trigger : IAgM9391TriggersAcquisitionTrigger
        {
            public AgM9391AcquisitionTriggerModeEnum Mode { get; set; }
            public double Delay { get; set; }
            public int Timeout { get; set; }
            public AgM9391TriggerTimeoutModeEnum TimeoutMode { get; set; }

            public void Configure(AgM9391AcquisitionTriggerModeEnum Mode, double Delay, int Period, AgM9391TriggerTimeoutModeEnum TimeoutMode, int Timeout, AgM9391TriggerSlopeEnum MagnitudeTriggerSlope, double MagnitudeTriggerLevel, double MagnitudeTriggerPulseOffTime)
            {
                this.Mode = Mode;
                this.Delay = Delay;
                this.TimeoutMode = TimeoutMode;
                this.Timeout = Timeout;
            }
        }

        private class TriggerInput : IAgM9391TriggersExternalTrigger
        {
            public double Holdoff { get; set; }
            public AgM9391TriggerSlopeEnum Slope { get; set; }
            public AgM9391TriggerEnum Source { get; set; }
        }
    }
}
