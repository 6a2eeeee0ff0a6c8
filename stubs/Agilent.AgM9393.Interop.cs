// Stand-in for the M9393A analyzer's driver object (Agilent.AgM9393.Interop.AgM9393): keeps the
// settings the program makes through the analyzer's parts (Analyzer.cs) on the simulated bench.
using System.Runtime.InteropServices;
using Ivi.Driver.Interop;
using SimBench;

namespace Agilent.AgM9393.Interop
{
    [ComImport, Guid("65AFBA28-4777-4581-964C-5B783A222E08"), CoClass(typeof(AgM9393Class))]
    public interface AgM9393 : IAgM9393
    {
    }

    public class AgM9393Class : AnalyzerDriver, AgM9393, IIviDriverUtility, IAgM9393Calibration, IAgM9393CalibrationAmplitude,
        IAgM9393Modules, IAgM9393ModulesDownconverter, IAgM9393DownconverterAttenuator, IAgM9393Triggers2
    {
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

        public override void RestoreDefaultProperties()
        {
            base.RestoreDefaultProperties();
            AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower;
            MemoryMode = AgM9393MemoryModeEnum.AgM9393MemoryModeNormal;
        }

        /// <summary>
        /// Empty in this stub, so no amplitude alignment runs, unlike the real driver.
        /// </summary>
        public void Align(AgM9393AmplitudeAlignmentTypeEnum Type)
        {
        }
    }
}
