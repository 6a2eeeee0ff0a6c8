// Stand-in for the signal generator's driver (Agilent.AgM938x.Interop): the interfaces that no file
// of the program declares, and the AgM938x driver object, which keeps the generator's settings and
// waveforms on the simulated bench (Bench.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Ivi.Driver.Interop;
using SimBench;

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

    [ComImport, Guid("83308F9A-3FBA-498D-A462-F1BD4E86DF27"), CoClass(typeof(AgM938xClass))]
    public interface AgM938x : IAgM938xEx
    {
    }

    public class AgM938xClass : AgM938x, IIviDriverUtility, IAgM938xRF, IAgM938xSystem, IAgM938xCalibration,
        IAgM938xCalibrationPowerSearch, IAgM938xCalibrationIQAlignment, IAgM938xModulation2, IAgM938xModulationIQ,
        IAgM938xModulationSequence, IAgM938xTriggers, IAgM938xTriggers2, IAgM938xTriggersExternalTrigger,
        IAgM938xTriggersSynchronizationOutputTrigger2, IAgM938xModules2, IAgM938xModulesSynthesizer,
        IAgM938xModulesModulator2, IAgM938xALC
    {
        private string sequence;

        public IIviDriverUtility Utility { get { return this; } }
        public IAgM938xRF RF { get { return this; } }
        public IAgM938xSystem System { get { return this; } }
        public IAgM938xCalibration Calibration { get { return this; } }
        public IAgM938xModulation Modulation { get { return this; } }
        public IAgM938xModulation2 Modulation2 { get { return this; } }
        public IAgM938xTriggers Triggers { get { return this; } }
        public IAgM938xTriggers2 Triggers2 { get { return this; } }
        public IAgM938xModules Modules { get { return this; } }
        public IAgM938xModules2 Modules2 { get { return this; } }
        public IAgM938xALC ALC { get { return this; } }
        public IAgM938xCalibrationPowerSearch PowerSearch { get { return this; } }
        public IAgM938xCalibrationIQAlignment IQAlignment { get { return this; } }
        public IAgM938xModulationIQ IQ { get { return this; } }
        public IAgM938xModulationSequence Sequence { get { return this; } }
        public IAgM938xTriggersExternalTrigger ExternalTrigger { get { return this; } }
        public IAgM938xTriggersSynchronizationOutputTrigger SynchronizationOutputTrigger { get { return this; } }
        public IAgM938xTriggersSynchronizationOutputTrigger2 SynchronizationOutputTrigger2 { get { return this; } }
        public IAgM938xModulesSynthesizer Synthesizer { get { return this; } }
        public IAgM938xModulesModulator2 Modulator2 { get { return this; } }

        public bool Initialized { get; private set; }

        /// <summary>
        /// Initialize only marks the driver initialized and, when Reset is set, restores the bench
        /// defaults; ResourceName, IdQuery and OptionString are ignored, whereas the real driver
        /// opens the instrument named by ResourceName and fails if it cannot.
        /// </summary>
        public void Initialize(string ResourceName, bool IdQuery, bool Reset, string OptionString = "")
        {
            Initialized = true;
            if (Reset) ResetWithDefaults();
        }

        public void Close()
        {
            Initialized = false;
            Bench.rfOn = false;
            Bench.playing = null;
        }

        public void ResetWithDefaults()
        {
            Bench.rfOn = false;
            Bench.modulationOn = false;
            Bench.playing = null;
            Bench.frequency = 1e9;
            Bench.level = -20;
            Bench.basebandPower = 0;
            Bench.basebandFrequency = 0;
        }

        /// <summary>
        /// Always reports code 0 in this stub, where the real driver reads the instrument's error
        /// queue.
        /// </summary>
        public void ErrorQuery(ref int ErrorCode, ref string ErrorMessage)
        {
            ErrorCode = 0;
            ErrorMessage = "No error";
        }

        /// <summary>
        /// Empty here, so no settings are sent anywhere; the real Apply pushes pending settings to
        /// the hardware.
        /// </summary>
        public void Apply()
        {
        }

        public bool WaitUntilSettled(int MaxTimeMilliseconds)
        {
            return true;
        }

        public double Frequency { get { return Bench.frequency; } set { Bench.frequency = value; } }
        public double Level { get { return Bench.level; } set { Bench.level = value; } }
        public bool OutputEnabled { get { return Bench.rfOn; } set { Bench.rfOn = value; } }
        public double BasebandFrequency { get { return Bench.basebandFrequency; } set { Bench.basebandFrequency = value; } }
        public double BasebandPower { get { return Bench.basebandPower; } set { Bench.basebandPower = value; } }
        public double BasebandDelay { get { return Bench.basebandDelay; } set { Bench.basebandDelay = value; } }
        public double Scale { get; set; }
        public bool GcTimingOptimizationEnabled { get; set; }
        public AgM938xSynthesizerPLLModeEnum PLLMode { get; set; }
        public bool StartPlaybackOn10MHzClock { get; set; }
        public double PulseWidth { get; set; }
        public AgM938xSynchronizationTriggerTypeEnum Type { get; set; }
        public AgM938xTriggerEnum[] destinations;
        bool IAgM938xModulation.Enabled { get { return Bench.modulationOn; } set { Bench.modulationOn = value; } }
        bool IAgM938xALC.Enabled { get; set; }
        bool IAgM938xTriggersExternalTrigger.Enabled { get; set; }
        bool IAgM938xTriggersSynchronizationOutputTrigger.Enabled { get; set; }

        public void SetDestinationList(ref AgM938xTriggerEnum[] Destination)
        {
            destinations = Destination;
        }

        // A perfect source: the search finds only a small frequency-dependent offset
        public void DoPowerSearch(ref double RfPowerOffset, ref double ScaleOffset)
        {
            // No measurement is made: the offset is 0.05 per GHz of the bench frequency, so 2e9 Hz
            // gives 0.1, and the scale offset is always 1. The real search measures the output.
            RfPowerOffset = 0.05 * Bench.frequency / 1e9;
            ScaleOffset = 1.0;
        }

        /// <summary>
        /// Empty in this stub, so the offsets are dropped instead of being applied to the output as
        /// the real driver does.
        /// </summary>
        public void UsePowerSearchResult(double RfPowerOffset, double ScaleOffset)
        {
        }

        public bool BlankRFDuringSearch { get; set; }

        /// <summary>
        /// Empty here; no IQ alignment runs.
        /// </summary>
        public void AlignIQAtDC()
        {
        }

        private static Waveform waveform(string Reference)
        {
            Waveform arb;
            if (!Bench.waveforms.TryGetValue(Reference, out arb))
                throw new COMException("Waveform not found in catalog: " + Reference);
            return arb;
        }

        private static void upload(string Reference, double[] Data, double SampleRate, double RmsValue, double Scale)
        {
            double peak = 0, mean = 0;
            for (int i = 0; i + 1 < Data.Length; i += 2)
            {
                double p = Data[i] * Data[i] + Data[i + 1] * Data[i + 1];
                peak = Math.Max(peak, p);
                mean += p * 2 / Data.Length;
            }
            Bench.waveforms[Reference] = new Waveform
            {
                sampleRate = SampleRate,
                papr = (RmsValue != 0 || mean == 0) ? RmsValue : 10 * Math.Log10(peak / mean),
                scale = Scale,
                samples = Data.Length / 2
            };
        }

        // A waveform file in the maker's own format is only registered: 1 ms at 30.72 MHz, 8 dB peak-to-average
        public void UploadArbAgilentFile(string Reference, string FileName)
        {
            if (!File.Exists(FileName)) throw new COMException("Waveform file not found: " + FileName);
            Bench.waveforms[Reference] = new Waveform { sampleRate = 30.72e6, papr = 8, scale = 0.7, samples = 30720 };
        }

        public void UploadArbDoubles(string Reference, ref double[] Data, double SampleRate, double RmsValue, double Scale)
        {
            upload(Reference, Data, SampleRate, RmsValue, Scale);
        }

        public void UploadArbDoublesWithMarkers(string Reference, ref double[] Data, ref byte[] Markers, double SampleRate, double RmsValue, double Scale, AgM938xMarkerEnum RfBlankMarker, AgM938xMarkerEnum AlcHoldMarker)
        {
            upload(Reference, Data, SampleRate, RmsValue, Scale);
        }

        public void RemoveArb(string Reference)
        {
            Bench.waveforms.Remove(Reference);
        }

        public void ArbInformation(string Reference, ref double SampleRate, ref double RmsValue, ref double Scale, ref AgM938xMarkerEnum RfBlankMarker, ref AgM938xMarkerEnum AlcHoldMarker)
        {
            Waveform arb = waveform(Reference);
            SampleRate = arb.sampleRate;
            RmsValue = arb.papr;
            Scale = arb.scale;
            RfBlankMarker = AlcHoldMarker = AgM938xMarkerEnum.AgM938xMarkerNone;
        }

        public string CatalogContents()
        {
            return string.Join(",", Bench.waveforms.Select(w => w.Key + "," + w.Value.samples));
        }

        public void PlayArb(string Reference, AgM938xStartEventEnum StartEvent)
        {
            waveform(Reference);
            Bench.playing = Reference;
        }

        /// <summary>
        /// SubsetTime is ignored and the whole waveform plays.
        /// </summary>
        public void PlayArbSubset(string Reference, AgM938xStartEventEnum StartEvent, double SubsetTime)
        {
            PlayArb(Reference, StartEvent);
        }

        public void Stop()
        {
            Bench.playing = null;
        }

        public void Create(string Reference)
        {
            sequence = Reference;
            Bench.sequences[Reference] = new List<string>();
        }

        /// <summary>
        /// Empty in this stub: a sequence is only a flat list of segments, and StepRepetitions is
        /// stored but never used.
        /// </summary>
        public void AddStep(string Reference)
        {
        }

        public void AddSegment(string Reference)
        {
            waveform(Reference);
            Bench.sequences[sequence].Add(Reference);
        }

        public int StepRepetitions { get; set; }

        public void End()
        {
            sequence = null;
        }

        public void Remove(string Reference)
        {
            Bench.sequences.Remove(Reference);
        }

        void IAgM938xModulationSequence.Play(string Reference, AgM938xStartEventEnum StartEvent)
        {
            if (!Bench.sequences.ContainsKey(Reference)) throw new COMException("Sequence not found: " + Reference);
            Bench.playing = Reference;
        }
    }
}
