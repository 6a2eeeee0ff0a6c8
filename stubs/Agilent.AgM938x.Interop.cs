// Stand-in for the parts of the signal generator driver's type library (Agilent.AgM938x.Interop)
// that no file of the program declares.
namespace Agilent.AgM938x.Interop
{
    public interface IAgM938x
    {
    }

    public interface IAgM938xModules
    {
        IAgM938xModulesSynthesizer Synthesizer { get; }
    }

    public interface IAgM938xModulesModulator2
    {
        bool StartPlaybackOn10MHzClock { get; set; }
    }

    public interface IAgM938xTriggersExternalTrigger
    {
        bool Enabled { get; set; }
    }

    public interface IAgM938xCalibrationIQAlignment
    {
        void AlignIQAtDC();
    }

    public interface IAgM938xTriggers2
    {
        IAgM938xTriggersSynchronizationOutputTrigger2 SynchronizationOutputTrigger2 { get; }
    }

    public interface IAgM938xModulationIQ
    {
        void ArbInformation(string Reference, ref double SampleRate, ref double RmsValue, ref double Scale, ref AgM938xMarkerEnum RfBlankMarker, ref AgM938xMarkerEnum AlcHoldMarker);
        void RemoveArb(string Reference);
        void UploadArbAgilentFile(string Reference, string FileName);
        void UploadArbDoubles(string Reference, ref double[] Data, double SampleRate, double RmsValue, double Scale);
        void UploadArbDoublesWithMarkers(string Reference, ref double[] Data, ref byte[] Markers, double SampleRate, double RmsValue, double Scale, AgM938xMarkerEnum RfBlankMarker, AgM938xMarkerEnum AlcHoldMarker);
    }

    public interface IAgM938xModulationSequence
    {
        void Play(string Reference, AgM938xStartEventEnum StartEvent);
        void Remove(string Reference);
        void Create(string Reference);
        void AddStep(string Reference);
        void AddSegment(string Reference);
        int StepRepetitions { get; set; }
        void End();
    }
}
