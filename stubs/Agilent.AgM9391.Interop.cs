// Stand-in for the M9391A analyzer's driver (Agilent.AgM9391.Interop): the interfaces that no file
// of the program declares, and the AgM9391 driver object, which keeps the settings the program
// makes through the analyzer's parts (Analyzer.cs) on the simulated bench.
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

    public class AgM9391Class : AnalyzerDriver, AgM9391, IIviDriverUtility, IAgM9391Calibration, IAgM9391CalibrationAmplitude,
        IAgM9391Modules, IAgM9391ModulesSynthesizer, IAgM9391Triggers
    {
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

        public override void RestoreDefaultProperties()
        {
            base.RestoreDefaultProperties();
            AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower;
        }

        /// <summary>
        /// Empty in this stub, so no amplitude alignment runs, unlike the real driver.
        /// </summary>
        public void Align(AgM9391AmplitudeAlignmentTypeEnum Type)
        {
        }
    }
}
