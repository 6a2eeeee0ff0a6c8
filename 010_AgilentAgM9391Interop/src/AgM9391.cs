namespace Agilent.AgM9391.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    using System.Security;

    /// <summary>
    /// Interop enums carry their type library identity in TypeIdentifier, so they can be matched
    /// with the driver's own definitions; keep the Guid and name strings unchanged.
    /// </summary>
    [Guid("C896ABF2-E99B-4BBB-9FD1-E7AFC6AF0FDC"), TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391AmplitudeAlignmentTypeEnum")]
    public enum AgM9391AmplitudeAlignmentTypeEnum
    {
        AgM9391AmplitudeAlignmentTypeCurrentState = 0,
        AgM9391AmplitudeAlignmentTypeAllStates = 1
    }

    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum"), Guid("A39A645F-3312-48A7-9B44-D4860123B469")]
    public enum AgM9391ChannelFilterShapeEnum
    {
        AgM9391ChannelFilterShapeNone = 0,
        AgM9391ChannelFilterShapeRectangular = 1,
        AgM9391ChannelFilterShapeGaussian = 2,
        /// <summary>
        /// Values are not contiguous: 3 is skipped, so code must not treat this enum as a dense
        /// index from 0 to 4.
        /// </summary>
        AgM9391ChannelFilterShapeRaisedCosine = 4,
        AgM9391ChannelFilterShapeRootRaisedCosine = 5
    }

    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391ConversionEnum"), Guid("A216CBDD-967C-426C-83F2-78F6080DF359")]
    public enum AgM9391ConversionEnum
    {
        AgM9391ConversionSingleHighSide = 0,
        AgM9391ConversionSingleLowSide = 1,
        AgM9391ConversionImageProtect = 2,
        AgM9391ConversionAuto = 3
    }

    [Guid("C60C5703-3CDC-451C-BF95-13C59880377A"), TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391FFTAcquisitionLengthEnum")]
    public enum AgM9391FFTAcquisitionLengthEnum
    {
        /// <summary>
        /// Each member's value equals its point count (0x40 is 64, 0x200 is 512).
        /// </summary>
        AgM9391FFTAcquisitionLength_64 = 0x40,
        AgM9391FFTAcquisitionLength_128 = 0x80,
        AgM9391FFTAcquisitionLength_256 = 0x100,
        AgM9391FFTAcquisitionLength_512 = 0x200
    }

    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum"), Guid("637C41FB-21F8-4EBF-8157-3FC200147472")]
    public enum AgM9391FFTWindowShapeEnum
    {
        AgM9391FFTWindowShapeUniform = 0,
        AgM9391FFTWindowShapeHann = 1,
        AgM9391FFTWindowShapeFlatTop = 2,
        AgM9391FFTWindowShapeHDRFlatTop = 3,
        AgM9391FFTWindowShapeGaussian = 4
    }

    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391IQUnitsEnum"), Guid("FEF2F821-FA3D-4625-BFE7-647727DE164D")]
    public enum AgM9391IQUnitsEnum
    {
        AgM9391IQUnitsSquareRootMilliWatts = 0,
        AgM9391IQUnitsVolts = 1
    }

    [Guid("0CE2BD03-8029-4152-9231-8E51A4D337F6"), TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391PowerUnitsEnum")]
    public enum AgM9391PowerUnitsEnum
    {
        AgM9391PowerUnitsVoltsSquared = 0,
        AgM9391PowerUnitsdBm = 1,
        AgM9391PowerUnitsdBmPerHz = 2
    }

    [Guid("90EEC732-8517-430F-987F-8922E2B585D5"), TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391SampleSizeEnum")]
    public enum AgM9391SampleSizeEnum
    {
        AgM9391SampleSize32Bits = 0,
        AgM9391SampleSize64Bits = 1
    }

    [Guid("33D03B03-CF05-420A-A0B7-70D92777835F"), TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391SpectrumAveragingEnum")]
    public enum AgM9391SpectrumAveragingEnum
    {
        AgM9391SpectrumAveragingOff = 0,
        AgM9391SpectrumAveragingCounted = 1,
        AgM9391SpectrumAveragingCountedPeak = 2,
        AgM9391SpectrumAveragingTime = 3,
        AgM9391SpectrumAveragingTimePeak = 4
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
        AgM9391TriggerFrontPanelTrigger1 = 0,
        AgM9391TriggerFrontPanelTrigger2 = 1,
        /// <summary>
        /// PXI trigger lines run 0 to 7 and map to values 2 to 9, so the line number is the value
        /// minus 2.
        /// </summary>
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
        /// WaitInfinite waits for the trigger with no limit; the other two modes use the Timeout
        /// value.
        /// </summary>
        AgM9391TriggerTimeoutModeWaitInfinite = 0,
        AgM9391TriggerTimeoutModeTimeoutAbort = 1,
        AgM9391TriggerTimeoutModeAutoTriggerOnTimeout = 2
    }

    /// <summary>
    /// Members are declared in the same order as the COM vtable under InterfaceIsIUnknown, so
    /// reordering, adding or removing members here breaks calls into the driver.
    /// </summary>
    [ComImport, Guid("E1FB47D9-A89D-4FA3-BE1C-44F7C96DA687"), TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgM9391Ex : IAgM9391, global::Ivi.Driver.Interop.IIviDriver
    {
        global::Ivi.Driver.Interop.IIviDriverUtility Utility { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Opens the session on ResourceName; IdQuery and Reset are passed to the driver as given,
        /// and OptionString may be left out because it is marked Optional.
        /// </summary>
        void Initialize([In, MarshalAs(UnmanagedType.BStr)] string ResourceName, [In] bool IdQuery, [In] bool Reset, [In, Optional, MarshalAs(UnmanagedType.BStr)] string OptionString);
        bool Initialized { get; }
        void Close();
        void Apply();
        void Arm();
        /// <summary>
        /// Timeout is passed through as an int; the bool result reports whether settling finished.
        /// </summary>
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
        IAgM9391ExFFTAcquisition FFTAcquisition { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("C75675BF-7956-4113-B6C1-9306EE766AE3"), TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgM9391ExFFTAcquisition
    {
        /// <summary>
        /// Length only takes the four enum sizes, whose values are the point counts themselves, so
        /// casting AgM9391FFTAcquisitionLength_256 to int gives 256.
        /// </summary>
        void Configure([In] AgM9391FFTAcquisitionLengthEnum Length, [In] double SampleRate, [In] int AveragingCount, [In] AgM9391FFTWindowShapeEnum WindowShape, [In] double OffsetFrequency);
        /// <summary>
        /// Data is passed by ref as a SAFEARRAY of doubles, so the callee may replace the array;
        /// read the returned reference rather than keeping the one passed in. Overload is also
        /// written back.
        /// </summary>
        void ReadMagnitudeData([In] int CaptureID, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] ref double[] Data, [In, Out] ref bool Overload);
    }

    [ComImport, Guid("E7B3C451-8155-425D-96D9-B1F0805F770E"), TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgM9391IQAcquisition
    {
        /// <summary>
        /// Data comes back through a ref SAFEARRAY of doubles, so the array reference after the
        /// call may differ from the one passed in. StartSample and Samples pick the slice of the
        /// capture to read.
        /// </summary>
        void ReadIQData([In] int CaptureID, [In] AgM9391IQUnitsEnum Units, [In] int StartSample, [In] int Samples, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] ref double[] Data, [In, Out] ref bool Overload);
        void Configure([In] AgM9391SampleSizeEnum SampleSize, [In] double SampleRate, [In] int Samples);
        IAgM9391IQAcquisitionChannelFilter ChannelFilter { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, TypeIdentifier, Guid("23520660-E84A-4A4E-8A69-6C2807FB2785"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgM9391IQAcquisitionChannelFilter
    {
        void Configure([In] AgM9391ChannelFilterShapeEnum Shape, [In] double Alpha, [In] double Bandwidth);
    }

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("E94EC7E4-EF5C-4824-B6FF-37904767B4E9")]
    public interface IAgM9391PowerAcquisition
    {
        /// <summary>
        /// Power and Overload are returned through ref parameters rather than a return value, so
        /// both must be initialised before the call.
        /// </summary>
        void ReadPower([In] int CaptureID, [In] AgM9391PowerUnitsEnum Units, [In, Out] ref double Power, [In, Out] ref bool Overload);
        double Bandwidth { get; [param: In] set; }
        double Duration { get; [param: In] set; }
        double OffsetFrequency { get; [param: In] set; }
        IAgM9391PowerAcquisitionChannelFilter ChannelFilter { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("EDB4CE9F-2586-48B0-B3F5-525F334C96CC")]
    public interface IAgM9391PowerAcquisitionChannelFilter
    {
        void Configure([In] AgM9391ChannelFilterShapeEnum Shape, [In] double Alpha, [In] double Bandwidth);
    }

    [ComImport, Guid("DC4240C7-1EA5-4F6F-BD77-C3BC10BF0C7B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier]
    public interface IAgM9391RF
    {
        double Frequency { get; [param: In] set; }
        AgM9391ConversionEnum Conversion { get; [param: In] set; }
        double Power { get; [param: In] set; }
        double PeakToAverage { get; [param: In] set; }
        double IFBandwidth { get; [param: In] set; }
    }

    [ComImport, TypeIdentifier, Guid("FF9B76D9-85CA-4975-A9C3-CF9212A975FD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgM9391SpectrumAcquisition
    {
        /// <summary>
        /// Spectrum, Overload, Fstart and Fdelta are all written back by ref. Fstart and Fdelta
        /// give the frequency axis, so bin i sits at Fstart + i * Fdelta; with Fstart 1e9 and
        /// Fdelta 1e3, bin 10 is at 1.00001e9.
        /// </summary>
        void ReadPowerSpectrum([In] int CaptureID, [In] AgM9391PowerUnitsEnum Units, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] ref double[] Spectrum, [In, Out] ref bool Overload, [In, Out] ref double Fstart, [In, Out] ref double Fdelta);
        AgM9391FFTWindowShapeEnum FFTWindowShape { get; [param: In] set; }
        int Bins { get; }
        double ResolutionBandwidth { get; [param: In] set; }
        double Span { get; [param: In] set; }
        IAgM9391SpectrumAcquisitionAveraging Averaging { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("82752500-3B48-4DE9-9389-D799CEB5D8DA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier]
    public interface IAgM9391SpectrumAcquisitionAveraging
    {
        /// <summary>
        /// Count, Duration and Overlap are all passed on every call; which of them apply depends on
        /// Mode, which can be counted, time based or off.
        /// </summary>
        void Configure([In] AgM9391SpectrumAveragingEnum Mode, [In] int Count, [In] double Duration, [In] double Overlap);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier, Guid("FAD25FA6-49D4-4DCC-BAAE-0553A96D2569")]
    public interface IAgM9391Triggers
    {
        IAgM9391TriggersAcquisitionTrigger AcquisitionTrigger { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9391TriggersExternalTrigger ExternalTrigger { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, TypeIdentifier, Guid("43CF3686-3013-4833-BEB0-DFCA85DD46B7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgM9391TriggersAcquisitionTrigger
    {
        /// <summary>
        /// Sets every acquisition trigger field in one call, including magnitude trigger slope,
        /// level and pulse off time, which have no separate properties on this interface.
        /// </summary>
        void Configure([In] AgM9391AcquisitionTriggerModeEnum Mode, [In] double Delay, [In] int Period, [In] AgM9391TriggerTimeoutModeEnum TimeoutMode, [In] int Timeout, [In] AgM9391TriggerSlopeEnum MagnitudeTriggerSlope, [In] double MagnitudeTriggerLevel, [In] double MagnitudeTriggerPulseOffTime);
        AgM9391AcquisitionTriggerModeEnum Mode { get; [param: In] set; }
        double Delay { get; [param: In] set; }
        AgM9391TriggerTimeoutModeEnum TimeoutMode { get; [param: In] set; }
        int Timeout { get; [param: In] set; }
    }

    [TypeIdentifier, Guid("2214A2E4-3896-4D7E-B843-5BA10AB88C67"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgM9391TriggersExternalTrigger
    {
        double Holdoff { get; [param: In] set; }
        AgM9391TriggerSlopeEnum Slope { get; [param: In] set; }
        AgM9391TriggerEnum Source { get; [param: In] set; }
    }
}

namespace Ivi.Visa.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    using System.Security;

    /// <summary>
    /// LOAD_CONFIG is 4 and SHARED_LOCK is 2, so the members are listed out of numeric order; use
    /// the names, not their position.
    /// </summary>
    [TypeIdentifier("db8cbf00-d6d3-11d4-aa51-00a024ee30bd", "Ivi.Visa.Interop.AccessMode")]
    public enum AccessMode
    {
        NO_LOCK = 0,
        EXCLUSIVE_LOCK = 1,
        LOAD_CONFIG = 4,
        SHARED_LOCK = 2
    }

    /// <summary>
    /// Member order must match the COM vtable because the interface derives from IUnknown only;
    /// keep the three members in this order.
    /// </summary>
    [TypeIdentifier, Guid("DB8CBF1A-D6D3-11D4-AA51-00A024EE30BD"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFormattedIO488
    {
        IMessage IO { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// flushAndEND defaults to true, so a plain WriteString call flushes the buffer and ends
        /// the message.
        /// </summary>
        void WriteString([In, MarshalAs(UnmanagedType.BStr)] string data, [In] bool flushAndEND=true);
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadString();
    }
}
