/*
 * Declares the COM interfaces through which the program drives the AgM9393 driver. IAgM9393 is the
 * root: it carries the IVI lifecycle calls (Initialize, Close, Apply, Arm, WaitUntilSettled) and
 * the global modes, and hands out sub-objects for RF, calibration, triggers and each acquisition
 * type. A caller initializes the root, then walks its interface-valued properties to reach each
 * settings group, so each setting sits on the sub-object that owns it. None of these methods
 * return status codes; a failing native call is raised as a COMException when the runtime
 * translates its HRESULT.
 */
namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    /// <summary>
    /// Members are declared in vtable order after the base interface; reordering or removing any
    /// entry shifts every later slot and calls the wrong native method.
    /// </summary>
    public partial interface IAgM9393 : Ivi.Driver.Interop.IIviDriver
    {
        /// <summary>
        /// Base members are redeclared with new so their slots stay in this interface's vtable
        /// layout.
        /// </summary>
        new Ivi.Driver.Interop.IIviDriverUtility Utility { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// OptionString is Optional, so callers may omit it and COM receives a missing argument.
        /// </summary>
        void Initialize([MarshalAs(UnmanagedType.BStr), In] string ResourceName, [In] bool IdQuery, [In] bool Reset, [MarshalAs(UnmanagedType.BStr), Optional, In] string OptionString);
        new bool Initialized { get; }
        new void Close();
        new void Apply();
        new void RestoreDefaultProperties();
        new bool WaitUntilSettled([In] int Timeout);
        new void Arm();
        /// <summary>
        /// MarshalAs Interface makes this getter return the driver's native interface pointer
        /// wrapped as a managed IAgM9393RF; the other interface-valued getters below work the same
        /// way.
        /// </summary>
        IAgM9393RF RF { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9393Modules Modules { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Enum properties cross the boundary as their integer values, so the managed enum members
        /// must match the driver's numbering.
        /// </summary>
        AgM9393AcquisitionModeEnum AcquisitionMode { get; [param: In] set; }
        AgM9393MemoryModeEnum MemoryMode { get; [param: In] set; }
        IAgM9393Calibration Calibration { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9393IQAcquisition IQAcquisition { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9393PowerAcquisition PowerAcquisition { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9393SpectrumAcquisition SpectrumAcquisition { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9393Triggers2 Triggers { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9393FFTAcquisition FFTAcquisition { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// ComImport with InterfaceIsIUnknown binds calls by vtable slot only, with no lookup by name;
    /// the Guid must equal the driver's interface ID, or casting a driver object to this type fails
    /// with InvalidCastException.
    /// </summary>
    [ComImport, Guid("3254BB27-EE27-400A-A58F-A776B9CC0CBA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgM9393Calibration
    {
        IAgM9393CalibrationAmplitude Amplitude { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("B70926D8-561E-4F26-9610-848D9742136F")]
    public interface IAgM9393CalibrationAmplitude
    {
        /// <summary>
        /// Runs the amplitude alignment chosen by Type; it is reached from the root as
        /// Calibration.Amplitude.
        /// </summary>
        void Align([In] AgM9393AmplitudeAlignmentTypeEnum Type);
    }

    public partial interface IAgM9393IQAcquisition
    {
        /// <summary>
        /// Sample size, sample rate and sample count are set together in one call.
        /// </summary>
        void Configure([In] AgM9393SampleSizeEnum SampleSize, [In] double SampleRate, [In] int Samples);
    }

    public partial interface IAgM9393IQAcquisitionChannelFilter
    {
        /// <summary>
        /// This filter belongs to IQ acquisition and is set apart from the power-acquisition filter
        /// below, even though both take the same Shape, Alpha and Bandwidth triple.
        /// </summary>
        void Configure([In] AgM9393ChannelFilterShapeEnum Shape, [In] double Alpha, [In] double Bandwidth);
    }

    public partial interface IAgM9393PowerAcquisitionChannelFilter
    {
        void Configure([In] AgM9393ChannelFilterShapeEnum Shape, [In] double Alpha, [In] double Bandwidth);
    }

    public partial interface IAgM9393RF
    {
        /// <summary>
        /// The RF settings are separate get/set properties, so each one can be changed without
        /// passing the others again.
        /// </summary>
        double Frequency { get; [param: In] set; }
        double Power { get; [param: In] set; }
        AgM9393ConversionEnum Conversion { get; [param: In] set; }
        double PeakToAverage { get; [param: In] set; }
        double IFBandwidth { get; [param: In] set; }
    }

    public partial interface IAgM9393SpectrumAcquisitionAveraging
    {
        /// <summary>
        /// Averaging mode, count, duration and overlap are passed as one set.
        /// </summary>
        void Configure([In] AgM9393SpectrumAveragingEnum Mode, [In] int Count, [In] double Duration, [In] double Overlap);
    }

    public partial interface IAgM9393Triggers2
    {
        /// <summary>
        /// Triggering is split into acquisition trigger settings and external trigger input
        /// settings, each on its own sub-object.
        /// </summary>
        IAgM9393TriggersAcquisitionTrigger AcquisitionTrigger { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9393TriggersExternalTrigger ExternalTrigger { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    public partial interface IAgM9393TriggersAcquisitionTrigger
    {
        /// <summary>
        /// Sets every trigger setting in one call; the separate properties below cover only delay,
        /// mode, timeout and timeout mode.
        /// </summary>
        void Configure([In] AgM9393AcquisitionTriggerModeEnum Mode, [In] double Delay, [In] int Period, [In] AgM9393TriggerTimeoutModeEnum TimeoutMode, [In] int Timeout, [In] AgM9393TriggerSlopeEnum MagnitudeTriggerSlope, [In] double MagnitudeTriggerLevel, [In] double MagnitudeTriggerPulseOffTime);
        double Delay { get; [param: In] set; }
        AgM9393AcquisitionTriggerModeEnum Mode { get; [param: In] set; }
        int Timeout { get; [param: In] set; }
        AgM9393TriggerTimeoutModeEnum TimeoutMode { get; [param: In] set; }
    }

    /// <summary>
    /// Holdoff, Slope and Source have no combined Configure call, so each is set through its own
    /// property.
    /// </summary>
    [ComImport, Guid("5DC92B74-CCA7-4341-837A-79747B5D2731"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgM9393TriggersExternalTrigger
    {
        double Holdoff { get; [param: In] set; }
        AgM9393TriggerSlopeEnum Slope { get; [param: In] set; }
        AgM9393TriggerEnum Source { get; [param: In] set; }
    }
}
