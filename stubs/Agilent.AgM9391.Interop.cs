// Stand-in for the parts of the M9391A analyzer driver's type library (Agilent.AgM9391.Interop)
// that no file of the program declares.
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
}
