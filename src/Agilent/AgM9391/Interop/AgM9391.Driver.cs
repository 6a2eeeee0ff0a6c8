/*
 * Declares COM interop types for an instrument driver. The enums carry integer values that pass
 * straight to the native driver. The interfaces are IUnknown-based, so their member order fixes
 * their vtable slots. The Guid and TypeIdentifier attributes make each type an embedded equivalent
 * type, which the runtime matches to other copies by GUID and identifier rather than by assembly.
 * A caller holding IAgM9391Ex reaches the RF, acquisition and trigger settings through its
 * sub-object getters. No member uses PreserveSig, so a failing HRESULT from any call surfaces as a
 * managed exception.
 */
namespace Agilent.AgM9391.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    using System.Security;

    /// <summary>
    /// The scope GUID and type name in TypeIdentifier must match every other embedded copy of this
    /// enum, or the runtime treats the copies as unrelated types.
    /// </summary>
    [Guid("C896ABF2-E99B-4BBB-9FD1-E7AFC6AF0FDC"), TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391AmplitudeAlignmentTypeEnum")]
    public enum AgM9391AmplitudeAlignmentTypeEnum
    {
        AgM9391AmplitudeAlignmentTypeCurrentState = 0,
        AgM9391AmplitudeAlignmentTypeAllStates = 1
    }

    [Guid("90EEC732-8517-430F-987F-8922E2B585D5"), TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391SampleSizeEnum")]
    public enum AgM9391SampleSizeEnum
    {
        /// <summary>
        /// Only the integer crosses to the driver, so renumbering these values would silently
        /// select the other sample size.
        /// </summary>
        AgM9391SampleSize32Bits = 0,
        AgM9391SampleSize64Bits = 1
    }

    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391SynthesizerPLLModeEnum"), Guid("70A71A8F-E222-4EAA-8819-A07387F68CD1")]
    public enum AgM9391SynthesizerPLLModeEnum
    {
        AgM9391SynthesizerPLLModeNormal = 0,
        AgM9391SynthesizerPLLModeBestWideOffset = 1
    }

    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391TriggerEnum"), Guid("ADC71F8C-C348-4A96-940A-3B2DD1886888")]
    public enum AgM9391TriggerEnum
    {
        /// <summary>
        /// The two front-panel inputs take 0 and 1, and PXI line n maps to n + 2, so
        /// AgM9391TriggerPXITrigger5 is sent as 7.
        /// </summary>
        AgM9391TriggerFrontPanelTrigger1 = 0,
        AgM9391TriggerFrontPanelTrigger2 = 1,
        AgM9391TriggerPXITrigger0 = 2,
        AgM9391TriggerPXITrigger1 = 3,
        AgM9391TriggerPXITrigger2 = 4,
        AgM9391TriggerPXITrigger3 = 5,
        AgM9391TriggerPXITrigger4 = 6,
        AgM9391TriggerPXITrigger5 = 7,
        AgM9391TriggerPXITrigger6 = 8,
        AgM9391TriggerPXITrigger7 = 9
    }

    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391TriggerSlopeEnum"), Guid("7EE99EE8-CD5A-4FF9-8D9A-E822E6E39E0F")]
    public enum AgM9391TriggerSlopeEnum
    {
        AgM9391TriggerSlopePositive = 0,
        AgM9391TriggerSlopeNegative = 1
    }

    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391TriggerTimeoutModeEnum"), Guid("25600EF7-AF00-458C-B297-BAD0F3593DD7")]
    public enum AgM9391TriggerTimeoutModeEnum
    {
        /// <summary>
        /// These three values are passed as plain integers 0 to 2 through the Configure call and
        /// the TimeoutMode property of the acquisition trigger.
        /// </summary>
        AgM9391TriggerTimeoutModeWaitInfinite = 0,
        AgM9391TriggerTimeoutModeTimeoutAbort = 1,
        AgM9391TriggerTimeoutModeAutoTriggerOnTimeout = 2
    }

    [ComImport, Guid("E1FB47D9-A89D-4FA3-BE1C-44F7C96DA687"), TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9391Ex : IAgM9391, global::Ivi.Driver.Interop.IIviDriver
    {
        /// <summary>
        /// Members are bound by vtable position, after the inherited slots, so inserting or
        /// reordering any line here shifts every later call onto the wrong native method.
        /// </summary>
        global::Ivi.Driver.Interop.IIviDriverUtility Utility { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// By COM default the bool arguments marshal as VARIANT_BOOL and the strings as BSTR, and
        /// OptionString is marked optional so callers may omit it.
        /// </summary>
        void Initialize([In, MarshalAs(UnmanagedType.BStr)] string ResourceName, [In] bool IdQuery, [In] bool Reset, [In, Optional, MarshalAs(UnmanagedType.BStr)] string OptionString);
        bool Initialized { get; }
        void Close();
        void Apply();
        void Arm();
        bool WaitUntilSettled([In] int Timeout);
        void RestoreDefaultProperties();
        IAgM9391Calibration Calibration { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9391Modules Modules { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9391RF RF { [return: MarshalAs(UnmanagedType.Interface)] get; }
        AgM9391AcquisitionModeEnum AcquisitionMode { get; [param: In] set; }
        IAgM9391IQAcquisition IQAcquisition { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9391PowerAcquisition PowerAcquisition { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9391SpectrumAcquisition SpectrumAcquisition { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9391Triggers Triggers { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// This is the last slot of the interface, so any new member must go after it to keep the
        /// earlier slots in place.
        /// </summary>
        IAgM9391ExFFTAcquisition FFTAcquisition { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    public partial interface IAgM9391IQAcquisition
    {
        /// <summary>
        /// Sets sample size, rate and count in one call, where sample size 0 selects 32-bit and 1
        /// selects 64-bit samples.
        /// </summary>
        void Configure([In] AgM9391SampleSizeEnum SampleSize, [In] double SampleRate, [In] int Samples);
    }

    public partial interface IAgM9391IQAcquisitionChannelFilter
    {
        void Configure([In] AgM9391ChannelFilterShapeEnum Shape, [In] double Alpha, [In] double Bandwidth);
    }

    public partial interface IAgM9391PowerAcquisitionChannelFilter
    {
        /// <summary>
        /// Takes the same shape, alpha and bandwidth parameters as the IQ channel filter's
        /// Configure, but on a separate interface.
        /// </summary>
        void Configure([In] AgM9391ChannelFilterShapeEnum Shape, [In] double Alpha, [In] double Bandwidth);
    }

    [ComImport, Guid("DC4240C7-1EA5-4F6F-BD77-C3BC10BF0C7B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier]
    public partial interface IAgM9391RF
    {
        /// <summary>
        /// Each property's accessors occupy vtable slots in the order they are declared, so the
        /// property order here must not change.
        /// </summary>
        double Frequency { get; [param: In] set; }
        AgM9391ConversionEnum Conversion { get; [param: In] set; }
        double Power { get; [param: In] set; }
        double PeakToAverage { get; [param: In] set; }
        double IFBandwidth { get; [param: In] set; }
    }

    public partial interface IAgM9391SpectrumAcquisitionAveraging
    {
        void Configure([In] AgM9391SpectrumAveragingEnum Mode, [In] int Count, [In] double Duration, [In] double Overlap);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier, Guid("FAD25FA6-49D4-4DCC-BAAE-0553A96D2569")]
    public partial interface IAgM9391Triggers
    {
        IAgM9391TriggersAcquisitionTrigger AcquisitionTrigger { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9391TriggersExternalTrigger ExternalTrigger { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, TypeIdentifier, Guid("43CF3686-3013-4833-BEB0-DFCA85DD46B7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9391TriggersAcquisitionTrigger
    {
        /// <summary>
        /// Sets the whole acquisition trigger in one call. Mode, Delay, TimeoutMode and Timeout can
        /// also be set one at a time through the properties below.
        /// </summary>
        void Configure([In] AgM9391AcquisitionTriggerModeEnum Mode, [In] double Delay, [In] int Period, [In] AgM9391TriggerTimeoutModeEnum TimeoutMode, [In] int Timeout, [In] AgM9391TriggerSlopeEnum MagnitudeTriggerSlope, [In] double MagnitudeTriggerLevel, [In] double MagnitudeTriggerPulseOffTime);
        AgM9391AcquisitionTriggerModeEnum Mode { get; [param: In] set; }
        double Delay { get; [param: In] set; }
        AgM9391TriggerTimeoutModeEnum TimeoutMode { get; [param: In] set; }
        int Timeout { get; [param: In] set; }
    }

    /// <summary>
    /// This interface is not partial, so these three properties make up its entire vtable after
    /// IUnknown.
    /// </summary>
    [TypeIdentifier, Guid("2214A2E4-3896-4D7E-B843-5BA10AB88C67"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgM9391TriggersExternalTrigger
    {
        double Holdoff { get; [param: In] set; }
        /// <summary>
        /// Slope uses the same enum as the magnitude-trigger slope argument of the acquisition
        /// trigger's Configure.
        /// </summary>
        AgM9391TriggerSlopeEnum Slope { get; [param: In] set; }
        AgM9391TriggerEnum Source { get; [param: In] set; }
    }
}
